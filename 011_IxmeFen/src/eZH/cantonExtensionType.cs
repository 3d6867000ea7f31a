using System;
using IxmeFen.ICT;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Xml;
using System.Xml.Serialization;

namespace IxmeFen.eZH
{
    [Serializable]
    [GeneratedCode("xsd", "4.8.3928.0")]
    [DesignerCategory("code")]
    [XmlType(Namespace = "http://www.ech.ch/xmlns/eCH-0119/3")]
    public class cantonExtensionType
    {
        [XmlAnyElement]
        public XmlElement Any;
        public cantonFlAbbreviationType canton;
    }
}
