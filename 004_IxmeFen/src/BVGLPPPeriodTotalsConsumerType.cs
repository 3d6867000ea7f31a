using System.Xml.Serialization;

/// <remarks/>
[System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.8.3928.0")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(TypeName="BVG-LPP-PeriodTotalsConsumerType", Namespace="http://www.swissdec.ch/schema/sd/20200220/SalaryDeclaration")]
[System.Xml.Serialization.XmlIncludeAttribute(typeof(BVGLPPPeriodTotalsType))]
public class BVGLPPPeriodTotalsConsumerType : object, System.ComponentModel.INotifyPropertyChanged {
    
    private BVGLPPPeriodCategoryTotal[] bVGLPPPeriodCategoryTotalsField;
    
    private decimal bVGLPPPeriodMasterTotalField;
    
    /// <remarks/>
    [System.Xml.Serialization.XmlArrayAttribute("BVG-LPP-PeriodCategoryTotals", Order=0)]
    [System.Xml.Serialization.XmlArrayItemAttribute(IsNullable=false)]
    public BVGLPPPeriodCategoryTotal[] BVGLPPPeriodCategoryTotals {
        get {
            return this.bVGLPPPeriodCategoryTotalsField;
        }
        set {
            this.bVGLPPPeriodCategoryTotalsField = value;
            this.RaisePropertyChanged("BVGLPPPeriodCategoryTotals");
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("BVG-LPP-PeriodMasterTotal", Order=1)]
    public decimal BVGLPPPeriodMasterTotal {
        get {
            return this.bVGLPPPeriodMasterTotalField;
        }
        set {
            this.bVGLPPPeriodMasterTotalField = value;
            this.RaisePropertyChanged("BVGLPPPeriodMasterTotal");
        }
    }
    
    public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
    
    protected void RaisePropertyChanged(string propertyName) {
        System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
        if ((propertyChanged != null)) {
            propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
        }
    }
}
