using System.Xml.Serialization;
using System;

[System.SerializableAttribute()]
[System.Xml.Serialization.XmlIncludeAttribute(typeof(BVGLPPCustomerIdentificationMultiType))]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.8.3928.0")]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.swissdec.ch/schema/sd/20200220/SalaryDeclaration")]
public class BaseCustomerIdentificationMultiType : CustomerIdentificationBaseType {
    
    private string institutionIDField;
    
    /// <remarks/>
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public string institutionID {
        get {
            return this.institutionIDField;
        }
        set {
            this.institutionIDField = value;
            this.RaisePropertyChanged("institutionID");
        }
    }
}
