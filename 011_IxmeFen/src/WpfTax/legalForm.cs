namespace IxmeFen.WpfTax {
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://xmlns.estv.admin.ch/ictax/2.0.0/kursliste")]
    public class legalForm : entity {
        [XmlElement("legalFormName")]
        public langName[] legalFormName;
        [System.Xml.Serialization.XmlAttributeAttribute("legalForm")]
        public legalFormBUR legalForm1;
    }
}
