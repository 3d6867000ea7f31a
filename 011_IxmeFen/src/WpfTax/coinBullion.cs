namespace IxmeFen.WpfTax {
    using Perst;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://xmlns.estv.admin.ch/ictax/2.0.0/kursliste")]
    public class coinBullion : security, ISelfSerializable, ITaxValorInstrument {
        public yearend yearend;
        [System.Xml.Serialization.XmlElementAttribute("daily")]
        public daily[] daily;
        [System.Xml.Serialization.XmlElementAttribute("legend")]
        public legend[] legend;
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string country;
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string currency;
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal weight;
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool weightSpecified;
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public weightUnit weightUnit;
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool weightUnitSpecified;
        
        #region --- ITaxValorInstrument ...
        //
        public string TitleCaption => $"{InstrumentTypeName} {IssuerName} {IssuerAppendix}".Trim();
        public string TitleCountry => country;
        public string TitleCurrency => currency;
        public decimal NominalAmount => decimal.Zero;
        public bool IsPercent => false;
        public decimal YearEndPercent => yearend?.percent ?? decimal.Zero;
        public decimal YearEndValue => yearend?.taxValueCHF ?? decimal.Zero;
        public decimal InterestRate => decimal.Zero;
        public bool IsIUP => false;
        public bool IsGratis => false;
        public string Sign => sign;
        public legend[] LegendList => null;
        public bool HasRemark => false;
        public string Remark => null;
        public securityGroupESTV InstrumentGroup => securityGroup;
        public securityTypeESTV InstrumentType => securityType;
        public payment[] PaymentList => null;
        //
        #endregion

        public override void Pack(ObjectWriter writer) {
            base.Pack(writer);
            writer.WriteSingleItem(yearend);
            if (daily?.Length > 0)
                throw new System.NotImplementedException();
            _ = writer.WriteItemArray(legend, itm => {
                return (!itm.deleted) && itm.HasText;
            });
            writer.WriteString(currency);
        }

        public override void Unpack(ObjectReader reader) {
            base.Unpack(reader);
            yearend = reader.ReadSingleItem<yearend>();
            legend = reader.ReadItemArray<legend>();
            currency = reader.ReadString();
        }
    }
}
