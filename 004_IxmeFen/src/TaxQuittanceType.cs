using System.Xml.Serialization;
using System;

[System.SerializableAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.8.3928.0")]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.swissdec.ch/schema/sd/20200220/SalaryDeclarationContainer")]
[System.Xml.Serialization.XmlRootAttribute("TaxQuittance", Namespace="http://www.swissdec.ch/schema/sd/20200220/SalaryDeclarationContainer", IsNullable=false)]
public class TaxQuittanceType : object, System.ComponentModel.INotifyPropertyChanged {
    
    private uint numberOfTaxAnnuityTagsField;
    
    private uint numberOfTaxSalaryTagsField;
    
    private uint numberOfOwnershipRightDetailTagsField;
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("NumberOf-TaxAnnuity-Tags", Order=0)]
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
    [System.Xml.Serialization.XmlElementAttribute("NumberOf-TaxSalary-Tags", Order=1)]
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
    [System.Xml.Serialization.XmlElementAttribute("NumberOf-OwnershipRightDetail-Tags", Order=2)]
    public uint NumberOfOwnershipRightDetailTags {
        get {
            return this.numberOfOwnershipRightDetailTagsField;
        }
        set {
            this.numberOfOwnershipRightDetailTagsField = value;
            this.RaisePropertyChanged("NumberOfOwnershipRightDetailTags");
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
