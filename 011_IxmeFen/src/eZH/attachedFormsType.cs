using IxmeFen.TaxDefines;
using IxmeFen.WpfTax;

namespace IxmeFen.eZH
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.ech.ch/xmlns/eCH-0119/3")]
    public class attachedFormsType
    {
        public cantonExtensionType cantonExtension;

        public bool attachedPcTaxDeclaration;

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool attachedPcTaxDeclarationSpecified;

        public bool attachedListOfAssets;

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool attachedListOfAssetsSpecified;

        public bool attachedWageStatement;

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool attachedWageStatementSpecified;

        public bool attachedColumn3a;

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool attachedColumn3aSpecified;

        public bool attachedBalance;

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool attachedBalanceSpecified;

        public bool attachedQuestionnaire;

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool attachedQuestionnaireSpecified;

        public string attachedQuestionnaireText;

        public bool attachedExpenses;

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool attachedExpensesSpecified;

        public bool attachedFreeTextCheckbox;

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool attachedFreeTextCheckboxSpecified;

        public string attachedFreeText;

        public string locationAndDate;
    }
}
