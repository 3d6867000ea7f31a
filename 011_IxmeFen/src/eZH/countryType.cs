using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Xml.Serialization;

namespace IxmeFen.eZH
{
    [Serializable]
    [GeneratedCode("xsd", "4.8.3928.0")]
    [DesignerCategory("code")]
    [XmlType(Namespace = "http://www.ech.ch/xmlns/eCH-0010-f/6")]
    public class countryType
    {
        [XmlElement(DataType = "integer")]
        public string countryId;
        [XmlElement(DataType = "token")]
        public string countryIdISO2;
        [XmlElement(DataType = "token")]
        public string countryNameShort;
    }
}
