using System;
using IxmeFen.ICT;
using System.Xml.Serialization;

using IxmeFen.TaxDefines;
using IxmeFen.WpfTax;

namespace IxmeFen.eZH
{

	static public class ZHXmlExt
	{
		static public string ToXSgMonthDay(this DateOnly dteVal)
		{
			return "--" + dteVal.Month.ToString("00") + "-" + dteVal.Day.ToString("00");
		}
	}


	
	// COMPLEX TYPES
	
	#region complexTypes

	
	#region
	
	[System.SerializableAttribute()]
	[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.ech.ch/xmlns/eCH-0119/3")]
	public partial class jobOrientedFurtherEducationCostType {
	
		[System.Xml.Serialization.XmlElementAttribute("furtherEducationCost")]
		public furtherEducationCostType[] furtherEducationCost;
	
		public partnerAmountType furtherEducationTotalCost;
	
		public partnerAmountType furtherEducationEmployerContribution;
	
		public partnerAmountType furtherEducationOwnCost;
	
		public partnerAmountType furtherEducationAllowableDeduction;
	
		public cantonExtensionType cantonExtension;
	
		[System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
		public string furtherEducationTotalDeduction;
		
		[System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
		public string year;
	}

	[System.SerializableAttribute()]
	[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.ech.ch/xmlns/eCH-0119/3")]
	public partial class furtherEducationCostType {
	
		public cantonExtensionType cantonExtension;
	
		public string description;
	
		public partnerAmountType amount;
	}

	[System.SerializableAttribute()]
	[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.ech.ch/xmlns/eCH-0119/3")]
	public partial class insurancePremiumsType {
	
		public taxAmountType deductionInsuranceAndInterestMarried;
	
		public taxAmountType deductionInsuranceAndInterestSingle;
	
		public taxAmountType deductionChild;
	
		public taxAmountType totalDeductionInsuranceAndInterest;
	
		public taxAmountType finalDeduction;
	
		public cantonExtensionType cantonExtension;
	
		[System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
		public string privateHealthInsurance;
	
		[System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
		public string privateAccidentInsurance;
	
		[System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
		public string privateLifeAndPensionInsurance;
	
		[System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
		public string interestSavings;
		
		[System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
		public string subtotalAmount;
	
		[System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
		public string deductionsPremiumsReduction;
	
		[System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
		public string paidInsuranceAndInterest;
	
		public decimal deductionChildNumber;
	
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool deductionChildNumberSpecified;
		
		[System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
		public string cantonalTaxDeductionSupportPersonNumber;
		
		[System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
		public string cantonalTaxDeductionSupportPersonAmount;
		
		[System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
		public string federalTaxDeductionSupportPersonNumber;
		
		[System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
		public string federalTaxDeductionSupportPersonAmount;
	}

	[System.SerializableAttribute()]
	[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.ech.ch/xmlns/eCH-0119/3")]
	public partial class diseaseAndAccidentExpensesType {
	
		[System.Xml.Serialization.XmlElementAttribute("concernedPerson")]
		public concernedPersonType[] concernedPerson;
	
		public taxAmountType calculationTotalAmountExpenses;
	
		public taxAmountType calculationPercentageShare;
	
		public taxAmountType calculationDeduction;
	
		public cantonExtensionType cantonExtension;
	
		[System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
		public string expenseFranchise;
	
		[System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
		public string expenseDoctor;
	
		[System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
		public string expenseDentist;
	
		[System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
		public string expenseNursingStaff;
	
		[System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
		public string expenseHospital;
	
		[System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
		public string expenseTherapy;
	
		public string expenseFreeText;
	
		[System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
		public string expenseFreeTextAmount;
	
		[System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
		public string expenseTotalAmount1;
	
		[System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
		public string allowanceInsurance;
	
		[System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
		public string allowanceCostOfLiving;
	
		public string allowanceFreeText;
	
		[System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
		public string allowanceFreeTextAmount;
	
		[System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
		public string allowanceTotalAmount1;
	
		[System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
		public string expenseTotalAmount2;
	
		[System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
		public string allowanceTotalAmount2;
	
		[System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
		public string totalAmountExpenses;
	
		[System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
		public string totalAmountExpensesFlatrate;
	}

	[System.SerializableAttribute()]
	[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.ech.ch/xmlns/eCH-0119/3")]
	public partial class concernedPersonType {
	
		public cantonExtensionType cantonExtension;
	
		[System.Xml.Serialization.XmlElementAttribute(DataType="token")]
		public string officialName;
	
		[System.Xml.Serialization.XmlElementAttribute(DataType="token")]
		public string firstName;
	
		public string location;
	
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool IsUsed { get { return officialName.IsUsed() || firstName.IsUsed() || location.IsUsed(); } }

		static public concernedPersonType? Create(ITblLine tblLine)
		{
			var t = new concernedPersonType();
			t.officialName = tblLine.GetXmlString(ECol_ZHN_HKK.LastName);
			t.firstName = tblLine.GetXmlString(ECol_ZHN_HKK.FirstName);
			t.location = tblLine.GetXmlString(ECol_ZHN_HKK.Location);
			return t.IsUsed ? t : null;
		}
	}

	[System.SerializableAttribute()]
	[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.ech.ch/xmlns/eCH-0119/3")]
	public partial class handicapExpensesType {
	
		[System.Xml.Serialization.XmlElementAttribute("concernedPersonHandicap")]
		public handicapConcernedPersonHandicapType[] concernedPersonHandicap;
	
		public cantonExtensionType cantonExtension;
	
		[System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
		public string expenseIVAllowances;
	
		[System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
		public string expenseReliefStay;
	
		public string expenseFreeText;
	
		[System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
		public string expenseFreeTextAmount;
	
		[System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
		public string expenseTotalAmount1;
	
		[System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
		public string allowanceInsurance;
	
		[System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
		public string allowanceHelplessCompensation;
	
		[System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
		public string allowanceCostOfLiving;
	
		public string allowanceFreeText;
	
		[System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
		public string allowanceFreeTextAmount;
	
		[System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
		public string allowanceTotalAmount1;
	
		[System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
		public string expenseTotalAmount2;
	
		[System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
		public string allowanceTotalAmount2;
	
		[System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
		public string totalAmountDeduction;
	
		[System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
		public string totalAmountDeductionFlatrate;
	
		public string totalAmountDeductionFlatrateDescription;
	}
	
	[System.SerializableAttribute()]
	[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.ech.ch/xmlns/eCH-0119/3")]
	public partial class handicapConcernedPersonHandicapType {
	
		public cantonExtensionType cantonExtension;
	
		[System.Xml.Serialization.XmlElementAttribute(DataType="token")]
		public string officialName;
	
		[System.Xml.Serialization.XmlElementAttribute(DataType="token")]
		public string firstName;
	
		public string location;
	
		public string handicap;

		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool IsUsed { get { return officialName.IsUsed() || firstName.IsUsed() || location.IsUsed() || handicap.IsUsed(); } }

		static public handicapConcernedPersonHandicapType? Create(ITblLine tblLine)
		{
			var t = new handicapConcernedPersonHandicapType();
			t.officialName = tblLine.GetXmlString(ECol_ZHN_HKB.LastName);
			t.firstName = tblLine.GetXmlString(ECol_ZHN_HKB.FirstName);
			t.location = tblLine.GetXmlString(ECol_ZHN_HKB.Location);
			t.handicap = tblLine.GetXmlString(ECol_ZHN_HKB.Disability);
			return t.IsUsed ? t : null;
		}
	}


	#endregion
	
	
	#region placeOfOriginNomenclature
	
	[System.SerializableAttribute()]
	[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.ech.ch/xmlns/eCH-0135/1")]
	[System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.ech.ch/xmlns/eCH-0135/1", IsNullable=false)]
	public partial class placeOfOriginNomenclature {
	
		[System.Xml.Serialization.XmlArrayItemAttribute("placeOfOrigin", IsNullable=false)]
		public placeOfOriginType1[] placeOfOrigins;
	}
	
	[System.SerializableAttribute()]
	[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(TypeName="placeOfOriginType", Namespace="http://www.ech.ch/xmlns/eCH-0135/1")]
	public partial class placeOfOriginType1 {
		
		[System.Xml.Serialization.XmlElementAttribute(DataType="date")]
		public System.DateTime validFrom;
		
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool validFromSpecified;
		
		[System.Xml.Serialization.XmlElementAttribute(DataType="date")]
		public System.DateTime validTo;
		
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool validToSpecified;
		
		[System.Xml.Serialization.XmlElementAttribute(DataType="nonNegativeInteger")]
		public string placeOfOriginId;

		public int historyMunicipalityId;

		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool historyMunicipalityIdSpecified;

		public string placeOfOriginName;

		public cantonAbbreviationType cantonAbbreviation;

		[System.Xml.Serialization.XmlElementAttribute(DataType="nonNegativeInteger")]
		public string successorId;
	}


	#endregion


	#endregion


}
