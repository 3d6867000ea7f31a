namespace IxmeFen.WpfTax {
    using System;
    using System.Linq;
    using System.Xml.Serialization;


    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(share))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(liborSwap))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(fund))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(derivative))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(currencyNote))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(coinBullion))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(bond))]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://xmlns.estv.admin.ch/ictax/2.0.0/kursliste")]
    public abstract class security : entity, Perst.ISelfSerializable {


        [System.Xml.Serialization.XmlElementAttribute("remark")]
        public langText[] remark;

        [System.Xml.Serialization.XmlAttributeAttribute(DataType = "integer")]
        public string valorNumber;

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string isin;

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public securityGroupESTV securityGroup;

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public securityTypeESTV securityType;

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool securityTypeSpecified;

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string securityName;

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string securityAppendix;

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string sign;

        [System.Xml.Serialization.XmlAttributeAttribute()]
        [System.ComponentModel.DefaultValueAttribute(false)]
        public bool iup;

        [System.Xml.Serialization.XmlAttributeAttribute()]
        [System.ComponentModel.DefaultValueAttribute(false)]
        public bool bfp;

        [System.Xml.Serialization.XmlAttributeAttribute()]
        [System.ComponentModel.DefaultValueAttribute(validity.DEFINITIVE)]
        public validity validity;

        [System.Xml.Serialization.XmlAttributeAttribute()]
        [System.ComponentModel.DefaultValueAttribute(true)]
        public bool quoted;

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal quantity;

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool quantitySpecified;

        [System.Xml.Serialization.XmlAttributeAttribute()]
        [System.ComponentModel.DefaultValueAttribute(source.KURSLISTE)]
        public source source;

        [System.Xml.Serialization.XmlAttributeAttribute(DataType = "date")]
        public System.DateTime indefaultDate;

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool indefaultDateSpecified;

        [System.Xml.Serialization.XmlAttributeAttribute(DataType = "date")]
        public System.DateTime liquidationDate;

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool liquidationDateSpecified;

        [System.Xml.Serialization.XmlAttributeAttribute(DataType = "date")]
        public System.DateTime inactiveDate;

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool inactiveDateSpecified;

        public security() {
            this.iup = false;
            this.bfp = false;
            this.validity = validity.DEFINITIVE;
            this.quoted = true;
            this.source = source.KURSLISTE;
        }

        int m_institutionId;
        public int InstitutionId { get => m_institutionId; set => m_institutionId = value; }
        public int ValorNumber { get; set; }
        public string IssuerName { get; set; }
        public string IssuerAppendix { get; set; }
        public string IssuerCountry { get; set; }
        public DateOnly? IssueDate { get; set; }
        public DateOnly? RedemptionDate { get; set; }
        public DateOnly? EarlyRedemptionDate { get; set; }
        public string InstrumentTypeName { get; set; }
        public override void Pack (Perst.ObjectWriter writer) {
            base.Pack (writer);
            KurslisteHelper.WriteInteger (writer, this.valorNumber);
            KurslisteHelper.WriteEnum(writer, (byte)securityGroup);
            KurslisteHelper.WriteEnum (writer, (byte)securityType);
            KurslisteHelper.WriteEnum (writer, (byte)validity);
            KurslisteHelper.WriteString (writer, this.securityName);
            KurslisteHelper.WriteString (writer, this.securityAppendix);
            KurslisteHelper.WriteString (writer, this.sign);
            KurslisteHelper.WriteBool (writer, this.bfp);
        }
        public override void Unpack (Perst.ObjectReader reader) {
            base.Unpack (reader);
            this.ValorNumber = KurslisteHelper.ReadInteger (reader);
            this.securityGroup = KurslisteHelper.ReadEnum<securityGroupESTV> (reader);
            this.securityType = KurslisteHelper.ReadEnum<securityTypeESTV> (reader);
            this.validity = KurslisteHelper.ReadEnum<validity> (reader);
            this.IssuerName = KurslisteHelper.ReadString (reader);
            this.IssuerAppendix = KurslisteHelper.ReadString (reader);
            this.sign = KurslisteHelper.ReadString (reader);
            this.bfp = KurslisteHelper.ReadBool (reader);
            this.InstrumentTypeName = Localizer.ResTextExt.GetIctEnum(Localizer.ResText.Current, (int)this.securityType, this.securityType.ToString());
        }


        public string ComposeInstrumentRemark() {
            var tzem = this as ITaxValorInstrument;
            string retVal = tzem.InstrumentTypeName;
            string tmpStr;
            if (tzem.InstrumentTypeName != tzem.TitleCaption)
                retVal += " " + tzem.TitleCaption;
            retVal += Environment.NewLine;
            if(tzem.LegendList is not null) {
                foreach (var itm in tzem.LegendList.OrderBy(itm => itm.EffectiveOrder)) {
                    bool bEff = false;
                    bool bHas = false;
                    if(itm.EffectiveDate.HasValue) {
                        retVal += itm.EffectiveDate.Value.ToShortDateString();
                        bEff = true;
                        bHas = true;
                        }
                    if (itm.EffectiveDateTo.HasValue) {
                        if (bEff)
                            retVal += "/";
                        retVal += itm.EffectiveDateTo.Value.ToShortDateString();
                        bHas = true;
                        }
                    if (bHas)
                        retVal += ":";
                    tmpStr = itm.RemarkText;
                    if (tmpStr.IsUsed()) {
                        if (bEff || bHas || tmpStr != tzem.InstrumentTypeName)
                            retVal += " " + tmpStr + Environment.NewLine;
                        }
                    }
                }
            return retVal;
            }
        }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://xmlns.estv.admin.ch/ictax/2.0.0/kursliste")]
    public class share : security, Perst.ISelfSerializable, ITaxValorInstrument {

        public yearendGrossNet yearend;

        [System.Xml.Serialization.XmlElementAttribute("daily")]
        public daily[] daily;

        [System.Xml.Serialization.XmlElementAttribute("payment")]
        public paymentShare[] payment;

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

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool nominalValueSpecified;

        [System.Xml.Serialization.XmlAttributeAttribute()]
        [System.ComponentModel.DefaultValueAttribute(typeof(decimal), "100")]
        public decimal liberalized;

        [System.Xml.Serialization.XmlAttributeAttribute()]
        [System.ComponentModel.DefaultValueAttribute(false)]
        public bool gratis;

        [System.Xml.Serialization.XmlAttributeAttribute(DataType = "integer")]
        public string capitalKey;

        [System.Xml.Serialization.XmlAttributeAttribute(DataType = "integer")]
        public string valorNumberUnderlying;

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal ratioUnderlying;

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ratioUnderlyingSpecified;

        [System.Xml.Serialization.XmlAttributeAttribute(DataType = "date")]
        public System.DateTime quotedDate;

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool quotedDateSpecified;

        [System.Xml.Serialization.XmlAttributeAttribute(DataType = "date")]
        public System.DateTime nonQuotedDate;

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool nonQuotedDateSpecified;

        public int CapitalKey;

        public share() {
            this.liberalized = 100m;
            this.gratis = false;
        }
        public string TitleCaption => (this.IssuerName + " " + this.IssuerAppendix).Trim();
        public string TitleCountry => this.country;
        public string TitleCurrency => this.currency;
        public decimal NominalAmount => this.nominalValue;
        public bool IsPercent => this.yearend?.quotationType == quotationType.PERCENT;
        public decimal YearEndPercent => this.yearend?.percent ?? decimal.Zero;
        public decimal YearEndValue => this.yearend?.taxValueCHF ?? decimal.Zero;
        public decimal InterestRate => decimal.Zero;
        public bool IsIUP => false;
        public bool IsGratis => this.gratis;
        public string Sign => this.sign;
        public legend[] LegendList => this.legend;
        public bool HasRemark => this.legend is not null;
        public string Remark => this.ComposeInstrumentRemark();
        public securityGroupESTV InstrumentGroup => this.securityGroup;
        public securityTypeESTV InstrumentType => this.securityType;
        public payment[] PaymentList {
            get {
                var tmpList = payment;
                return tmpList;
                }
            }

        public override void Pack (Perst.ObjectWriter writer) {
            base.Pack (writer);
            KurslisteHelper.WriteSingleItem(writer, this.yearend);
            if ((daily is not null) && (daily.Length > 0))
                throw new NotImplementedException();
            KurslisteHelper.WriteItemArray(writer, this.payment, itm => !itm.deleted);
            KurslisteHelper.WriteItemArray(writer, this.legend, itm => !itm.deleted && itm.HasText);
            KurslisteHelper.WriteInteger(writer, (int)this.institutionId);
            KurslisteHelper.WriteString(writer, this.country);
            KurslisteHelper.WriteString(writer, this.currency);
            KurslisteHelper.WriteDecimal(writer, this.nominalValue, Serializer.EBtonValue.EValore, true);
            KurslisteHelper.WriteBool(writer, this.gratis);
            KurslisteHelper.WriteInteger(writer, this.capitalKey);
        }
        public override void Unpack (Perst.ObjectReader reader) {
            base.Unpack (reader);
            this.yearend = KurslisteHelper.ReadSingleItem<yearendGrossNet>(reader);
            this.payment = KurslisteHelper.ReadItemArray<paymentShare>(reader);
            this.legend = KurslisteHelper.ReadItemArray<legend>(reader);
            this.InstitutionId = KurslisteHelper.ReadInteger (reader);
            this.country = KurslisteHelper.ReadString (reader);
            this.currency = KurslisteHelper.ReadString (reader);
            this.nominalValue = KurslisteHelper.ReadDecimal(reader, Serializer.EBtonValue.EValore);
            this.gratis = KurslisteHelper.ReadBool (reader);
            this.CapitalKey = KurslisteHelper.ReadInteger (reader);
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://xmlns.estv.admin.ch/ictax/2.0.0/kursliste")]
    public class paymentShare : payment, Perst.ISelfSerializable, ITaxValorPayment {

        [System.Xml.Serialization.XmlElementAttribute("legend")]
        public legend[] legend;

        [System.Xml.Serialization.XmlAttributeAttribute(DataType = "date")]
        public System.DateTime exDate;

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool exDateSpecified;

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string coupon;

        [System.Xml.Serialization.XmlAttributeAttribute()]
        [System.ComponentModel.DefaultValueAttribute(false)]
        public bool gratis;

        [System.Xml.Serialization.XmlAttributeAttribute()]
        [System.ComponentModel.DefaultValueAttribute(false)]
        public bool portefeuille;

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal quantity;

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool quantitySpecified;

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal paymentValueTotalCHF;

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool paymentValueTotalCHFSpecified;

        public paymentShare() {
            this.gratis = false;
            this.portefeuille = false;
            }

        public string Currency => this.currency;

        public string Coupon => this.coupon;
        public string Sign => this.sign;
        public decimal ValueCurrency => this.paymentValue;
        public decimal ValueCHF => this.paymentValueCHF;
        public bool IsPending => this.undefined || this.sign.IsAnyOf("(I)", "(IK)");
        public bool IsWithHoldTax => this.withHoldingTax;
        public bool IsGratis => this.gratis;
        public bool IsCapitalGain => false;
        public override void Pack (Perst.ObjectWriter writer) {
            base.Pack (writer);
            KurslisteHelper.WriteItemArray(writer, this.legend, itm => !itm.deleted && itm.HasText);
            KurslisteHelper.WriteDateOnly(writer, this.exDate);
            KurslisteHelper.WriteString(writer, coupon);
            KurslisteHelper.WriteBool(writer, gratis);
        }
        public override void Unpack (Perst.ObjectReader reader) {
            base.Unpack (reader);
            this.legend = KurslisteHelper.ReadItemArray<legend>(reader);
            this.ExDate = KurslisteHelper.ReadDateOnly (reader);
            this.coupon = KurslisteHelper.ReadString (reader);
            this.gratis = KurslisteHelper.ReadBool (reader);
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://xmlns.estv.admin.ch/ictax/2.0.0/kursliste")]
    public class legend : entity, Perst.ISelfSerializable {
        [System.Xml.Serialization.XmlElementAttribute("text")]
        public langTextMixed[] text;

        [System.Xml.Serialization.XmlAttributeAttribute(DataType = "date")]
        public System.DateTime effectiveDate;

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool effectiveDateSpecified;

        [System.Xml.Serialization.XmlAttributeAttribute(DataType = "date")]
        public System.DateTime effectiveDateTo;

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool effectiveDateToSpecified;

        [System.Xml.Serialization.XmlAttributeAttribute(DataType = "positiveInteger")]
        [System.ComponentModel.DefaultValueAttribute("1")]
        public string effectiveOrder;

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool exchangeRatioAvailable;

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool exchangeRatioAvailableSpecified;

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal exchangeRatioPresent;

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool exchangeRatioPresentSpecified;

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal exchangeRatioNew;

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool exchangeRatioNewSpecified;

        [System.Xml.Serialization.XmlAttributeAttribute(DataType = "integer")]
        public string valorNumberNew;

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string sign;

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string currencyOld;

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string currencyNew;

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal nominalValueOld;

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool nominalValueOldSpecified;

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal nominalValueNew;

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool nominalValueNewSpecified;

        public int EffectiveOrder;
        public int ValorNumberNew;
        public DateOnly? EffectiveDate;
        public DateOnly? EffectiveDateTo;
        public string RemarkText;

        /// <summary>The stored text (of a loaded legend) or the German text (of an imported one) is there.</summary>
        public bool HasText => RemarkText.IsUsed() || langTextMixed.GetText(text, langISO2.de).IsUsed();

        public legend() {
            this.effectiveOrder = "1";
        }

        public override void Pack (Perst.ObjectWriter writer) {
            base.Pack (writer);
            KurslisteHelper.WriteString(writer, langTextMixed.GetText(text, langISO2.de));
            KurslisteHelper.WriteDateOnly(writer, this.effectiveDate);
            KurslisteHelper.WriteDateOnly(writer, this.effectiveDateTo);
            KurslisteHelper.WriteInteger(writer, this.effectiveOrder);
            KurslisteHelper.WriteBool(writer, this.exchangeRatioAvailable);
            KurslisteHelper.WriteDecimal(writer, this.exchangeRatioPresent, Serializer.EBtonValue.ETyp, true);
            KurslisteHelper.WriteDecimal(writer, this.exchangeRatioNew, Serializer.EBtonValue.ETyp, true);
            KurslisteHelper.WriteInteger(writer, this.valorNumberNew);
            KurslisteHelper.WriteString(writer, this.sign);
        }
        public override void Unpack (Perst.ObjectReader reader) {
            base.Unpack (reader);
            this.RemarkText = KurslisteHelper.ReadString(reader);
            this.EffectiveDate = KurslisteHelper.ReadDateOnly (reader);
            this.EffectiveDateTo = KurslisteHelper.ReadDateOnly (reader);
            this.EffectiveOrder = KurslisteHelper.ReadInteger (reader);
            this.exchangeRatioAvailable = KurslisteHelper.ReadBool (reader);
            this.exchangeRatioPresent = KurslisteHelper.ReadDecimal(reader, Serializer.EBtonValue.ETyp);
            this.exchangeRatioNew = KurslisteHelper.ReadDecimal(reader, Serializer.EBtonValue.ETyp);
            this.ValorNumberNew = KurslisteHelper.ReadInteger (reader);
            this.sign = KurslisteHelper.ReadString (reader);
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(paymentShare))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(paymentFund))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(paymentDerivative))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(paymentBond))]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://xmlns.estv.admin.ch/ictax/2.0.0/kursliste")]
    public abstract class payment : entity, Perst.ISelfSerializable {

        [System.Xml.Serialization.XmlElementAttribute("remark")]
        public langText[] remark;

        [System.Xml.Serialization.XmlAttributeAttribute(DataType = "date")]
        public System.DateTime paymentDate;

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool paymentDateSpecified;

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string currency;

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal percent;

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool percentSpecified;

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal paymentValue;

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool paymentValueSpecified;

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal exchangeRate;

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool exchangeRateSpecified;

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal paymentValueCHF;

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool paymentValueCHFSpecified;

        [System.Xml.Serialization.XmlAttributeAttribute()]
        [System.ComponentModel.DefaultValueAttribute(false)]
        public bool withHoldingTax;

        [System.Xml.Serialization.XmlAttributeAttribute()]
        [System.ComponentModel.DefaultValueAttribute(false)]
        public bool undefined;

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string sign;

        [System.Xml.Serialization.XmlAttributeAttribute()]
        [System.ComponentModel.DefaultValueAttribute(paymentTypeESTV.Item0)]
        public paymentTypeESTV paymentType;

        [System.Xml.Serialization.XmlAttributeAttribute()]
        [System.ComponentModel.DefaultValueAttribute(false)]
        public bool taxEvent;

        [System.Xml.Serialization.XmlAttributeAttribute(DataType = "integer")]
        public string variant;

        public payment() {
            this.withHoldingTax = false;
            this.undefined = false;
            this.paymentType = paymentTypeESTV.Item0;
            this.taxEvent = false;
        }

        public DateOnly? ExDate { get; set; }
        public DateOnly? PayDate { get; set; }
        public bool HasRemark => this.Remark.IsUsed();
        public string Remark { get; set; }
        public override void Pack (Perst.ObjectWriter writer) {
            base.Pack (writer);
            KurslisteHelper.WriteString(writer, this.ComposePaymentRemark());
            KurslisteHelper.WriteDateOnly(writer, this.paymentDate);
            KurslisteHelper.WriteString(writer, currency);
            KurslisteHelper.WriteDecimal(writer, paymentValue, Serializer.EBtonValue.ETyp, true);
            KurslisteHelper.WriteDecimal(writer, paymentValueCHF, Serializer.EBtonValue.ETyp, true);
            KurslisteHelper.WriteBool(writer, this.withHoldingTax);
            KurslisteHelper.WriteBool(writer, undefined);
            KurslisteHelper.WriteString(writer, this.sign);
            KurslisteHelper.WriteEnum (writer, (byte)paymentType);
            KurslisteHelper.WriteBool(writer, taxEvent);
        }
        public override void Unpack (Perst.ObjectReader reader) {
            base.Unpack (reader);
            this.Remark = KurslisteHelper.ReadString(reader)?.Replace("@", "Wert noch nicht ermittelt, wird später festgesetzt.");
            this.PayDate = KurslisteHelper.ReadDateOnly (reader);
            this.currency = KurslisteHelper.ReadString (reader);
            this.paymentValue = KurslisteHelper.ReadDecimal(reader, Serializer.EBtonValue.ETyp);
            this.paymentValueCHF = KurslisteHelper.ReadDecimal(reader, Serializer.EBtonValue.ETyp);
            this.withHoldingTax = KurslisteHelper.ReadBool (reader);
            this.undefined = KurslisteHelper.ReadBool (reader);
            this.sign = KurslisteHelper.ReadString (reader);
            this.paymentType = KurslisteHelper.ReadEnum<paymentTypeESTV> (reader);
            this.taxEvent = KurslisteHelper.ReadBool (reader);
        }
        public string ComposePaymentRemark() {
            var sb = new System.Text.StringBuilder ();
            string tmpStr = null;
            bool bUpd = false;
            if (this.remark is not null) {
                for (int i = 0; i < this.remark.Length; i++) {
                    if (this.remark [i].lang == langISO2.de) {
                        tmpStr = this.remark [i].text;
                        if (tmpStr.IsUsed ()) {
                            if (bUpd)
                                sb.Append (" / ");
                            sb.Append (tmpStr);
                            bUpd = true;
                            }
                        }
                    }
                }
            else {
                if (this.undefined || this.sign.IsAnyOf("(I)", "(IK)"))
                    sb.Append ("@");
                }
            return sb.ToString ();
            }
        }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://xmlns.estv.admin.ch/ictax/2.0.0/kursliste")]
    public class paymentFund : payment, Perst.ISelfSerializable, ITaxValorPayment {
        [System.Xml.Serialization.XmlElementAttribute("legend")]
        public legend[] legend;

        [System.Xml.Serialization.XmlAttributeAttribute(DataType = "date")]
        public System.DateTime exDate;

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool exDateSpecified;

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string coupon;

        [System.Xml.Serialization.XmlAttributeAttribute()]
        [System.ComponentModel.DefaultValueAttribute(false)]
        public bool capitalGain;

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public incomeType incomeType;

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool incomeTypeSpecified;

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal deduction;

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool deductionSpecified;

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal deductionCHF;

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool deductionCHFSpecified;

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal deductionDividend;

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool deductionDividendSpecified;

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal deductionDividendCHF;

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool deductionDividendCHFSpecified;

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal deductionInterest;

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool deductionInterestSpecified;

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal deductionInterestCHF;

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool deductionInterestCHFSpecified;

        public paymentFund() {
            this.capitalGain = false;
        }

        public string Currency => this.currency;

        public string Coupon => this.coupon;
        public string Sign => this.sign;
        public decimal ValueCurrency => this.paymentValue;
        public decimal ValueCHF => this.paymentValueCHF;
        public bool IsPending => this.undefined || this.sign.IsAnyOf("(I)", "(IK)");
        public bool IsWithHoldTax => this.withHoldingTax;
        public bool IsGratis => false;
        public bool IsCapitalGain => this.capitalGain;
        public override void Pack (Perst.ObjectWriter writer) {
            base.Pack (writer);
            KurslisteHelper.WriteItemArray(writer, this.legend, itm => !itm.deleted && itm.HasText);
            KurslisteHelper.WriteDateOnly(writer, this.exDate);
            KurslisteHelper.WriteString(writer, coupon);
            KurslisteHelper.WriteBool(writer, capitalGain);
        }
        public override void Unpack (Perst.ObjectReader reader) {
            base.Unpack (reader);
            this.legend = KurslisteHelper.ReadItemArray<legend>(reader);
            this.ExDate = KurslisteHelper.ReadDateOnly (reader);
            this.coupon = KurslisteHelper.ReadString (reader);
            this.capitalGain = KurslisteHelper.ReadBool (reader);
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://xmlns.estv.admin.ch/ictax/2.0.0/kursliste")]
    public class paymentDerivative : payment, Perst.ISelfSerializable, ITaxValorPayment {

        [System.Xml.Serialization.XmlElementAttribute("legend")]
        public legend[] legend;

        [System.Xml.Serialization.XmlAttributeAttribute(DataType = "date")]
        public System.DateTime exDate;

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool exDateSpecified;

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string coupon;

        public string Currency => this.currency;
        public string Coupon => this.coupon;
        public string Sign => this.sign;
        public decimal ValueCurrency => this.paymentValue;
        public decimal ValueCHF => this.paymentValueCHF;
        public bool IsPending => this.undefined || this.sign.IsAnyOf("(I)", "(IK)");
        public bool IsWithHoldTax => this.withHoldingTax;
        public bool IsGratis => false;
        public bool IsCapitalGain => false;
        public override void Pack (Perst.ObjectWriter writer) {
            base.Pack (writer);
            KurslisteHelper.WriteItemArray(writer, this.legend, itm => !itm.deleted && itm.HasText);
            KurslisteHelper.WriteDateOnly(writer, this.exDate);
            KurslisteHelper.WriteString(writer, coupon);
        }
        public override void Unpack (Perst.ObjectReader reader) {
            base.Unpack (reader);
            this.legend = KurslisteHelper.ReadItemArray<legend>(reader);
            this.ExDate = KurslisteHelper.ReadDateOnly (reader);
            this.coupon = KurslisteHelper.ReadString (reader);
        }
        public paymentDerivative() {
        }
    }
}
