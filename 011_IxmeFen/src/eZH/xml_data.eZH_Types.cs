using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;

using IxmeFen;
using IxmeFen.Defines;
using IxmeFen.WpfTax;
using IxmeFen.TaxDefines;


namespace IxmeFen.eZH {
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.ech.ch/xmlns/eCH-0119/3")]
    public class partnerPersonIdentificationType {

        public cantonExtensionType cantonExtension;

        [System.Xml.Serialization.XmlElementAttribute(DataType = "token")]
        public string officialName;

        [System.Xml.Serialization.XmlElementAttribute(DataType = "token")]
        public string firstName;

        public sexType sex;

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool sexSpecified;

        public datePartiallyKnownType dateOfBirth;

        public ulong vn;

        [System.Xml.Serialization.XmlElementAttribute("otherPersonId")]
        public namedPersonIdType[] otherPersonId;

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IsUsed {
            get {
                return
                    (officialName.IsUsed() && firstName.IsUsed() && dateOfBirth != null) && vn > 0;
            }
        }

        public static partnerPersonIdentificationType
        Create(ref List<string> errResult, string errPrefix, ITaxCell[] colCells) {
            partnerPersonIdentificationType result = new partnerPersonIdentificationType();

            if (colCells != null && colCells.Length == 6) {

                result.officialName = colCells[0]?.GetXmlString();
                result.firstName = colCells[1]?.GetXmlString();
                result.dateOfBirth = datePartiallyKnownType.CreateDate(colCells[2]);
                if (colCells[3] != null) {
                    if (colCells[3]?.GetXmlString()?.Length > 12) {
                        try { result.vn = ulong.Parse(colCells[3].StringVal.Replace(".", "")); }
                        catch { }
                    }
                }
                namedPersonIdType pId = namedPersonIdType.Create($"MU.{colCells[5].Int32Val}.pid", colCells[4]);
                if (pId != null) {
                    result.otherPersonId = new namedPersonIdType[] { pId, };
                }
            }
            if (result.IsUsed) return result;

            if (result.dateOfBirth == null) errResult.Add(errPrefix + " > Geburtsdatum fehlt");
            if (result.vn == 0) errResult.Add(errPrefix + " > AHV Nummer fehlt");
            if (result.officialName.IsBlank() || result.firstName.IsBlank()) errResult.Add(errPrefix + " > Name unvollständig");

            return null;
        }


    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.ech.ch/xmlns/eCH-0119/3")]
    public class personDataPartner2Type {

        public personIdentificationType personIdentification;

        public addressType addressInformation;

        public cantonExtensionType cantonExtension;

        public maritalDataType maritalStatusTax;

        public string religion;

        [System.Xml.Serialization.XmlElementAttribute(DataType = "token")]
        public string job;

        [System.Xml.Serialization.XmlElementAttribute(DataType = "token")]
        public string employer;

        [System.Xml.Serialization.XmlElementAttribute(DataType = "token")]
        public string placeOfWork;

        public string phoneNumberPrivate;

        public string phoneNumberBusiness;

        public bool paymentPension;

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool paymentPensionSpecified;

        public swissMunicipalityType2 taxMunicipality;

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IsUsed {
            get { return (personIdentification != null) && (religion != null); }
        }

