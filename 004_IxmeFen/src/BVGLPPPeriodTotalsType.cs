using System.Xml.Serialization;

/// <remarks/>
[System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.8.3928.0")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(TypeName="BVG-LPP-PeriodTotalsType", Namespace="http://www.swissdec.ch/schema/sd/20200220/SalaryDeclaration")]
public class BVGLPPPeriodTotalsType : BVGLPPPeriodTotalsConsumerType {
    
    private string institutionIDRefField;
    
    /// <remarks/>
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public string institutionIDRef {
        get {
            return this.institutionIDRefField;
        }
        set {
            this.institutionIDRefField = value;
            this.RaisePropertyChanged("institutionIDRef");
        }
    }
}
