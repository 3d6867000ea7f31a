using System.Xml.Serialization;

/// <remarks/>
[System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.8.3928.0")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(TypeName="BVG-LPP-PeriodCategoryTotal", Namespace="http://www.swissdec.ch/schema/sd/20200220/SalaryDeclaration")]
public class BVGLPPPeriodCategoryTotal : object, System.ComponentModel.INotifyPropertyChanged {
    
    private TimePeriodType accountingTimeField;
    
    private string bVGLPPCodeField;
    
    private decimal[] itemsField;
    
    private ItemsChoiceType2[] itemsElementNameField;
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(Order=0)]
    public TimePeriodType AccountingTime {
        get {
            return this.accountingTimeField;
        }
        set {
            this.accountingTimeField = value;
            this.RaisePropertyChanged("AccountingTime");
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("BVG-LPP-Code", Order=1)]
    public string BVGLPPCode {
        get {
            return this.bVGLPPCodeField;
        }
        set {
            this.bVGLPPCodeField = value;
            this.RaisePropertyChanged("BVGLPPCode");
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("BVG-LPP-PeriodBasisTotal", typeof(decimal), Order=2)]
    [System.Xml.Serialization.XmlElementAttribute("BVG-LPP-PeriodContributorySalaryTotal", typeof(decimal), Order=2)]
    [System.Xml.Serialization.XmlElementAttribute("EmployeePeriodContributionTotal", typeof(decimal), Order=2)]
    [System.Xml.Serialization.XmlElementAttribute("EmployerPeriodContributionTotal", typeof(decimal), Order=2)]
    [System.Xml.Serialization.XmlElementAttribute("ThirdPartyPeriodContributionTotal", typeof(decimal), Order=2)]
    [System.Xml.Serialization.XmlChoiceIdentifierAttribute("ItemsElementName")]
    public decimal[] Items {
        get {
            return this.itemsField;
        }
        set {
            this.itemsField = value;
            this.RaisePropertyChanged("Items");
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("ItemsElementName", Order=3)]
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public ItemsChoiceType2[] ItemsElementName {
        get {
            return this.itemsElementNameField;
        }
        set {
            this.itemsElementNameField = value;
            this.RaisePropertyChanged("ItemsElementName");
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
