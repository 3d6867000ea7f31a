using System.Xml.Serialization;
using System;

[System.SerializableAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.8.3928.0")]
[System.Xml.Serialization.XmlTypeAttribute(TypeName="BVG-LPP-CustomerIdentificationMultiConsumerType", Namespace="http://www.swissdec.ch/schema/sd/20200220/SalaryDeclaration")]
public class BVGLPPCustomerIdentificationMultiConsumerType : BaseCustomerIdentificationMultiConsumerType {
    
    private string payrollUnitField;
    
    private System.DateTime generalValidAsOfField;
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(Order=0)]
    public string PayrollUnit {
        get {
            return this.payrollUnitField;
        }
        set {
            this.payrollUnitField = value;
            this.RaisePropertyChanged("PayrollUnit");
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(DataType="date", Order=1)]
    public System.DateTime GeneralValidAsOf {
        get {
            return this.generalValidAsOfField;
        }
        set {
            this.generalValidAsOfField = value;
            this.RaisePropertyChanged("GeneralValidAsOf");
        }
    }
}
