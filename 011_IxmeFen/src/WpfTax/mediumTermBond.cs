namespace IxmeFen.WpfTax {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://xmlns.estv.admin.ch/ictax/2.0.0/kursliste")]
    public class mediumTermBond : entity {
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="date")]
        public System.DateTime maturityFrom;
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="date")]
        public System.DateTime maturityTo;
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal interestRate;
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool andHigher;
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool andHigherSpecified;
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal price;
    }
}
