namespace IxmeFen.eZH {
    using IxmeFen.TaxDefines;
    using IxmeFen.WpfTax;
    using System;
    using System.CodeDom.Compiler;
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.zh.ch/xmlns/zh-taxdeclaration-it/ech3-0/6")]
    [System.Xml.Serialization.XmlRootAttribute("revenueCalculationExtension", Namespace="http://www.zh.ch/xmlns/zh-taxdeclaration-it/ech3-0/6", IsNullable=false)]
    public class revenueCalculationExtensionType {
        
        [System.Xml.Serialization.XmlElementAttribute("deductionCharityDetail")]
        public deductionCharityDetailType[] deductionCharityDetail;
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.zh.ch/xmlns/zh-taxdeclaration-it/ech3-0/6")]
    [System.Xml.Serialization.XmlRootAttribute("assetExtension", Namespace="http://www.zh.ch/xmlns/zh-taxdeclaration-it/ech3-0/6", IsNullable=false)]
    public class assetExtensionType {
        
        [System.Xml.Serialization.XmlElementAttribute("selfEmployedBusinessCapitalMainRevenuePartner1", DataType="integer")]
        public string[] selfEmployedBusinessCapitalMainRevenuePartner1;
        
        [System.Xml.Serialization.XmlElementAttribute("selfEmployedBusinessCapitalMainRevenuePartner2", DataType="integer")]
        public string[] selfEmployedBusinessCapitalMainRevenuePartner2;

        [System.Xml.Serialization.XmlElementAttribute("selfEmployedBusinessCapitalSidelineRevenuePartner1", DataType="integer")]
        public string[] selfEmployedBusinessCapitalSidelineRevenuePartner1;
        
        [System.Xml.Serialization.XmlElementAttribute("selfEmployedBusinessCapitalSidelineRevenuePartner2", DataType="integer")]
        public string[] selfEmployedBusinessCapitalSidelineRevenuePartner2;
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.zh.ch/xmlns/zh-taxdeclaration-it/ech3-0/6")]
    [System.Xml.Serialization.XmlRootAttribute("benefitExtension", Namespace="http://www.zh.ch/xmlns/zh-taxdeclaration-it/ech3-0/6", IsNullable=false)]
    public class benefitExtensionType {
        
        [System.Xml.Serialization.XmlElementAttribute("restBenefitPaymentReceivedDetail")]
        public restBenefitType[] restBenefitPaymentReceivedDetail;

        [System.Xml.Serialization.XmlElementAttribute("restBenefitPaidOutDetail")]
        public restBenefitType[] restBenefitPaidOutDetail;
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.zh.ch/xmlns/zh-taxdeclaration-it/ech3-0/6")]
    [System.Xml.Serialization.XmlRootAttribute("restBenefitExtension", Namespace="http://www.zh.ch/xmlns/zh-taxdeclaration-it/ech3-0/6", IsNullable=false)]
    public class restBenefitExtensionType {
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="date")]
        public System.DateTime restBenefitDateExtended;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool restBenefitDateExtendedSpecified;
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.zh.ch/xmlns/zh-taxdeclaration-it/ech3-0/6")]
    [System.Xml.Serialization.XmlRootAttribute("attachedFormsExtension", Namespace="http://www.zh.ch/xmlns/zh-taxdeclaration-it/ech3-0/6", IsNullable=false)]
    public class attachedFormsExtensionType {
        
        public bool attachedFreeTextNumber;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool attachedFreeTextNumberSpecified;
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.zh.ch/xmlns/zh-taxdeclaration-it/ech3-0/6")]
    [System.Xml.Serialization.XmlRootAttribute("mainFormExtension", Namespace="http://www.zh.ch/xmlns/zh-taxdeclaration-it/ech3-0/6", IsNullable=false)]
    public class mainFormExtensionType {
        
        [System.Xml.Serialization.XmlElementAttribute("inheritanceEtcDetail")]
        public inheritanceEtcDetailType[] inheritanceEtcDetail;
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string valuationDifference;
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.zh.ch/xmlns/zh-taxdeclaration-it/ech3-0/6")]
    [System.Xml.Serialization.XmlRootAttribute("representativePersonExtension", Namespace="http://www.zh.ch/xmlns/zh-taxdeclaration-it/ech3-0/6", IsNullable=false)]
    public class representativePersonExtensionType {
    
