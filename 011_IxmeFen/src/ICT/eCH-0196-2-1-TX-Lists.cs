namespace IxmeFen.ICT {
    using System.Xml.Serialization;

    // The eCH-0196 tax statement's lists with their accounts, expenses and securities, as far as the
    // part's classes name them and read their values (ValorPdfItem).

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.ech.ch/xmlns/eCH-0196/2")]
    public class clientType {
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="token")]
        public string clientNumber;
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.ech.ch/xmlns/eCH-0196/2")]
    public class accompanyingLetterType {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.ech.ch/xmlns/eCH-0196/2")]
    public class listOfBankAccountsType {
        
        [System.Xml.Serialization.XmlElementAttribute("bankAccount")]
        public bankAccountType[] bankAccount;
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.ech.ch/xmlns/eCH-0196/2")]
    public class listOfLiabilitiesType {
        
        [System.Xml.Serialization.XmlElementAttribute("liabilityAccount")]
        public liabilityAccountType[] liabilityAccount;
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.ech.ch/xmlns/eCH-0196/2")]
    public class listOfExpensesType {
        
        [System.Xml.Serialization.XmlElementAttribute("expense")]
        public expenseType[] expense;
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.ech.ch/xmlns/eCH-0196/2")]
    public class listOfSecuritiesType {
        
        [System.Xml.Serialization.XmlElementAttribute("depot")]
        public depotType[] depot;
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.ech.ch/xmlns/eCH-0196/2")]
    public class depotType {
        
        [System.Xml.Serialization.XmlElementAttribute("security")]
        public securitySecurityType[] security;
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="token")]
        public string depotNumber;
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.ech.ch/xmlns/eCH-0196/2")]
    public class bankAccountType {
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="token")]
        public string iban;
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="token")]
        public string bankAccountNumber;
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="token")]
        public string bankAccountName;
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="token")]
        public string bankAccountCountry;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string bankAccountCurrency;
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="date")]
        public System.DateTime openingDate;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool openingDateSpecified;
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="date")]
        public System.DateTime closingDate;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool closingDateSpecified;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal totalTaxValue;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal totalGrossRevenueA;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal totalGrossRevenueB;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal totalWithHoldingTaxClaim;
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.ech.ch/xmlns/eCH-0196/2")]
    public class liabilityAccountType {
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="token")]
        public string iban;
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="token")]
        public string bankAccountNumber;
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="token")]
        public string bankAccountName;
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="token")]
        public string bankAccountCountry;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string bankAccountCurrency;
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="date")]
        public System.DateTime openingDate;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool openingDateSpecified;
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="date")]
        public System.DateTime closingDate;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool closingDateSpecified;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal totalTaxValue;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal totalGrossRevenueB;
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.ech.ch/xmlns/eCH-0196/2")]
    public class expenseType {
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="token")]
        public string iban;
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="token")]
        public string bankAccountNumber;
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="token")]
        public string name;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal expenses;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal expensesDeductible;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool expensesDeductibleSpecified;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal expensesDeductibleCanton;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool expensesDeductibleCantonSpecified;
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.ech.ch/xmlns/eCH-0196/2")]
    public class securitySecurityType {
        
        public securityTaxValueType taxValue;
        
        [System.Xml.Serialization.XmlElementAttribute("payment")]
        public securityPaymentType[] payment;
        
        [System.Xml.Serialization.XmlElementAttribute("stock")]
        public securityStockType[] stock;
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="nonNegativeInteger")]
        public string valorNumber;
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="token")]
        public string country;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string currency;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal nominalValue;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool nominalValueSpecified;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public securityCategoryType securityCategory;
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="token")]
        public string securityName;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal interestRate;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool interestRateSpecified;
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.ech.ch/xmlns/eCH-0196/2")]
    public class securityTaxValueType {
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public quotationTypeType quotationType;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal quantity;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string balanceCurrency;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal unitPrice;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool unitPriceSpecified;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal balance;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool balanceSpecified;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal exchangeRate;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool exchangeRateSpecified;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal value;
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.ech.ch/xmlns/eCH-0196/2")]
    public class securityPaymentType {
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal grossRevenueA;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool grossRevenueASpecified;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal grossRevenueACanton;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool grossRevenueACantonSpecified;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal grossRevenueB;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool grossRevenueBSpecified;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal grossRevenueBCanton;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool grossRevenueBCantonSpecified;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal withHoldingTaxClaim;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool withHoldingTaxClaimSpecified;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal lumpSumTaxCreditPercent;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool lumpSumTaxCreditPercentSpecified;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal lumpSumTaxCreditAmount;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool lumpSumTaxCreditAmountSpecified;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal nonRecoverableTaxPercent;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool nonRecoverableTaxPercentSpecified;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal nonRecoverableTaxAmount;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool nonRecoverableTaxAmountSpecified;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal additionalWithHoldingTaxUSA;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool additionalWithHoldingTaxUSASpecified;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool iup;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool iupSpecified;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool retrocession;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool retrocessionSpecified;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool securitiesLending;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool securitiesLendingSpecified;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool lendingFee;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool lendingFeeSpecified;
    }
}
