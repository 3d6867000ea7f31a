using System.Xml.Serialization;
using System;

[System.SerializableAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.8.3928.0")]
[System.Xml.Serialization.XmlTypeAttribute(TypeName="BVG-LPP-SuccessType", Namespace="http://www.swissdec.ch/schema/sd/20200220/SalaryDeclarationContainer")]
[System.Xml.Serialization.XmlRootAttribute("BVG-LPP-Success", Namespace="http://www.swissdec.ch/schema/sd/20200220/SalaryDeclarationContainer", IsNullable=false)]
public class BVGLPPSuccessType : BVGLPPMinimalResultStateType {
    
    private System.DateTime changesConsideredUpToField;
    
    private ContributionsPersonType[] staffField;
    
    private NotificationType[] warningField;
    
    private NotificationType[] infoField;
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(DataType="date", Order=0)]
    public System.DateTime ChangesConsideredUpTo {
        get {
            return this.changesConsideredUpToField;
        }
        set {
            this.changesConsideredUpToField = value;
            this.RaisePropertyChanged("ChangesConsideredUpTo");
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlArrayAttribute(Order=1)]
    [System.Xml.Serialization.XmlArrayItemAttribute("Person", Namespace="http://www.swissdec.ch/schema/sd/20200220/SalaryDeclaration", IsNullable=false)]
    public ContributionsPersonType[] Staff {
        get {
            return this.staffField;
        }
        set {
            this.staffField = value;
            this.RaisePropertyChanged("Staff");
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlArrayAttribute(Order=2)]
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
    [System.Xml.Serialization.XmlArrayAttribute(Order=3)]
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
}
