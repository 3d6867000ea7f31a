namespace IxmeFen.eZH
{
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.zh.ch/xmlns/zh-taxdeclaration-it/ech3-0/6")]
    public class furtherDeductionProvisionDetailType
    {
        public furtherDeductionProvisionDetailTypeKind kind;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool kindSpecified;
        
        public furtherDeductionProvisionDetailTypePerson person;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool personSpecified;
        
        public taxAmountType amount;

        public static furtherDeductionProvisionDetailType Create(IxmeFen.WpfTax.FrmItm frmItm, int provKind, furtherDeductionProvisionDetailTypePerson person)
        {
            var detail = new furtherDeductionProvisionDetailType();

            if (IntegerExt.IsWithin(provKind, 1, 4))
            {
                switch (provKind)
                {
                    case 2:
                        detail.kind = furtherDeductionProvisionDetailTypeKind.Item2;
                        break;
                    case 3:
                        detail.kind = furtherDeductionProvisionDetailTypeKind.Item3;
                        break;
                    case 4:
                        detail.kind = furtherDeductionProvisionDetailTypeKind.Item4;
                        break;
                    default:
                        detail.kind = furtherDeductionProvisionDetailTypeKind.Item1;
                        break;
                }
                detail.kindSpecified = true;
            }

            detail.person          = person;
            detail.personSpecified = true;
            detail.amount          = taxAmountType.Create(frmItm, false);

            return detail;
        }
    }
}

namespace IxmeFen.eZH {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.zh.ch/xmlns/zh-taxdeclaration-it/ech3-0/6")]
    public class paymentAlimonyDetailType {
        [System.Xml.Serialization.XmlElementAttribute(DataType="date")]
        public System.DateTime date;
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool dateSpecified;
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string amount;

        public static paymentAlimonyDetailType CreateAlimony(IxmeFen.WpfTax.ITblLine payLine) {
            var detail     = new paymentAlimonyDetailType();
            var dateCell   = payLine.GetColCell(IxmeFen.TaxDefines.ECol_CHN_PGYaliP.Date, false);
            var amountCell = payLine.GetColCell(IxmeFen.TaxDefines.ECol_CHN_PGYaliP.Amount, false);

            if (amountCell == null || !amountCell.IsUsed)
                return null;

            detail.date          = dateCell != null ? dateCell.GetXmlDateTime() : default(System.DateTime);
            detail.dateSpecified = detail.date != default(System.DateTime);
            detail.amount        = amountCell.GetXmlIntString(false);

            return detail;
        }
    }
}

namespace IxmeFen.eZH {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.zh.ch/xmlns/zh-taxdeclaration-it/ech3-0/6")]
    public class revenueRestRevenueFreeTextDetailType {
        public string description;
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string amount;

        public static revenueRestRevenueFreeTextDetailType Create(IxmeFen.WpfTax.ITblLine fenlevelLine) {
            var detail     = new revenueRestRevenueFreeTextDetailType();
            var descCell   = fenlevelLine.GetColCell(IxmeFen.TaxDefines.ECol_ZHN_FENLEVEL.Description, false);
            var amountCell = fenlevelLine.GetColCell(IxmeFen.TaxDefines.ECol_ZHN_FENLEVEL.ValIncome, false);

            if (amountCell == null || !amountCell.IsUsed)
                return null;

            detail.description = descCell != null ? descCell.GetXmlString() : null;
            detail.amount      = amountCell.GetXmlIntString(false);

            return detail;
        }
    }
}

namespace IxmeFen.eZH {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.zh.ch/xmlns/zh-taxdeclaration-it/ech3-0/6")]
    public class restRevenueAlimonyDetailType {
        [System.Xml.Serialization.XmlElementAttribute(DataType="date")]
        public System.DateTime date;
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool dateSpecified;
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string amount;

        public static restRevenueAlimonyDetailType CreateAlimony(IxmeFen.WpfTax.ITblLine payLine) {
            var detail     = new restRevenueAlimonyDetailType();
            var dateCell   = payLine.GetColCell(IxmeFen.TaxDefines.ECol_CHN_PGYaliR.Date, false);
            var amountCell = payLine.GetColCell(IxmeFen.TaxDefines.ECol_CHN_PGYaliR.Amount, false);

            if (amountCell == null || !amountCell.IsUsed)
                return null;

            detail.date          = dateCell != null ? dateCell.GetXmlDateTime() : default(System.DateTime);
            detail.dateSpecified = detail.date != default(System.DateTime);
            detail.amount        = amountCell.GetXmlIntString(false);

            return detail;
        }
    }
}