        public string thId;

        [System.Xml.Serialization.XmlIgnore]
        public bool IsUsed => thId.IsUsed();

        public static cantonExtensionType CreateExt(string repUID) {
            cantonExtensionType ext = null;
            var type = new representativePersonExtensionType {
                thId = repUID?.Replace(".", "").Replace("-", "")
            };
            if (type.IsUsed) {
                ext = XmlHelper.GetZHExtension(type);
            }
            return ext;
        }

    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.zh.ch/xmlns/zh-taxdeclaration-it/ech3-0/6")]
    [System.Xml.Serialization.XmlRootAttribute("jobExpensesPartner1Extension", Namespace="http://www.zh.ch/xmlns/zh-taxdeclaration-it/ech3-0/6", IsNullable=false)]
    public class jobExpensesExtensionType {
        
        [System.Xml.Serialization.XmlElementAttribute("remainingJobCostEffectiveDetail")]
        public jobExpensesDetailType[] remainingJobCostEffectiveDetail;
        
        [System.Xml.Serialization.XmlElementAttribute("weekdayStayDetail")]
        public jobExpensesDetailType[] weekdayStayDetail;
        
        [System.Xml.Serialization.XmlElementAttribute("sidelineEffectiveDetail")]
        public jobExpensesDetailType[] sidelineEffectiveDetail;

        [System.Xml.Serialization.XmlIgnore]
        public bool IsUsed {
            get {
                return remainingJobCostEffectiveDetail.IsUsed() ||
                        sidelineEffectiveDetail.IsUsed() ||
                        weekdayStayDetail.IsUsed();
            }
        }

        public static cantonExtensionType CreateExt(
                jobExpensesDetailType[] mainCosts, jobExpensesDetailType[] sideCosts,
                jobExpensesDetailType[] weekCosts) {
            cantonExtensionType ext = null;
            var type = new jobExpensesExtensionType {
                remainingJobCostEffectiveDetail = mainCosts,
                sidelineEffectiveDetail = sideCosts,
                weekdayStayDetail = weekCosts
            };
            if (type.IsUsed) {
                ext = XmlHelper.GetZHExtension(type);
            }
            return ext;
        }

    }


    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.zh.ch/xmlns/zh-taxdeclaration-it/ech3-0/6")]
    [System.Xml.Serialization.XmlRootAttribute("carOrMotorbikeExtension", Namespace="http://www.zh.ch/xmlns/zh-taxdeclaration-it/ech3-0/6", IsNullable=false)]
    public class carOrMotorbikeExtensionType {
        
        public bool isCopiedRow;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool isCopiedRowSpecified;

        [System.Xml.Serialization.XmlIgnore]
        public bool IsUsed {
            get {
                return isCopiedRowSpecified;
            }
        }

