using System.Xml.Serialization;
using System;

[System.SerializableAttribute()]
[System.Xml.Serialization.XmlIncludeAttribute(typeof(BaseCustomerIdentificationMultiType))]
[System.Xml.Serialization.XmlIncludeAttribute(typeof(BVGLPPCustomerIdentificationMultiType))]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.8.3928.0")]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.swissdec.ch/schema/sd/20200220/SalaryDeclaration")]
public class CustomerIdentificationBaseType : object, System.ComponentModel.INotifyPropertyChanged {
    
    private string insuranceIDField;
    
    private string insuranceCompanyNameField;
    
    private string customerIdentityField;
    
    private string contractIdentityField;
    
    private EmptyType declarationIncompleteField;
    
    private NotificationType[] commentField;
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(Order=0)]
    public string InsuranceID {
        get {
            return this.insuranceIDField;
        }
        set {
            this.insuranceIDField = value;
            this.RaisePropertyChanged("InsuranceID");
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(Order=1)]
    public string InsuranceCompanyName {
        get {
            return this.insuranceCompanyNameField;
        }
        set {
            this.insuranceCompanyNameField = value;
            this.RaisePropertyChanged("InsuranceCompanyName");
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(Order=2)]
    public string CustomerIdentity {
        get {
            return this.customerIdentityField;
        }
        set {
            this.customerIdentityField = value;
            this.RaisePropertyChanged("CustomerIdentity");
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(Order=3)]
    public string ContractIdentity {
        get {
            return this.contractIdentityField;
        }
        set {
            this.contractIdentityField = value;
            this.RaisePropertyChanged("ContractIdentity");
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(Order=4)]
    public EmptyType DeclarationIncomplete {
        get {
            return this.declarationIncompleteField;
        }
        set {
            this.declarationIncompleteField = value;
            this.RaisePropertyChanged("DeclarationIncomplete");
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlArrayAttribute(Order=5)]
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
    
    public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
    
    protected void RaisePropertyChanged(string propertyName) {
        System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
        if ((propertyChanged != null)) {
            propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
        }
    }
}
