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
    public class namedPersonIdType
    {
        [XmlElement(DataType = "token")]
        public string personIdCategory;
        [XmlElement(DataType = "token")]
        public string personId;

        [XmlIgnore]
        public bool IsUsed
        {
            get { return personId.IsUsed(); }
        }

        public static namedPersonIdType Create(string category, ITaxCell taxCell)
        {
            namedPersonIdType namedPersonId = new namedPersonIdType();

            namedPersonId.personIdCategory = category;
            namedPersonId.personId = taxCell?.GetXmlString();

            if (!namedPersonId.IsUsed) return null;
            return namedPersonId;
        }
    }
}
