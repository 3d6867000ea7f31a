using System.Xml.Serialization;
using System;

[System.SerializableAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.8.3928.0")]
[System.Xml.Serialization.XmlTypeAttribute(TypeName="BVG-LPP-ContributionType", Namespace="http://www.swissdec.ch/schema/sd/20200220/SalaryDeclaration")]
public class BVGLPPContributionType : object, System.ComponentModel.INotifyPropertyChanged {
    
    private string bVGLPPCodeField;
    
    private System.DateTime validAsOfField;
    
    private bool validAsOfFieldSpecified;
    
    private decimal employeeContributionField;
    
    private bool employeeContributionFieldSpecified;
    
    private decimal employerContributionField;
    
    private bool employerContributionFieldSpecified;
    
    private decimal thirdPartyContributionField;
    
    private bool thirdPartyContributionFieldSpecified;
    
    private NotificationType[] warningField;
    
    private NotificationType[] infoField;
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("BVG-LPP-Code", Order=0)]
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
    [System.Xml.Serialization.XmlElementAttribute(DataType="date", Order=1)]
    public System.DateTime ValidAsOf {
        get {
            return this.validAsOfField;
        }
        set {
            this.validAsOfField = value;
            this.RaisePropertyChanged("ValidAsOf");
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool ValidAsOfSpecified {
        get {
            return this.validAsOfFieldSpecified;
        }
        set {
            this.validAsOfFieldSpecified = value;
            this.RaisePropertyChanged("ValidAsOfSpecified");
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(Order=2)]
    public decimal EmployeeContribution {
        get {
            return this.employeeContributionField;
        }
        set {
            this.employeeContributionField = value;
            this.RaisePropertyChanged("EmployeeContribution");
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool EmployeeContributionSpecified {
        get {
            return this.employeeContributionFieldSpecified;
        }
        set {
            this.employeeContributionFieldSpecified = value;
            this.RaisePropertyChanged("EmployeeContributionSpecified");
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(Order=3)]
    public decimal EmployerContribution {
        get {
            return this.employerContributionField;
        }
        set {
            this.employerContributionField = value;
            this.RaisePropertyChanged("EmployerContribution");
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool EmployerContributionSpecified {
        get {
            return this.employerContributionFieldSpecified;
        }
        set {
            this.employerContributionFieldSpecified = value;
            this.RaisePropertyChanged("EmployerContributionSpecified");
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(Order=4)]
    public decimal ThirdPartyContribution {
        get {
            return this.thirdPartyContributionField;
        }
        set {
            this.thirdPartyContributionField = value;
            this.RaisePropertyChanged("ThirdPartyContribution");
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool ThirdPartyContributionSpecified {
        get {
            return this.thirdPartyContributionFieldSpecified;
        }
        set {
            this.thirdPartyContributionFieldSpecified = value;
            this.RaisePropertyChanged("ThirdPartyContributionSpecified");
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlArrayAttribute(Order=5)]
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
    [System.Xml.Serialization.XmlArrayAttribute(Order=6)]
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
