using IxmeFen;
using IxmeFen.Localizer;
using IxmeFen.Serializer;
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
    public class da1Rate : entity, ISelfSerializable
    {

		[XmlAttributeAttribute()]
		public string country;

		[XmlAttributeAttribute()]
		public securityGroupESTV securityGroup;

		[XmlAttributeAttribute()]
		public securityTypeESTV securityType;

		[XmlIgnoreAttribute()]
		public bool securityTypeSpecified;

		[XmlAttributeAttribute()]
		[DefaultValueAttribute(da1RateType.OTHER)]
		public da1RateType da1RateType;

		[XmlAttributeAttribute(DataType = "date")]
		public System.DateTime validFrom;

		[XmlIgnoreAttribute()]
		public bool validFromSpecified;

		[XmlAttributeAttribute(DataType = "date")]
		public System.DateTime validTo;

		[XmlIgnoreAttribute()]
		public bool validToSpecified;

		[XmlAttributeAttribute()]
		public decimal value;

		[XmlIgnoreAttribute()]
		public bool valueSpecified;

		[XmlAttributeAttribute()]
		public decimal release;

		[XmlIgnoreAttribute()]
		public bool releaseSpecified;

		[XmlAttributeAttribute()]
		public decimal nonRecoverable;

		[XmlIgnoreAttribute()]
		public bool nonRecoverableSpecified;
		public da1Rate()
        {
            this.da1RateType = IxmeFen.WpfTax.da1RateType.OTHER;
        }
		public override void Pack(ObjectWriter writer)
		{
			base.Pack(writer);
			KurslisteHelper.WriteString(writer, this.country);
			KurslisteHelper.WriteEnum(writer, (byte)this.da1RateType);
			KurslisteHelper.WriteEnum(writer, (byte)this.securityGroup);
			KurslisteHelper.WriteBool(writer, this.securityTypeSpecified);
			KurslisteHelper.WriteEnum(writer, (byte)this.securityType);
			KurslisteHelper.WriteDecimal(writer, this.value, EBtonValue.ETaxDA1, true);
			KurslisteHelper.WriteDecimal(writer, this.release, EBtonValue.ETaxDA1Release, true);
			KurslisteHelper.WriteDecimal(writer, this.nonRecoverable, EBtonValue.ETaxDA1Release, true);
		}
		public override void Unpack(ObjectReader reader)
		{
			base.Unpack(reader);
			this.country = KurslisteHelper.ReadString(reader);
			this.da1RateType = (da1RateType)KurslisteHelper.ReadEnum<da1RateType>(reader);
			this.securityGroup = KurslisteHelper.ReadEnum<securityGroupESTV>(reader);
			this.securityTypeSpecified = KurslisteHelper.ReadBool(reader);
			this.securityType = KurslisteHelper.ReadEnum<securityTypeESTV>(reader);
			this.value = KurslisteHelper.ReadDecimal(reader, EBtonValue.ETaxDA1);
			this.release = KurslisteHelper.ReadDecimal(reader, EBtonValue.ETaxDA1Release);
			this.nonRecoverable = KurslisteHelper.ReadDecimal(reader, EBtonValue.ETaxDA1Release);
		}
	}
}
