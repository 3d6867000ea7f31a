using IxmeFen;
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
    public class institution : entity, ISelfSerializable
    {

		public yearendInstitution yearend;

		[XmlElementAttribute("payment")]
		public paymentInstitution[] payment;

		[XmlElementAttribute("remark")]
		public langText[] remark;

		[XmlAttributeAttribute()]
		public string uid;

		[XmlAttributeAttribute()]
		public string institutionName;

		[XmlAttributeAttribute()]
		public string institutionAppendix;

		[XmlAttributeAttribute()]
		public string street;

		[XmlAttributeAttribute()]
		public string zip;

		[XmlAttributeAttribute()]
		public string city;

		[XmlAttributeAttribute()]
		public cantonBFS canton;

		[XmlIgnoreAttribute()]
		public bool cantonSpecified;

		[XmlAttributeAttribute()]
		public string country;

		[XmlAttributeAttribute()]
		public string domain;

		[XmlAttributeAttribute()]
		public legalFormBUR legalForm;

		[XmlIgnoreAttribute()]
		public bool legalFormSpecified;

		[XmlAttributeAttribute()]
		public sectorISIC sector;

		[XmlIgnoreAttribute()]
		public bool sectorSpecified;

		[XmlAttributeAttribute()]
		public string institutionNameOld;

		[XmlAttributeAttribute()]
		public long dossierNumber;

		[XmlIgnoreAttribute()]
		public bool dossierNumberSpecified;

		[XmlAttributeAttribute()]
		public cantonBFS valuationCanton;

		[XmlIgnoreAttribute()]
		public bool valuationCantonSpecified;

		[XmlAttributeAttribute()]
		[DefaultValueAttribute(false)]
		public bool mandatoryRegistration;

		[XmlAttributeAttribute()]
		[DefaultValueAttribute(source.KURSLISTE)]
		public source source;

		[XmlAttributeAttribute()]
		public string estvId;

		[XmlAttributeAttribute()]
		public decimal totalCapital;

		[XmlIgnoreAttribute()]
		public bool totalCapitalSpecified;

		[XmlAttributeAttribute()]
		public decimal totalCapitalShares;

		[XmlIgnoreAttribute()]
		public bool totalCapitalSharesSpecified;

		[XmlAttributeAttribute()]
		public decimal totalLiberalizedCapital;

		[XmlIgnoreAttribute()]
		public bool totalLiberalizedCapitalSpecified;

		[XmlAttributeAttribute()]
		public decimal totalVotingCapital;

		[XmlIgnoreAttribute()]
		public bool totalVotingCapitalSpecified;

		[XmlAttributeAttribute()]
		public decimal totalPartReceiptCapital;

		[XmlIgnoreAttribute()]
		public bool totalPartReceiptCapitalSpecified;

		[XmlAttributeAttribute()]
		public decimal totalCapitalContribution;

		[XmlIgnoreAttribute()]
		public bool totalCapitalContributionSpecified;

		public Int32 RecId;
		public institution()
        {
            this.mandatoryRegistration = false;
            this.source = IxmeFen.WpfTax.source.KURSLISTE;
        }
		public override void Pack(ObjectWriter writer)
		{
			base.Pack(writer);
			KurslisteHelper.WriteInteger(writer, (Int32)this.id);
			KurslisteHelper.WriteString(writer, this.uid);
			KurslisteHelper.WriteString(writer, this.institutionName);
			KurslisteHelper.WriteString(writer, this.institutionAppendix);
			KurslisteHelper.WriteString(writer, this.country);
		}
		public override void Unpack(ObjectReader reader)
		{
			base.Unpack(reader);
			this.RecId = KurslisteHelper.ReadInteger(reader);
			this.uid = KurslisteHelper.ReadString(reader);
			this.institutionName = KurslisteHelper.ReadString(reader);
			this.institutionAppendix = KurslisteHelper.ReadString(reader);
			this.country = KurslisteHelper.ReadString(reader);
		}
	}
}
