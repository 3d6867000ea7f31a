using System.Xml.Serialization;

/// <remarks/>
[System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.8.3928.0")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.swissdec.ch/schema/sd/20200220/SalaryDeclaration")]
public class CustomerIdentificationType : object, System.ComponentModel.INotifyPropertyChanged {
    
    private AHVAVSCustomerIdentificationType[] aHVAVSField;
    
    private FAKCAFCustomerIdentificationType[] fAKCAFField;
    
    private BaseCustomerIdentificationMultiType[] uVGLAAField;
    
    private BaseCustomerIdentificationMultiType[] uVGZLAACField;
    
    private BaseCustomerIdentificationMultiType[] kTGAMCField;
    
    private BVGLPPCustomerIdentificationMultiType[] bVGLPPField;
    
    private TaxAtSourceCustomerIdentificationType[] taxAtSourceField;
    
    private TaxAtSourceCustomerIdentificationType[] taxCrossborderField;
    
    private StatisticCustomerIdentificationType statisticField;
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("AHV-AVS", Order=0)]
    public AHVAVSCustomerIdentificationType[] AHVAVS {
        get {
            return this.aHVAVSField;
        }
        set {
            this.aHVAVSField = value;
            this.RaisePropertyChanged("AHVAVS");
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("FAK-CAF", Order=1)]
    public FAKCAFCustomerIdentificationType[] FAKCAF {
        get {
            return this.fAKCAFField;
        }
        set {
            this.fAKCAFField = value;
            this.RaisePropertyChanged("FAKCAF");
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("UVG-LAA", Order=2)]
    public BaseCustomerIdentificationMultiType[] UVGLAA {
        get {
            return this.uVGLAAField;
        }
        set {
            this.uVGLAAField = value;
            this.RaisePropertyChanged("UVGLAA");
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("UVGZ-LAAC", Order=3)]
    public BaseCustomerIdentificationMultiType[] UVGZLAAC {
        get {
            return this.uVGZLAACField;
        }
        set {
            this.uVGZLAACField = value;
            this.RaisePropertyChanged("UVGZLAAC");
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("KTG-AMC", Order=4)]
    public BaseCustomerIdentificationMultiType[] KTGAMC {
        get {
            return this.kTGAMCField;
        }
        set {
            this.kTGAMCField = value;
            this.RaisePropertyChanged("KTGAMC");
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("BVG-LPP", Order=5)]
    public BVGLPPCustomerIdentificationMultiType[] BVGLPP {
        get {
            return this.bVGLPPField;
        }
        set {
            this.bVGLPPField = value;
            this.RaisePropertyChanged("BVGLPP");
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(Order=6)]
    public TaxAtSourceCustomerIdentificationType[] TaxAtSource {
        get {
            return this.taxAtSourceField;
        }
        set {
            this.taxAtSourceField = value;
            this.RaisePropertyChanged("TaxAtSource");
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(Order=7)]
    public TaxAtSourceCustomerIdentificationType[] TaxCrossborder {
        get {
            return this.taxCrossborderField;
        }
        set {
            this.taxCrossborderField = value;
            this.RaisePropertyChanged("TaxCrossborder");
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(Order=8)]
    public StatisticCustomerIdentificationType Statistic {
        get {
            return this.statisticField;
        }
        set {
            this.statisticField = value;
            this.RaisePropertyChanged("Statistic");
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
