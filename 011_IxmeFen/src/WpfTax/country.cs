using IxmeFen.Localizer;
using Perst;
using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using System.Xml.Serialization;

namespace IxmeFen.WpfTax
{
    [GeneratedCodeAttribute("xsd", "4.6.1590.0")]
    [SerializableAttribute]
    [DebuggerStepThroughAttribute]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(Namespace = "http://xmlns.estv.admin.ch/ictax/2.0.0/kursliste")]
    public class country : entity
    {

		[XmlElementAttribute("countryName")]
		public langName[] countryName;

		[XmlAttributeAttribute("country")]
		public string country1;

		[XmlAttributeAttribute()]
		public string currency;
		public country()
        {
        }
    }
}
