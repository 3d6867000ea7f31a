using IxmeFen.TaxDefines;
using IxmeFen.Value;
using IxmeFen.WpfTax;

namespace IxmeFen.eZH
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.ech.ch/xmlns/eCH-0119/3")]
    public class listOfSecuritiesType
    {
        public bankAccountType bankAccount;

        [System.Xml.Serialization.XmlElementAttribute("securityEntry")]
        public securityEntryType[] securityEntry;

        [System.Xml.Serialization.XmlElementAttribute("eTaxStatement")]
        public eTaxStatementType[] eTaxStatement;

        public cantonExtensionType cantonExtension;

        public string locationAndDate;

        [System.Xml.Serialization.XmlElementAttribute(DataType = "integer")]
        public string attachedPCListOfSecurities;

        [System.Xml.Serialization.XmlElementAttribute(DataType = "integer")]
        public string attachedForms;

        [System.Xml.Serialization.XmlElementAttribute(DataType = "integer")]
        public string attachedFormDA1;

        [System.Xml.Serialization.XmlElementAttribute(DataType = "integer")]
        public string attachedClearing;

        public string note;

        [System.Xml.Serialization.XmlElementAttribute(DataType = "integer")]
        public string carryOverSupplementary1TaxValue;

        [System.Xml.Serialization.XmlElementAttribute(DataType = "integer")]
        public string carryOverSupplementary1RevenueA;

        [System.Xml.Serialization.XmlElementAttribute(DataType = "integer")]
        public string carryOverSupplementary1RevenueB;

        [System.Xml.Serialization.XmlElementAttribute(DataType = "integer")]
        public string carryOverSupplementary2TaxValue;

        [System.Xml.Serialization.XmlElementAttribute(DataType = "integer")]
        public string carryOverSupplementary2RevenueA;

        [System.Xml.Serialization.XmlElementAttribute(DataType = "integer")]
        public string carryOverSupplementary2RevenueB;

        [System.Xml.Serialization.XmlElementAttribute(DataType = "integer")]
        public string carryOverFormDA1TaxValue;

        [System.Xml.Serialization.XmlElementAttribute(DataType = "integer")]
        public string carryOverFormDA1RevenueB;

        [System.Xml.Serialization.XmlElementAttribute(DataType = "integer")]
        public string totalQualifiedInvestments;

        public taxAmountType totalTaxValue;

        public taxAmountType subtotalGrossRevenueA1;

        public taxAmountType subtotalGrossRevenueB;

        public taxAmountType subtotalGrossRevenueA2;

        public taxAmountType totalGrossRevenue;

        public decimal withholdingTax;

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool withholdingTaxSpecified;
    }

    // ========================================================================================================

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.ech.ch/xmlns/eCH-0119/3")]
    public class securityEntryType
    {
        public cantonExtensionType cantonExtension;

        public securityEntryTypeCode code;

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool codeSpecified;

        public string originalCurrency;

        public decimal faceValueQuantity;

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool faceValueQuantitySpecified;

        public string securitiesNumber;

        public string detailedDescription;

        public string countryOfDepositaryBank;

        [System.Xml.Serialization.XmlElementAttribute(DataType = "gMonthDay")]
        public string addition;

        [System.Xml.Serialization.XmlElementAttribute(DataType = "gMonthDay")]
        public string divestiture;

        public taxAmountType taxValueEndOfYear;

        public taxAmountType grossRevenueA;

        public taxAmountType grossRevenueB;

        #region ==================== Code ====================

        /// <summary> @transient </summary>
        [System.Xml.Serialization.XmlIgnore()]
        public bool IsUsed
        {
            get { return ((taxValueEndOfYear?.IsUsed ?? false) || (grossRevenueA?.IsUsed ?? false) || (grossRevenueB?.IsUsed ?? false)); }
        }

        public static securityEntryType Create(TLine_CHN_ICT ictLine)
        {
            if (ictLine.SkipSum) { return null; }

            securityEntryType nodeEntry = new securityEntryType();

            int taxYear = ictLine.Calc.TaxData.TaxYear;

            ETaxValorInput valorInput = ictLine.CellKeyInput.GetValue();

            ITaxCell<string> txtSecNumb = ictLine.CellKeyTitle;
            ITaxCell<string> txtDescription = ictLine.CellTxtTitle;

            EValType_ZHN_ICT valCode = ictLine.CellKeyCode.GetValue();
            ITaxCell<ValDblK100> valNominal = ictLine.CellNominal;
            ITaxCell<ValDblK1> valCount = ictLine.CellCount;
            ITaxCell<ValDateOnly> dateLuxB = ictLine.CellDateStart;
            ITaxCell<ValDateOnly> dateLuxC = ictLine.CellDateEnd;
            string dateB = dateLuxB.DateOnlyVal.Year != taxYear ? null : dateLuxB.DateOnlyVal.ToXSgMonthDay();
            string dateC = dateLuxC.DateOnlyVal.Year != taxYear ? null : dateLuxC.DateOnlyVal.ToXSgMonthDay();

            if (valCode != EValType_ZHN_ICT.None)
            {
                nodeEntry.code = valCode switch
                {
                    EValType_ZHN_ICT.Business => securityEntryTypeCode.Item00,
                    EValType_ZHN_ICT.Usufruct => securityEntryTypeCode.Item01,
                    EValType_ZHN_ICT.Heritage => securityEntryTypeCode.Item02,
                    EValType_ZHN_ICT.Gift => securityEntryTypeCode.Item03,
                    EValType_ZHN_ICT.QPHold => securityEntryTypeCode.Item04,
                    EValType_ZHN_ICT.QBHold => securityEntryTypeCode.Item04,
                    _ => securityEntryTypeCode.Item00,
                };
                nodeEntry.codeSpecified = true;
            }

            if (ictLine.IsForeign) nodeEntry.originalCurrency = ictLine.TxtCurrency;

            if (valCount.DoubleVal.IsNullVal() == false) nodeEntry.faceValueQuantity = valCount.DecimalVal;
            else if (valNominal.DoubleVal.IsNullVal() == false) nodeEntry.faceValueQuantity = valNominal.DecimalVal;
            nodeEntry.faceValueQuantitySpecified = (nodeEntry.faceValueQuantity != 0);

            if (valorInput == ETaxValorInput.Account)
            {
                nodeEntry.detailedDescription = (txtSecNumb.StringVal + " " + txtDescription.StringVal).Trim();
            }
            else
            {
                nodeEntry.securitiesNumber = txtSecNumb.StringVal.TrimToDigitString();
                nodeEntry.detailedDescription = txtDescription.StringVal;
            }

            if (dateB.IsUsed()) { nodeEntry.addition = dateB; }
            if (dateC.IsUsed()) { nodeEntry.divestiture = dateC; }

            nodeEntry.taxValueEndOfYear = taxAmountType.Create(ictLine.CellTaxValue, ictLine.CellTaxValue);
            nodeEntry.grossRevenueA = taxAmountType.Create(ictLine.CellTaxIncA, ictLine.CellTaxIncA);
            nodeEntry.grossRevenueB = taxAmountType.Create(ictLine.CellTaxIncB, ictLine.CellTaxIncB);

            // ----------------------------------------------------
            nodeEntry.cantonExtension = securityEntryExtensionType.CreateExt(ictLine);
            if (nodeEntry.IsUsed == false) return null;

            return nodeEntry;
        }

        #endregion
    }

    // ========================================================================================================

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.ech.ch/xmlns/eCH-0119/3")]
    public class eTaxStatementType
    {
        public cantonExtensionType cantonExtension;

        [System.Xml.Serialization.XmlElementAttribute("mutationJournal")]
        public mutationJournalEntryType[] mutationJournal;

        public string id;

        public taxAmountType taxValueEndOfYear;

        public taxAmountType grossRevenueA;

        public taxAmountType grossRevenueB;
    }

    // ========================================================================================================

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.ech.ch/xmlns/eCH-0119/3")]
    public class mutationJournalEntryType
    {
        public cantonExtensionType cantonExtension;

        public string xpath;

        public string old;

        public string @new;

        public mutationJournalEntryTypeMutationType mutationType;

        public mutationJournalEntryTypeMutationDescription mutationDescription;

        public string mutationText;
    }
}
