using System.Xml.Serialization;
using System;

[System.SerializableAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.8.3928.0")]
[System.Xml.Serialization.XmlTypeAttribute(TypeName="BVG-LPP-ProcessingType", Namespace="http://www.swissdec.ch/schema/sd/20200220/SalaryDeclarationContainer")]
[System.Xml.Serialization.XmlRootAttribute("BVG-LPP-Processing", Namespace="http://www.swissdec.ch/schema/sd/20200220/SalaryDeclarationContainer", IsNullable=false)]
public class BVGLPPProcessingType : BVGLPPMinimalResultStateType {
    
    private System.DateTime expectedAvailabilityField;
    
    private bool expectedAvailabilityFieldSpecified;
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(DataType="date", Order=0)]
    public System.DateTime ExpectedAvailability {
        get {
            return this.expectedAvailabilityField;
        }
        set {
            this.expectedAvailabilityField = value;
            this.RaisePropertyChanged("ExpectedAvailability");
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool ExpectedAvailabilitySpecified {
        get {
            return this.expectedAvailabilityFieldSpecified;
        }
        set {
            this.expectedAvailabilityFieldSpecified = value;
            this.RaisePropertyChanged("ExpectedAvailabilitySpecified");
        }
    }
}
