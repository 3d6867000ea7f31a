using System.Xml.Serialization;
using System;

[System.SerializableAttribute()]
[System.Xml.Serialization.XmlIncludeAttribute(typeof(BVGLPPSuccessDialogType))]
[System.Xml.Serialization.XmlIncludeAttribute(typeof(BVGLPPSuccessType))]
[System.Xml.Serialization.XmlIncludeAttribute(typeof(BVGLPPProcessingType))]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.8.3928.0")]
[System.Xml.Serialization.XmlTypeAttribute(TypeName="BVG-LPP-MinimalResultStateType", Namespace="http://www.swissdec.ch/schema/sd/20200220/SalaryDeclarationContainer")]
public class BVGLPPMinimalResultStateType : ResultStateBaseType {
    
    private BVGLPPCustomerIdentificationMultiType institutionField;
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(Order=0)]
    public BVGLPPCustomerIdentificationMultiType Institution {
        get {
            return this.institutionField;
        }
        set {
            this.institutionField = value;
            this.RaisePropertyChanged("Institution");
        }
    }
}
