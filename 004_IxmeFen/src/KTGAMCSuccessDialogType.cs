using System.Xml.Serialization;
using System;

[System.SerializableAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.8.3928.0")]
[System.Xml.Serialization.XmlTypeAttribute(TypeName="KTG-AMC-SuccessDialogType", Namespace="http://www.swissdec.ch/schema/sd/20200220/SalaryDeclarationContainer")]
public class KTGAMCSuccessDialogType : KTGAMCMinimalResultStateType {
    
    private DialogMessageType[] dialogMessagesField;
    
    /// <remarks/>
    [System.Xml.Serialization.XmlArrayAttribute(Order=0)]
    [System.Xml.Serialization.XmlArrayItemAttribute("DialogMessage", Namespace="http://www.swissdec.ch/schema/common/20200220/Common", IsNullable=false)]
    public DialogMessageType[] DialogMessages {
        get {
            return this.dialogMessagesField;
        }
        set {
            this.dialogMessagesField = value;
            this.RaisePropertyChanged("DialogMessages");
        }
    }
}
