using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Xml.Serialization;

namespace IxmeFen.eZH
{
    [Serializable]
    [GeneratedCode("xsd", "4.8.3928.0")]
    [DesignerCategory("code")]
    [XmlType(Namespace = "http://www.ech.ch/xmlns/eCH-0046-f/4")]
    public class dateRangeType
    {
        [XmlElement(DataType = "date")]
        public DateTime dateFrom;
        [XmlIgnore]
        public bool dateFromSpecified;
        [XmlElement(DataType = "date")]
        public DateTime dateTo;
        [XmlIgnore]
        public bool dateToSpecified;
    }
}
