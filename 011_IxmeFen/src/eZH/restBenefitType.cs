using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;
using IxmeFen.Defines;
using IxmeFen.WpfControls;
using IxmeFen.WpfTax;

namespace IxmeFen.eZH
{
    [Serializable]
    [GeneratedCode("xsd", "4.8.3928.0")]
    [DesignerCategory("code")]
    [XmlType(Namespace = "http://www.ech.ch/xmlns/eCH-0119/3")]
    public class restBenefitType
    {
        public personIdentificationType personidentification;
        public addressType adress;
        public cantonExtensionType cantonExtension;
        public string relation;
        public restBenefitTypeRestSource restSource;
        [XmlIgnore]
        public bool restSourceSpecified;
        [XmlElement(DataType = "gMonthDay")]
        public string date;
        [XmlElement(DataType = "integer")]
        public string amount;

        [XmlIgnore]
        public bool IsUsed
        {
            get { return amount.IsUsed(); }
        }

        public static restBenefitType Create(ITaxCell taxCell)
        {
            restBenefitType restBenefit = new restBenefitType();

            restBenefit.amount = taxCell.GetXmlIntString(false);

            if (!restBenefit.IsUsed) return null;
            return restBenefit;
        }

        public static restBenefitType CreateVEE(ref List<string> errResult, ITblLine tblLine)
        {
            return Create(ref errResult, tblLine, new object[]{
                TaxDefines.ECol_ZHN_VEE.Date , TaxDefines.ECol_ZHN_VEE.Origin, TaxDefines.ECol_ZHN_VEE.Progeny, 
                TaxDefines.ECol_ZHN_VEE.Type , TaxDefines.ECol_ZHN_VEE.ValProperty }, "- [Kapitalleistungen] Erhalten");
        }

        public static restBenefitType CreateVEA(ref List<string> errResult, ITblLine tblLine)
        {
            return Create(ref errResult, tblLine, new object[]{
                TaxDefines.ECol_ZHN_VEA.Date , TaxDefines.ECol_ZHN_VEA.Receiver, TaxDefines.ECol_ZHN_VEA.Progeny, 
                TaxDefines.ECol_ZHN_VEA.Type , TaxDefines.ECol_ZHN_VEA.ValProperty }, "- [Kapitalleistungen] Ausgerichtet");
        }
        private static restBenefitType Create(ref List<string> errResult, ITblLine tblLine, object[] colCells, string title)
        {
            restBenefitType restBenefit = new restBenefitType();

            string errPrefix = $"{title} {tblLine.LineNumber}:";
            AdrFormatter adrFormatter = new AdrFormatter(ETxAdrFormat.Full);

            adrFormatter.SetAdrString(tblLine.GetColCell(colCells[1])?.StringVal);
            restBenefit.personidentification = personIdentificationType.CreateTaxPrs(ref errResult, errPrefix, adrFormatter);
            restBenefit.adress = addressType.CreateMail(ref errResult, errPrefix, adrFormatter);

            restBenefit.relation = tblLine.GetXmlString(colCells[2]);
            // Datum Auszahlung
            var fDate = tblLine.GetXmlDateTime(colCells[0]);
            if (fDate != default)
            {
                restBenefitExtensionType restBenefitExtension = new restBenefitExtensionType();
                restBenefitExtension.restBenefitDateExtended = fDate;
                restBenefitExtension.restBenefitDateExtendedSpecified = true;
                if (restBenefitExtension.restBenefitDateExtended.Year != tblLine.TaxYear)
                {
                    errResult.Add(errPrefix  + " Datum > ungültig" );
                }

                restBenefit.cantonExtension = XmlHelper.GetZHExtension(restBenefitExtension);
            }
            else
            {
                errResult.Add(errPrefix  + " Datum > fehlt" );
            }

            var enCell = tblLine.GetColCell(colCells[3])?.GetEnumVal<TaxDefines.ETaxGiftType>() ?? TaxDefines.ETaxGiftType.None;
            if (enCell != TaxDefines.ETaxGiftType.None)
            {
                // Auszahlung eingetragen (Schenkung)
                restBenefit.restSource = enCell switch
                {
                    TaxDefines.ETaxGiftType.Gift => restBenefitTypeRestSource.Item1,
                    TaxDefines.ETaxGiftType.PreHeritage => restBenefitTypeRestSource.Item2,
                    TaxDefines.ETaxGiftType.FullHeritage => restBenefitTypeRestSource.Item3,
                    TaxDefines.ETaxGiftType.PartHeritage => restBenefitTypeRestSource.Item4,
                    _ => restBenefitTypeRestSource.Item1,
                };
                restBenefit.restSourceSpecified = true;
            }

            restBenefit.amount = tblLine.GetXmlIntString(colCells[4]);

            if (!restBenefit.IsUsed) return null;
            return restBenefit;
        }

    }
}
