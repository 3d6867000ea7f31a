using System.Collections.Generic;
using IxmeFen.TaxDefines;
using IxmeFen.WpfTax;

namespace IxmeFen.eZH
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.ech.ch/xmlns/eCH-0119/3")]
    public class listOfLiabilitiesType
    {
        [System.Xml.Serialization.XmlElementAttribute("privateLiabilities")]
        public liabilitiesListingType[] privateLiabilities;

        [System.Xml.Serialization.XmlElementAttribute("businessLiabilities")]
        public liabilitiesListingType[] businessLiabilities;

        public cantonExtensionType cantonExtension;

        [System.Xml.Serialization.XmlElementAttribute(DataType = "integer")]
        public string totalPrivateLiabilities;

        [System.Xml.Serialization.XmlElementAttribute(DataType = "integer")]
        public string totalPrivateLiabilitiesInterest;

        [System.Xml.Serialization.XmlElementAttribute(DataType = "integer")]
        public string totalBusinessLiabilities;

        [System.Xml.Serialization.XmlElementAttribute(DataType = "integer")]
        public string totalBusinessLiabilitiesInterest;

        [System.Xml.Serialization.XmlElementAttribute(DataType = "integer")]
        public string totalAmountLiabilities;

        [System.Xml.Serialization.XmlElementAttribute(DataType = "integer")]
        public string totalAmountLiabilitiesInterest;
    }
}

namespace IxmeFen.eZH
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.ech.ch/xmlns/eCH-0119/3")]
    public class qualifiedInvestmentsPrivateType
    {
        [System.Xml.Serialization.XmlElementAttribute("investmentsPrivate")]
        public qualifiedInvestmentsType[] investmentsPrivate;

        public cantonExtensionType cantonExtension;

        [System.Xml.Serialization.XmlElementAttribute(DataType = "integer")]
        public string totalGrossRevenuePrivate;

        [System.Xml.Serialization.XmlElementAttribute(DataType = "integer")]
        public string deductionPartialTaxation;
    }

    // -------------------------------------------------------------

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.ech.ch/xmlns/eCH-0119/3")]
    public class qualifiedInvestmentsType
    {
        public cantonExtensionType cantonExtension;

        public string originalCurrency;

        [System.Xml.Serialization.XmlElementAttribute(DataType = "positiveInteger")]
        public string investmentRate;

        public string detailedDescriptionInvestmentrights;

        [System.Xml.Serialization.XmlElementAttribute(DataType = "integer")]
        public string grossRevenue;

        #region ==================== Code ====================

        [System.Xml.Serialization.XmlIgnore()]
        public bool IsUsed
        {
            get
            {
                bool result = true;
                result = result && investmentRate.IsUsed();
                result = result && grossRevenue.IsUsed();
                result = result && detailedDescriptionInvestmentrights.IsUsed();
                return result;
            }
        }

        public static qualifiedInvestmentsType Create(ref List<string> errResult, string frmCode, int lineNum, ITblLine tblLine)
        {
            qualifiedInvestmentsType nodeInvest = new qualifiedInvestmentsType();
            nodeInvest.originalCurrency = (tblLine as TLine_CHN_ICT).TxtCurrency;
            if (nodeInvest.originalCurrency.IsBlank()) nodeInvest.originalCurrency = "CHF";
            nodeInvest.investmentRate = tblLine.GetXmlIntString(ECol_CHN_ICT.QBPercent);
            nodeInvest.detailedDescriptionInvestmentrights = tblLine.GetXmlString(ECol_CHN_ICT.TxtTitle);
            nodeInvest.grossRevenue = tblLine.GetXmlIntString(ECol_CHN_ICT.TaxIncTot);
            if (nodeInvest.IsUsed == false)
            {
                errResult.Add($"- [Qual. Beteiligungen {frmCode}] Zeile {lineNum}: Angaben unvollständig");
                return null;
            }
            return nodeInvest;
        }

        #endregion
    }
}

