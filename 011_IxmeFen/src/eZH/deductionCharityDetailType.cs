using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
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
    public class deductionCharityDetailType
    {
        [XmlElement(DataType = "date")]
        public DateTime date;
        [XmlIgnore]
        public bool dateSpecified;
        public string description;
        public taxAmountType amount;

        [XmlIgnore]
        public bool IsUsed
        {
            get { return amount != null || StringExt.IsUsed(description); }
        }

        public static deductionCharityDetailType Create(ref List<string> errResult, ITblLine agzLine)
        {
            deductionCharityDetailType deductionCharity = new deductionCharityDetailType();
            string errPrefix = $"- [Spenden/Zuwendungen] Zeile ";

            var amount = agzLine.GetColCell(TaxDefines.ECol_ZHN_AGZ.ValDeduct);

            if (amount != null && amount.IsUsed)
            {
                deductionCharity.amount = taxAmountType.Create(amount, amount);
            }

            //<xs:element minOccurs="0" name="date" type="xs:date" serializeAs="Element"/>
            deductionCharity.date = agzLine.GetXmlDateTime(TaxDefines.ECol_ZHN_AGZ.Date);
            deductionCharity.dateSpecified = deductionCharity.date != default;
            if (deductionCharity.dateSpecified && deductionCharity.date.Year != agzLine.TaxYear)
            {
                errResult.Add(errPrefix  + $" {agzLine.LineNumber}: Datum ungültig" );
            }

            //<xs:element minOccurs="0" name="description" type="xs:string" serializeAs="Element"/>
            deductionCharity.description = agzLine.GetXmlString(TaxDefines.ECol_ZHN_AGZ.Description);

            if (!deductionCharity.IsUsed) return null;
            return deductionCharity;
        }
    }
}
