using System.Xml.Serialization;

/// <remarks/>
[System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.8.3928.0")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.swissdec.ch/schema/sd/20200220/SalaryDeclaration")]
public class SalaryCountersType : object, System.ComponentModel.INotifyPropertyChanged {
    
    private uint numberOfAHVAVSSalaryTagsField;
    
    private bool numberOfAHVAVSSalaryTagsFieldSpecified;
    
    private uint numberOfFAKCAFSalaryTagsField;
    
    private bool numberOfFAKCAFSalaryTagsFieldSpecified;
    
    private uint numberOfUVGLAASalaryTagsField;
    
    private bool numberOfUVGLAASalaryTagsFieldSpecified;
    
    private uint numberOfUVGZLAACSalaryTagsField;
    
    private bool numberOfUVGZLAACSalaryTagsFieldSpecified;
    
    private uint numberOfKTGAMCSalaryTagsField;
    
    private bool numberOfKTGAMCSalaryTagsFieldSpecified;
    
    private uint numberOfBVGLPPSalaryTagsField;
    
    private bool numberOfBVGLPPSalaryTagsFieldSpecified;
    
    private uint numberOfTaxAnnuityTagsField;
    
    private bool numberOfTaxAnnuityTagsFieldSpecified;
    
    private uint numberOfTaxSalaryTagsField;
    
    private bool numberOfTaxSalaryTagsFieldSpecified;
    
    private uint numberOfOwnershipRightDetailTagsField;
    
    private bool numberOfOwnershipRightDetailTagsFieldSpecified;
    
    private uint numberOfTaxAtSourceSalaryTagsField;
    
    private bool numberOfTaxAtSourceSalaryTagsFieldSpecified;
    
    private uint numberOfTaxCrossborderSalaryTagsField;
    
    private bool numberOfTaxCrossborderSalaryTagsFieldSpecified;
    
    private uint numberOfStatisticSalaryTagsField;
    
