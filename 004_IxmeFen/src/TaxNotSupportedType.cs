using System.Xml.Serialization;
using System;

[System.SerializableAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.8.3928.0")]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.swissdec.ch/schema/sd/20200220/SalaryDeclarationContainer")]
public class TaxNotSupportedType : ResultStateBaseType {
    
    private CantonAddressType institutionCantonIDField;
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(Order=0)]
    public CantonAddressType InstitutionCantonID {
        get {
            return this.institutionCantonIDField;
        }
        set {
            this.institutionCantonIDField = value;
            this.RaisePropertyChanged("InstitutionCantonID");
        }
    }
}
