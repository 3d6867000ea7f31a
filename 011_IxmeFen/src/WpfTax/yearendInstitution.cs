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
    public class yearendInstitution : entity
    {

		[XmlAttributeAttribute()]
		public quotationType quotationType;

		[XmlAttributeAttribute()]
		public decimal percent;

		[XmlIgnoreAttribute()]
		public bool percentSpecified;

		[XmlAttributeAttribute()]
		public decimal totalTaxValue;

		[XmlIgnoreAttribute()]
		public bool totalTaxValueSpecified;

		[XmlAttributeAttribute()]
		public decimal exchangeRate;

		[XmlIgnoreAttribute()]
		public bool exchangeRateSpecified;

		[XmlAttributeAttribute()]
		public decimal totalTaxValueCHF;

		[XmlIgnoreAttribute()]
		public bool totalTaxValueCHFSpecified;

		[XmlAttributeAttribute()]
		public decimal previousYearPercent;

		[XmlIgnoreAttribute()]
		public bool previousYearPercentSpecified;

		[XmlAttributeAttribute()]
		public decimal previousYearTotalTaxValue;

		[XmlIgnoreAttribute()]
		public bool previousYearTotalTaxValueSpecified;

		[XmlAttributeAttribute()]
		public decimal previousYearTotalTaxValueCHF;

		[XmlIgnoreAttribute()]
		public bool previousYearTotalTaxValueCHFSpecified;

		[XmlAttributeAttribute()]
		[DefaultValueAttribute(false)]
		public bool undefined;
		public yearendInstitution()
        {
            this.undefined = false;
        }
    }
}