    private bool numberOfStatisticSalaryTagsFieldSpecified;
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("NumberOf-AHV-AVS-Salary-Tags", Order=0)]
    public uint NumberOfAHVAVSSalaryTags {
        get {
            return this.numberOfAHVAVSSalaryTagsField;
        }
        set {
            this.numberOfAHVAVSSalaryTagsField = value;
            this.RaisePropertyChanged("NumberOfAHVAVSSalaryTags");
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool NumberOfAHVAVSSalaryTagsSpecified {
        get {
            return this.numberOfAHVAVSSalaryTagsFieldSpecified;
        }
        set {
            this.numberOfAHVAVSSalaryTagsFieldSpecified = value;
            this.RaisePropertyChanged("NumberOfAHVAVSSalaryTagsSpecified");
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("NumberOf-FAK-CAF-Salary-Tags", Order=1)]
    public uint NumberOfFAKCAFSalaryTags {
        get {
            return this.numberOfFAKCAFSalaryTagsField;
        }
        set {
            this.numberOfFAKCAFSalaryTagsField = value;
            this.RaisePropertyChanged("NumberOfFAKCAFSalaryTags");
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool NumberOfFAKCAFSalaryTagsSpecified {
        get {
            return this.numberOfFAKCAFSalaryTagsFieldSpecified;
        }
        set {
            this.numberOfFAKCAFSalaryTagsFieldSpecified = value;
            this.RaisePropertyChanged("NumberOfFAKCAFSalaryTagsSpecified");
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("NumberOf-UVG-LAA-Salary-Tags", Order=2)]
    public uint NumberOfUVGLAASalaryTags {
        get {
            return this.numberOfUVGLAASalaryTagsField;
        }
        set {
            this.numberOfUVGLAASalaryTagsField = value;
            this.RaisePropertyChanged("NumberOfUVGLAASalaryTags");
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool NumberOfUVGLAASalaryTagsSpecified {
        get {
            return this.numberOfUVGLAASalaryTagsFieldSpecified;
        }
        set {
            this.numberOfUVGLAASalaryTagsFieldSpecified = value;
            this.RaisePropertyChanged("NumberOfUVGLAASalaryTagsSpecified");
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("NumberOf-UVGZ-LAAC-Salary-Tags", Order=3)]
    public uint NumberOfUVGZLAACSalaryTags {
        get {
            return this.numberOfUVGZLAACSalaryTagsField;
        }
        set {
            this.numberOfUVGZLAACSalaryTagsField = value;
            this.RaisePropertyChanged("NumberOfUVGZLAACSalaryTags");
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool NumberOfUVGZLAACSalaryTagsSpecified {
        get {
            return this.numberOfUVGZLAACSalaryTagsFieldSpecified;
        }
        set {
            this.numberOfUVGZLAACSalaryTagsFieldSpecified = value;
            this.RaisePropertyChanged("NumberOfUVGZLAACSalaryTagsSpecified");
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("NumberOf-KTG-AMC-Salary-Tags", Order=4)]
    public uint NumberOfKTGAMCSalaryTags {
        get {
            return this.numberOfKTGAMCSalaryTagsField;
        }
        set {
            this.numberOfKTGAMCSalaryTagsField = value;
            this.RaisePropertyChanged("NumberOfKTGAMCSalaryTags");
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool NumberOfKTGAMCSalaryTagsSpecified {
        get {
            return this.numberOfKTGAMCSalaryTagsFieldSpecified;
        }
        set {
            this.numberOfKTGAMCSalaryTagsFieldSpecified = value;
            this.RaisePropertyChanged("NumberOfKTGAMCSalaryTagsSpecified");
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("NumberOf-BVG-LPP-Salary-Tags", Order=5)]
    public uint NumberOfBVGLPPSalaryTags {
        get {
            return this.numberOfBVGLPPSalaryTagsField;
        }
        set {
            this.numberOfBVGLPPSalaryTagsField = value;
            this.RaisePropertyChanged("NumberOfBVGLPPSalaryTags");
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool NumberOfBVGLPPSalaryTagsSpecified {
        get {
            return this.numberOfBVGLPPSalaryTagsFieldSpecified;
        }
        set {
            this.numberOfBVGLPPSalaryTagsFieldSpecified = value;
            this.RaisePropertyChanged("NumberOfBVGLPPSalaryTagsSpecified");
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("NumberOf-TaxAnnuity-Tags", Order=6)]
    public uint NumberOfTaxAnnuityTags {
        get {
            return this.numberOfTaxAnnuityTagsField;
        }
        set {
            this.numberOfTaxAnnuityTagsField = value;
            this.RaisePropertyChanged("NumberOfTaxAnnuityTags");
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool NumberOfTaxAnnuityTagsSpecified {
        get {
            return this.numberOfTaxAnnuityTagsFieldSpecified;
        }
        set {
            this.numberOfTaxAnnuityTagsFieldSpecified = value;
            this.RaisePropertyChanged("NumberOfTaxAnnuityTagsSpecified");
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("NumberOf-TaxSalary-Tags", Order=7)]
    public uint NumberOfTaxSalaryTags {
        get {
            return this.numberOfTaxSalaryTagsField;
        }
        set {
            this.numberOfTaxSalaryTagsField = value;
            this.RaisePropertyChanged("NumberOfTaxSalaryTags");
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool NumberOfTaxSalaryTagsSpecified {
        get {
            return this.numberOfTaxSalaryTagsFieldSpecified;
        }
        set {
            this.numberOfTaxSalaryTagsFieldSpecified = value;
            this.RaisePropertyChanged("NumberOfTaxSalaryTagsSpecified");
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("NumberOf-OwnershipRightDetail-Tags", Order=8)]
    public uint NumberOfOwnershipRightDetailTags {
        get {
            return this.numberOfOwnershipRightDetailTagsField;
        }
        set {
            this.numberOfOwnershipRightDetailTagsField = value;
            this.RaisePropertyChanged("NumberOfOwnershipRightDetailTags");
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool NumberOfOwnershipRightDetailTagsSpecified {
        get {
            return this.numberOfOwnershipRightDetailTagsFieldSpecified;
        }
        set {
            this.numberOfOwnershipRightDetailTagsFieldSpecified = value;
            this.RaisePropertyChanged("NumberOfOwnershipRightDetailTagsSpecified");
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("NumberOf-TaxAtSourceSalary-Tags", Order=9)]
    public uint NumberOfTaxAtSourceSalaryTags {
        get {
            return this.numberOfTaxAtSourceSalaryTagsField;
        }
        set {
            this.numberOfTaxAtSourceSalaryTagsField = value;
            this.RaisePropertyChanged("NumberOfTaxAtSourceSalaryTags");
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool NumberOfTaxAtSourceSalaryTagsSpecified {
        get {
            return this.numberOfTaxAtSourceSalaryTagsFieldSpecified;
        }
        set {
            this.numberOfTaxAtSourceSalaryTagsFieldSpecified = value;
            this.RaisePropertyChanged("NumberOfTaxAtSourceSalaryTagsSpecified");
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("NumberOf-TaxCrossborderSalary-Tags", Order=10)]
    public uint NumberOfTaxCrossborderSalaryTags {
        get {
            return this.numberOfTaxCrossborderSalaryTagsField;
        }
        set {
            this.numberOfTaxCrossborderSalaryTagsField = value;
            this.RaisePropertyChanged("NumberOfTaxCrossborderSalaryTags");
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool NumberOfTaxCrossborderSalaryTagsSpecified {
        get {
            return this.numberOfTaxCrossborderSalaryTagsFieldSpecified;
        }
        set {
            this.numberOfTaxCrossborderSalaryTagsFieldSpecified = value;
            this.RaisePropertyChanged("NumberOfTaxCrossborderSalaryTagsSpecified");
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("NumberOf-StatisticSalary-Tags", Order=11)]
    public uint NumberOfStatisticSalaryTags {
        get {
            return this.numberOfStatisticSalaryTagsField;
        }
        set {
            this.numberOfStatisticSalaryTagsField = value;
            this.RaisePropertyChanged("NumberOfStatisticSalaryTags");
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool NumberOfStatisticSalaryTagsSpecified {
        get {
            return this.numberOfStatisticSalaryTagsFieldSpecified;
        }
        set {
            this.numberOfStatisticSalaryTagsFieldSpecified = value;
            this.RaisePropertyChanged("NumberOfStatisticSalaryTagsSpecified");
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