namespace IxmeFen.eZH {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.zh.ch/xmlns/zh-taxdeclaration-it/ech3-0/6")]
    public class supportSheetAWithType {
        public fiscalYearType costOfProduction;
        public fiscalYearType declarationValue;
        public fiscalYearType underevaluation;
        public writedownType valueFiscalYearStart;
        public writedownType entry;
        public writedownType debitEntry;
        public writedownType valueBeforeWritedown;
        public writedownType bookedWritedown;
        public string textFreeOption;
        public writedownType valueFiscalYearEnd;
        public supportSheetAWithTypeMainRevenueSourcePartner1 mainRevenueSourcePartner1;
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool mainRevenueSourcePartner1Specified;
        public supportSheetAWithTypeMainRevenueSourcePartner2 mainRevenueSourcePartner2;
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool mainRevenueSourcePartner2Specified;
        public supportSheetAWithTypeSidelineRevenueSourcePartner1 sidelineRevenueSourcePartner1;
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool sidelineRevenueSourcePartner1Specified;
        public supportSheetAWithTypeSidelineRevenueSourcePartner2 sidelineRevenueSourcePartner2;
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool sidelineRevenueSourcePartner2Specified;
        [System.Xml.Serialization.XmlElementAttribute(DataType = "integer")]
        public string uid;
        public string identityFellowPartnerLine1;
        public string identityFellowPartnerLine2;
        public string companyNameLine1;
        public string companyNameLine2;
        public string companyNameLine3;
        public string businessSector;
        [System.Xml.Serialization.XmlElementAttribute(DataType="date")]
        public System.DateTime fiscalYearStartDate;
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool fiscalYearStartDateSpecified;
        [System.Xml.Serialization.XmlElementAttribute(DataType="date")]
        public System.DateTime fiscalYearEndDate;
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool fiscalYearEndDateSpecified;
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string grossTurnover;
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string costsForMaterialGoods3rdServices;
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string interestOnDebtIncomeStatement;
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string earningsNetProfit;
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string chargingCashPayout;
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string chargingPersonalColumns;
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string chargingFurtherCharging;
        public string chargingFurtherChargingText;
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string chargingInKind;
        public supportSheetAWithTypeChargingFurtherCorrectionSign chargingFurtherCorrectionSign;
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool chargingFurtherCorrectionSignSpecified;
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string chargingFurtherCorrection;
        public string chargingFurtherCorrectionText;
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string incomeSelfEmployedSubTotalAHV;
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string deductionPersonalAHV;
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string deductionGrossEarningsBusinessAssets;
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string furtherDeductions;
        public string furtherDeductionsText;
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string incomeSelfEmployedTotal;
        public decimal underevaluationPercentageStart;
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool underevaluationPercentageStartSpecified;
        public decimal underevaluationPercentageEnd;
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool underevaluationPercentageEndSpecified;
        public decimal writedownPercentageBusinessProperty;
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool writedownPercentageBusinessPropertySpecified;
        public decimal writedownPercentageVehicles;
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool writedownPercentageVehiclesSpecified;
        public decimal writedownPercentageTools;
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool writedownPercentageToolsSpecified;
        public decimal writedownPercentageFacilities;
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool writedownPercentageFacilitiesSpecified;
        public decimal writedownPercentageMovableGoods;
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool writedownPercentageMovableGoodsSpecified;
        public decimal writedownPercentageFreeOption;
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool writedownPercentageFreeOptionSpecified;
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string businessAssetsAccordingToBalanceSheet;
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string businessAssetsUndisclosedReservesTaxedAsIncome;
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string businessAssetsTotalAssets;
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string businessAssetsBusinessSecurities;
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string businessAssetsTotalAssetsWithoutSecurities;
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string debtsAccordingToBalanceSheet;
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string debtsUndisclosedReservesTaxedAsIncome;
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string debtsTotalDebts;
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string equityTotalBusinessAssetsWithoutSecurities;
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string equityTotalDebts;
        public supportSheetAWithTypeEquityDiffIncomeAssetTaxValueBusinessPropertiesSign equityDiffIncomeAssetTaxValueBusinessPropertiesSign;
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool equityDiffIncomeAssetTaxValueBusinessPropertiesSignSpecified;
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string equityDiffIncomeAssetTaxValueBusinessProperties;
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string equitySelfEmployedEquityWithoutSecurities;
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string equityAHVTotalBusinessAssets;
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string equityAHVTotalDebts;
        public supportSheetAWithTypeEquityAHVDiffIncomeTaxRepartitionValueBusinessPropertiesSign equityAHVDiffIncomeTaxRepartitionValueBusinessPropertiesSign;
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool equityAHVDiffIncomeTaxRepartitionValueBusinessPropertiesSignSpecified;
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string equityAHVDiffIncomeTaxRepartitionValueBusinessProperties;
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string equityAHVInvestedEquity;
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string buyInContributionProprietorPensionPlan;
        public string supportSheetAWithSignature;

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IsUsed => StringExt.IsUsed(incomeSelfEmployedTotal)
                           || StringExt.IsUsed(equitySelfEmployedEquityWithoutSecurities);
    }
}

namespace IxmeFen.eZH {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.zh.ch/xmlns/zh-taxdeclaration-it/ech3-0/6")]
    public class fiscalYearType {
        [System.Xml.Serialization.XmlElementAttribute(DataType = "integer")]
        public string fiscalYearStartValue;

