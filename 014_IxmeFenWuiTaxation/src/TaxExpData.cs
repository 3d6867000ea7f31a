/*
 * TaxExpData holds one person's tax data and address for a single tax year and prepares it for a
 * deadline-extension export. The constructor finds the person's assignment for that year, or
 * creates and prepends one, fills it from earlier years where needed, and then resolves the BFS
 * municipality data. IsValid and IsExport filter which entries take part, and SetResult writes a
 * returned extension state back. The assignment's due and extension dates change only when the
 * municipality matches and the state is accepted. Static helpers map states to message texts,
 * format a 13-character number and fetch localized category text.
 */
namespace IxmeFen.WuiTaxation; 

using System;
using System.Collections.Generic;

using IxmeFen.WpfLocalizer;
using IxmeFen.NetZhs30;

using IxmeFen.Defines;
using IxmeFen.GeoData;
using IxmeFen.Model;

using EAdm1CH = IxmeFen.Defines.EAdm1CH;
using deadlineExtensionState = IxmeFen.NetZhs30.deadLineExtensionState;
using deadlineExtensionData = IxmeFen.NetZhs30.deadlineExtensionData;

internal class TaxExpData
{
    #region messages
    /// <summary>
    /// User-facing texts returned by GetExtStateMsg, one per handled deadlineExtensionState value.
    /// </summary>
    const string cMSG_VALID = "Frist erstreckt";
    const string cMSG_INVALID_MUNICIPALITY_ID = "Steueramt ungültig/falsch";
    const string cMSG_INVALID_SVN = "SVN ungültig";
    const string cMSG_SVN_NOT_IN_ZH = "keine Ste im Kanton ZH";
    const string cMSG_MISSING_REQUIRED_FIELD = "Name/Vorname unvollständig";
    const string cMSG_FIELD_TOO_LONG = "Feld zu lang";
    const string cMSG_DUPLICATE_SVN_FOR_TAXPERIOD = "Frist bereits erstreckt";
    const string cMSG_INVALID_PID = "PID ungültig";
    #endregion messages

    #region readonly
    public ETaxFormYear TaxYear { get; init; }
    public TaxPrsData TaxPerson { get; init; }
    public AdrPrsData AdrPerson { get; init; }
    #endregion readonly

    #region properties
    public PrsTaxAssign? TaxAssign { get; private set; }
    public GeoZipData? BfsData { get; private set; }
    public AdrLocAssign? LocAssign { get; private set; }

    public bool IsSubmit { get; private set; }
    public bool IsDirty { get; private set; }
    public deadlineExtensionState ExtState { get; private set; }
    #endregion properties

    #region computed
    public bool IsLeg => TaxPerson.fldFORMTYPE == ETaxFormType.TP2Leg;
    public bool IsNat => !IsLeg;
    /// <summary>
    /// Entries with form type TP2Leg are keyed by fldCHUID and all others by fldCHSSN; IsValid
    /// rejects entries whose key is not used.
    /// </summary>
    public string KeyNumber => IsLeg ? AdrPerson.fldCHUID : AdrPerson.fldCHSSN;

    public string KeySort => AdrPerson.fldKEY;

    public bool IsZH => TaxPerson.fldTAXCANTON == EAdm1CH.EAdmFiscalZH;

    public string Canton => TaxPerson.fldTAXCANTON.ToString()!;

    #endregion computed

