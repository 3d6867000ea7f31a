using System;
using System.Collections.Generic;
using IxmeFen.TaxDefines;
using IxmeFen.WpfTax;

namespace IxmeFen.eZH
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.ech.ch/xmlns/eCH-0119/3")]
    public class paymentType
    {
        public cantonExtensionType cantonExtension;

        [System.Xml.Serialization.XmlElementAttribute("paymentReason")]
        public paymentTypePaymentReason[] paymentReason;

        [System.Xml.Serialization.XmlElementAttribute(DataType = "date")]
        public System.DateTime paymentDate;

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool paymentDateSpecified;

        [System.Xml.Serialization.XmlElementAttribute(DataType = "integer")]
        public string paymentAmount;

        [System.Xml.Serialization.XmlIgnore()]
        public bool IsUsed
        {
            get { return paymentAmount.IsUsed(); }
        }

        public static paymentType Create(ref List<string> errResult, ITblLine vklLine)
        {
            paymentType nodePayment = new paymentType();
            string errPrefix = "- [Kapitalleistungen] Auszahlungen Zeile ";

            ETaxCapitalType typeEnum = vklLine.GetColCell((object)ECol_ZHN_VKL.Type)?.GetEnumVal<ETaxCapitalType>() ?? ETaxCapitalType.None;
            if (typeEnum != ETaxCapitalType.None)
            {
                paymentTypePaymentReason reasonVal;
                switch (typeEnum)
                {
                    case ETaxCapitalType.AHV_IV: reasonVal = paymentTypePaymentReason.Item1; break;
                    case ETaxCapitalType.BVG2: reasonVal = paymentTypePaymentReason.Item4; break;
                    case ETaxCapitalType.BVGAcc: reasonVal = paymentTypePaymentReason.Item2; break;
                    case ETaxCapitalType.Savings3a: reasonVal = paymentTypePaymentReason.Item5; break;
                    case ETaxCapitalType.SuddenEnd: reasonVal = paymentTypePaymentReason.Item3; break;
                    default: reasonVal = paymentTypePaymentReason.Item1; break;
                }
                nodePayment.paymentReason = new paymentTypePaymentReason[] { reasonVal };
            }

            // ------------------------------------------------------------
            nodePayment.paymentDate = vklLine.GetXmlDateTime(ECol_ZHN_VKL.Date);
            nodePayment.paymentDateSpecified = (nodePayment.paymentDate != default(DateTime));
            if (nodePayment.paymentDateSpecified)
            {
                if (nodePayment.paymentDate.Year != vklLine.TaxYear)
                {
                    errResult.Add(errPrefix + " " + vklLine.LineNumber + ": Datum ungültig");
                }
            }

            // ------------------------------------------------------------
            nodePayment.paymentAmount = vklLine.GetXmlIntString(ECol_ZHN_VKL.ValProperty);
            if (nodePayment.IsUsed == false) return null;

            return nodePayment;
        }
    }
}
