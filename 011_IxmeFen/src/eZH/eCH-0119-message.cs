namespace IxmeFen.eZH {
    using System.Xml.Serialization;
    using IxmeFen.WpfTax;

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

    /// <summary>The taxpayer's data: the partner's members, with the postal address.</summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.ech.ch/xmlns/eCH-0119/3")]
    public class personDataPartner1Type : personDataPartner2Type {

        /// <summary>
        /// VM_ZHN_PRS hands in the person's cells as for partner 2 (the first four identify the
        /// person), the eight address cells, and eleven further cells: partner 2's eight with the
        /// marital status and the tax-form flag before them and the home community before the last.
        /// </summary>
        public static personDataPartner1Type Create(ref List<string> errResult, string errPrefix, ITaxCell[] prsCells, ITaxCell[] adrCells, ITaxCell[] colCells, bool allowEmpty = false) {
            ITaxCell[] idCells = prsCells?.Length > 4 ? prsCells[..4] : prsCells;
            ITaxCell[] p2Cells = colCells?.Length == 11 ? [.. colCells[2..9], colCells[10]] : colCells;
            var p2 = personDataPartner2Type.Create(ref errResult, errPrefix, idCells, p2Cells, allowEmpty);
            if (p2 == null) return null;
            return new personDataPartner1Type {
                personIdentification = p2.personIdentification, addressInformation = addressType.CreateMail(ref errResult, errPrefix, adrCells),
                cantonExtension = p2.cantonExtension, maritalStatusTax = p2.maritalStatusTax, religion = p2.religion, job = p2.job,
                employer = p2.employer, placeOfWork = p2.placeOfWork, phoneNumberPrivate = p2.phoneNumberPrivate,
                phoneNumberBusiness = p2.phoneNumberBusiness, paymentPension = p2.paymentPension,
                paymentPensionSpecified = p2.paymentPensionSpecified, taxMunicipality = p2.taxMunicipality,
            };
        }
    }
}
