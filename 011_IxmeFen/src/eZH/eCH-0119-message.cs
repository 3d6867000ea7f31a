namespace IxmeFen.eZH {
    using System.Xml.Serialization;

    // The eCH-0119 declaration message around the forms' parts, with the members FrmViewVM and the form
    // view-models set.

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.ech.ch/xmlns/eCH-0119/3")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.ech.ch/xmlns/eCH-0119/3", IsNullable=false)]
    public class message {
        
        public headerType header;
        
        public contentType content;
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string minorVersion;
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.ech.ch/xmlns/eCH-0119/3")]
    public class headerType {
        
        public System.DateTime transactionDate;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool transactionDateSpecified;
        
        public cantonAbbreviationType2 canton;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool cantonSpecified;
        
        public headerTypeSource source;
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="token")]
        public string sourceDescription;
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="gYear")]
        public string taxPeriod;
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="date")]
        public System.DateTime periodFrom;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool periodFromSpecified;
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="date")]
        public System.DateTime periodTo;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool periodToSpecified;
        
        public cantonExtensionType cantonExtension;
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="cantonAbbreviationType", Namespace="http://www.ech.ch/xmlns/eCH-0119/3")]
    public enum cantonAbbreviationType2 {
        [System.Xml.Serialization.XmlEnumAttribute("26")]
        _26,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.ech.ch/xmlns/eCH-0119/3")]
    public enum headerTypeSource {
        [System.Xml.Serialization.XmlEnumAttribute("01")]
        _01,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.ech.ch/xmlns/eCH-0119/3")]
    public class contentType {
        
        public mainFormType mainForm;
        
        public listOfSecuritiesType listOfSecurities;
        
        public listOfLiabilitiesType listOfLiabilities;
        
        public qualifiedInvestmentsPrivateType qualifiedInvestmentsPrivate;
        
        public qualifiedInvestmentsBusinessType qualifiedInvestmentsBusiness;
        
        public jobExpensesFormType jobExpenses;
        
        public jobOrientedFurtherEducationCostType jobOrientedFurtherEducationCost;
        
        public insurancePremiumsType insurancePremiums;
        
        public diseaseAndAccidentExpensesType diseaseAndAccidentExpenses;
        
        public handicapExpensesType handicapExpenses;
        
        public cantonExtensionType cantonExtension;
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.ech.ch/xmlns/eCH-0119/3")]
    public class mainFormType {
        
        public representativePersonType representativePerson;
        
        public personDataPartner1Type personDataPartner1;
        
        public personDataPartner2Type personDataPartner2;
        
        [System.Xml.Serialization.XmlElementAttribute("childData")]
        public childDataType[] childData;
        
        [System.Xml.Serialization.XmlElementAttribute("disabledPersonSupport")]
        public disabledPersonSupportType[] disabledPersonSupport;
        
        public swissMunicipalityType2 lastTaxDeclaration;
        
        public revenueType revenue;
        
        public deductionType deduction;
        
        public revenueCalculationType revenueCalculation;
        
        public assetType asset;
        
        public benefitType benefit;
        
        public attachedFormsType attachedForms;
        
        public cantonExtensionType cantonExtension;
    }

    /// <summary>The taxpayer's data: the partner's members (VM_ZHN_PRS's Create for it is not written).</summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.ech.ch/xmlns/eCH-0119/3")]
    public class personDataPartner1Type : personDataPartner2Type {
    }
}
