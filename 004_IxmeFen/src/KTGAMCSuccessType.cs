using System.Xml.Serialization;
using System;

[System.SerializableAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.8.3928.0")]
[System.Xml.Serialization.XmlTypeAttribute(TypeName="KTG-AMC-SuccessType", Namespace="http://www.swissdec.ch/schema/sd/20200220/SalaryDeclarationContainer")]
public class KTGAMCSuccessType : KTGAMCMinimalResultStateType {
    
    private KTGAMCTotalsConsumerType kTGAMCQuittanceWithoutCompletionField;
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("KTG-AMC-QuittanceWithoutCompletion", Order=0)]
    public KTGAMCTotalsConsumerType KTGAMCQuittanceWithoutCompletion {
        get {
            return this.kTGAMCQuittanceWithoutCompletionField;
        }
        set {
            this.kTGAMCQuittanceWithoutCompletionField = value;
            this.RaisePropertyChanged("KTGAMCQuittanceWithoutCompletion");
        }
    }
}
