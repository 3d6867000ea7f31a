using System.Xml.Serialization;
using System;

[System.SerializableAttribute()]
[System.Xml.Serialization.XmlIncludeAttribute(typeof(KTGAMCSuccessDialogType))]
[System.Xml.Serialization.XmlIncludeAttribute(typeof(KTGAMCSuccessType))]
[System.Xml.Serialization.XmlIncludeAttribute(typeof(KTGAMCProcessingType))]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.8.3928.0")]
[System.Xml.Serialization.XmlTypeAttribute(TypeName="KTG-AMC-MinimalResultStateType", Namespace="http://www.swissdec.ch/schema/sd/20200220/SalaryDeclarationContainer")]
public class KTGAMCMinimalResultStateType : ResultStateBaseType {
    
    private BaseCustomerIdentificationMultiConsumerType institutionField;
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(Order=0)]
    public BaseCustomerIdentificationMultiConsumerType Institution {
        get {
            return this.institutionField;
        }
        set {
            this.institutionField = value;
            this.RaisePropertyChanged("Institution");
        }
    }
}
