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
    public class furtherDeductionPoliticalPartyDetailType
    {
        [XmlElement(DataType = "date")]
        public DateTime date;
        [XmlIgnore]
        public bool dateSpecified;
        public string description;
        public taxAmountType amount;

        public static furtherDeductionPoliticalPartyDetailType Create(ITblLine fenlevelLine)
        {
            furtherDeductionPoliticalPartyDetailType extDetail = new furtherDeductionPoliticalPartyDetailType();

            var date = fenlevelLine.GetColCell(TaxDefines.ECol_ZHN_APP.Date);
            var desc = fenlevelLine.GetColCell(TaxDefines.ECol_ZHN_APP.Description);
            var amount = fenlevelLine.GetColCell(TaxDefines.ECol_ZHN_APP.ValDeduct);

            if (amount != null && amount.IsUsed)
            {
                extDetail.date = date?.GetXmlDateTime() ?? default;
                extDetail.dateSpecified = extDetail.date != default;
                extDetail.description = desc?.GetXmlString();
                extDetail.amount = taxAmountType.Create(amount, null);
                return extDetail;
            }

            return null;
        }
    }
}
