using System;
using System.Xml.Serialization;

/// <remarks/>
[System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.8.3928.0")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.swissdec.ch/schema/sd/20200220/SalaryDeclaration")]
public class AnnualValuesType : object, System.ComponentModel.INotifyPropertyChanged {
    
    private TimePeriodType periodField;
    
    private decimal overtimeField;
    
    private decimal earnings13thField;
    
    private decimal sporadicBenefitsField;
    
    private decimal fringeBenefitsField;
    
    private decimal capitalPaymentField;
    
    private decimal otherBenefitsField;
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(Order=0)]
    public TimePeriodType Period {
        get {
            return this.periodField;
        }
        set {
            this.periodField = value;
            this.RaisePropertyChanged("Period");
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(Order=1)]
    public decimal Overtime {
        get {
            return this.overtimeField;
        }
        set {
            this.overtimeField = value;
            this.RaisePropertyChanged("Overtime");
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(Order=2)]
    public decimal Earnings13th {
        get {
            return this.earnings13thField;
        }
        set {
            this.earnings13thField = value;
            this.RaisePropertyChanged("Earnings13th");
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(Order=3)]
    public decimal SporadicBenefits {
        get {
            return this.sporadicBenefitsField;
        }
        set {
            this.sporadicBenefitsField = value;
            this.RaisePropertyChanged("SporadicBenefits");
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(Order=4)]
    public decimal FringeBenefits {
        get {
            return this.fringeBenefitsField;
        }
        set {
            this.fringeBenefitsField = value;
            this.RaisePropertyChanged("FringeBenefits");
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(Order=5)]
    public decimal CapitalPayment {
        get {
            return this.capitalPaymentField;
        }
        set {
            this.capitalPaymentField = value;
            this.RaisePropertyChanged("CapitalPayment");
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(Order=6)]
    public decimal OtherBenefits {
        get {
            return this.otherBenefitsField;
        }
        set {
            this.otherBenefitsField = value;
            this.RaisePropertyChanged("OtherBenefits");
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
