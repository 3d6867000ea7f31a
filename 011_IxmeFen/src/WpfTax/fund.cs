namespace IxmeFen.WpfTax {
    using System;
    using Perst;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://xmlns.estv.admin.ch/ictax/2.0.0/kursliste")]
    public class fund : security, ISelfSerializable, ITaxValorInstrument {
        public yearend yearend;
        [System.Xml.Serialization.XmlElementAttribute("daily")]
        public daily[] daily;
        [System.Xml.Serialization.XmlElementAttribute("payment")]
        public paymentFund[] payment;
        [System.Xml.Serialization.XmlElementAttribute("legend")]
        public legend[] legend;
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public long institutionId;
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string institutionName;
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string institutionAppendix;
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string country;
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string currency;
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal nominalValue;

        #region --- ITaxValorInstrument ...
        //
        public string TitleCaption => (IssuerName + " " + IssuerAppendix).Trim();
        public string TitleCountry => country;
        public string TitleCurrency => currency;
        public decimal NominalAmount => nominalValue;
        public bool IsPercent => yearend?.quotationType == quotationType.PERCENT;
        public decimal YearEndPercent => yearend?.percent ?? decimal.Zero;
        public decimal YearEndValue => yearend?.taxValueCHF ?? decimal.Zero;
        public decimal InterestRate => decimal.Zero;
        public bool IsIUP => false;
        public bool IsGratis => false;
        public string Sign => sign;
        public legend[] LegendList => legend;
        public bool HasRemark => legend != null;
        public string Remark => ComposeInstrumentRemark();
        public securityGroupESTV InstrumentGroup => securityGroup;
        public securityTypeESTV InstrumentType => securityType;
        public payment[] PaymentList => payment;
        //
        #endregion

        public override void Pack(ObjectWriter writer) {
            base.Pack(writer);
            writer.WriteSingleItem(yearend);
            if (daily?.Length > 0)
                throw new NotImplementedException();
            _ = writer.WriteItemArray(payment, itm => {
                return !itm.deleted;
            });
            _ = writer.WriteItemArray(legend, itm => {
                return (!itm.deleted) && itm.HasText;
            });
            writer.WriteInteger((int)institutionId);
            writer.WriteString(country);
            writer.WriteString(currency);
            writer.WriteDecimal(nominalValue, Serializer.EBtonValue.Nominal);
        }

        public override void Unpack(ObjectReader reader) {
            base.Unpack(reader);
            yearend = reader.ReadSingleItem<yearend>();
            payment = reader.ReadItemArray<paymentFund>();
            legend = reader.ReadItemArray<legend>();
            InstitutionId = reader.ReadInteger();
            country = reader.ReadString();
            currency = reader.ReadString();
            nominalValue = reader.ReadDecimal(Serializer.EBtonValue.Nominal);
        }
    }
}
