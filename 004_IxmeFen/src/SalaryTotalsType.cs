using System.Xml.Serialization;

/// <remarks/>
[System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.8.3928.0")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.swissdec.ch/schema/sd/20200220/SalaryDeclaration")]
public class SalaryTotalsType : object, System.ComponentModel.INotifyPropertyChanged {
    
    private AHVAVSTotalsType[] aHVAVSTotalsField;
    
    private FAKCAFTotalsType[] fAKCAFTotalsField;
    
    private UVGLAATotalsType[] uVGLAATotalsField;
    
    private UVGZLAACTotalsType[] uVGZLAACTotalsField;
    
    private KTGAMCTotalsType[] kTGAMCTotalsField;
    
    private BVGLPPPeriodTotalsType[] bVGLPPTotalsField;
    
    private TaxAtSourceTotalsType[] taxAtSourceTotalsField;
    
    private TaxCrossborderTotalsType[] taxCrossborderTotalsField;
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("AHV-AVS-Totals", Order=0)]
    public AHVAVSTotalsType[] AHVAVSTotals {
        get {
            return this.aHVAVSTotalsField;
        }
        set {
            this.aHVAVSTotalsField = value;
            this.RaisePropertyChanged("AHVAVSTotals");
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("FAK-CAF-Totals", Order=1)]
    public FAKCAFTotalsType[] FAKCAFTotals {
        get {
            return this.fAKCAFTotalsField;
        }
        set {
            this.fAKCAFTotalsField = value;
            this.RaisePropertyChanged("FAKCAFTotals");
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("UVG-LAA-Totals", Order=2)]
    public UVGLAATotalsType[] UVGLAATotals {
        get {
            return this.uVGLAATotalsField;
        }
        set {
            this.uVGLAATotalsField = value;
            this.RaisePropertyChanged("UVGLAATotals");
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("UVGZ-LAAC-Totals", Order=3)]
    public UVGZLAACTotalsType[] UVGZLAACTotals {
        get {
            return this.uVGZLAACTotalsField;
        }
        set {
            this.uVGZLAACTotalsField = value;
            this.RaisePropertyChanged("UVGZLAACTotals");
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("KTG-AMC-Totals", Order=4)]
    public KTGAMCTotalsType[] KTGAMCTotals {
        get {
            return this.kTGAMCTotalsField;
        }
        set {
            this.kTGAMCTotalsField = value;
            this.RaisePropertyChanged("KTGAMCTotals");
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("BVG-LPP-Totals", Order=5)]
    public BVGLPPPeriodTotalsType[] BVGLPPTotals {
        get {
            return this.bVGLPPTotalsField;
        }
        set {
            this.bVGLPPTotalsField = value;
            this.RaisePropertyChanged("BVGLPPTotals");
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(Order=6)]
    public TaxAtSourceTotalsType[] TaxAtSourceTotals {
        get {
            return this.taxAtSourceTotalsField;
        }
        set {
            this.taxAtSourceTotalsField = value;
            this.RaisePropertyChanged("TaxAtSourceTotals");
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(Order=7)]
    public TaxCrossborderTotalsType[] TaxCrossborderTotals {
        get {
            return this.taxCrossborderTotalsField;
        }
        set {
            this.taxCrossborderTotalsField = value;
            this.RaisePropertyChanged("TaxCrossborderTotals");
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
