using System;
using IxmeFen.ICT;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Serialization;
using IxmeFen;
using IxmeFen.Defines;
using IxmeFen.Value;
using IxmeFen.WpfTax;
using IxmeFen.TaxDefines;

namespace IxmeFen.eZH
{
/// <remarks/>
[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
[System.SerializableAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.zh.ch/xmlns/zh-taxdeclaration-it/ech3-0/6")]
public class securityEntryDA1Type
{

    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("revenueDetail")]
    public securityRevenueDA1DetailType[] revenueDetail;

    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("additionDivestitureDetail")]
    public securityAdditionDivestitureDetailType[] additionDivestitureDetail;

    /// <remarks/>
    public securityEntryDA1TypeCode code;

    /// <remarks/>
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool codeSpecified;

    /// <remarks/>
    public bool codeBusinessAssets;

    /// <remarks/>
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool codeBusinessAssetsSpecified;

    /// <remarks/>
    public bool codeQualifiedInvestment;

    /// <remarks/>
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool codeQualifiedInvestmentSpecified;

    /// <remarks/>
    public bool codeUsufruct;

    /// <remarks/>
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool codeUsufructSpecified;

    /// <remarks/>
    public securityEntryDA1TypeTypeAccrual typeAccrual;

    /// <remarks/>
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool typeAccrualSpecified;

    /// <remarks/>
    public decimal sharePerson1;

    /// <remarks/>
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool sharePerson1Specified;

    /// <remarks/>
    public decimal sharePerson2;

    /// <remarks/>
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool sharePerson2Specified;

    /// <remarks/>
    public string originalCurrency;

    /// <remarks/>
    public decimal faceValueQuantity;

    /// <remarks/>
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool faceValueQuantitySpecified;

    /// <remarks/>
    public string securitiesNumber;

    /// <remarks/>
    public string detailedDescription;

    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(DataType = "gMonthDay")]
    public string addition;

    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(DataType = "gMonthDay")]
    public string divestiture;

    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(DataType = "integer")]
    public string taxValueEndOfYear;

    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(DataType = "integer")]
    public string grossRevenue;

    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(DataType = "integer")]
    public string percentage;

    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(DataType = "integer")]
    public string flatRateTaxCharging;

    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(DataType = "integer")]
    public string taxSecureUSA;

    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(DataType = "token")]
    public string country;

    /// <remarks/>
    public securityEntryDA1TypeSecurityKind securityKind;

    /// <remarks/>
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool securityKindSpecified;

    /// <remarks/>
    public securityEntryDA1TypeAccountType accountType;

    /// <remarks/>
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool accountTypeSpecified;

    /// <remarks/>
    public securityEntryDA1TypeFaceValueOrQuantity faceValueOrQuantity;

    /// <remarks/>
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool faceValueOrQuantitySpecified;

    /// <remarks/>
    public decimal faceValueQuantityPreviousYear;

    /// <remarks/>
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool faceValueQuantityPreviousYearSpecified;

    /// <remarks/>
    public decimal nominalValue;

    /// <remarks/>
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool nominalValueSpecified;

    /// <remarks/>
    public decimal taxValueBase;

    /// <remarks/>
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool taxValueBaseSpecified;

    /// <remarks/>
    public decimal taxValueOriginalCurrency;

    /// <remarks/>
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool taxValueOriginalCurrencySpecified;

    /// <remarks/>
    public decimal taxValueExchangeRate;

    /// <remarks/>
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool taxValueExchangeRateSpecified;

    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(DataType = "integer")]
    public string exchangeRateDenominator;

    /// <remarks/>
    public string observations;

    /// <remarks/>
    public decimal optionsInterestRate;

    /// <remarks/>
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool optionsInterestRateSpecified;

    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(DataType = "date")]
    public System.DateTime creditOfferingDate;

    /// <remarks/>
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool creditOfferingDateSpecified;

    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(DataType = "date")]
    public System.DateTime creditPaybackDate;

    /// <remarks/>
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool creditPaybackDateSpecified;

    /// <remarks/>
    public string accountOrDepotNumber;

    /// <remarks/>
    public decimal globalRevenueExchangeRate;

    /// <remarks/>
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool globalRevenueExchangeRateSpecified;

    /// <remarks/>
    public decimal bonusShareValue;

    /// <remarks/>
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool bonusShareValueSpecified;

    /// <remarks/>
    public bool processDataCalculationRatinglist;

    /// <remarks/>
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool processDataCalculationRatinglistSpecified;

    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(DataType = "date")]
    public System.DateTime indefaultDate;

    /// <remarks/>
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool indefaultDateSpecified;

    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(DataType = "date")]
    public System.DateTime liquidationDate;

    /// <remarks/>
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool liquidationDateSpecified;

    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(DataType = "date")]
    public System.DateTime inactiveDate;

    /// <remarks/>
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool inactiveDateSpecified;

    /// <remarks/>
    public string enteredDescription;

    /// <remarks/>
    public string correspondingTaxStatementId;


    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool IsUsed => StringExt.IsUsed(taxValueEndOfYear) || StringExt.IsUsed(flatRateTaxCharging) || StringExt.IsUsed(taxSecureUSA);

    #region == Copy ==

    public static securityEntryDA1Type Create(TLine_CHN_ICT ictLine)
    {
        securityEntryDA1Type stuff   = new();
        int                  taxYear = ictLine.Calc.TaxData.TaxYear;


        ETaxValorInput valorInput     = ictLine.CellKeyInput.GetValue();
        var            valorType      = ictLine.CellKeyCode.GetValue();
        ITaxCell<string>        valNo          = ictLine.CellKeyTitle;
        ITaxCell<string>        valTxt         = ictLine.CellTxtTitle;
        var            valorCode      = ictLine.CellKeyCode.GetValue();
        ITaxCell<ValDblK100>      valorFaceData  = ictLine.CellNominal;
        ITaxCell<ValDblK1>      valorCountData = ictLine.CellCount;
        ITaxCell<ValDateOnly>   dbDateStart    = ictLine.CellDateStart;
        ITaxCell<ValDateOnly>   dbDateEnd      = ictLine.CellDateEnd;



        string dbStart =        dbDateStart.DateOnlyVal.Year == taxYear ? dbDateStart.DateOnlyVal.ToXSgMonthDay() : null;
        string dbEnd =          dbDateEnd.DateOnlyVal.Year   == taxYear ? dbDateEnd.DateOnlyVal.ToXSgMonthDay() : null;


        // # MANDATORY # Ertrag oder Kapitalerträge
        if (valorCode != EValType_ZHN_ICT.Unknown)
        {
            stuff.code = valorCode switch
            {
                EValType_ZHN_ICT.Business => securityEntryDA1TypeCode.Item00,
                EValType_ZHN_ICT.Usufruct => securityEntryDA1TypeCode.Item01,
                EValType_ZHN_ICT.Heritage => securityEntryDA1TypeCode.Item02,
                EValType_ZHN_ICT.Gift =>     securityEntryDA1TypeCode.Item03,
                EValType_ZHN_ICT.QPHold =>     securityEntryDA1TypeCode.Item04,
                EValType_ZHN_ICT.QBHold =>     securityEntryDA1TypeCode.Item04,
                _ =>                securityEntryDA1TypeCode.Item00
            };
        }

        if (ictLine.IsForeign)
        {
            // Currency
            stuff.originalCurrency = ictLine.TxtCurrency;
        }

        // Valor Count (Check Nominal first)
        if (!valorCountData.DoubleVal.IsNullVal())    { stuff.faceValueQuantity = valorCountData.DecimalVal; }
        else if (!valorFaceData.DoubleVal.IsNullVal())    { stuff.faceValueQuantity = valorFaceData.DecimalVal;  }
        stuff.faceValueQuantitySpecified = stuff.faceValueQuantity != 0;


        // Valor Key Nummer / Valor Name
        if (valorInput == ETaxValorInput.Account)
        {
            stuff.detailedDescription = $"{valNo.StringVal} {valTxt.StringVal}".Trim();
        }
        else
        {
            stuff.securitiesNumber    = valNo.StringVal.TrimToDigitString();
            stuff.detailedDescription = valTxt.StringVal;
        }
        stuff.enteredDescription = stuff.detailedDescription;


        // From/To
        if (dbStart.IsUsed()) stuff.addition =     dbStart;
        if (dbEnd.IsUsed()) stuff.divestiture =    dbEnd;



        // BonusBruttowert
        // - !Used if value is auto gen by software
        if (ictLine.CellTaxIncFree.IsUsed)
        {
            stuff.bonusShareValue =                ictLine.CellTaxIncFree.DecimalVal;
            stuff.bonusShareValueSpecified =       stuff.bonusShareValue != 0;
        }



        stuff.country =                  ictLine.CellDA1Country.GetEnumVal<ECountry>().ToString();
        stuff.percentage =               ictLine.CellDA1Percent.GetXmlIntString();
        stuff.taxValueEndOfYear =        ictLine.CellTaxValue.GetXmlIntString();                 // Steuerwert
        stuff.grossRevenue =             ictLine.CellTaxIncB.GetXmlIntString();                  // Bruttoertrag / Erfüllungsbetrag
        stuff.flatRateTaxCharging =      ictLine.CellDA1ValueTax.GetXmlIntString();              // Pauschal verrechnete Steuer
        stuff.taxSecureUSA =             ictLine.CellDA1HoldUSA.GetXmlIntString();               // Erhobene US-Quellensteuer

        stuff.codeBusinessAssets =              valorType == EValType_ZHN_ICT.Business;
        stuff.codeBusinessAssetsSpecified =     true;
        stuff.codeQualifiedInvestment =         valorType.IsAnyOf(EValType_ZHN_ICT.QBHold, EValType_ZHN_ICT.QPHold);
        stuff.codeQualifiedInvestmentSpecified = true;
        stuff.codeUsufruct =                    valorType == EValType_ZHN_ICT.Usufruct;
        stuff.codeUsufructSpecified =           true;


        return stuff.IsUsed ? stuff : null;
    }

    #endregion
}