    public TaxExpData(TaxPrsData taxPerson, AdrPrsData adrPerson, ETaxFormYear taxYear, ETaxFormYear prvYear)
    {
        TaxPerson = taxPerson;
        AdrPerson = adrPerson;
        TaxYear = taxYear;
        TaxAssign = taxPerson.GetPrsTaxAssign(taxYear);
        // A new assignment is created only when none exists and fldMAXYEAR is None or not before
        // TaxYear. For example, fldMAXYEAR 2020 with TaxYear 2021 leaves TaxAssign null, so
        // IsValid and IsExport both return false.
        if(TaxAssign == null &&
            (TaxPerson.fldMAXYEAR == ETaxFormYear.None || 
            TaxPerson.fldMAXYEAR >= TaxYear))
        {
            TaxAssign = new PrsTaxAssign {
                fldTAXYEAR = taxYear
            };
            // The new assignment goes first in the array, ahead of all existing entries, and the
            // array is replaced rather than extended in place.
            List<PrsTaxAssign> temp = new();
            temp.Add(TaxAssign);
            temp.AddRange(taxPerson.fldTAXASSIGNS);
            taxPerson.fldTAXASSIGNS = temp.ToArray();
        }
        if(TaxAssign != null)
        {
            // Category data is taken from the previous year when the assignment has no BFS number
            // yet or the canton is not ZH.
            if(TaxAssign.fldTAXBFS == 0 || !IsZH)
            { 
                PrsTaxAssign? prvAssign = taxPerson.GetPrsTaxAssign(prvYear);
                TaxAssign.CopyCatDataFrom(prvAssign, TaxPerson.fldTAXBFS);
                // do some extra for 2021
                if ((int)taxYear == 2021 && !IsZH)
                {
                    // For 2021 outside ZH, blank admin number, PIN and federal number are filled
                    // from two years back (prvYear - 1). Fields that already have a value are
                    // kept.
                    prvAssign = taxPerson.GetPrsTaxAssign(prvYear - 1);
                    if (prvAssign != null)
                    {
                        if (TaxAssign.fldTAXADM_NO.IsBlank())
                        {
                            TaxAssign.fldTAXADM_NO = prvAssign.fldTAXADM_NO;
                        }
                        if (TaxAssign.fldTAXADM_PIN.IsBlank())
                        {
                            TaxAssign.fldTAXADM_PIN = prvAssign.fldTAXADM_PIN;
                        }
                        if (TaxAssign.fldTAXFED_NO.IsBlank())
                        {
                            TaxAssign.fldTAXFED_NO = prvAssign.fldTAXFED_NO;
                        }
                    }
                }
            }
            // Runs after the copy step, so the BFS lookup reads the assignment as it stands after
            // copying.
            SetAssignData();
        }

        // LocAssign is set for every entry, even when no assignment exists.
        LocAssign = AdrPerson.GetAdrLocAssign(TaxPerson.keyLOCASSIGN);
    }


    public bool IsValid(EAdm1CH canton, bool takeAll, DateOnly chkDate)
    {
        // Each check is combined with &&, so the null-forgiving accesses below run only after
        // TaxAssign is known to be non-null.
        bool result = TaxAssign != null;
        result = result && BfsData != null;
        result = result && KeyNumber.IsUsed();
        result = result && TaxPerson.fldTAXCANTON == canton;
        result = result && TaxAssign!.fldTAXYEAR == TaxYear;
        result = result && TaxAssign!.fldTAXSTATE < ETaxFormState.TaxationDone;
        // Unless takeAll is set, an entry with a due date passes only if that date is before
        // chkDate. For example, due 2024-03-31 with chkDate 2024-04-01 passes. An entry without a
        // due date stays valid.
        if (result && !takeAll)
        {
            if (TaxAssign!.fldDUE_DATE != null)
            { 
                result = TaxAssign.fldDUE_DATE.Value  < chkDate;
            }
        }

        return result;
    }

    /// <summary>
    /// Applies only the year and state checks of IsValid, without the canton, BFS and key checks.
    /// </summary>
    public bool IsExport()
    {
        return TaxAssign is not null && 
            TaxAssign!.fldTAXYEAR == TaxYear &&
            TaxAssign!.fldTAXSTATE < ETaxFormState.TaxationDone;
    }

