namespace IxmeFen.WpfTax {
    using Perst;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://xmlns.estv.admin.ch/ictax/2.0.0/kursliste")]
    public class currencyNote : security, ISelfSerializable {
        public yearendCurrencyNote yearend;
        [System.Xml.Serialization.XmlElementAttribute("daily")]
        public daily[] daily;
        [System.Xml.Serialization.XmlElementAttribute("legend")]
        public legend[] legend;
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string country;
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string currency;
        [System.Xml.Serialization.XmlAttributeAttribute(DataType = "integer")]
        public string denomination;

        public decimal FCRate;

        public override void Pack(ObjectWriter writer) {
            base.Pack(writer);
            writer.WriteString(currency);
            writer.WriteString(denomination);
            writer.WriteDecimal(yearend != null ? yearend.taxValueCHF : FCRate, Serializer.EBtonValue.Rate, false);
        }

        public override void Unpack(ObjectReader reader) {
            base.Unpack(reader);
            currency = reader.ReadString();
            denomination = reader.ReadString();
            FCRate = reader.ReadDecimal(Serializer.EBtonValue.Rate);
        }
    }
}