/// <remarks/>
[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
[System.SerializableAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.zh.ch/xmlns/zh-taxdeclaration-it/ech3-0/6")]
public class commentaryType
{
    /// <remarks/>
    public string commentary;
}

/// <remarks/>
[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
[System.SerializableAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.zh.ch/xmlns/zh-taxdeclaration-it/ech3-0/6")]
public class securityAdditionDivestitureDetailType
{
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(DataType = "date")]
    public System.DateTime date;


    /// <remarks/>
    public decimal faceValueQuantity;


    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("additionReason", typeof(securityAdditionReasonType))]
    [System.Xml.Serialization.XmlElementAttribute("divestitureReason", typeof(securityDivestitureReasonType))]
    public object Item;
}

/// <remarks/>
[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
[System.SerializableAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.zh.ch/xmlns/zh-taxdeclaration-it/ech3-0/6")]
public class securityRevenueDA1DetailType
{
    // --- Event/Date Fields ---

    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(DataType = "date")]
    public System.DateTime exDate;

    /// <remarks/>
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool exDateSpecified;

    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(DataType = "date")]
    public System.DateTime dueDate;

    /// <remarks/>
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool dueDateSpecified;


    // --- Numerical Quantities ---

    /// <remarks/>
    public decimal faceValueQuantityAtDueDate;

    /// <remarks/>
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool faceValueQuantityAtDueDateSpecified;


    // --- Boolean Flag ---

    /// <remarks/>
    public bool stockDividend;

    /// <remarks/>
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool stockDividendSpecified;


    // --- Revenue Calculation Components ---

    /// <remarks/>
    public decimal revenueBaseOriginalCurrency;

    /// <remarks/>
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool revenueBaseOriginalCurrencySpecified;

    /// <remarks/>
    public decimal revenueExchangeRate;

    /// <remarks/>
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool revenueExchangeRateSpecified;

    /// <remarks/>
    public decimal revenueCHF;

    /// <remarks/>
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool revenueCHFSpecified;


    // --- Tax Charging Components ---

    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(DataType = "integer")]
    public string flatRateTaxPercentage;

    /// <remarks/>
    public decimal flatRateTaxCharging;

    /// <remarks/>
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool flatRateTaxChargingSpecified;

    /// <remarks/>
    public decimal taxSecureUSA;

    /// <remarks/>
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool taxSecureUSASpecified;
}

/// <remarks/>
[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
[System.SerializableAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.ech.ch/xmlns/eCH-0119/3")]
public class bankAccountType
{

    /// <remarks/>
    public cantonExtensionType cantonExtension;

    /// <remarks/>
    public string ibanNumber;

    /// <remarks/>
    public string postAccountNumber;

    /// <remarks/>
    public string bankAccountNumber;

    /// <remarks/>
    public string bankName;

    /// <remarks/>
    public string bankClearingNumber;

    /// <remarks/>
    public string accountOwner;


    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool IsUsed => StringExt.IsUsed(ibanNumber);

    public static bankAccountType Create(ref List<string> errResult, ITaxCell? cellIban, ITaxCell? cellOwner, string title, bool isMandatory = false)
    {
        bankAccountType login = new();

        login.ibanNumber =    cellIban?.GetXmlString()?.Replace(" ", "");
        login.accountOwner =  cellOwner?.GetXmlString()?.Left(24)?.Trim();

        if (login.ibanNumber.IsUsed())
        {
            if (!login.ibanNumber.StartsWith("CH") || login.ibanNumber.Replace(" ", "").Trim().Length != 21)
                errResult.Add($"- {title}: IBAN Nummer ungültig");
        }
        else if (isMandatory)
            errResult.Add($"- {title}: IBAN Nummer fehlt");

        return login.IsUsed ? login : null;
    } 

}

/// <remarks/>
[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
[System.SerializableAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.ech.ch/xmlns/eCH-0097/3")]
public class uidStructureType
{

    /// <remarks/>
    public uidOrganisationIdCategorieType uidOrganisationIdCategorie;

    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(DataType = "nonNegativeInteger")]
    public string uidOrganisationId;
}

/// <remarks/>
[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
[System.SerializableAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.ech.ch/xmlns/eCH-0119/3")]
public class representativePersonType
{
 
    /// <remarks/>
    public addressType? addressInformation;

    /// <remarks/>
    public cantonExtensionType? cantonExtension;

    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(DataType = "token")]
    public string? officialName;

    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(DataType = "token")]
    public string? firstName;

    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(DataType = "token")]
    public string? organisationName;

    /// <remarks/>
    public string? phoneNumber;

    /// <remarks/>
    public uidStructureType? uid;

    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool IsUsed => StringExt.IsUsed(organisationName) || StringExt.IsUsed(officialName) || addressInformation is not null;


    public static representativePersonType Create(ref List<string> errResult, string errPrefix, ITaxCell[]? repCells, ITaxCell[]? adrCells)
    {
        representativePersonType rep = new();

        // Cell Spec - [ 0 Firma ], [ 1 Name], [ 2 Vorname], [ 3 Telefon], [ 4 THID ]
        if (repCells != null && repCells.Length == 5)
        {
            rep.organisationName = repCells[0]?.GetXmlString();
            rep.officialName     = repCells[1]?.GetXmlString();
            rep.phoneNumber      = repCells[3]?.GetXmlString()?.TrimToDigitString();

            if (repCells[4] != null)
            { 
                rep.cantonExtension = representativePersonExtensionType.CreateExt(repCells[4].GetXmlString());
                if (repCells[4]?.StringVal.Trim().Length != 15) errResult.Add($"{errPrefix} THID> muss 12 stellig sein (Eintrag in Stammdaten, Benutzer)");
            }
        }
        rep.addressInformation = addressType.CreateMail(ref errResult, errPrefix, adrCells);

        return rep.IsUsed ? rep : null;
    }

}

/// <remarks/>
[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
[System.SerializableAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.zh.ch/xmlns/zh-taxdeclaration-it/ech3-0/6")]
public class da1Type
{
    /// <remarks/>
    public representativePersonType? representativeIdentification;

    /// <remarks/>
    public bankAccountType bankAccount;

    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("securityEntryDA1")]
    public securityEntryDA1Type[] securityEntryDA1;

    /// <remarks/>
    public string? domicileBeginningOfYear;          // DA-1.3.2 - €zZu - Gemeinde-Code am Beginn des Steuerjahrs bzw. bei Zuzug

    /// <remarks/>
    public string? domicileEndOfYear;                // DA-1.3.0 - €zWg - Gemeinde-Code am Ende des Steuerjahrs bzw. bei Wegzug 

    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(DataType = "integer")]
    public string? numberOfChildren;                 // DA-1.5.1 - #Ki - Anzahl Kinder

    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(DataType = "integer")]
    public string? debtInterest;                     // DA-1.5.4 - €PZS - Kantonaler Schuldzinsenabzug

    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(DataType = "integer")]
    public string? administrationOfCapitalCost;      // DA-1.5.5 - €PKO - Kosten Kapitalverwaltung
 
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(DataType = "integer")]
    public string? taxableEarningsTotalForStateTax;  // DA-1.6.1 - €SKT - Steuerbares Einkommen (Staatssteuer)

    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(DataType = "integer")]
    public string? taxableEarningsTotalForFederalTax;// DA-1.6.0 - €DKT - Steuerbares Einkommen (Direkte Bundessteuer)

    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(DataType = "integer")]
    public string? taxableEarningsZHForStateTax;     // DA-1.6.3 - €SZH

    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(DataType = "integer")]
    public string? taxableEarningsCHForFederalTax;   // DA-1.6.2 - €DCH

    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(DataType = "integer")]
    public string? assetsTotal;                      // DA-1.6.7 - €GVM - Vermögen total

    /// <remarks/>
    public bool earningsCommunityDepot;              // DA-1.3.4 - €BV - Gemeinschaftsdepot
    /// <remarks/>
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool earningsCommunityDepotSpecified;

    /// <remarks/>
    public string? earningsCommunityLine1;           // DA-1.3.5 -   BZL1 - Depot Gemeinschaftsdepot Zeile 1 

    /// <remarks/>
    public string? earningsCommunityLine2;           // DA-1.3.6 -   Gemeinschaftsdepot Zeile 2 

    /// <remarks/>
    public bool citizenshipUSA;                      // DA-1.4.3 - ##USA - US-Bürger:in (ja/nein)
    /// <remarks/>
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool citizenshipUSASpecified;

    /// <remarks/>
    public string? usaSocialSecurityNumber;          // DA-1.4.4 - €USZ - US Social Sec. Nr.

    /// <remarks/>
    public string? securityNote;                     // DA-1.9.4 - Security note

    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(DataType = "integer")]
    public string? carryOverTaxValueEndOfYear;       // DA-1.9 - #TFW - Übertrag Steuerwert per Ende Steuerjahr

    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(DataType = "integer")]
    public string? carryOverGrossRevenue;            // DA-1.9 - #BTT - Übertrag Bruttoertrag im Steuerjahr

    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(DataType = "integer")]
    public string? carryOverFlatRateTaxCharging;     // DA-1.9 - #QSL - Übertrag pauschal verrechnete Verrechnungssteuer

    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(DataType = "integer")]
    public string? carryOverTaxSecureUSA;            // DA-1.9 - #QST - Übertrag gesicherte US-Quellensteuer im Steuerjahr


    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(DataType = "integer")]
    public string? totalTaxValueEndOfYear;           // DA-1.9 - $TFW - Total Steuerwert per Ende Steuerjahr

    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(DataType = "integer")]
    public string? totalGrossRevenue;                // DA-1.9 - $BTT - Total Bruttoertrag im Steuerjahr

    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(DataType = "integer")]
    public string? totalFlatRateTaxCharging;         // DA-1.9 - $QSL - Total pauschal verrechnete Verrechnungssteuer

    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(DataType = "integer")]
    public string? totalTaxSecureUSA;                // DA-1.9 - $QST - Total erhobene US-Quellensteuer



    /// <remarks/>
    public bool attachedForms;                       // DA-1.9.2 - qAF - Der Deklaration werden Beilagen beigelegt (ja/nein)

    /// <remarks/>
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool attachedFormsSpecified;

    /// <remarks/>
    public bool bankOrRevenueAccount;                // DA-1.9.1 - Bank/Depotstelle oder Ertragsvermittlerin/Ertragsvermittler

    /// <remarks/>
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool bankOrRevenueAccountSpecified;
}


}