    void SetAssignData()
    {
        // assignment filled?       
        int bfs = 0;
        // The BFS number is taken from the assignment, then from the person, then from the
        // catalog. With a null TaxAssign the comparison is false, so the person's value is used.
        if (TaxAssign?.fldTAXBFS > 0)
        {
            bfs = TaxAssign.fldTAXBFS;
        }
        else
        {
            bfs = TaxPerson.fldTAXBFS;
        }
        // not assigned? take location
        if (bfs == 0)
        {
            AdrLocAssign? locAssign = AdrPerson.GetAdrLocAssign(TaxPerson.keyLOCASSIGN);
            if (locAssign != null)
            {
                bfs = CsvImpCatalog.GetTaxBfs((int)TaxYear, locAssign.fldZIP.ToInteger(), locAssign.fldCITY, TaxPerson.fldTAXCANTON.ToString()!);
            }
        }
        // If no BFS number is found, BfsData stays null and IsValid fails.
        if (bfs > 0)
        {
            BfsData = GeoDataStorage.FindCityByBfsCH(bfs.ToString());
        }

    }
    public void SetResult(deadlineExtensionData extResult, DateOnly dteDue, DateOnly dteNow)
    {
        // BfsData must be set, as IsValid ensures. Results for another municipality are ignored.
        if (extResult.municipalityId == BfsData!.AdmCode3)
        {
            this.IsSubmit = true;
            this.ExtState= extResult.state;
            if(this.ExtState.IsAnyOf(deadlineExtensionState.valid, deadlineExtensionState.duplicateSVNinTaxPeriod))
            {
                // The due date only ever moves later. dteNow is recorded as the extension date,
                // and the cached bags of both objects are invalidated.
                if (TaxAssign!.fldDUE_DATE == null || TaxAssign.fldDUE_DATE < dteDue)
                {
                    this.IsDirty = true;
                    TaxAssign.fldDUE_DATE = dteDue;
                    TaxAssign.fldEXT_DATE = dteNow;
                    TaxAssign.InvalidateBags();
                    TaxPerson.InvalidateBags();
                }
            }
        }
    }

    public static string GetExtStateMsg(deadlineExtensionState extState)
    {
        // States without a case return null.
        string extMsg = null!;
        switch (extState)
        {
            case deadlineExtensionState.valid:
                extMsg = cMSG_VALID;
                break;
            case deadlineExtensionState.invalidMunicipalityId:
                extMsg = cMSG_INVALID_MUNICIPALITY_ID;
                break;
            case deadlineExtensionState.invalidSVN:
                extMsg = cMSG_INVALID_SVN;
                break;
            case deadlineExtensionState.personNotInZH:
                extMsg = cMSG_SVN_NOT_IN_ZH;
                break;
            case deadlineExtensionState.missingField:
                extMsg = cMSG_MISSING_REQUIRED_FIELD;
                break;
            case deadlineExtensionState.fieldTooLong:
                extMsg = cMSG_FIELD_TOO_LONG;
                break;
            case deadlineExtensionState.duplicateSVNinTaxPeriod:
                extMsg = cMSG_DUPLICATE_SVN_FOR_TAXPERIOD;
                break;
            case deadlineExtensionState.invalidPID:
                extMsg = cMSG_INVALID_PID;
                break;
        }
        return extMsg;
    }

    public static string GetAHVN13(string? ahvN13)
    {
        string result = ahvN13!;
        if(ahvN13?.Length == 13)
        {
            result = $"{ahvN13.Substring(0,3)}.{ahvN13.Substring(3,4)}.{ahvN13.Substring(7,4)}.{ahvN13.Substring(11,2)}";
        }
        return result;
    }

    public static string GetLngCat(ETaxFormCat category)
    {
        string sEnum = nameof(ETaxFormCat);
        var iter = Convert.ToInt32(category);
        // The text is looked up by the enum's type name together with the category's integer
        // value.
        return LngTxtHelper.Current.GetLngTextString(new LngParams(null, Guid.Empty,
                                                                    sEnum, iter));
    }
}