        public static cantonExtensionType CreateExt(bool isCopiedRow) {
            cantonExtensionType ext = null;
            var m = new carOrMotorbikeExtensionType {
                isCopiedRow = isCopiedRow,
                isCopiedRowSpecified = true
            };
            if (m.IsUsed) {
                ext = XmlHelper.GetZHExtension(m);
            }
            return ext;
        }

    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.zh.ch/xmlns/zh-taxdeclaration-it/ech3-0/6")]
    [System.Xml.Serialization.XmlRootAttribute("bankAccountExtension", Namespace="http://www.zh.ch/xmlns/zh-taxdeclaration-it/ech3-0/6", IsNullable=false)]
    public class bankAccountExtensionType {
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="token")]
        public string officialName;
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="token")]
        public string firstName;
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="token")]
        public string street;
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="token")]
        public string houseNumber;

        [System.Xml.Serialization.XmlElementAttribute(DataType="token")]
        public string town;
        
        public uint swissZipCode;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool swissZipCodeSpecified;
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="token")]
        public string foreignZipCode;
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.zh.ch/xmlns/zh-taxdeclaration-it/ech3-0/6")]
    [System.Xml.Serialization.XmlRootAttribute("listOfSecuritiesExtension", Namespace="http://www.zh.ch/xmlns/zh-taxdeclaration-it/ech3-0/6", IsNullable=false)]
    public class listOfSecuritiesExtensionType {
        
        public bool attachedForms;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool attachedFormsSpecified;
        
        public bool attachedFormDA1;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool attachedFormDA1Specified;
        
        public bool attachedBank;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool attachedBankSpecified;
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.zh.ch/xmlns/zh-taxdeclaration-it/ech3-0/6")]
    [System.Xml.Serialization.XmlRootAttribute("securityEntryExtension", Namespace="http://www.zh.ch/xmlns/zh-taxdeclaration-it/ech3-0/6", IsNullable=false)]
    public class securityEntryExtensionType {
        
        public securityEntryExtensionTypeSecurityKind securityKind;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool securityKindSpecified;
        
        public securityEntryExtensionTypeAccountType accountType;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool accountTypeSpecified;

        [System.Xml.Serialization.XmlElementAttribute(DataType="token")]
        public string country;

        public securityEntryExtensionTypeFaceValueOrQuantity faceValueOrQuantity;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool faceValueOrQuantitySpecified;
        
        public decimal faceValueQuantityPreviousYear;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool faceValueQuantityPreviousYearSpecified;
        
        public decimal nominalValue;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool nominalValueSpecified;
        
        public decimal taxValueBase;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool taxValueBaseSpecified;
        
        public decimal taxValueOriginalCurrency;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool taxValueOriginalCurrencySpecified;
        
        public decimal taxValueExchangeRate;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool taxValueExchangeRateSpecified;
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string exchangeRateDenominator;
        
        [System.Xml.Serialization.XmlElementAttribute("revenueDetail")]
        public securityRevenueDetailType[] revenueDetail;
        
        [System.Xml.Serialization.XmlElementAttribute("additionDivestitureDetail")]
        public securityAdditionDivestitureDetailType[] additionDivestitureDetail;
        
        public string observations;
        
        public decimal optionsInterestRate;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool optionsInterestRateSpecified;
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="date")]
        public System.DateTime creditOfferingDate;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool creditOfferingDateSpecified;
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="date")]
        public System.DateTime creditPaybackDate;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool creditPaybackDateSpecified;
        
        public string accountOrDepotNumber;
        
        public decimal globalRevenueExchangeRate;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool globalRevenueExchangeRateSpecified;
        
        public decimal bonusShareValue;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool bonusShareValueSpecified;
        
        public bool processDataCalculationRatinglist;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool processDataCalculationRatinglistSpecified;
        
        public bool qualifiedParticipation;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool qualifiedParticipationSpecified;

        public bool inheritance;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool inheritanceSpecified;
        
        public bool businessAssets;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool businessAssetsSpecified;
        
        public bool donation;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool donationSpecified;
        
        public bool usufructuary;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool usufructuarySpecified;
        
        public decimal sharePartner1;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool sharePartner1Specified;
        
        public decimal sharePartner2;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool sharePartner2Specified;
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="date")]
        public System.DateTime indefaultDate;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool indefaultDateSpecified;
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="date")]
        public System.DateTime liquidationDate;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool liquidationDateSpecified;
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="date")]
        public System.DateTime inactiveDate;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool inactiveDateSpecified;
        
        public bool blocked;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool blockedSpecified;
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="date")]
        public System.DateTime blockingTo;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool blockingToSpecified;

        public bool savingsAccount;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool savingsAccountSpecified;

        public string enteredDescription;
        
        public string correspondingTaxStatementId;
        
        public bool codeBusinessAssets;

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool codeBusinessAssetsSpecified;
        
        public bool codeQualifiedInvestment;

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool codeQualifiedInvestmentSpecified;
        
        public bool codeUsufruct;

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool codeUsufructSpecified;

        public securityEntryExtensionTypeTypeAccrual typeAccrual;

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool typeAccrualSpecified;

        public decimal sharePerson1;

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool sharePerson1Specified;

        public decimal sharePerson2;

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool sharePerson2Specified;

        public string uid;


        public static cantonExtensionType CreateExt(TLine_CHN_ICT ictLine) {
            cantonExtensionType ext = null;
            var type = new securityEntryExtensionType();
            bool microExt = false;
            if (ictLine.CellIsSavings.BooleanVal) {
                microExt = true;
                type.savingsAccount = true;
                type.savingsAccountSpecified = true;
            }
            if (ictLine.CellTaxIncFree.IsUsed) {
                microExt = true;
                type.bonusShareValue = ictLine.CellTaxIncFree.DecimalVal;
                type.bonusShareValueSpecified = type.bonusShareValue != 0.0m;
            }
            var valIn = ictLine.CellKeyInput.GetValue();
            var valCode = ictLine.CellKeyCode.GetValue();
            type.codeBusinessAssets = valCode == EValType_ZHN_ICT.Business;
            type.codeBusinessAssetsSpecified = true;
            type.codeQualifiedInvestment = 
                valCode.IsAnyOf(EValType_ZHN_ICT.QBHold, EValType_ZHN_ICT.QPHold);
            type.codeQualifiedInvestmentSpecified = true;
            type.codeUsufruct = valCode == EValType_ZHN_ICT.Usufruct;
            type.codeUsufructSpecified = true;
            if (type.codeBusinessAssets || type.codeQualifiedInvestment || type.codeUsufruct) {
                microExt = true;
            }
            if (valIn == ETaxValorInput.SBE) {
                microExt = true;
                type.uid = ictLine.CellKeyTitle.StringVal;
            }
            if (microExt) {
                ext = XmlHelper.GetZHExtension(type);
            }
            return ext;
        }

    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.zh.ch/xmlns/zh-taxdeclaration-it/ech3-0/6")]
    [System.Xml.Serialization.XmlRootAttribute("liabilitiesListingExtension", Namespace="http://www.zh.ch/xmlns/zh-taxdeclaration-it/ech3-0/6", IsNullable=false)]
    public class liabilitiesListingExtensionType {
        
        public string correspondingTaxStatementId;

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IsUsed {
            get {
                return correspondingTaxStatementId.IsUsed();
            }
        }

        public static cantonExtensionType CreateExt(string docETax) {
            cantonExtensionType ext = null;
            var type = new liabilitiesListingExtensionType {
                correspondingTaxStatementId = docETax
            };
            if (type.IsUsed) {
                ext = XmlHelper.GetZHExtension(type);
            }
            return ext;
        }

    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.zh.ch/xmlns/zh-taxdeclaration-it/ech3-0/6")]
    [System.Xml.Serialization.XmlRootAttribute("qualifiedInvestmentsPrivateExtension", Namespace="http://www.zh.ch/xmlns/zh-taxdeclaration-it/ech3-0/6", IsNullable=false)]
    public class qualifiedInvestmentsPrivateExtensionType {
        
        public taxAmountType participationDeduction;

        [System.Xml.Serialization.XmlIgnore]
        public bool IsUsed {
            get {
                return participationDeduction != null;
            }
        }

        public static cantonExtensionType CreateExt(FrmItm itmDeduct) {
            cantonExtensionType ext = null;
            var type = new qualifiedInvestmentsPrivateExtensionType();
            type.participationDeduction = taxAmountType.Create(itmDeduct, false);
            if (type.IsUsed) {
                ext = XmlHelper.GetZHExtension(type);
            }
            return ext;
        }

    }
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.zh.ch/xmlns/zh-taxdeclaration-it/ech3-0/6")]
    [System.Xml.Serialization.XmlRootAttribute("qualifiedInvestmentsBusinessExtension", Namespace="http://www.zh.ch/xmlns/zh-taxdeclaration-it/ech3-0/6", IsNullable=false)]
    public class qualifiedInvestmentsBusinessExtensionType {
        
        public taxAmountType participationDeduction;
        
        public taxAmountType chargingPartialTaxation;

        [System.Xml.Serialization.XmlIgnore]
        public bool IsUsed {
            get {
                return participationDeduction != null ||
                    chargingPartialTaxation != null;
            }
        }

        public static cantonExtensionType CreateExt(FrmItm itmDeduct,
                FrmItm itmPartial) {
            cantonExtensionType ext = null;
            var type = new qualifiedInvestmentsBusinessExtensionType();
            type.participationDeduction = taxAmountType.Create(itmDeduct, false);
            type.chargingPartialTaxation = taxAmountType.Create(itmPartial, false);
            if (type.IsUsed) {
                ext = XmlHelper.GetZHExtension(type);
            }
            return ext;
        }

    }
}
