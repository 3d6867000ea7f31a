using System;
using System.Collections.Generic;
using System.Xml.Serialization;

using IxmeFen.TaxDefines;
using IxmeFen.WpfTax;
using IxmeFen.WpfControls;
using IxmeFen.Defines;


namespace IxmeFen.eZH
  {
  [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
  [System.SerializableAttribute()]
  [System.ComponentModel.DesignerCategoryAttribute("code")]
  [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.zh.ch/xmlns/zh-taxdeclaration-it/ech3-0/6")]
  public class supportSheetAWithoutType {
    
    public fiscalYearType costOfProduction;
    
    public fiscalYearType declarationValue;
    
    public fiscalYearType underevaluation;
    
    public writedownType valueFiscalYearStart;
    
    public writedownType entry;
    
    public writedownType debitEntry;
    
    public writedownType valueBeforeWritedown;
    
    public writedownType bookedWritedown;
    
    public writedownType valueFiscalYearEnd;
    
    [System.Xml.Serialization.XmlElementAttribute("businessExpenseOverheadDetail")]
    public businessExpenseOverheadDetailType[] businessExpenseOverheadDetail;
    
    [System.Xml.Serialization.XmlElementAttribute("businessLiabilities")]
    public liabilitiesListingType[] businessLiabilities;
    
    public supportSheetAWithoutTypeMainRevenueSourcePartner1 mainRevenueSourcePartner1;
    
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool mainRevenueSourcePartner1Specified;
    
    public supportSheetAWithoutTypeMainRevenueSourcePartner2 mainRevenueSourcePartner2;
    
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool mainRevenueSourcePartner2Specified;
    
    public supportSheetAWithoutTypeSidelineRevenueSourcePartner1 sidelineRevenueSourcePartner1;
    
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool sidelineRevenueSourcePartner1Specified;
    
    public supportSheetAWithoutTypeSidelineRevenueSourcePartner2 sidelineRevenueSourcePartner2;
    
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool sidelineRevenueSourcePartner2Specified;
    
    [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
    public string uid;
    
    public string identityFellowPartnerLine1;
    
    public string identityFellowPartnerLine2;
    
    public string identityFellowPartnerLine3;
    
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
    
    public supportSheetAWithoutTypeAccountingApproach accountingApproach;
    
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool accountingApproachSpecified;
    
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
    
    public string textFreeOption;
    
    [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
    public string totalBusinessLiabilities;
    
    [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
    public string totalBusinessLiabilitiesInterest;
    
    [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
    public string businessVolumeGoodsCash;
    
    [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
    public string businessVolumeGoodsBank;
    
    [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
    public string businessVolumeGoodsReturnService;
    
    [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
    public string businessVolumeInKind;
    
    [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
    public string businessVolumeCostumersAssetsEndOfYear;
    
    [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
    public string businessVolumeSubTotal;
    
    [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
    public string businessVolumeCustomersAssetsBeginningOfYear;
    
    [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
    public string businessVolumeDebtsVAT;
    
    [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
    public string businessVolumeTotal;
    
    [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
    public string goodsExpenseStockBeginningOfYear;
    
    [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
    public string goodsExpensePayments;
    
    [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
    public string goodsExpenseDebtsEndOfYear;
    
    [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
    public string goodsExpenseSubTotal;
    
    [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
    public string goodsExpenseStockEndOfYear;
    
    [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
    public string goodsExpenseDebtsBeginningOfYear;
    
    [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
    public string goodsExpenseTotal1;
    
    [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
    public string goodsExpenseTotal2;
    
    [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
    public string grossMargin;
    
    [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
    public string otherEarningsFlat;
    
    [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
    public string otherEarningsGrossEarningsBusinessAssets;
    
    [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
    public string otherEarningsProvisions;
    
    [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
    public string otherEarningsCapitalGain;
    
    public string otherEarningsCapitalGainText;
    
    [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
    public string otherEarningsAdditionalEarnings;
    
    public string otherEarningsAdditionalEarningsText;
    
    [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
    public string subTotalPage2;
    
    [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
    public string subTotalPage3;
    
    [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
    public string businessExpenseEmployees;
    
    [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
    public string businessExpensePersonalAHVAndFinancialSecurity;
    
    [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
    public string businessExpenseRentBusiness;
    
    [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
    public string businessExpenseRentPrivate;
    
    [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
    public string businessExpenseVehicle;
    
    [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
    public string businessExpenseVehiclePrivatePart;
    
    [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
    public string businessExpenseVehiclePrivatePartSubTotal;
    
    public string businessExpenseVehicleModel;
    
    [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
    public string businessExpenseVehiclePrice;
    
    [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
    public string businessExpenseTotalBusinessLiabilitiesInterest;
    
    [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
    public string businessExpenseOverhead;
    
    [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
    public string businessExpenseOverheadPrivate;
    
    [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
    public string businessExpenseOverheadPrivateSubTotal;
    
    [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
    public string businessExpenseWritedown;
    
    [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
    public string businessExpenseTotal1;
    
    [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
    public string businessExpenseTotal2;
    
    [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
    public string incomeSelfEmployedSubTotalAHV;
    
    [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
    public string deductionPersonalAHV;
    
    [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
    public string deductionGrossEarningsBusinessAssets;
    
    public string furtherDeductionsText;
    
    [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
    public string furtherDeductions;
    
    [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
    public string incomeSelfEmployedTotal;
    
    [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
    public string businessAssetsCash;
    
    [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
    public string businessAssetsBank;
    
    [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
    public string businessAssetsCustomerAssets;
    
    [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
    public string businessAssetsContingencyReserves;
    
    [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
    public string businessAssetsStock;
    
    [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
    public string businessAssetsOtherAssets;
    
    [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
    public string businessAssetsSecurities;
    
    [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
    public string businessAssetsTools;
    
    [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
    public string businessAssetsFacilities;
    
    [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
    public string businessAssetsMovableGoods;
    
    [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
    public string businessAssetsVehicles;
    
    [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
    public string businessAssetsFreeOption;
    
    public string businessAssetsTextFreeOption;
    
    [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
    public string businessAssetsTotalAssetsWithoutProperties;
    
    [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
    public string equityTotalAssetsWithoutProperties;
    
    [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
    public string equityBusinessSecurities;
    
    [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
    public string equityTotalBusinessLiabilities;
    
    [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
    public string equitySelfEmployedEquityWithoutSecurities;
    
    [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
    public string equityAHVTotalAssetsWithoutProperties;
    
    [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
    public string equityAHVTotalBusinessLiabilities;
    
    [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
    public string equityAHVRepartitionValueBusinessProperties;
    
    [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
    public string equityAHVInvestedEquity;
    
    [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
    public string buyInContributionProprietorPensionPlan;
    
    public string supportSheetAWithoutSignature;

      #pragma warning disable CA1822
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool IsUsed
      {
      get
        {
        return (incomeSelfEmployedTotal.IsUsed() || equitySelfEmployedEquityWithoutSecurities.IsUsed());
        }
      }
    }


  [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
  [System.SerializableAttribute()]
  [System.ComponentModel.DesignerCategoryAttribute("code")]
  [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.zh.ch/xmlns/zh-taxdeclaration-it/ech3-0/6")]
  public class pensionDetailType {
    
    public string description;
    
    [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
    public string amount100;
    
    [System.Xml.Serialization.XmlElementAttribute(DataType="nonNegativeInteger")]
    public string percentage;
    
    [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
    public string amountFinal;
    
      #pragma warning disable CA1822
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool IsUsed
      {
      get
        {
        return (amount100.IsUsed() || amountFinal.IsUsed());
        }
      }

    public static pensionDetailType Create(ITblLine tblLine)
      {
      var pd = new pensionDetailType();
      pd.description   = tblLine.GetXmlString(ECol_ZHN_ERP.Description);
      pd.amount100     = tblLine.GetXmlIntString(ECol_ZHN_ERP.ValAmount);
      pd.percentage    = tblLine.GetXmlIntString(ECol_ZHN_ERP.RentRate);
      pd.amountFinal   = tblLine.GetXmlIntString(ECol_ZHN_ERP.ValIncome);
      return pd.IsUsed ? pd : null;
      }
    }



  [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
  [System.SerializableAttribute()]
  [System.ComponentModel.DesignerCategoryAttribute("code")]
  [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.zh.ch/xmlns/zh-taxdeclaration-it/ech3-0/6")]
  public class selfemployedRevenueDetailType {
    
    [System.Xml.Serialization.XmlElementAttribute(DataType="date")]
    public System.DateTime beginDate;
    
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool beginDateSpecified;
    
    [System.Xml.Serialization.XmlElementAttribute(DataType="date")]
    public System.DateTime endDate;
    
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool endDateSpecified;
    
    public string description;
    
    [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
    public string revenue;
    }



  [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
  [System.SerializableAttribute()]
  [System.ComponentModel.DesignerCategoryAttribute("code")]
  [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.zh.ch/xmlns/zh-taxdeclaration-it/ech3-0/6")]
  public class employedSidelineRevenueDetailType {
    
    [System.Xml.Serialization.XmlElementAttribute(DataType="date")]
    public System.DateTime beginDate;
    
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool beginDateSpecified;
    
    [System.Xml.Serialization.XmlElementAttribute(DataType="date")]
    public System.DateTime endDate;
    
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool endDateSpecified;
    
    public string description;
    
    [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
    public string revenue;
    
      #pragma warning disable CA1822
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool IsUsed
      {
      get
        {
        return (description.IsUsed() || revenue.IsUsed());
        }
      }

    public static employedSidelineRevenueDetailType Create(ITblLine tblLine)
      {
      var sd = new employedSidelineRevenueDetailType();
      if (tblLine.GetColCell(ECol_CHN_INC.DateCustom, createMissing: true)?.BooleanVal == true)
        {
        sd.beginDate      = tblLine.GetXmlDateTime(ECol_CHN_INC.DateFrom);
      	sd.beginDateSpecified = sd.beginDate != default(System.DateTime);
        sd.endDate        = tblLine.GetXmlDateTime(ECol_CHN_INC.DateTo);
      	sd.endDateSpecified = sd.endDate != default(System.DateTime);
        }
      sd.description    = tblLine.GetXmlString(ECol_CHN_INC.Employer);
      sd.revenue        = tblLine.GetXmlIntString(ECol_CHN_INC.SideSalary);
      return sd.IsUsed ? sd : null;
      }
    public static employedSidelineRevenueDetailType[] Create(ITaxCell valEmployer, ITaxCell valIncome)
      {
      var sd = new employedSidelineRevenueDetailType();
      sd.description    = valEmployer?.GetXmlString();
      sd.revenue        = valIncome?.GetXmlIntString();
      return sd.IsUsed ? new[] {sd} : null;
      }
    }



  [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
  [System.SerializableAttribute()]
  [System.ComponentModel.DesignerCategoryAttribute("code")]
  [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.zh.ch/xmlns/zh-taxdeclaration-it/ech3-0/6")]
  public class employedMainRevenueDetailType {
    
    [System.Xml.Serialization.XmlElementAttribute(DataType="date")]
    public System.DateTime beginDate;
    
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool beginDateSpecified;
    
    [System.Xml.Serialization.XmlElementAttribute(DataType="date")]
    public System.DateTime endDate;
    
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool endDateSpecified;
    
    public string entrepreneur;
    
    [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
    public string revenue;
    
      #pragma warning disable CA1822
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool IsUsed
      {
      get
        {
        return revenue.IsUsed();
        }
      }

    public static employedMainRevenueDetailType Create(ITblLine tblLine)
      {
      var sd = new employedMainRevenueDetailType();
      if (tblLine.GetColCell(ECol_CHN_INC.DateCustom, createMissing: true)?.BooleanVal == true)
        {
        sd.beginDate      = tblLine.GetXmlDateTime(ECol_CHN_INC.DateFrom);
      	sd.beginDateSpecified = sd.beginDate != default(System.DateTime);
        sd.endDate        = tblLine.GetXmlDateTime(ECol_CHN_INC.DateTo);
      	sd.endDateSpecified = sd.endDate != default(System.DateTime);
        }
      sd.entrepreneur   = tblLine.GetXmlString(ECol_CHN_INC.Employer);
      sd.revenue        = tblLine.GetXmlIntString(ECol_CHN_INC.MainSalary);
      return sd.IsUsed ? sd : null;
      }
    public static employedMainRevenueDetailType[] Create(ITaxCell valEmployer, ITaxCell valIncome)
      {
      var sd = new employedMainRevenueDetailType();
      sd.entrepreneur   = valEmployer?.GetXmlString();
      sd.revenue        = valIncome?.GetXmlIntString();
      return sd.IsUsed ? new[] {sd} : null;
      }
    }



  [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
  [System.SerializableAttribute()]
  [System.ComponentModel.DesignerCategoryAttribute("code")]
  [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.zh.ch/xmlns/zh-taxdeclaration-it/ech3-0/6")]
  public class disabledPersonSupportDetailType {
    
    [System.Xml.Serialization.XmlElementAttribute(DataType="date")]
    public System.DateTime date;
    
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool dateSpecified;
    
    public string description;
    
    [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
    public string amount;
    
      #pragma warning disable CA1822
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool IsUsed
      {
      get
        {
        return amount.IsUsed();
        }
      }

    public static disabledPersonSupportDetailType Create(ITblLine tblLine)
      {
      var cd = new disabledPersonSupportDetailType();
      var cellDate      = tblLine.GetColCell(ECol_CHN_PGYsupp.Date,      createMissing: true);
      var cellAnbieter  = tblLine.GetColCell(ECol_CHN_PGYsupp.Recipient, createMissing: true);
      var cellCostUs    = tblLine.GetColCell(ECol_CHN_PGYsupp.Amount,    createMissing: true);
      cd.date           = cellDate?.GetXmlDateTime() ?? default(System.DateTime);
      cd.dateSpecified  = cd.date != default(System.DateTime);
      cd.description    = cellAnbieter?.GetXmlString();
      cd.amount         = cellCostUs?.GetXmlIntString();
      if (!cd.IsUsed)
        return null;
      return cd;
      }
    }


  [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
  [System.SerializableAttribute()]
  [System.ComponentModel.DesignerCategoryAttribute("code")]
  [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.zh.ch/xmlns/zh-taxdeclaration-it/ech3-0/6")]
  public class childExternalCareDetailType {
    
    [System.Xml.Serialization.XmlElementAttribute(DataType="date")]
    public System.DateTime date;
    
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool dateSpecified;
    
    public string receiver;
    
    public taxAmountType amount;
    
    #pragma warning disable CA1822
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool IsUsed
      {
      get
        {
        return (amount?.IsUsed == true || receiver?.IsUsed() == true);
        }
      }

    public static childExternalCareDetailType Create(ITblLine tblLine)
      {
      var cd = new childExternalCareDetailType();
      var cellDate      = tblLine.GetColCell(ECol_CHN_PGYcare.Date,     createMissing: true);
      var cellAnbieter  = tblLine.GetColCell(ECol_CHN_PGYcare.Recipient, createMissing: true)?.GetXmlString();
      var cellAdresse   = tblLine.GetColCell(ECol_CHN_PGYcare.Address, createMissing: true)?.GetXmlString();
      var cellCostUs    = tblLine.GetColCell(ECol_CHN_PGYcare.Amount,    createMissing: true);
      var text_Anbieter = StringExt.JoinWith(" - ", cellAnbieter, cellAdresse);
      cd.date           = cellDate?.GetXmlDateTime() ?? default(System.DateTime);
      cd.dateSpecified  = cd.date != default(System.DateTime);
      cd.receiver       = text_Anbieter;
      cd.amount         = taxAmountType.Create(cellCostUs, null, null);
      return cd.IsUsed ? cd : null;
      }
    }


  [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
  [System.SerializableAttribute()]
  [System.ComponentModel.DesignerCategoryAttribute("code")]
  [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.zh.ch/xmlns/zh-taxdeclaration-it/ech3-0/6")]
  public class childExternalCareClassificationDetailType {

    public bool mutualChildCouple;
    
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool mutualChildCoupleSpecified;
    
    public childExternalCareClassificationDetailTypeCustodyChild custodyChild;
    
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool custodyChildSpecified;

    public bool alternatingCare;

    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool alternatingCareSpecified;

    public bool financingCostsOfLiving;
    
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool financingCostsOfLivingSpecified;
    
    public bool concubinage;

    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool concubinageSpecified;


    public static childExternalCareClassificationDetailType Create(TLine_CHN_PGY tblLine)
      {
      var cd = new childExternalCareClassificationDetailType();
      var eLocation     = tblLine.CellLocation    .GetEnumVal<ETaxPgyLocation>();
      var eCustody      = tblLine.CellCustody     .GetEnumVal<ETaxPgyCustody>();      
      var bAlternateCare= tblLine.CellAlternateCare.BooleanVal;
      var bConcubinage  = tblLine.CellConcubinage .BooleanVal;
      var bTaxParents   = tblLine.CellTaxParents  .BooleanVal;
      var bMainSupporter= tblLine.CellMainSupporter.BooleanVal;

      cd.mutualChildCouple              = bTaxParents;
      cd.mutualChildCoupleSpecified     = true;
      switch (bTaxParents ? ETaxPgyCustody.None : eCustody)
        {
        case ETaxPgyCustody.Parental:
          cd.custodyChild               = childExternalCareClassificationDetailTypeCustodyChild.Item0;
          cd.custodyChildSpecified      = true;
          break;

        case ETaxPgyCustody.Shared:
          cd.custodyChild               = childExternalCareClassificationDetailTypeCustodyChild.Item1;
          cd.custodyChildSpecified      = true;
          break;

        case ETaxPgyCustody.FullSelf:
          cd.custodyChild               = childExternalCareClassificationDetailTypeCustodyChild.Item0;
          cd.custodyChildSpecified      = true;
          break;

        case ETaxPgyCustody.FullOther:
          cd.custodyChild               = childExternalCareClassificationDetailTypeCustodyChild.Item2;
          cd.custodyChildSpecified      = true;
          break;
        }
      cd.alternatingCare                = bAlternateCare;
      cd.alternatingCareSpecified       = true;
      cd.concubinage                    = bConcubinage;
      cd.concubinageSpecified           = true;
      cd.financingCostsOfLiving         = bMainSupporter;
      cd.financingCostsOfLivingSpecified= true;

      return cd;
      }
    }


  [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
  [System.SerializableAttribute()]
  [System.ComponentModel.DesignerCategoryAttribute("code")]
  [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.zh.ch/xmlns/zh-taxdeclaration-it/ech3-0/6")]
  public class childAlimonyDetailType {
    
    [System.Xml.Serialization.XmlElementAttribute(DataType="date")]
    public System.DateTime date;
    
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool dateSpecified;
    
    [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
    public string amountImmaturity;
    
    [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
    public string amountMaturity;
    
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool IsUsed
      {
      get
        {
        return (amountImmaturity.IsUsed() || amountMaturity.IsUsed());
        }
      }

    public static childAlimonyDetailType Create(bool isAdult, ITblLine tblLine)
      {
      var ad = new childAlimonyDetailType();
      var cellDate      = tblLine.GetColCell(ECol_CHN_PGYaliR.Date,    createMissing: true);
      var cellAmount    = tblLine.GetColCell(ECol_CHN_PGYaliR.Amount,  createMissing: true);
      ad.date           = cellDate?.GetXmlDateTime() ?? default(System.DateTime);
      ad.dateSpecified  = ad.date != default(System.DateTime);
      if (isAdult)
        ad.amountMaturity  = cellAmount?.GetXmlIntString();
      else
        ad.amountImmaturity= cellAmount?.GetXmlIntString();
      return ad.IsUsed ? ad : null;
      }
    }


  [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
  [System.SerializableAttribute()]
  [System.ComponentModel.DesignerCategoryAttribute("code")]
  [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.zh.ch/xmlns/zh-taxdeclaration-it/ech3-0/6")]
  public class alimonyPersonType {
    
    public string firstName;
    
    public string officialName;
    
    public string address;
    
    public string zip;
    
    public string town;
    
      #pragma warning disable CA1822
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool IsUsed
      {
      get
        {
        return (officialName.IsUsed() || town.IsUsed());
        }
      }


    public static alimonyPersonType Create(ref List<string> errResult, string errPrefix, ITblLine tblLine)
      {
      var ap = new alimonyPersonType();
      string adrParent    = tblLine.GetColCell(ECol_CHN_PGY.ParentInfo, createMissing: true)?.StringVal;
      if (adrParent.IsBlank())
        {
        errResult.Add(errPrefix + " > Adresse 2. Elternteil fehlt");
        return null;
        }
      
      var adr             = new AdrFormatter(ETxAdrFormat.Full);
      adr.SetAdrString(adrParent);

      ap.firstName        = adr.FirstName;
      ap.officialName     = adr.LastName;
      ap.address          = (adr.AdrStreet + " " + adr.AdrBuilding).Trim();
      ap.zip              = adr.AdrZip;
      ap.town             = adr.AdrTown;

      if (ap.IsUsed)
        return ap;
      
      errResult.Add(errPrefix + " > Adresse 2. Elternteil unvollständig");
      return null;
      }
    }
  }