        [System.Xml.Serialization.XmlElementAttribute(DataType = "integer")]
        public string fiscalYearEndValue;

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IsUsed => StringExt.IsUsed(fiscalYearStartValue)
                           || StringExt.IsUsed(fiscalYearEndValue);

        public static fiscalYearType Create(IxmeFen.WpfTax.ITaxCell p1Val, IxmeFen.WpfTax.ITaxCell p2Val) {
            var fiscalYear = new fiscalYearType();

            fiscalYear.fiscalYearStartValue = p1Val?.GetXmlIntString(false);
            fiscalYear.fiscalYearEndValue   = p2Val?.GetXmlIntString(false);

            return fiscalYear.IsUsed ? fiscalYear : null;
        }
    }
}

namespace IxmeFen.eZH {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.zh.ch/xmlns/zh-taxdeclaration-it/ech3-0/6")]
    public class writedownType {
        [System.Xml.Serialization.XmlElementAttribute(DataType = "integer")]
        public string businessProperty;

        [System.Xml.Serialization.XmlElementAttribute(DataType = "integer")]
        public string vehicles;

        [System.Xml.Serialization.XmlElementAttribute(DataType = "integer")]
        public string tools;

        [System.Xml.Serialization.XmlElementAttribute(DataType = "integer")]
        public string facilities;

        [System.Xml.Serialization.XmlElementAttribute(DataType = "integer")]
        public string movableGoods;

        [System.Xml.Serialization.XmlElementAttribute(DataType = "integer")]
        public string freeOption;

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IsUsed => StringExt.IsUsed(businessProperty)
                           || StringExt.IsUsed(vehicles)
                           || StringExt.IsUsed(tools)
                           || StringExt.IsUsed(facilities)
                           || StringExt.IsUsed(movableGoods)
                           || StringExt.IsUsed(freeOption);

        public static writedownType Create(IxmeFen.WpfTax.ITaxCell estVal, IxmeFen.WpfTax.TblView tblHAA, IxmeFen.TaxDefines.ECol_CHN_AAB tblCol) {
            var writedown = new writedownType();

            writedown.businessProperty = estVal.GetXmlIntString(false);
            writedown.vehicles         = tblHAA.Row[0].GetXmlIntString(tblCol);
            writedown.tools            = tblHAA.Row[1].GetXmlIntString(tblCol);
            writedown.facilities       = tblHAA.Row[2].GetXmlIntString(tblCol);
            writedown.movableGoods     = tblHAA.Row[3].GetXmlIntString(tblCol);
            writedown.freeOption       = tblHAA.Row[4].GetXmlIntString(tblCol);

            return writedown.IsUsed ? writedown : null;
        }
    }
}

namespace IxmeFen.eZH {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.ech.ch/xmlns/eCH-0119/3")]
    public class liabilitiesListingType {
        public cantonExtensionType cantonExtension;

        public string identification;

        [System.Xml.Serialization.XmlElementAttribute(DataType = "integer")]
        public string liability;

        [System.Xml.Serialization.XmlElementAttribute(DataType = "integer")]
        public string liabilityInterest;

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IsUsed => StringExt.IsUsed(identification)
                           || StringExt.IsUsed(liability)
                           || StringExt.IsUsed(liabilityInterest);

        public static liabilitiesListingType Create(IxmeFen.WpfTax.ITblLine tblLine) {
            var listing = new liabilitiesListingType();

            listing.identification    = tblLine.GetXmlString(IxmeFen.TaxDefines.ECol_CHN_DBT.Name);
            listing.liability         = tblLine.GetXmlIntString(IxmeFen.TaxDefines.ECol_CHN_DBT.Amount);
            listing.liabilityInterest = tblLine.GetXmlIntString(IxmeFen.TaxDefines.ECol_CHN_DBT.Interest);

            return listing.IsUsed ? listing : null;
        }
    }
}

namespace IxmeFen.eZH {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.zh.ch/xmlns/zh-taxdeclaration-it/ech3-0/6")]
    public class businessExpenseOverheadDetailType {
        public string description;

        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string amount;

        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string privateAmount;

        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string businessAmount;

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IsUsed => StringExt.IsUsed(description)
                           || StringExt.IsUsed(amount)
                           || StringExt.IsUsed(privateAmount)
                           || StringExt.IsUsed(businessAmount);

        public static businessExpenseOverheadDetailType Create(IxmeFen.WpfTax.ITblLine hauLine) {
            var detail = new businessExpenseOverheadDetailType();

            detail.description    = hauLine.GetXmlString(IxmeFen.TaxDefines.ECol_ZHN_HAU.Description);
            detail.amount         = hauLine.GetXmlIntString(IxmeFen.TaxDefines.ECol_ZHN_HAU.ValCost);
            detail.privateAmount  = hauLine.GetXmlIntString(IxmeFen.TaxDefines.ECol_ZHN_HAU.ValSelf);
            detail.businessAmount = hauLine.GetXmlIntString(IxmeFen.TaxDefines.ECol_ZHN_HAU.ValCost);

            return detail.IsUsed ? detail : null;
        }
    }
}
