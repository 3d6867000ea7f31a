using System.Xml.Serialization;


/// <remarks/>
[System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.8.3928.0")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.swissdec.ch/schema/sd/20200220/SalaryDeclaration")]
public class StatisticCustomerIdentificationType : object, System.ComponentModel.INotifyPropertyChanged {
    
    private PayAgreementType payAgreementField;
    
    private string payrollUnitField;
    
    private NotificationType[] commentField;
    
    private string institutionIDField;
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(Order=0)]
    public PayAgreementType PayAgreement {
        get {
            return this.payAgreementField;
        }
        set {
            this.payAgreementField = value;
            this.RaisePropertyChanged("PayAgreement");
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(Order=1)]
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
    [System.Xml.Serialization.XmlArrayAttribute(Order=2)]
    [System.Xml.Serialization.XmlArrayItemAttribute("Notification", Namespace="http://www.swissdec.ch/schema/common/20200220/Common", IsNullable=false)]
    public NotificationType[] Comment {
        get {
            return this.commentField;
        }
        set {
            this.commentField = value;
            this.RaisePropertyChanged("Comment");
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public string institutionID {
        get {
            return this.institutionIDField;
        }
        set {
            this.institutionIDField = value;
            this.RaisePropertyChanged("institutionID");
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
