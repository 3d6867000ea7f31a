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
    public class paymentInstitution : entity
    {

		[XmlAttributeAttribute(DataType = "date")]
		public System.DateTime paymentDate;

		[XmlIgnoreAttribute()]
		public bool paymentDateSpecified;

		[XmlAttributeAttribute()]
		public string currency;

		[XmlAttributeAttribute()]
		public decimal percent;

		[XmlIgnoreAttribute()]
		public bool percentSpecified;

		[XmlAttributeAttribute()]
		public decimal paymentValueTotal;

		[XmlIgnoreAttribute()]
		public bool paymentValueTotalSpecified;

		[XmlAttributeAttribute()]
		public decimal exchangeRate;

		[XmlIgnoreAttribute()]
		public bool exchangeRateSpecified;

		[XmlAttributeAttribute()]
		public decimal paymentValueTotalCHF;

		[XmlIgnoreAttribute()]
		public bool paymentValueTotalCHFSpecified;

		[XmlAttributeAttribute()]
		[DefaultValueAttribute(false)]
		public bool withHoldingTax;

		[XmlAttributeAttribute()]
		[DefaultValueAttribute(false)]
		public bool undefined;

		[XmlAttributeAttribute()]
		public string sign;

		[XmlAttributeAttribute()]
		[DefaultValueAttribute(paymentTypeESTV.Item0)]
		public paymentTypeESTV paymentType;

		[XmlAttributeAttribute()]
		[DefaultValueAttribute(false)]
		public bool taxEvent;

		[XmlAttributeAttribute(DataType = "date")]
		public System.DateTime exDate;

		[XmlIgnoreAttribute()]
		public bool exDateSpecified;

		[XmlAttributeAttribute()]
		[DefaultValueAttribute(false)]
		public bool gratis;

		[XmlAttributeAttribute()]
		[DefaultValueAttribute(false)]
		public bool portefeuille;
		public paymentInstitution()
        {
            this.withHoldingTax = false;
            this.undefined = false;
            this.paymentType = paymentTypeESTV.Item0;
            this.taxEvent = false;
            this.gratis = false;
            this.portefeuille = false;
        }
    }
}
