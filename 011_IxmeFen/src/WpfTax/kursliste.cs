namespace IxmeFen.WpfTax {
    [System.Serializable()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1590.0")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://xmlns.estv.admin.ch/ictax/2.0.0/kursliste")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://xmlns.estv.admin.ch/ictax/2.0.0/kursliste", IsNullable=false)]
    public class kursliste {
        
        [System.Xml.Serialization.XmlElementAttribute("canton")]
        public canton[] canton;
        
        [System.Xml.Serialization.XmlElementAttribute("capitalKey")]
        public capitalKey[] capitalKey;
        
        [System.Xml.Serialization.XmlElementAttribute("country")]
        public country[] country;
        
        [System.Xml.Serialization.XmlElementAttribute("currency")]
        public currency[] currency;
        
        [System.Xml.Serialization.XmlElementAttribute("securityGroup")]
        public securityGroup[] securityGroup;
        
        [System.Xml.Serialization.XmlElementAttribute("securityType")]
        public securityType[] securityType;
        
        [System.Xml.Serialization.XmlElementAttribute("legalForm")]
        public legalForm[] legalForm;
        
        [System.Xml.Serialization.XmlElementAttribute("sector")]
        public sector[] sector;
        
        [System.Xml.Serialization.XmlElementAttribute("shortCut")]
        public shortCut[] shortCut;
        
        [System.Xml.Serialization.XmlElementAttribute("sign")]
        public sign[] sign;
        
        [System.Xml.Serialization.XmlElementAttribute("da1Rate")]
        public da1Rate[] da1Rate;
        
        [System.Xml.Serialization.XmlElementAttribute("mediumTermBond")]
        public mediumTermBond[] mediumTermBond;
        
        [System.Xml.Serialization.XmlElementAttribute("institution")]
        public institution[] institution;
        
        [System.Xml.Serialization.XmlElementAttribute("bond")]
        public bond[] bond;
        
        [System.Xml.Serialization.XmlElementAttribute("coinBullion")]
        public coinBullion[] coinBullion;
        
        [System.Xml.Serialization.XmlElementAttribute("currencyNote")]
        public currencyNote[] currencyNote;
        
        [System.Xml.Serialization.XmlElementAttribute("derivative")]
        public derivative[] derivative;
        
        [System.Xml.Serialization.XmlElementAttribute("fund")]
        public fund[] fund;
        
        [System.Xml.Serialization.XmlElementAttribute("liborSwap")]
        public liborSwap[] liborSwap;
        
        [System.Xml.Serialization.XmlElementAttribute("share")]
        public share[] share;
        
        [System.Xml.Serialization.XmlElementAttribute("exchangeRate")]
        public exchangeRate[] exchangeRate;
        
        [System.Xml.Serialization.XmlElementAttribute("exchangeRateMonthly")]
        public exchangeRateMonthly[] exchangeRateMonthly;
        
        [System.Xml.Serialization.XmlElementAttribute("exchangeRateYearEnd")]
        public exchangeRateYearEnd[] exchangeRateYearEnd;
        
        [System.Xml.Serialization.XmlAnyElementAttribute()]
        public System.Xml.XmlElement[] Any;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string version;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public System.DateTime creationDate;
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="date")]
        public System.DateTime referingToDate;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool referingToDateSpecified;
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="gYear")]
        public string year;
        
        [System.Xml.Serialization.XmlAnyAttributeAttribute()]
        public System.Xml.XmlAttribute[] AnyAttr;
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://xmlns.estv.admin.ch/ictax/2.0.0/kursliste")]
    public class canton : entity {
        
        [System.Xml.Serialization.XmlElementAttribute("cantonName")]
        public langName[] cantonName;
        
        [System.Xml.Serialization.XmlAttributeAttribute("canton")]
        public cantonBFS canton1;
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://xmlns.estv.admin.ch/ictax/2.0.0/kursliste")]
    public class langName {
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public langISO2 lang;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string name;
        
        [System.Xml.Serialization.XmlAnyAttributeAttribute()]
        public System.Xml.XmlAttribute[] AnyAttr;
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://xmlns.estv.admin.ch/ictax/2.0.0/kursliste")]
    public class exchangeRateYearEnd {
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string currency;
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="gYear")]
        public string year;
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        [System.ComponentModel.DefaultValueAttribute("1")]
        public string denomination;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal value;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool valueSpecified;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal valueMiddle;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool valueMiddleSpecified;
        
        [System.Xml.Serialization.XmlAnyAttributeAttribute()]
        public System.Xml.XmlAttribute[] AnyAttr;
        
        public exchangeRateYearEnd() {
            this.denomination = "1";
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://xmlns.estv.admin.ch/ictax/2.0.0/kursliste")]
    public class exchangeRateMonthly {
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string currency;
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="gYear")]
        public string year;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public month month;
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        [System.ComponentModel.DefaultValueAttribute("1")]
        public string denomination;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal value;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool valueSpecified;
        
        [System.Xml.Serialization.XmlAnyAttributeAttribute()]
        public System.Xml.XmlAttribute[] AnyAttr;
        
        public exchangeRateMonthly() {
            this.denomination = "1";
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://xmlns.estv.admin.ch/ictax/2.0.0/kursliste")]
    public class exchangeRate {
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string currency;
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="date")]
        public System.DateTime date;
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        [System.ComponentModel.DefaultValueAttribute("1")]
        public string denomination;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal value;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool valueSpecified;
        
        [System.Xml.Serialization.XmlAnyAttributeAttribute()]
        public System.Xml.XmlAttribute[] AnyAttr;
        
        public exchangeRate() {
            this.denomination = "1";
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://xmlns.estv.admin.ch/ictax/2.0.0/kursliste")]
    public class bondfloor {
        
        [System.Xml.Serialization.XmlElementAttribute("remark")]
        public langText[] remark;
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="date")]
        public System.DateTime date;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string currency;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        [System.ComponentModel.DefaultValueAttribute(IxmeFen.WpfTax.quotationType.PERCENT)]
        public quotationType quotationType;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal nominalValue;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool nominalValueSpecified;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal percent;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool percentSpecified;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal taxValue;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool taxValueSpecified;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal exchangeRate;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool exchangeRateSpecified;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal taxValueCHF;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool taxValueCHFSpecified;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        [System.ComponentModel.DefaultValueAttribute(false)]
        public bool undefined;
        
        [System.Xml.Serialization.XmlAnyAttributeAttribute()]
        public System.Xml.XmlAttribute[] AnyAttr;
        
        public bondfloor() {
            this.quotationType = IxmeFen.WpfTax.quotationType.PERCENT;
            this.undefined = false;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://xmlns.estv.admin.ch/ictax/2.0.0/kursliste")]
    public class langText {
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public langISO2 lang;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string text;
        
        [System.Xml.Serialization.XmlAnyAttributeAttribute()]
        public System.Xml.XmlAttribute[] AnyAttr;

        public static string GetText(langText[] value, langISO2 filterLang) {
            System.Text.StringBuilder result = new System.Text.StringBuilder();
            bool used = false;
            if (value != null) {
                for (int i = 0; i < value.Length; i++) {
                    if (value[i].lang == filterLang && value[i].text.IsUsed()) {
                        if (used) result.Append(" / ");
                        result.Append(value[i].text);
                        used = true;
                    } // if
                } // for
            } // if
            return result.ToString();
        } // GetText()
    }
    
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(quarterly))]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://xmlns.estv.admin.ch/ictax/2.0.0/kursliste")]
    public class daily {
        
        [System.Xml.Serialization.XmlElementAttribute("remark")]
        public langText[] remark;
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="date")]
        public System.DateTime date;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string currency;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public quotationType quotationType;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal nominalValue;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool nominalValueSpecified;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal percent;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool percentSpecified;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal taxValue;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool taxValueSpecified;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal exchangeRate;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool exchangeRateSpecified;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal taxValueCHF;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool taxValueCHFSpecified;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal taxValueCHFBL;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool taxValueCHFBLSpecified;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        [System.ComponentModel.DefaultValueAttribute(false)]
        public bool undefined;
        
        [System.Xml.Serialization.XmlAnyAttributeAttribute()]
        public System.Xml.XmlAttribute[] AnyAttr;
        
        public daily() {
            this.undefined = false;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://xmlns.estv.admin.ch/ictax/2.0.0/kursliste")]
    public class quarterly : daily {
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string quarter;
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://xmlns.estv.admin.ch/ictax/2.0.0/kursliste")]
    public class langTextMixed {
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public langISO2 lang;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool langSpecified;
        
        [System.Xml.Serialization.XmlAnyAttributeAttribute()]
        public System.Xml.XmlAttribute[] AnyAttr;
        
        [System.Xml.Serialization.XmlTextAttribute()]
        public string[] Text;

        public static string GetText(langTextMixed[] value, langISO2 filterLang) {
            System.Text.StringBuilder result = new System.Text.StringBuilder();
            bool used = false;
            if (value != null) {
                for (int i = 0; i < value.Length; i++) {
                    if (value[i].lang == filterLang) {
                        foreach (string text in value[i].Text) {
                            if (text.IsUsed()) {
                                if (used) result.Append(" / ");
                                result.Append(text);
                                used = true;
                            }
                        } /* foreach */
                    }
                } // for
            } // if
            return result.ToString();
        } // GetText()
    }

    [System.Xml.Serialization.XmlIncludeAttribute(typeof(sign))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(shortCut))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(sector))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(securityType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(securityGroup))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(yearend))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(yearendGrossNet))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(yearendCurrencyNote))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(security))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(share))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(liborSwap))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(fund))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(derivative))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(currencyNote))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(coinBullion))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(bond))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(payment))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(paymentShare))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(paymentFund))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(paymentDerivative))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(paymentBond))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(mediumTermBond))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(legend))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(legalForm))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(paymentInstitution))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(yearendInstitution))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(institution))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(da1Rate))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(currency))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(country))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(capitalKey))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(canton))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(bondIncrease))]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://xmlns.estv.admin.ch/ictax/2.0.0/kursliste")]
    public abstract class entity : Perst.ISelfSerializable {
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public long id;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        [System.ComponentModel.DefaultValueAttribute(false)]
        public bool deleted;
        
        [System.Xml.Serialization.XmlAnyAttributeAttribute()]
        public System.Xml.XmlAttribute[] AnyAttr;

        public entity() {
            this.deleted = false;
        }

        public virtual void Pack(Perst.ObjectWriter writer) {
        } // Pack()

        public virtual void Unpack(Perst.ObjectReader reader) {
        } // Unpack()

    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://xmlns.estv.admin.ch/ictax/2.0.0/kursliste")]
    public class sign : entity {
        
        [System.Xml.Serialization.XmlElementAttribute("signName")]
        public langName[] signName;
        
        [System.Xml.Serialization.XmlAttributeAttribute("sign")]
        public string sign1;
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://xmlns.estv.admin.ch/ictax/2.0.0/kursliste")]
    public class shortCut : entity {
        
        [System.Xml.Serialization.XmlElementAttribute("shortCutName")]
        public langName[] shortCutName;
        
        [System.Xml.Serialization.XmlAttributeAttribute("shortCut")]
        public string shortCut1;
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://xmlns.estv.admin.ch/ictax/2.0.0/kursliste")]
    public class sector : entity {
        
        [System.Xml.Serialization.XmlElementAttribute("sectorName")]
        public langName[] sectorName;
        
        [System.Xml.Serialization.XmlAttributeAttribute("sector")]
        public sectorISIC sector1;
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://xmlns.estv.admin.ch/ictax/2.0.0/kursliste")]
    public class securityType : entity {
        
        [System.Xml.Serialization.XmlElementAttribute("securityTypeName")]
        public langName[] securityTypeName;
        
        [System.Xml.Serialization.XmlAttributeAttribute("securityType")]
        public securityTypeESTV securityType1;
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://xmlns.estv.admin.ch/ictax/2.0.0/kursliste")]
    public class securityGroup : entity {
        
        [System.Xml.Serialization.XmlElementAttribute("securityGroupName")]
        public langName[] securityGroupName;
        
        [System.Xml.Serialization.XmlAttributeAttribute("securityGroup")]
        public securityGroupESTV securityGroup1;
    }

    [System.Xml.Serialization.XmlIncludeAttribute(typeof(yearendGrossNet))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(yearendCurrencyNote))]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://xmlns.estv.admin.ch/ictax/2.0.0/kursliste")]
    public class yearend : entity, Perst.ISelfSerializable {
        
        [System.Xml.Serialization.XmlElementAttribute("remark")]
        public langText[] remark;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public quotationType quotationType;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal percent;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool percentSpecified;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal taxValue;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool taxValueSpecified;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal exchangeRate;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool exchangeRateSpecified;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal taxValueCHF;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool taxValueCHFSpecified;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal taxValueCHFBL;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool taxValueCHFBLSpecified;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        [System.ComponentModel.DefaultValueAttribute(false)]
        public bool undefined;

        public string RemarkText;

        public yearend() {
            this.undefined = false;
        }

        public override void Pack(Perst.ObjectWriter writer) {
            base.Pack(writer);
            KurslisteHelper.WriteString(writer, langText.GetText(remark, langISO2.de));
            KurslisteHelper.WriteEnum(writer, (byte)this.quotationType);
            KurslisteHelper.WriteDecimal(writer, percent, IxmeFen.Serializer.EBtonValue.bt_percent4_u, true);
            KurslisteHelper.WriteDecimal(writer, taxValueCHF, IxmeFen.Serializer.EBtonValue.bt_money4_u, true);
        } // Pack()

        public override void Unpack(Perst.ObjectReader reader) {
            base.Unpack(reader);
            RemarkText = KurslisteHelper.ReadString(reader);
            this.quotationType = KurslisteHelper.ReadEnum<quotationType>(reader);
            percent = KurslisteHelper.ReadDecimal(reader, IxmeFen.Serializer.EBtonValue.bt_percent4_u);
            taxValueCHF = KurslisteHelper.ReadDecimal(reader, IxmeFen.Serializer.EBtonValue.bt_money4_u);
        } // Unpack()
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://xmlns.estv.admin.ch/ictax/2.0.0/kursliste")]
    public class yearendGrossNet : yearend {
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal percentNet;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool percentNetSpecified;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal percentNetNet;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool percentNetNetSpecified;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal taxValueCHFNet;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool taxValueCHFNetSpecified;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal taxValueCHFNetNet;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool taxValueCHFNetNetSpecified;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal previousYearPercent;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool previousYearPercentSpecified;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal previousYearPercentNet;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool previousYearPercentNetSpecified;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal previousYearPercentNetNet;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool previousYearPercentNetNetSpecified;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal previousYearTaxValueCHF;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool previousYearTaxValueCHFSpecified;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal previousYearTaxValueCHFNet;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool previousYearTaxValueCHFNetSpecified;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal previousYearTaxValueCHFNetNet;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool previousYearTaxValueCHFNetNetSpecified;

        public override void Pack(Perst.ObjectWriter writer) {
            base.Pack(writer);
        } // Pack()

        public override void Unpack(Perst.ObjectReader reader) {
            base.Unpack(reader);
        } // Unpack()
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://xmlns.estv.admin.ch/ictax/2.0.0/kursliste")]
    public class yearendCurrencyNote : yearend {
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal taxValueCHFNote;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool taxValueCHFNoteSpecified;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal taxValueCHFMiddle;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool taxValueCHFMiddleSpecified;
    }
}
