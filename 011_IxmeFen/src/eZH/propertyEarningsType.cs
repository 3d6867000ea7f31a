namespace IxmeFen.eZH {
    using System.Collections.Generic;
    using System.Linq;
    using IxmeFen.TaxDefines;
    using IxmeFen.WpfTax;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.zh.ch/xmlns/zh-taxdeclaration-it/ech3-0/6")]
    public partial class propertyEarningsType {
        
        [System.Xml.Serialization.XmlElementAttribute("earningsDetail")]
        public earningsDetailType[] earningsDetail;
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string propertyNumberReference;
        
        public string town;
        
        public string street;
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string rentEarningsPrivateTotal;
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string rentEarningsBusinessTotal;

        [System.Xml.Serialization.XmlIgnore]
        public bool IsUsed => earningsDetail != null &&
            (rentEarningsPrivateTotal.IsUsed() || rentEarningsBusinessTotal.IsUsed());

        public static propertyEarningsType Create(ITblLine estLine, TblView tblRent, int rentSelf) {
            propertyEarningsType result = new();

            bool isSte = estLine.LineNumber == "Ste";
            result.propertyNumberReference = isSte ? "0" : estLine.LineNumber;
            result.town = estLine.GetXmlString(ECol_CHN_EST.City);
            result.street = estLine.GetXmlString(ECol_CHN_EST.Street);

            result.rentEarningsPrivateTotal = tblRent.Tot[ECol_CHN_ESTrent.Private].GetXmlDecString();
            result.rentEarningsBusinessTotal = tblRent.Tot[ECol_CHN_ESTrent.Trade].GetXmlDecString();

            ITblLine[] tblRentLines = tblRent.Calc.TblLines.ToArray();
            var rentDetails = new List<earningsDetailType>();

            if (rentSelf != 0) {
                earningsDetailType rentDetail = new earningsDetailType {
                    tenant = "Mietwert",
                    rentEarningsPrivate = rentSelf.ToString()
                };
                rentDetails.Add(rentDetail);
            }

            for (int i=0; i<tblRentLines.Length; ++i) {
                if (!tblRentLines[i].IsActive) continue;

                earningsDetailType rentDetail = earningsDetailType.Create(tblRentLines[i]);
                if (rentDetail != null) rentDetails.Add(rentDetail);
            }

            if (rentDetails.IsUsed()) result.earningsDetail = rentDetails.ToArray();

            return result.IsUsed ? result : null;
        }
    }
}
