using System;
using System.Collections.Generic;

namespace IxmeFen.eZH {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.zh.ch/xmlns/zh-taxdeclaration-it/ech3-0/6")]
    [System.Xml.Serialization.XmlRootAttribute("childDataInhouseExtension", Namespace="http://www.zh.ch/xmlns/zh-taxdeclaration-it/ech3-0/6", IsNullable=false)]
    public class childDataInhouseExtensionType {
        
        public alimonyPersonType receivedAlimonyPayer;
        
        [System.Xml.Serialization.XmlElementAttribute("receivedAlimonyDetail")]
        public childAlimonyDetailType[] receivedAlimonyDetail;
        
        public childExternalCareClassificationDetailType classificationDetail;
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string receivedAlimonyImmaturityTotal;
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string receivedAlimonyMaturityTotal;
        
        public bool receivedAlimony;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool receivedAlimonySpecified;
        
        [System.Xml.Serialization.XmlElementAttribute("externalCareDetail")]
        public childExternalCareDetailType[] externalCareDetail;
        
        public taxAmountType externalCareTotal;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IsUsed {
            get {
                return externalCareTotal?.IsUsed == true ||
                       receivedAlimony ||
                       classificationDetail != null;
            }
        }

        public static cantonExtensionType CreateExt(ref List<string> errResult, string errPrefix, bool isAdult, bool isSmall, WpfTax.ITblLine tblLine, WpfTax.ITblLine[] lstPgyCare, WpfTax.ITblLine[] lstPgyAliR) {
            cantonExtensionType ext = null;
            childDataInhouseExtensionType e = new childDataInhouseExtensionType();
            e.receivedAlimony = false;
            e.receivedAlimonySpecified = true;

            WpfTax.ITaxCell css = tblLine.GetColCell(TaxDefines.ECol_CHN_PGY.ValChildcareS);
            WpfTax.ITaxCell csf = tblLine.GetColCell(TaxDefines.ECol_CHN_PGY.ValChildcareF);
            WpfTax.ITaxCell alr = tblLine.GetColCell(TaxDefines.ECol_CHN_PGY.TotChldAlimonyR);

            // 郊外での保育 
            List<childExternalCareDetailType> cerd = new();
            if (isSmall && css != null && csf != null) {
                if (css.IsUsed || csf.IsUsed) {
                    for (int i=0; i<lstPgyCare?.Length; i++) {
                        if (lstPgyCare[i].IsActive) {
                            childExternalCareDetailType cd = childExternalCareDetailType.Create(lstPgyCare[i]);
                            if (cd != null) cerd.Add(cd);
                        }
                    }
                    if (cerd.IsEmpty()) {
                        var cd = new childExternalCareDetailType();
                        cd.amount = taxAmountType.Create(css, csf);
                        cerd.Add(cd);
                    }
                    e.externalCareDetail = cerd.IsUsed() ? cerd.ToArray() : null;
                    e.externalCareTotal = taxAmountType.Create(css, csf);
                }
            }

            // -- 受け取った扶養料
            if (alr != null && alr.IsUsed) {
                List<childAlimonyDetailType> aa = new List<childAlimonyDetailType>();
                for (int i=0; i<lstPgyAliR?.Length; i++) {
                    if (lstPgyAliR[i].IsActive) {
                        childAlimonyDetailType ad = childAlimonyDetailType.Create(isAdult, lstPgyAliR[i]);
                        if (ad != null) aa.Add(ad);
                    }
                }
                if (aa.IsEmpty()) {
                    var ad = new childAlimonyDetailType();
                    if (isAdult) {
                        ad.amountMaturity = alr.GetXmlIntString();
                    } else {
                        ad.amountImmaturity = alr.GetXmlIntString();
                    }
                    aa.Add(ad);
                }
                if (aa.IsUsed()) {
                    e.receivedAlimonyPayer = alimonyPersonType.Create(ref errResult, errPrefix, tblLine);
                    e.receivedAlimonyDetail = aa.ToArray();
                    e.receivedAlimonyImmaturityTotal = isAdult ? null : alr.GetXmlIntString();
                    e.receivedAlimonyMaturityTotal = isAdult ? alr.GetXmlIntString() : null;
                    e.receivedAlimony = alr.Int32Val > 0;
                }
            }

            e.classificationDetail = childExternalCareClassificationDetailType.Create(tblLine as WpfTax.TLine_CHN_PGY);

            if (e.IsUsed) ext = XmlHelper.GetZHExtension(e);
            return ext;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.zh.ch/xmlns/zh-taxdeclaration-it/ech3-0/6")]
    [System.Xml.Serialization.XmlRootAttribute("childDataOuthouseExtension", Namespace="http://www.zh.ch/xmlns/zh-taxdeclaration-it/ech3-0/6", IsNullable=false)]
    public class childDataOuthouseExtensionType {
        
        public alimonyPersonType paidAlimonyReceiver;
        
        [System.Xml.Serialization.XmlElementAttribute("paidAlimonyDetail")]
        public childAlimonyDetailType[] paidAlimonyDetail;

        public childExternalCareClassificationDetailType classificationDetail;

        [System.Xml.Serialization.XmlElementAttribute("externalCareDetail")]
        public childExternalCareDetailType[] externalCareDetail;
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string paidAlimonyImmaturityTotal;
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string paidAlimonyMaturityTotal;
        
        public bool paidAlimony;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool paidAlimonySpecified;
        
        public taxAmountType externalCareTotal;

        public bool paidAlimonyBoth;

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool paidAlimonyBothSpecified;

        public bool paidAlimonyMajor;

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool paidAlimonyMajorSpecified;

        public bool livesWithParent;

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool livesWithParentSpecified;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IsUsed {
            get {
                return externalCareTotal?.IsUsed == true ||
                       paidAlimony ||
                       classificationDetail != null;
            }
        }

        public static cantonExtensionType CreateExt(ref List<string> errResult, string errPrefix, bool isAdult, bool isSmall, WpfTax.ITblLine tblLine, WpfTax.ITblLine[] lstPgyCare, WpfTax.ITblLine[] lstPgyAliP) {
            cantonExtensionType ext = null;
            childDataOuthouseExtensionType e = new childDataOuthouseExtensionType();
            e.paidAlimony = false;
            e.paidAlimonySpecified = true;

            WpfTax.ITaxCell css = tblLine.GetColCell(TaxDefines.ECol_CHN_PGY.ValChildcareS);
            WpfTax.ITaxCell csf = tblLine.GetColCell(TaxDefines.ECol_CHN_PGY.ValChildcareF);
            WpfTax.ITaxCell alp = tblLine.GetColCell(TaxDefines.ECol_CHN_PGY.TotChldAlimonyP);
            WpfTax.ITaxCell both = tblLine.GetColCell(TaxDefines.ECol_CHN_PGY.IsAlimonyBoth);
            WpfTax.ITaxCell ms = tblLine.GetColCell(TaxDefines.ECol_CHN_PGY.MainSupporter);

            // 郊外での保育 
            List<childExternalCareDetailType> cerd = new();
            if (isSmall && css != null && csf != null) {
                if (css.IsUsed || csf.IsUsed) {
                    for (int i=0; i<lstPgyCare?.Length; i++) {
                        if (lstPgyCare[i].IsActive) {
                            childExternalCareDetailType cd = childExternalCareDetailType.Create(lstPgyCare[i]);
                            if (cd != null) cerd.Add(cd);
                        }
                    }
                    if (cerd.IsEmpty()) {
                        var cd = new childExternalCareDetailType();
                        cd.amount = taxAmountType.Create(css, csf);
                        cerd.Add(cd);
                    }
                    e.externalCareDetail = cerd.IsUsed() ? cerd.ToArray() : null;
                    e.externalCareTotal = taxAmountType.Create(css, csf);
                }
            }

            // -- 扶養料
            if (alp != null && alp.IsUsed) {
                List<childAlimonyDetailType> aa = new List<childAlimonyDetailType>();
                for (int i=0; i<lstPgyAliP?.Length; i++) {
                    if (lstPgyAliP[i].IsActive) {
                        childAlimonyDetailType ad = childAlimonyDetailType.Create(isAdult, lstPgyAliP[i]);
                        if (ad != null) aa.Add(ad);
                    }
                }
                if (aa.IsEmpty()) {
                    var ad = new childAlimonyDetailType();
                    if (isAdult) {
                        ad.amountMaturity = alp.GetXmlIntString();
                    } else {
                        ad.amountImmaturity = alp.GetXmlIntString();
                    }
                    aa.Add(ad);
                }
                if (aa.IsUsed()) {
                    e.paidAlimonyReceiver = alimonyPersonType.Create(ref errResult, errPrefix, tblLine);
                    e.paidAlimonyDetail = aa.IsUsed() ? aa.ToArray() : null;;
                    e.paidAlimonyImmaturityTotal = isAdult ? null : alp.GetXmlIntString();
                    e.paidAlimonyMaturityTotal = isAdult ? alp.GetXmlIntString() : null;
                    e.paidAlimony = alp.Int32Val > 0;
                    e.paidAlimonyBoth = both == null ? false : both.BooleanVal;
                    e.paidAlimonyBothSpecified = true;
                    if (e.paidAlimonyBoth) {
                        e.paidAlimonyMajor = ms == null ? false : ms.BooleanVal;
                        e.paidAlimonyMajorSpecified = true;
                    }
                }
            }

            e.classificationDetail = childExternalCareClassificationDetailType.Create(tblLine as WpfTax.TLine_CHN_PGY);

            if (e.IsUsed) ext = XmlHelper.GetZHExtension<childDataOuthouseExtensionType>(e);
            return ext;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.zh.ch/xmlns/zh-taxdeclaration-it/ech3-0/6")]
    [System.Xml.Serialization.XmlRootAttribute("disabledPersonSupportInhouseExtension", Namespace="http://www.zh.ch/xmlns/zh-taxdeclaration-it/ech3-0/6", IsNullable=false)]
    public class disabledPersonSupportInhouseExtensionType {
        
        [System.Xml.Serialization.XmlElementAttribute("supportDetail")]
        public disabledPersonSupportDetailType[] supportDetail;
        
        public taxAmountType supportDeduction;
        
        public bool financingCostsOfLiving;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool financingCostsOfLivingSpecified;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IsUsed {
            get {
                return supportDeduction.IsUsed || 
                       financingCostsOfLiving ||
                       supportDetail != null;
            }
        }

        public static cantonExtensionType CreateExt(WpfTax.ITblLine tblLine, WpfTax.ITblLine[] lstPgySupp) {
            cantonExtensionType ext = null;
            disabledPersonSupportInhouseExtensionType e = new disabledPersonSupportInhouseExtensionType();

            var totSr = tblLine.GetColCell(TaxDefines.ECol_CHN_PGY.TotSupport)?.Int32Val ?? 0;
            var defSr = tblLine.GetColCell(TaxDefines.ECol_CHN_PGY.ValSupportS)?.Int32Val ?? 0;
            var deffr = tblLine.GetColCell(TaxDefines.ECol_CHN_PGY.ValSupportF)?.Int32Val ?? 0;
            int totr = totSr > 0 ? totSr : Math.Max(defSr, deffr);
            var sr = tblLine.GetColCell(TaxDefines.ECol_CHN_PGY.ValSupportS);
            var fr = tblLine.GetColCell(TaxDefines.ECol_CHN_PGY.ValSupportF);
            var ms = tblLine.GetColCell(TaxDefines.ECol_CHN_PGY.MainSupporter);

            List<disabledPersonSupportDetailType> ds = new();
            for (int i=0; i<lstPgySupp?.Length; i++) {
                if (lstPgySupp[i].IsActive) {
                    var sd = disabledPersonSupportDetailType.Create(lstPgySupp[i]);
                    if (sd != null) ds.Add(sd);
                }
            }
            if (!ds.IsUsed() && totr > 0) {
                var sd = new disabledPersonSupportDetailType();
                sd.description = "Unterstützung";
                sd.amount = totr.ToString();
                ds.Add(sd);
            }

            e.supportDetail = ds.IsUsed() ? ds.ToArray() : null;
            e.supportDeduction = taxAmountType.Create(sr, fr, ds.IsUsed());
            e.financingCostsOfLiving = ms == null ? false : ms.BooleanVal;
            e.financingCostsOfLivingSpecified = true;

            if (e.IsUsed) ext = XmlHelper.GetZHExtension<disabledPersonSupportInhouseExtensionType>(e);
            return ext;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.zh.ch/xmlns/zh-taxdeclaration-it/ech3-0/6")]
    [System.Xml.Serialization.XmlRootAttribute("disabledPersonSupportOuthouseExtension", Namespace="http://www.zh.ch/xmlns/zh-taxdeclaration-it/ech3-0/6", IsNullable=false)]
    public class disabledPersonSupportOuthouseExtensionType {
        
        [System.Xml.Serialization.XmlElementAttribute("supportDetail")]
        public disabledPersonSupportDetailType[] supportDetail;
        
        public taxAmountType supportDeduction;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IsUsed {
            get {
                return supportDeduction.IsUsed || 
                       supportDetail != null;
            }
        }

        public static cantonExtensionType CreateExt(WpfTax.ITblLine tblLine, WpfTax.ITblLine[] lstPgySupp) {
            cantonExtensionType ext = null;
            disabledPersonSupportOuthouseExtensionType e = new disabledPersonSupportOuthouseExtensionType();

            var totSr = tblLine.GetColCell(TaxDefines.ECol_CHN_PGY.TotSupport)?.Int32Val ?? 0;
            var defSr = tblLine.GetColCell(TaxDefines.ECol_CHN_PGY.ValSupportS)?.Int32Val ?? 0;
            var deffr = tblLine.GetColCell(TaxDefines.ECol_CHN_PGY.ValSupportF)?.Int32Val ?? 0;
            int totr = totSr > 0 ? totSr : Math.Max(defSr, deffr);
            var sr = tblLine.GetColCell(TaxDefines.ECol_CHN_PGY.ValSupportS);
            var fr = tblLine.GetColCell(TaxDefines.ECol_CHN_PGY.ValSupportF);

            List<disabledPersonSupportDetailType> ds = new();
            for (int i=0; i<lstPgySupp?.Length; i++) {
                if (lstPgySupp[i].IsActive) {
                    var sd = disabledPersonSupportDetailType.Create(lstPgySupp[i]);
                    if (sd != null) ds.Add(sd);
                }
            }
            if (!ds.IsUsed() && totr > 0) {
                var sd = new disabledPersonSupportDetailType();
                sd.description = "Unterstützung";
                sd.amount = totr.ToString();
                ds.Add(sd);
            }

            e.supportDetail = ds.IsUsed() ? ds.ToArray() : null;
            e.supportDeduction = taxAmountType.Create(sr, fr, ds.IsUsed());

            if (e.IsUsed) ext = XmlHelper.GetZHExtension<disabledPersonSupportOuthouseExtensionType>(e);
            return ext;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.zh.ch/xmlns/zh-taxdeclaration-it/ech3-0/6")]
    [System.Xml.Serialization.XmlRootAttribute("revenueExtension", Namespace="http://www.zh.ch/xmlns/zh-taxdeclaration-it/ech3-0/6", IsNullable=false)]
    public class revenueExtensionType {

        [System.Xml.Serialization.XmlElementAttribute("employedMainRevenueDetailP1")]
        public employedMainRevenueDetailType[] employedMainRevenueDetailP1;
        
        [System.Xml.Serialization.XmlElementAttribute("employedMainRevenueDetailP2")]
        public employedMainRevenueDetailType[] employedMainRevenueDetailP2;
        
        [System.Xml.Serialization.XmlElementAttribute("employedSidelineRevenueDetailP1")]
        public employedSidelineRevenueDetailType[] employedSidelineRevenueDetailP1;
        
        [System.Xml.Serialization.XmlElementAttribute("employedSidelineRevenueDetailP2")]
        public employedSidelineRevenueDetailType[] employedSidelineRevenueDetailP2;
        
        [System.Xml.Serialization.XmlElementAttribute("selfemployedSidelineRevenueDetailP1")]
        public selfemployedRevenueDetailType[] selfemployedSidelineRevenueDetailP1;
        
        [System.Xml.Serialization.XmlElementAttribute("selfemployedSidelineRevenueDetailP2")]
        public selfemployedRevenueDetailType[] selfemployedSidelineRevenueDetailP2;
        
        [System.Xml.Serialization.XmlElementAttribute("pensionDetailP1")]
        public pensionDetailType[] pensionDetailP1;
        
        [System.Xml.Serialization.XmlElementAttribute("pensionDetailP2")]
        public pensionDetailType[] pensionDetailP2;
        
        [System.Xml.Serialization.XmlElementAttribute("mainRevenueSupportSheetAWithoutP1")]
        public supportSheetAWithoutType[] mainRevenueSupportSheetAWithoutP1;
        
        [System.Xml.Serialization.XmlElementAttribute("mainRevenueSupportSheetAWithoutP2")]
        public supportSheetAWithoutType[] mainRevenueSupportSheetAWithoutP2;
        
        [System.Xml.Serialization.XmlElementAttribute("mainRevenueSupportSheetAWithP1")]
        public supportSheetAWithType[] mainRevenueSupportSheetAWithP1;
        
        [System.Xml.Serialization.XmlElementAttribute("mainRevenueSupportSheetAWithP2")]
        public supportSheetAWithType[] mainRevenueSupportSheetAWithP2;
        
        [System.Xml.Serialization.XmlElementAttribute("sidelineRevenueSupportSheetAWithoutP1")]
        public supportSheetAWithoutType[] sidelineRevenueSupportSheetAWithoutP1;
        
        [System.Xml.Serialization.XmlElementAttribute("sidelineRevenueSupportSheetAWithoutP2")]
        public supportSheetAWithoutType[] sidelineRevenueSupportSheetAWithoutP2;
        
        [System.Xml.Serialization.XmlElementAttribute("sidelineRevenueSupportSheetAWithP1")]
        public supportSheetAWithType[] sidelineRevenueSupportSheetAWithP1;
        
        [System.Xml.Serialization.XmlElementAttribute("sidelineRevenueSupportSheetAWithP2")]
        public supportSheetAWithType[] sidelineRevenueSupportSheetAWithP2;
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string mainRevenueSupportSheetBAccountingP1;
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string mainRevenueSupportSheetBAccountingP2;
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string mainRevenueSupportSheetBNoAccountingP1;
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string mainRevenueSupportSheetBNoAccountingP2;
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string sidelineRevenueSupportSheetBAccountingP1;
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string sidelineRevenueSupportSheetBAccountingP2;
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string sidelineRevenueSupportSheetBNoAccountingP1;
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string sidelineRevenueSupportSheetBNoAccountingP2;
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string mainRevenueSupportSheetGP1;
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string mainRevenueSupportSheetGP2;
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string sidelineRevenueSupportSheetGP1;
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string sidelineRevenueSupportSheetGP2;
        
        public string propertyCantonOrCountry;
        
        public countryIfAbroadType propertyCountryIfAbroad;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool propertyCountryIfAbroadSpecified;
        
        [System.Xml.Serialization.XmlElementAttribute("propertyDeductionEffectiveDetail")]
        public propertyMaintenanceCostsType[] propertyDeductionEffectiveDetail;
        
        public bool relevantCooperationMainP1;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool relevantCooperationMainP1Specified;
        
        public bool relevantCooperationMainP2;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool relevantCooperationMainP2Specified;
        
        public bool relevantCooperationSidelineP1;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool relevantCooperationSidelineP1Specified;
        
        public bool relevantCooperationSidelineP2;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool relevantCooperationSidelineP2Specified;
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="date")]
        public System.DateTime liquidityEarningsDate;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool liquidityEarningsDateSpecified;
        
        [System.Xml.Serialization.XmlElementAttribute("restRevenueAlimonyDetail")]
        public restRevenueAlimonyDetailType[] restRevenueAlimonyDetail;
        
        [System.Xml.Serialization.XmlElementAttribute("revenueRestRevenueFreeTextDetail")]
        public revenueRestRevenueFreeTextDetailType[] revenueRestRevenueFreeTextDetail;
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string revenueRestRevenueFreeTextSubtotalAmount;

        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string revenueRestRevenueJobExpensesPartner1TotalIncomeMotorvehicleBusiness;

        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string revenueRestRevenueJobExpensesPartner2TotalIncomeMotorvehicleBusiness;

        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string revenueRestRevenueFreeTextTotalAmount;
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.zh.ch/xmlns/zh-taxdeclaration-it/ech3-0/6")]
    [System.Xml.Serialization.XmlRootAttribute("deductionExtension", Namespace="http://www.zh.ch/xmlns/zh-taxdeclaration-it/ech3-0/6", IsNullable=false)]
    public class deductionExtensionType {
        
        [System.Xml.Serialization.XmlElementAttribute("identificationPersonAlimony")]
        public personIdentificationType[] identificationPersonAlimony;
        
        [System.Xml.Serialization.XmlElementAttribute("identificationAddressAlimony")]
        public addressType[] identificationAddressAlimony;
        
        [System.Xml.Serialization.XmlElementAttribute("paymentAlimonyDetail")]
        public paymentAlimonyDetailType[] paymentAlimonyDetail;
        
        [System.Xml.Serialization.XmlElementAttribute("furtherDeductionProvisionDetail")]
        public furtherDeductionProvisionDetailType[] furtherDeductionProvisionDetail;
        
        [System.Xml.Serialization.XmlElementAttribute("furtherDeductionFinancialManagementCostDetail")]
        public furtherDeductionFinancialManagementCostDetailType[] furtherDeductionFinancialManagementCostDetail;
        
        [System.Xml.Serialization.XmlElementAttribute("furtherDeductionFreeTextDetail")]
        public furtherDeductionFreeTextDetailType[] furtherDeductionFreeTextDetail;
        
        [System.Xml.Serialization.XmlElementAttribute("furtherDeductionPoliticalPartyDetail")]
        public furtherDeductionPoliticalPartyDetailType[] furtherDeductionPoliticalPartyDetail;
        
        public taxAmountType furtherDeductionFreeTextSubtotal;
        
        public taxAmountType furtherDeductionFreeTextOther;
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string furtherDeductionPoliticalPartyEffectiveAmount;
        
        public taxAmountType furtherDeductionPoliticalPartyDeductibleAmount;
        
        public taxAmountType furtherDeductionProvisionP1regular2column;
        
        public taxAmountType furtherDeductionProvisionP2regular2column;
        
        public taxAmountType furtherDeductionProvisionP1buyin2column;
        
        public taxAmountType furtherDeductionProvisionP2buyin2column;
        
        public taxAmountType furtherDeductionProvisionP1AHVIVEmployed;
        
        public taxAmountType furtherDeductionProvisionP2AHVIVEmployed;
        
        public taxAmountType furtherDeductionProvisionP1AHVIVUnemployed;
        
        public taxAmountType furtherDeductionProvisionP2AHVIVUnemployed;
        
        public taxAmountType furtherDeductionProvisionP1AHVIVSelfemployed;
        
        public taxAmountType furtherDeductionProvisionP2AHVIVSelfemployed;
        
        public taxAmountType furtherDeductionProvisionP1buyin2columnSelfemployed;
        
        public taxAmountType furtherDeductionProvisionP2buyin2columnSelfemployed;
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string furtherDeductionFreeTextStockDividend;
        
        public taxAmountType furtherDeductionFreeTextP1NBU;
        
        public taxAmountType furtherDeductionFreeTextP2NBU;
        
        public taxAmountType furtherDeductionFreeTextP1RealizedHiddenAssets;
        
        public taxAmountType furtherDeductionFreeTextP2RealizedHiddenAssets;
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string furtherDeductionFreeTextP1PropertyEarning;
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string furtherDeductionFreeTextP2PropertyEarning;
        
        public taxAmountType furtherDeductionFreeTextTotalLotteryWinningsCosts;
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string furtherDeductionFreeTextP1FireDepartmentPay;
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string furtherDeductionFreeTextP2FireDepartmentPay;
        
        public taxAmountType furtherDeductionFreeTextP1PatentResearchDevelopment;
        
        public taxAmountType furtherDeductionFreeTextP2PatentResearchDevelopment;
    }
}
