using System.Xml.Serialization;
using System;

[System.SerializableAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.8.3928.0")]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.swissdec.ch/schema/sd/20200220/SalaryDeclaration")]
public class ContributionsPersonType : object, System.ComponentModel.INotifyPropertyChanged {
    
    private BVGLPPProcessType processField;
    
    private SocialInsuranceIdentificationType socialInsuranceIdentificationField;
    
    private string lastnameField;
    
    private string firstnameField;
    
    private SexType sexField;
    
    private System.DateTime dateOfBirthField;
    
    private CivilStatusAndDateType civilStatusField;
    
    private BVGLPPContributionType[] contributionsField;
    
    private NotificationType[] warningField;
    
    private NotificationType[] infoField;
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(Order=0)]
    public BVGLPPProcessType Process {
        get {
            return this.processField;
        }
        set {
            this.processField = value;
            this.RaisePropertyChanged("Process");
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("Social-InsuranceIdentification", Order=1)]
    public SocialInsuranceIdentificationType SocialInsuranceIdentification {
        get {
            return this.socialInsuranceIdentificationField;
        }
        set {
            this.socialInsuranceIdentificationField = value;
            this.RaisePropertyChanged("SocialInsuranceIdentification");
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(Order=2)]
    public string Lastname {
        get {
            return this.lastnameField;
        }
        set {
            this.lastnameField = value;
            this.RaisePropertyChanged("Lastname");
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(Order=3)]
    public string Firstname {
        get {
            return this.firstnameField;
        }
        set {
            this.firstnameField = value;
            this.RaisePropertyChanged("Firstname");
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(Order=4)]
    public SexType Sex {
        get {
            return this.sexField;
        }
        set {
            this.sexField = value;
            this.RaisePropertyChanged("Sex");
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(DataType="date", Order=5)]
    public System.DateTime DateOfBirth {
        get {
            return this.dateOfBirthField;
        }
        set {
            this.dateOfBirthField = value;
            this.RaisePropertyChanged("DateOfBirth");
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(Order=6)]
    public CivilStatusAndDateType CivilStatus {
        get {
            return this.civilStatusField;
        }
        set {
            this.civilStatusField = value;
            this.RaisePropertyChanged("CivilStatus");
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlArrayAttribute(Order=7)]
    [System.Xml.Serialization.XmlArrayItemAttribute("Contribution", IsNullable=false)]
    public BVGLPPContributionType[] Contributions {
        get {
            return this.contributionsField;
        }
        set {
            this.contributionsField = value;
            this.RaisePropertyChanged("Contributions");
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlArrayAttribute(Order=8)]
    [System.Xml.Serialization.XmlArrayItemAttribute("Notification", Namespace="http://www.swissdec.ch/schema/common/20200220/Common", IsNullable=false)]
    public NotificationType[] Warning {
        get {
            return this.warningField;
        }
        set {
            this.warningField = value;
            this.RaisePropertyChanged("Warning");
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlArrayAttribute(Order=9)]
    [System.Xml.Serialization.XmlArrayItemAttribute("Notification", Namespace="http://www.swissdec.ch/schema/common/20200220/Common", IsNullable=false)]
    public NotificationType[] Info {
        get {
            return this.infoField;
        }
        set {
            this.infoField = value;
            this.RaisePropertyChanged("Info");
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
