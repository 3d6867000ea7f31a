using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Xml.Serialization;
using IxmeFen.Defines;
using IxmeFen.WpfTax;

namespace IxmeFen.eZH
{
	[Serializable]
	[GeneratedCode ("xsd", "4.8.3928.0")]
	[DesignerCategory ("code")]
	[XmlType (Namespace = "http://www.zh.ch/xmlns/zh-taxdeclaration-it/ech3-0/6")]
	public class furtherDeductionFinancialManagementCostDetailType
	{
		public string description;
		public taxAmountType amount;
		public string correspondingTaxStatementId;

		[XmlIgnore]
		public bool IsUsed
		{
			get { return amount != null || StringExt.IsUsed (description); }
		}

		public static furtherDeductionFinancialManagementCostDetailType Create (ITblLine avwLine)
		{
			furtherDeductionFinancialManagementCostDetailType extDetail = new furtherDeductionFinancialManagementCostDetailType ();

			var amount = avwLine.GetColCell (TaxDefines.ECol_ZHN_AVW.ValDeduct);
			if (amount != null && amount.IsUsed)
			{
				extDetail.amount = taxAmountType.Create (amount, amount);
			}
			
			extDetail.description = avwLine.GetXmlString (TaxDefines.ECol_ZHN_AVW.Description);
						
			if (!extDetail.IsUsed) 
				return null;
			return extDetail;
		}
	}

}
