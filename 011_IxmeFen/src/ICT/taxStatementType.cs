namespace IxmeFen.ICT {
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.ech.ch/xmlns/eCH-0196/2")]
    public class taxStatementType {
        
        public institutionType institution;
        
        [System.Xml.Serialization.XmlElementAttribute("client")]
        public clientType[] client;
        
        [System.Xml.Serialization.XmlElementAttribute("accompanyingLetter")]
        public accompanyingLetterType[] accompanyingLetter;
        
        public listOfBankAccountsType listOfBankAccounts;
        
        public listOfLiabilitiesType listOfLiabilities;
        
        public listOfExpensesType listOfExpenses;
        
        public listOfSecuritiesType listOfSecurities;
        
        [System.Xml.Serialization.XmlAnyElementAttribute()]
        public System.Xml.XmlElement[] Any;
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="ID")]
        public string id;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public System.DateTime creationDate;
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="gYear")]
        public string taxPeriod;
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="date")]
        public System.DateTime periodFrom;
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="date")]
        public System.DateTime periodTo;
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="token")]
        public string country;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public cantonAbbreviationType canton;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal totalTaxValue;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal totalGrossRevenueA;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal totalGrossRevenueACanton;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool totalGrossRevenueACantonSpecified;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal totalGrossRevenueB;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal totalGrossRevenueBCanton;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool totalGrossRevenueBCantonSpecified;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal totalWithHoldingTaxClaim;
        
        [System.Xml.Serialization.XmlAnyAttributeAttribute()]
        public System.Xml.XmlAttribute[] AnyAttr;
        
        public taxStatementType() {
            this.country = "CH";
        }
    }
}