namespace IxmeFen.eZH
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.ech.ch/xmlns/eCH-0119/3")]
    public class qualifiedInvestmentsBusinessType
    {
        [System.Xml.Serialization.XmlElementAttribute("investmentBusiness")]
        public qualifiedInvestmentsType[] investmentBusiness;

        public segmentAccountingType segmentAccounting;

        public cantonExtensionType cantonExtension;

        [System.Xml.Serialization.XmlElementAttribute(DataType = "integer")]
        public string segmentEarnings;

        [System.Xml.Serialization.XmlElementAttribute(DataType = "integer")]
        public string financingCosts;

        [System.Xml.Serialization.XmlElementAttribute(DataType = "integer")]
        public string administrationCosts;

        [System.Xml.Serialization.XmlElementAttribute(DataType = "integer")]
        public string clearAmount;

        [System.Xml.Serialization.XmlElementAttribute(DataType = "integer")]
        public string deductionPartialTaxation;

        [System.Xml.Serialization.XmlElementAttribute(DataType = "integer")]
        public string segmentDeficits;

        [System.Xml.Serialization.XmlElementAttribute(DataType = "integer")]
        public string chargingPartialTaxation;
    }

    // -------------------------------------------------------------

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.ech.ch/xmlns/eCH-0119/3")]
    public class segmentAccountingType
    {
        [System.Xml.Serialization.XmlElementAttribute("assetList")]
        public assetPassiveListType[] assetList;

        [System.Xml.Serialization.XmlElementAttribute("passiveList")]
        public assetPassiveListType[] passiveList;

        public segmentListType operationalRevenue;

        public segmentListType investmentRevenueDividend;

        public segmentListType investmentRevenueAmortization;

        public segmentListType investmentRevenueTransfer;

        public segmentListType investmentRevenueBookentry;

        public segmentListType investmentRevenueAcrual;

        public segmentListType remainingRevenue;

        public segmentListType operationalCosts;

        public segmentListType financingCosts;

        public segmentListType investmentCostsWriteoff;

        public segmentListType investmentCostsAcrual;

        public segmentListType investmentCostsTransfer;

        public segmentListType remainingCosts;

        public segmentListType profitOrLoss;

        public segmentListType total;

        public cantonExtensionType cantonExtension;

        [System.Xml.Serialization.XmlElementAttribute(DataType = "integer")]
        public string operationalAssets;

        [System.Xml.Serialization.XmlElementAttribute(DataType = "integer")]
        public string totalAssets;

        [System.Xml.Serialization.XmlElementAttribute(DataType = "integer")]
        public string outsideCapital;

        [System.Xml.Serialization.XmlElementAttribute(DataType = "integer")]
        public string equityCapital;

        [System.Xml.Serialization.XmlElementAttribute(DataType = "integer")]
        public string totalPassive;
    }

    // -------------------------------------------------------------

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.ech.ch/xmlns/eCH-0119/3")]
    public class assetPassiveListType
    {
        public cantonExtensionType cantonExtension;

        public string description;

        [System.Xml.Serialization.XmlElementAttribute(DataType = "integer")]
        public string amount;

        #region ==================== Code ====================

        [System.Xml.Serialization.XmlIgnore()]
        public bool IsUsed { get { return description.IsUsed() || amount.IsUsed(); } }

        public static assetPassiveListType Create(ITaxCell txtCell, ITaxCell valCell)
        {
            return Create(txtCell?.GetXmlString(), valCell?.Int32Val ?? 0);
        }

        public static assetPassiveListType Create(string txtCell, int valCell)
        {
            assetPassiveListType nodeInvest = new assetPassiveListType();
            nodeInvest.description = txtCell;
            nodeInvest.amount = valCell != 0 ? valCell.ToString() : null;
            if (nodeInvest.IsUsed == false) return null;

            return nodeInvest;
        }

        #endregion
    }

    // -------------------------------------------------------------

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.ech.ch/xmlns/eCH-0119/3")]
    public class segmentListType
    {
        public cantonExtensionType cantonExtension;

        [System.Xml.Serialization.XmlElementAttribute(DataType = "integer")]
        public string costs;

        [System.Xml.Serialization.XmlElementAttribute(DataType = "integer")]
        public string revenue;

        [System.Xml.Serialization.XmlElementAttribute(DataType = "integer")]
        public string segmentInvestment;

        #region ==================== Code ====================

        [System.Xml.Serialization.XmlIgnore()]
        public bool IsUsed { get { return costs.IsUsed() || revenue.IsUsed() || segmentInvestment.IsUsed(); } }

        public static segmentListType Create(FrmView viewCst,
            FrmView viewInc, FrmView viewShr, ECol_ZHN_QBB column)
        {
            segmentListType nodeInvest = new segmentListType();
            nodeInvest.costs = viewCst.Itm[column].CCol?.GetXmlIntString(false);
            nodeInvest.revenue = viewInc.Itm[column].CCol?.GetXmlIntString(false);
            nodeInvest.segmentInvestment = viewShr.Itm[column].CCol?.GetXmlIntString(false);
            if (nodeInvest.IsUsed == false) return null;

            return nodeInvest;
        }

        #endregion
    }
}
