namespace IxmeFen.WpfTax {
    using System;
    using System.ComponentModel;
    using Perst;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://xmlns.estv.admin.ch/ictax/2.0.0/kursliste")]
    public class derivative : security, ISelfSerializable, ITaxValorInstrument {
        public yearend yearend;
        [System.Xml.Serialization.XmlElementAttribute("daily")]
        public daily[] daily;
        [System.Xml.Serialization.XmlElementAttribute("bondfloor")]
        public bondfloor[] bondfloor;
        [System.Xml.Serialization.XmlElementAttribute("payment")]
        public paymentDerivative[] payment;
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
        [System.Xml.Serialization.XmlAttributeAttribute(DataType = "date")]
        public System.DateTime issueDate;
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool issueDateSpecified;
        [System.Xml.Serialization.XmlAttributeAttribute(DataType = "date")]
        public System.DateTime redemptionDate;
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool redemptionDateSpecified;
        [System.Xml.Serialization.XmlAttributeAttribute(DataType = "date")]
        public System.DateTime redemptionDateEarly;
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool redemptionDateEarlySpecified;
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal issuePrice;
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool issuePriceSpecified;
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal redemptionPrice;
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool redemptionPriceSpecified;
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal redemptionPriceEarly;
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool redemptionPriceEarlySpecified;
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal nominalValue;
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal interestRate;
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool interestRateSpecified;
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal interestRateInterest;
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool interestRateInterestSpecified;
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal interestRateOption;
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool interestRateOptionSpecified;
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public interestType interestType;
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool interestTypeSpecified;
        [System.Xml.Serialization.XmlAttributeAttribute()]
        [DefaultValueAttribute(false)]
        public bool maturityUnlimited;
        [System.Xml.Serialization.XmlAttributeAttribute(DataType = "date")]
        public System.DateTime pureDifferentialFrom;
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool pureDifferentialFromSpecified;
        //
        public derivative() {
            maturityUnlimited = false;
        }

        #region --- ITaxValorInstrument ...
        //
        public string TitleCaption => (IssuerName + " " + IssuerAppendix).Trim();
        public string TitleCountry => country;
        public string TitleCurrency => currency;
        public decimal NominalAmount => nominalValue;
        public bool IsPercent => yearend?.quotationType == quotationType.PERCENT;
        public decimal YearEndPercent => yearend?.percent ?? decimal.Zero;
        public decimal YearEndValue => yearend?.taxValueCHF ?? decimal.Zero;
        public decimal InterestRate => interestRate;
        public bool IsIUP => iup;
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
            writer.WriteDateOnly(issueDate);
            writer.WriteDateOnly(redemptionDate);
            writer.WriteDateOnly(redemptionDateEarly);
            writer.WriteDecimal(nominalValue, Serializer.EBtonValue.Nominal);
            writer.WriteDecimal(interestRate, Serializer.EBtonValue.Rate);
            writer.WriteEnum((byte)interestType);
            writer.WriteBool(iup);
        }

        public override void Unpack(ObjectReader reader) {
            base.Unpack(reader);
            yearend = reader.ReadSingleItem<yearend>();
            payment = reader.ReadItemArray<paymentDerivative>();
            legend = reader.ReadItemArray<legend>();
            InstitutionId = reader.ReadInteger();
            country = reader.ReadString();
            currency = reader.ReadString();
            IssueDate = reader.ReadDateOnly();
            RedemptionDate = reader.ReadDateOnly();
            EarlyRedemptionDate = reader.ReadDateOnly();
            nominalValue = reader.ReadDecimal(Serializer.EBtonValue.Nominal);
            interestRate = reader.ReadDecimal(Serializer.EBtonValue.Rate);
            interestType = reader.ReadEnum<interestType>();
            iup = reader.ReadBool();
        }
    }
}
