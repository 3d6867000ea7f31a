using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Xml.Serialization;
using IxmeFen.WpfTax;

namespace IxmeFen.eZH
{
    [Serializable]
    [GeneratedCode("xsd", "4.8.3928.0")]
    [DesignerCategory("code")]
    [XmlType(Namespace = "http://www.ech.ch/xmlns/eCH-0044-f/4")]
    public class datePartiallyKnownType
    {
        [XmlElement("year", typeof(string), DataType = "gYear")]
        [XmlElement("yearMonth", typeof(string), DataType = "gYearMonth")]
        [XmlElement("yearMonthDay", typeof(DateTime), DataType = "date")]
        [XmlChoiceIdentifier("ItemElementName")]
        public object Item;
        [XmlIgnore]
        public ItemChoiceType ItemElementName;

        [XmlIgnore]
        public bool IsUsed
        {
            get { return Item != null; }
        }

        public static datePartiallyKnownType CreateDate(ITaxCell taxCell)
        {
            datePartiallyKnownType datePartiallyKnown = new datePartiallyKnownType();
            if (taxCell != null && taxCell.IsUsed)
            {
                datePartiallyKnown.ItemElementName = ItemChoiceType.yearMonthDay;
                datePartiallyKnown.Item = taxCell.DateOnlyVal.ToDateTime();
            }

            if (!datePartiallyKnown.IsUsed) return null;
            return datePartiallyKnown;
        }

        public static datePartiallyKnownType CreateYear(int yearBirth)
        {
            datePartiallyKnownType datePartiallyKnown = new datePartiallyKnownType();

            if (yearBirth > 1900)
            {
                datePartiallyKnown.ItemElementName = ItemChoiceType.year;
                datePartiallyKnown.Item = yearBirth.ToString();
            }

            if (!datePartiallyKnown.IsUsed) return null;
            return datePartiallyKnown;
        }
    }
}