        public static personDataPartner2Type Create(ref List<string> errResult, string errPrefix, ITaxCell[] prsCells, ITaxCell[] colCells, bool allowEmpty = false) {
            personDataPartner2Type result = new personDataPartner2Type();

            result.personIdentification = personIdentificationType.CreateTaxPrs(ref errResult, errPrefix, prsCells);

            if ((colCells != null) && (colCells.Length == 8)) {
                result.religion = ((EConfession)(colCells[0]?.GetEnumVal<EConfession>() ?? 0)) switch {
                    EConfession.reformiert => "111",
                    EConfession.katholisch => "121",
                    EConfession.israelitisch => "1221",
                    EConfession.christkatholisch => "2113014",
                    EConfession.andere => "000",
                    _ => null,
                };
                result.job = colCells[1]?.GetXmlString();
                result.employer = colCells[2]?.GetXmlString();
                result.placeOfWork = colCells[3]?.GetXmlString();
                result.phoneNumberPrivate = colCells[4]?.GetXmlString()?.TrimToDigitString();
                result.phoneNumberBusiness = colCells[5]?.GetXmlString()?.TrimToDigitString();
                result.paymentPension = colCells[6]?.BooleanVal ?? false;
                result.paymentPensionSpecified = true;

                result.cantonExtension = personDataExtensionType.CreateExt(colCells[7]);
            }
            if (result.IsUsed) return result;

            if (result.religion == null) errResult.Add(errPrefix + " > Konfession fehlt");

            return null;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.ech.ch/xmlns/eCH-0119/3")]
    public class childDataType {

        public personIdentificationType personIdentification;

        public addressType addressInformation;

        public cantonExtensionType cantonExtension;

        public bool homeOrExternal;

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool homeOrExternalSpecified;

        public string schoolOrCompany;

        [System.Xml.Serialization.XmlElementAttribute(DataType = "date")]
        public System.DateTime correctTo;

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool correctToSpecified;

        public bool alimonyOtherPerson;

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool alimonyOtherPersonSpecified;

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IsUsed {
            get { return (personIdentification != null || cantonExtension != null); }
        }

        public static childDataType Create(
            ref List<string> errResult, bool isExternal,
            ITblLine tblLine,
            ITblLine[] lstPgyCare,
            ITblLine[] lstPgyAliR,
            ITblLine[] lstPgyAliP) {
            childDataType result = new childDataType();

            string errPrefix = "- [Personen] Zeile " + tblLine.LineNumber + ":";

            int iTaxYear = tblLine.Calc.TaxData.TaxYear;

            int iMinYearChildCare = (int)TaxConstants.GetCommon(ETaxConst.MinAgeChildCare, iTaxYear);
            int iMaxYearChildCare = (int)TaxConstants.GetCommon(ETaxConst.MaxAgeChildCare, iTaxYear);
            int iMinYearWorkSkilled = (int)TaxConstants.GetCommon(ETaxConst.PrsLegalAge, iTaxYear);

            int iAgeChild = tblLine.GetColCell(ECol_CHN_PGY.ChildAge)?.Int32Val ?? 0;
            bool isAdultChild = iAgeChild >= iMinYearWorkSkilled;
            bool isCareChild = iAgeChild.IsWithin(iMinYearChildCare, iMaxYearChildCare);

            List<ITaxCell> lstIdCells = new List<ITaxCell>();
            lstIdCells.Add(tblLine.GetColCell(ECol_CHN_PGY.Lastname));
            lstIdCells.Add(tblLine.GetColCell(ECol_CHN_PGY.Firstname));
            lstIdCells.Add(tblLine.GetColCell(ECol_CHN_PGY.Birthdate));
            lstIdCells.Add(tblLine.GetColCell(ECol_CHN_PGY.Birthyear));

            ITaxCell taxCellAdr = tblLine.GetColCell(ECol_CHN_PGY.Address);

            ITaxCell taxCellEdcPlc = tblLine.GetColCell(ECol_CHN_PGY.EducationPlace);
            ITaxCell taxCellEdcEnd = tblLine.GetColCell(ECol_CHN_PGY.EducationUntil);
            ITaxCell taxCellEdcVld = tblLine.GetColCell(ECol_CHN_PGY.EducationValid);

            ITaxCell taxCellPrnR = tblLine.GetColCell(ECol_CHN_PGY.TotChldAlimonyR);
            ITaxCell taxCellPrnP = tblLine.GetColCell(ECol_CHN_PGY.TotChldAlimonyP);

            result.personIdentification = personIdentificationType.CreatePgyChild(ref errResult, errPrefix, lstIdCells.ToArray());

            if (isExternal) {
                result.cantonExtension = childDataOuthouseExtensionType.CreateExt(ref errResult, errPrefix, isAdultChild, isCareChild, tblLine, lstPgyCare, lstPgyAliP);
                result.homeOrExternal = true;
                result.homeOrExternalSpecified = true;
                result.addressInformation = addressType.CreateLine(taxCellAdr);
            } else {
                result.cantonExtension = childDataInhouseExtensionType.CreateExt(ref errResult, errPrefix, isAdultChild, isCareChild, tblLine, lstPgyCare, lstPgyAliR);
                result.homeOrExternal = false;
                result.homeOrExternalSpecified = true;
            }

            result.schoolOrCompany = taxCellEdcPlc?.GetXmlString();

            if (taxCellEdcVld != null && taxCellEdcVld.BooleanVal) {
                result.correctTo = new DateTime(taxCellEdcVld.TaxYear + 1, 1, 1);
            } else if (taxCellEdcEnd != null && taxCellEdcEnd.IsUsed) {
                result.correctTo = new DateTime(taxCellEdcEnd.Int32Val, 12, 31);
            }
            result.correctToSpecified = result.correctTo != default;

            if (taxCellPrnR != null && taxCellPrnR.IsUsed) {
                result.alimonyOtherPerson = taxCellPrnR.Int32Val > 0;
            } else if (taxCellPrnP != null && taxCellPrnP.IsUsed) {
                result.alimonyOtherPerson = taxCellPrnP.Int32Val > 0;
            } else {
                result.alimonyOtherPerson = false;
            }
            result.alimonyOtherPersonSpecified = true;

            return result.IsUsed ? result : null;
        }
    }


    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.ech.ch/xmlns/eCH-0119/3")]
    public class disabledPersonSupportType {

        public personIdentificationType personIdentification;

        public addressType addressInformation;

        public cantonExtensionType cantonExtension;

        public bool homeOrExternal;

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool homeOrExternalSpecified;

        [System.Xml.Serialization.XmlElementAttribute(DataType = "integer")]
        public string supportAmount;

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IsUsed {
            get { return personIdentification != null || cantonExtension != null; }
        }

        public static disabledPersonSupportType Create(
            ref List<string> errResult, string errPrefix, bool isExternal,
            ITblLine tblLine,
            ITblLine[] lstPgySupp) {
            disabledPersonSupportType result = new disabledPersonSupportType();

            List<ITaxCell> lstIdCells = new List<ITaxCell>();
            lstIdCells.Add(tblLine.GetColCell(ECol_CHN_PGY.Lastname));
            lstIdCells.Add(tblLine.GetColCell(ECol_CHN_PGY.Firstname));
            lstIdCells.Add(tblLine.GetColCell(ECol_CHN_PGY.Birthdate));
            lstIdCells.Add(tblLine.GetColCell(ECol_CHN_PGY.Birthyear));

            ITaxCell taxCellAdr = tblLine.GetColCell(ECol_CHN_PGY.Address);

            ITaxCell taxCellEdcPlc = tblLine.GetColCell(ECol_CHN_PGY.EducationPlace);
            ITaxCell taxCellEdcEnd = tblLine.GetColCell(ECol_CHN_PGY.EducationUntil);
            ITaxCell taxCellEdcVld = tblLine.GetColCell(ECol_CHN_PGY.EducationValid);

            int iSuppTot = tblLine.GetColCell(ECol_CHN_PGY.TotSupport)?.Int32Val ?? 0;
            int iSuppSoc = tblLine.GetColCell(ECol_CHN_PGY.ValSupportS)?.Int32Val ?? 0;
            int iSuppFed = tblLine.GetColCell(ECol_CHN_PGY.ValSupportF)?.Int32Val ?? 0;

            int iAmount = (iSuppTot > 0) ? iSuppTot : Math.Max(iSuppSoc, iSuppFed);

            if (iAmount > 0) {
                result.personIdentification = personIdentificationType.CreatePgyPrs(ref errResult, errPrefix, lstIdCells.ToArray(), false);

                if (isExternal) {
                    result.cantonExtension = disabledPersonSupportOuthouseExtensionType.CreateExt(tblLine, lstPgySupp);
                    result.homeOrExternal = true;
                    result.homeOrExternalSpecified = true;
                    result.addressInformation = addressType.CreateLine(taxCellAdr);
                    if (result.addressInformation == null) errResult.Add(errPrefix + " > Adresse fehlt/unvollständig");
                } else {
                    result.cantonExtension = disabledPersonSupportInhouseExtensionType.CreateExt(tblLine, lstPgySupp);
                    result.homeOrExternal = false;
                    result.homeOrExternalSpecified = true;
                }
                result.supportAmount = iAmount.ToString(); ;
            }

            return result.IsUsed ? result : null;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.ech.ch/xmlns/eCH-0119/3")]
    public class revenueType {

        public partnerAmountType employedMainRevenue;

        public partnerAmountType employedSidelineRevenue;

        public partnerAmountType selfemployedMainRevenue;

        public partnerAmountType selfemployedSidelineRevenue;

        public insurance100Type insuranceAHVIV100;

        public partnerAmountType insuranceAHVIV100Amount;

        public pensionType pension1Partner1;

        public pensionType pension2FPartner1;

        public pensionType pension1Partner2;

        public pensionType pension2FPartner2;

        public partnerAmountType unemploymentInsurance;

        public partnerAmountType childAllowances;

        public personIdentificationType identificationPersonAlimony;

        public addressType identificationAddressAlimony;

        public cantonExtensionType cantonExtension;

        public taxAmountType securitiesRevenue;

        [System.Xml.Serialization.XmlElementAttribute(DataType = "integer")]
        public string securitiesRevenueQualified;

        [System.Xml.Serialization.XmlElementAttribute(DataType = "integer")]
        public string restRevenueAlimony;

        [System.Xml.Serialization.XmlElementAttribute(DataType = "integer")]
        public string restRevenueAlimonyChild;

        [System.Xml.Serialization.XmlElementAttribute(DataType = "integer")]
        public string restRevenueInheritanceEtc;

        public string restRevenueFreeText;

        [System.Xml.Serialization.XmlElementAttribute(DataType = "integer")]
        public string restRevenueFreeTextAmount;

        [System.Xml.Serialization.XmlElementAttribute(DataType = "positiveInteger")]
        public string restRevenueLumpSumSettlementMonths;

        [System.Xml.Serialization.XmlElementAttribute(DataType = "integer")]
        public string restRevenueLumpSumSettlementAmount;

        public string restRevenueLumpSumSettlementText;

        [System.Xml.Serialization.XmlElementAttribute(DataType = "integer")]
        public string propertyNotionalRentalValue;

        [System.Xml.Serialization.XmlElementAttribute(DataType = "integer")]
        public string propertyRevenueRent;

        [System.Xml.Serialization.XmlElementAttribute(DataType = "integer")]
        public string propertyRevenueGross;

        [System.Xml.Serialization.XmlElementAttribute(DataType = "integer")]
        public string propertyDeductionFlatrate;

        [System.Xml.Serialization.XmlElementAttribute(DataType = "integer")]
        public string propertyDeductionEffective;

        [System.Xml.Serialization.XmlElementAttribute(DataType = "integer")]
        public string propertyRemainingRevenue;

        [System.Xml.Serialization.XmlElementAttribute(DataType = "integer")]
        public string propertyRevenueOtherProperty;

        public taxAmountType totalAmountRevenue;
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.ech.ch/xmlns/eCH-0119/3")]
    public class partnerAmountType {

        public cantonExtensionType cantonExtension;

        [System.Xml.Serialization.XmlElementAttribute(DataType = "integer")]
        public string partnerAmount1;

        [System.Xml.Serialization.XmlElementAttribute(DataType = "integer")]
        public string partnerAmount2;

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IsUsed {
            get { return partnerAmount1.IsUsed() || partnerAmount2.IsUsed(); }
        }

        public static partnerAmountType Create(ITaxCell p1Val, ITaxCell p2Val) {
            partnerAmountType result = new partnerAmountType();

            if (p1Val != null) result.partnerAmount1 = p1Val.GetXmlIntString();
            if (p2Val != null) result.partnerAmount2 = p2Val?.GetXmlIntString();

            return result.IsUsed ? result : null;
        }

    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.ech.ch/xmlns/eCH-0119/3")]
    public class insurance100Type {

        public cantonExtensionType cantonExtension;

        public insurance100TypePartner1Insurance partner1Insurance;
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool partner1InsuranceSpecified;

        public insurance100TypePartner2Insurance partner2Insurance;
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool partner2InsuranceSpecified;


        public static insurance100Type Create(ITaxCell valP1, ITaxCell valP2, ITaxCell chkP1, ITaxCell chkP2) {
            insurance100Type result = new insurance100Type();

            bool used = false;
            if (chkP1 != null && valP1 != null && valP1.IsUsed) {
                used = true;
                result.partner1Insurance = chkP1.BooleanVal ?
                        insurance100TypePartner1Insurance.Item1 :
                        insurance100TypePartner1Insurance.Item0;
                result.partner1InsuranceSpecified = true;
            }
            if (chkP2 != null && valP2 != null && valP2.IsUsed) {
                used = true;
                result.partner2Insurance = chkP2.BooleanVal ?
                        insurance100TypePartner2Insurance.Item1 :
                        insurance100TypePartner2Insurance.Item0;
                result.partner2InsuranceSpecified = true;
            }

            return used ? result : null;


        }

    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.ech.ch/xmlns/eCH-0119/3")]
    public class pensionType {

        public cantonExtensionType cantonExtension;

        [System.Xml.Serialization.XmlElementAttribute(DataType = "integer")]
        public string amount100;

        [System.Xml.Serialization.XmlElementAttribute(DataType = "nonNegativeInteger")]
        public string percentage;

        [System.Xml.Serialization.XmlElementAttribute(DataType = "integer")]
        public string amountFinal;

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IsUsed {
            get { return amountFinal.IsUsed(); }
        }
        public static pensionType Create(ITaxCell p1Val, ITaxCell p2Val, ITaxCell p3Val) {
            pensionType result = new pensionType();

            int iAmntF = p3Val?.Int32Val ?? 0;
            int iPercn = p2Val?.Int32Val ?? 100;
            int iAmnt1 = p1Val?.Int32Val ?? iAmntF;

            if (iAmntF != 0) {
                result.amount100 = iAmnt1.ToString();
                result.percentage = iPercn.ToString();
                result.amountFinal = iAmntF.ToString();
            }

            return result.IsUsed ? result : null;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.ech.ch/xmlns/eCH-0119/3")]
    public class deductionType {

        public taxAmountType jobExpensesPartner1;

        public taxAmountType jobExpensesPartner2;

        public taxAmountType amountLiabilitiesInterest;

        public taxAmountType paymentAlimony;

        public taxAmountType paymentAlimonyChild;

        public taxAmountType paymentPensionDeduction;

        public taxAmountType provision3aPartner1Deduction;

        public taxAmountType provision3aPartner2Deduction;

        public taxAmountType insuranceAndInterest;

        public taxAmountType furtherDeductionProvision;

        public taxAmountType furtherDeductionJobOrientedFurtherEducationCost;

        public taxAmountType furtherDeductionFinancialManagement;

        public taxAmountType furtherDeductionHandicap;

        public taxAmountType furtherDeductionFreeTextAmount;

        public taxAmountType furtherDeductionNonparentalSuperVision;

        public taxAmountType employmentBothPartner;

        public taxAmountType totalAmountDeduction;

        public cantonExtensionType cantonExtension;

        [System.Xml.Serialization.XmlElementAttribute(DataType = "integer")]
        public string paymentPensionTotal;

        [System.Xml.Serialization.XmlElementAttribute(DataType = "integer")]
        public string provision3aPartner1Effective;

        [System.Xml.Serialization.XmlElementAttribute(DataType = "integer")]
        public string provision3aPartner2Effective;

        public string furtherDeductionFreeText;
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.ech.ch/xmlns/eCH-0119/3")]
    public class revenueCalculationType {

        public taxAmountType totalAmountRevenue;

        public taxAmountType totalAmountDeduction;

        public taxAmountType netIncome;

        public taxAmountType deductionDiseaseAndAccident;

        public taxAmountType deductionCharity;

        public taxAmountType adjustedNetIncome;

        public taxAmountType socialDeductionHomeChild;

        public taxAmountType socialDeductionExternalChild;

        public taxAmountType socialDeductionSupportedPerson;

        public taxAmountType socialDeductionPartner;

        public taxAmountType totalAmountFiscalRevenue;

        public taxAmountType fiscalRevenueOtherCanton;

        public taxAmountType fiscalRevenueAbroad;

        public taxAmountType resultingFiscalRevenue;

        public cantonExtensionType cantonExtension;

    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.ech.ch/xmlns/eCH-0119/3")]
    public class assetType {

        public privateBusinessType movablePropertySecuritiesAndAssets;

        public privateBusinessType movablePropertyCashValue;

        [System.Xml.Serialization.XmlElementAttribute("movablePropertyLifeInsurances")]
        public moveablePropertyLifeInsuranceType[] movablePropertyLifeInsurances;

        public privateBusinessType movablePropertyVehicle;

        public privateBusinessType movablePropertyHeritageEtc;

        public privateBusinessType movablePropertyFreeTextAmount;

        public privateBusinessType propertyHouseOrFlat;

        public privateBusinessType propertyMarketValue;

        public privateBusinessType propertyCapitalizedValue;

        public privateBusinessType selfEmployedbusinessCapital;

        public privateBusinessType selfEmployedOtherAssets;

        public privateBusinessType selfEmployedStock;

        public privateBusinessType selfEmployedLiveStock;

        public privateBusinessType selfEmployedAssetWithoutProperty;

        public privateBusinessType totalAmountAssets;

        public privateBusinessType totalAmountLiabilities;

        public privateBusinessType totalAmountFiscalAssets;

        public privateBusinessType fiscalAssetsOtherCanton;

        public privateBusinessType fiscalAssetsAbroad;

        public privateBusinessType resultingFiscalAssets;

        public cantonExtensionType cantonExtension;

        [System.Xml.Serialization.XmlElementAttribute(DataType = "integer")]
        public string moveablePropertyLifeInsurancesTotal;

        public string moveablePropertyVehicleDescription;

        [System.Xml.Serialization.XmlElementAttribute(DataType = "integer")]
        public string moveablePropertyVehiclePurchasePrice;

        [System.Xml.Serialization.XmlElementAttribute(DataType = "gYear")]
        public string moveablePropertyVehicleYear;

        public string movablePropertyFreeText;

        public string propertyHouseOrFlatTown;

        public string propertyHouseOrFlatStreet;

        [System.Xml.Serialization.XmlElementAttribute(DataType = "integer")]
        public string selfEmployedLiveStockInsuranceValue;
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.ech.ch/xmlns/eCH-0119/3")]
    public class privateBusinessType {

        public cantonExtensionType cantonExtension;

        [System.Xml.Serialization.XmlElementAttribute(DataType = "integer")]
        public string fiscalValue;

        [System.Xml.Serialization.XmlElementAttribute(DataType = "integer")]
        public string businessPortion;

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IsUsed {
            get { return fiscalValue.IsUsed(); }
        }

        public static privateBusinessType Create(ITaxCell taxCell, bool allowNull = false) {
            privateBusinessType result = new privateBusinessType();

            result.fiscalValue = taxCell?.GetXmlIntString(allowNull);

            return result.IsUsed ? result : null;
        }
        public static privateBusinessType Create(int intValue, bool allowNull = false) {
            return (intValue != 0 || allowNull) ?
                new privateBusinessType() { fiscalValue = intValue.ToString() } :
                null;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.ech.ch/xmlns/eCH-0119/3")]
    public class moveablePropertyLifeInsuranceType {

        public cantonExtensionType cantonExtension;

        public string lifeInsuranceCompany;

        [System.Xml.Serialization.XmlElementAttribute(DataType = "gYear")]
        public string lifeInsuranceFixtureYear;

        [System.Xml.Serialization.XmlElementAttribute(DataType = "gYear")]
        public string lifeInsuranceExpirationYear;

        [System.Xml.Serialization.XmlElementAttribute(DataType = "integer")]
        public string lifeInsuranceFiscalValue;

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IsUsed {
            get { return lifeInsuranceCompany.IsUsed() || lifeInsuranceFiscalValue.IsUsed(); }
        }

        public static moveablePropertyLifeInsuranceType Create(ITblLine vlvLine) {
            moveablePropertyLifeInsuranceType result = new moveablePropertyLifeInsuranceType();

            result.lifeInsuranceCompany = vlvLine.GetXmlString(ECol_ZHN_VLV.Description);
            result.lifeInsuranceFixtureYear = vlvLine.GetXmlIntString(ECol_ZHN_VLV.YearStart);
            result.lifeInsuranceExpirationYear = vlvLine.GetXmlIntString(ECol_ZHN_VLV.YearEnd);
            result.lifeInsuranceFiscalValue = vlvLine.GetXmlIntString(ECol_ZHN_VLV.ValProperty);

            return result.IsUsed ? result : null;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.ech.ch/xmlns/eCH-0119/3")]
    public class benefitType {

        [System.Xml.Serialization.XmlElementAttribute("payment")]
        public paymentType[] payment;

        public restBenefitType restBenefitPaymentReceived;

        public restBenefitType restBenefitPaidOut;

        public cantonExtensionType cantonExtension;

        public string benefitNote;

        [System.Xml.Serialization.XmlElementAttribute(DataType = "integer")]
        public string paymentAmountTotal;
    }
}
