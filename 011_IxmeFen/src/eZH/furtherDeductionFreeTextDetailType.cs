using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Xml.Serialization;
using IxmeFen.Defines;
using IxmeFen.WpfTax;

namespace IxmeFen.eZH
{
    [Serializable]
    [GeneratedCode("xsd", "4.8.3928.0")]
    [DesignerCategory("code")]
    [XmlType(Namespace = "http://www.zh.ch/xmlns/zh-taxdeclaration-it/ech3-0/6")]
    public class furtherDeductionFreeTextDetailType
    {
        public furtherDeductionFreeTextDetailTypeKind kind;
        [XmlIgnore]
        public bool kindSpecified;
        public string description;
        public taxAmountType amount;

        public static furtherDeductionFreeTextDetailType Create(FrmItm frmItm, int freeKind)
        {
            furtherDeductionFreeTextDetailType extDetail = new furtherDeductionFreeTextDetailType();

            if (freeKind.IsWithin(0, 13))
            {
                extDetail.kind = freeKind switch
                {
                    1 => furtherDeductionFreeTextDetailTypeKind.Item1,
                    3 => furtherDeductionFreeTextDetailTypeKind.Item3,
                    4 => furtherDeductionFreeTextDetailTypeKind.Item4,
                    5 => furtherDeductionFreeTextDetailTypeKind.Item5,
                    6 => furtherDeductionFreeTextDetailTypeKind.Item6,
                    7 => furtherDeductionFreeTextDetailTypeKind.Item7,
                    8 => furtherDeductionFreeTextDetailTypeKind.Item8,
                    9 => furtherDeductionFreeTextDetailTypeKind.Item9,
                    10 => furtherDeductionFreeTextDetailTypeKind.Item10,
                    11 => furtherDeductionFreeTextDetailTypeKind.Item11,
                    12 => furtherDeductionFreeTextDetailTypeKind.Item12,
                    13 => furtherDeductionFreeTextDetailTypeKind.Item13,
                    _ => furtherDeductionFreeTextDetailTypeKind.Item1,
                };
                extDetail.kindSpecified = true;
            }
            extDetail.amount = taxAmountType.Create(frmItm.SCol, frmItm.FCol);
            return extDetail;
        }

        public static furtherDeductionFreeTextDetailType Create(ITblLine fenlevelLine)
        {
            // Sonstige Übernahme aus Steuerzeilen (freie Kategorie)
            furtherDeductionFreeTextDetailType extDetail = new furtherDeductionFreeTextDetailType();

            var desc = fenlevelLine.GetColCell(TaxDefines.ECol_ZHN_FENLEVEL.Description);
            var amount = fenlevelLine.GetColCell(TaxDefines.ECol_ZHN_FENLEVEL.ValDeduct);

            if (amount != null && amount.IsUsed)
            {
                extDetail.description = desc?.GetXmlString();
                extDetail.amount = taxAmountType.Create(amount, amount);
                extDetail.kind = furtherDeductionFreeTextDetailTypeKind.Item1;
                extDetail.kindSpecified = true;
                return extDetail;
            }

            return null;
        }
    }
}
