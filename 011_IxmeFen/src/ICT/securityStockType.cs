namespace IxmeFen.ICT {
    using System.Xml.Serialization;
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.ech.ch/xmlns/eCH-0196/2")]
    public class securityStockType {
        
        [System.Xml.Serialization.XmlAnyElementAttribute()]
        public System.Xml.XmlElement[] Any;
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="date")]
        public System.DateTime referenceDate;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool mutation;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string name;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public quotationTypeType quotationType;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal quantity;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string balanceCurrency;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal unitPrice;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool unitPriceSpecified;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal balance;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool balanceSpecified;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal reductionCost;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool reductionCostSpecified;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal exchangeRate;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool exchangeRateSpecified;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal value;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool valueSpecified;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool blocked;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool blockedSpecified;
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="date")]
        public System.DateTime blockingTo;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool blockingToSpecified;
        
        [System.Xml.Serialization.XmlAnyAttributeAttribute()]
        public System.Xml.XmlAttribute[] AnyAttr;
        
        public securityStockType() {
            this.blocked = false;
        }
    }
}
