namespace IxmeFen.WpfTax {
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://xmlns.estv.admin.ch/ictax/2.0.0/kursliste")]
    public class liborSwap : security {
        [XmlElement("daily")]
        public daily[] daily;
        [XmlElement("quarterly")]
        public quarterly[] quarterly;
        [XmlElement("legend")]
        public legend[] legend;
        [XmlAttribute()]
        public string country;
        [XmlAttribute()]
        public string currency;
        [XmlAttribute(DataType = "duration")]
        public string period;
    }
}
