namespace IxmeFen.eZH {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.zh.ch/xmlns/zh-taxdeclaration-it/ech3-0/6")]
    public partial class listOfPropertiesType {
        
        [System.Xml.Serialization.XmlElementAttribute("property")]
        public propertyType[] property;
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string carryOverCapitalizedValue;
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string carryOverCommercialValue;
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string capitalizedValueTotal;
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string commercialValueTotal;
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string carryOverEarningsProperties;
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string earningsOtherPropertiesTotal;
    }
}
