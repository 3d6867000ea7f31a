/*
 * Looks up the fixed amounts, rates and day counts that the tax calculation needs, and builds
 * per-page code strings for ZH tax forms. GetCommon serves values that do not depend on canton or
 * level. GetCanton serves cantonal values, and only ZH has any. GetFederal serves federal values.
 * The same ETaxConst key can give different numbers from GetCanton and GetFederal, so a caller
 * picks the method by the level it is computing. GetRepVal picks a per-canton number, and
 * GetFrmOcr maps a form enum to a type code, page indexes and an optional auxiliary code before
 * formatting one string per page. All members are static and keep no state, so they can be called
 * in any order.
 */
using System;
using IxmeFen;
using static System.FormattableString;
using System.Diagnostics.Contracts;
using IxmeFen.Defines;
using IxmeFen.TaxDefines;
using IxmeFen.Model;

namespace IxmeFen.WpfTax
{
  /// <summary>
  /// Holds no fields. Every value is hard-coded in a switch, so a new tax year or a new rate means
  /// adding or editing a case here.
  /// </summary>
  public class TaxConstants
  {
    /// <summary>
    /// Returns the value for taxConst. Only Red3aMaxEmpVal, Red3aMaxBizVal and IctSBEProfitPrc read
    /// taxYear. Any key without a case here ends in NotImplementedException. This includes keys
    /// served only by GetCanton or GetFederal, such as JobMaxTravel, so callers must ask the right
    /// method for each key.
    /// </summary>
    public static double GetCommon(
      ETaxConst taxConst,
      int taxYear)
    {
      // Values come at different scales. Some are fractions below 1, such as VATRate 0.35 or
      // RedJobExpMainPrc 0.03, and some are larger numbers such as AssetWriteOffPrc 40.0 or
      // IctSBEMinorNumPrc 50.0, even among keys ending in Prc. A caller must know the scale of
      // each key before multiplying with it.
      switch (taxConst)
      {
        case ETaxConst.MotoDays:
          return 240.0;

        case ETaxConst.TaxYearDays:
          // The tax year counts 360 days (12 months of 30), as TaxHelper.CalculateTaxDays does.
          return 360.0;

        case ETaxConst.EweMainActivity:
          // The main job takes the meal caps in full.
          return 1.0;

        case ETaxConst.CalcDays:
          return 213.3333334;

        case ETaxConst.PrsLegalAge:
          return 18.0;

        case ETaxConst.VATRate:
          return 0.35;

        case ETaxConst.CentRateAuto:
          return 70.0;

        case ETaxConst.CentRateBike:
          return 40.0;

        case ETaxConst.DayRateFoodFull:
          return 15.0;

        case ETaxConst.DayRateFoodPart:
          return 7.5;

        case ETaxConst.DayRateFoodWeek:
          return 15.0;

        case ETaxConst.TotYearFoodFull:
          return 3200.0;

        case ETaxConst.TotYearFoodPart:
          return 1600.0;

        case ETaxConst.TotYearFoodWeek:
          return 3200.0;

        // Both child-care age bounds come back as doubles; whether a bound is inclusive is decided
        // by whoever compares against it.
        case ETaxConst.MinAgeChildCare:
          return 0.0;

        case ETaxConst.MaxAgeChildCare:
          return 14.0;

        case ETaxConst.JobBikeFlat:
          return 700.0;

        case ETaxConst.RedEducationFlatRate:
          return 500.0;

        // The Min, Max and Prc keys are separate lookups. This method clamps nothing itself, so
        // combining floor, cap and rate is left to the caller.
        case ETaxConst.RedJobExpMainMin:
          return 2000.0;

        case ETaxConst.RedJobExpMainMax:
          return 4000.0;

        case ETaxConst.RedJobExpMainPrc:
          return 0.03;

        case ETaxConst.RedJobExpSideMin:
          return 800.0;

        case ETaxConst.RedJobExpSideMax:
          return 2400.0;

        case ETaxConst.RedJobExpSidePrc:
          return 0.2;


        // Year-dependent: 2019 and 2020 give 6826, and 2021 and 2022 give 6883. A year after 2022
        // throws NotImplementedException, so a case must be added before a new year is computed. A
        // year before 2019 leaves the inner switch through break and reaches the 0.0 below.
        case ETaxConst.Red3aMaxEmpVal:
          switch (taxYear)
          {
            case 2019: return 6826.0;
            case 2020: return 6826.0;
            case 2021: return 6883.0;
            case 2022: return 6883.0;
            default:
              if (taxYear > 2022)
                throw new NotImplementedException();
              break;
          }
          // Reached only for years before 2019, which get 0.0 instead of an exception.
          return 0.0;

        // Same year pattern as Red3aMaxEmpVal: 34128 for 2019 and 2020, 34416 for 2021 and 2022, a
        // throw after 2022 and 0.0 before 2019.
        case ETaxConst.Red3aMaxBizVal:
          switch (taxYear)
          {
            case 2019: return 34128.0;
            case 2020: return 34128.0;
            case 2021: return 34416.0;
            case 2022: return 34416.0;
            default:
              if (taxYear > 2022)
                throw new NotImplementedException();
              break;
          }
          // As above, only years before 2019 reach this 0.0.
          return 0.0;

        case ETaxConst.Red3aMaxBizPrc:
          return 0.2;


        case ETaxConst.RedPensionPrc:
          return 0.4;

        case ETaxConst.AwbRedFactor:
          return 0.003;

        case ETaxConst.AwbRedMaximum:
          return 6000.0;

        case ETaxConst.RedMaxEducation:
          return 12000.0;

        case ETaxConst.RedSelfHealthRate:
          return 0.05;

        case ETaxConst.RedMinDonationVal:
          return 100.0;

        case ETaxConst.RedMaxDonationPrc:
          return 0.2;


        case ETaxConst.LiqBuyFictRate:
          return 0.15;

        case ETaxConst.FixDisRateLow:
          return 2500.0;

        case ETaxConst.FixDisRateMid:
          return 5000.0;

        case ETaxConst.FixDisRateHigh:
          return 7500.0;

        case ETaxConst.FixDisRateDeaf:
          return 2500.0;

        case ETaxConst.FixDisRateKidney:
          return 2500.0;

        case ETaxConst.EstCostFlatRate:
          return 0.2;

        case ETaxConst.EstValProfitPrc:
          return 7.05;

        case ETaxConst.AssetWriteOffPrc:
          return 40.0;

        case ETaxConst.IctSBEMinorNumPrc:
          return 50.0;

        case ETaxConst.IctSBEMinorOffPrc:
          return 30.0;


        // This is a percentage and not a fraction. Years before 2011 return 0.0, and years after
        // 2022 keep the last rate.
        case ETaxConst.IctSBEProfitPrc:
          switch (taxYear)
          {
            case 2011: return 8.5;
            case 2012: return 7.5;
            case 2013: return 8.0;
            case 2014: return 7.5;
            // 2015 through 2022 all give 7.0. Because 2021 and 2022 have their own cases, a change
            // for one of those years means editing only that year's line.
            case 2015:
            case 2016:
            case 2017:
            case 2018:
            case 2019:
            case 2020: return 7.0;
            case 2021: return 7.0;
            case 2022: return 7.0;
            default:
              // Unlike the two Red3a tables, years after 2022 here do not throw.
              if (taxYear > 2022)
                return 7.0;
              break;
          }
          return 0.0;

        case ETaxConst.IkaEqtInterestRate:
          return 0.5;


        // The four own-use values rise in equal steps of 240: 240, 480, 720 and 960.
        case ETaxConst.AgrarNaturalOwnInfant:
          return 240.0;

        case ETaxConst.AgrarNaturalOwnChild:
          return 480.0;

        case ETaxConst.AgrarNaturalOwnTeen:
          return 720.0;

        case ETaxConst.AgrarNaturalOwnAdult:
          return 960.0;

        case ETaxConst.AgrarNatural3rd:
          return 6120.0;

        // The message names the method, so a missing key can be traced to GetCommon rather than
        // GetCanton or GetFederal.
        default:
          throw new NotImplementedException("GetCommon");
      }
    }

    /// <summary>
    /// Only canton ZH has values. taxYear matters only for RedQBPRate, TaxRedDividend and
    /// LegIncomeRate. Any other canton, or a ZH key without a case, throws.
    /// </summary>
    public static double GetCanton(
      ETaxConst taxConst,
      int taxYear,
      EAdm1CH canton)
    {
      // The if has no braces and governs only the switch. A ZH key that matches no case falls out
      // of the switch to the same throw as a non-ZH canton, so the caller cannot tell the two
      // failures apart.
      if (canton == EAdm1CH.ZH)
        switch (taxConst)
        {
          case ETaxConst.RedQBPRate:
            // 2019 gives 0.0 and 2020 or later gives 0.5. GetFederal gives 0.4 before 2020 and 0.3
            // from then on, so the number depends on both level and year.
            return taxYear >= 2020 ? 0.5 : 0.0;

          case ETaxConst.JobMaxTravel:
            return 5000.0;

          case ETaxConst.RedDoubleWorkMax:
            return 5900.0;

          // These integer literals are widened to double by the return type, so 5200 comes back as
          // 5200.0.
          case ETaxConst.FixHvpTwoIsPk:
            return 5200;

          case ETaxConst.FixHvpTwoNoPk:
            return 7800;

          case ETaxConst.FixHvpOneIsPk:
            return 2600;

          case ETaxConst.FixHvpOneNoPk:
            return 3900;

          case ETaxConst.FixHvpChild:
            return 1300;

          case ETaxConst.FixHvpSupport:
            return 1300;

          case ETaxConst.RedMaxChildCare:
            return 10100.0;

          case ETaxConst.FixTaxChild:
            return 9000;

          case ETaxConst.FixTaxSupport:
            return 2700;


          // The year test runs the other way from RedQBPRate: 2019 and earlier give 0.5, and 2020
          // or later give 0.0.
          case ETaxConst.TaxRedDividend:
            return taxYear <= 2019 ? 0.5 : 0.0;

          case ETaxConst.FixTaxPrsSingle:
            return 24.0;

          case ETaxConst.FixTaxPrsMarried:
            return 48.0;

          // 2020 or earlier gives 8.0 and 2021 or later gives 7.0, while GetFederal's
          // LegIncomeRate stays at 8.5 for every year.
          case ETaxConst.LegIncomeRate:
            return taxYear <= 2020 ? 8.0 : 7.0;

          case ETaxConst.LegAssetRate:
            return 0.75;

          case ETaxConst.CantonFixRate:
            return 100.0;

          // The cantonal level splits this limit by marital status into two keys, while GetFederal
          // has a single RedPolMaxVal. Asking GetCanton for RedPolMaxVal therefore throws.
          case ETaxConst.RedPolMaxValSingle:
            return 10000.0;

          case ETaxConst.RedPolMaxValMarried:
            return 20000.0;
        }
      throw new NotImplementedException("GetCanton");
    }

    /// <summary>
    /// Takes no canton, and only RedQBPRate reads taxYear. Keys shared with GetCanton, such as
    /// JobMaxTravel (3000 here, 5000 for ZH), return the federal number. RedDoubleWorkMin,
    /// FixTaxPartner, TaxDeduction and RedPolMaxVal have a case only in this method.
    /// </summary>
    public static double GetFederal(ETaxConst taxConst, int taxYear)
    {
      switch (taxConst)
      {
        case ETaxConst.RedQBPRate:
          return taxYear >= 2020 ? 0.3 : 0.4;

        case ETaxConst.JobMaxTravel:
          return 3000.0;

        case ETaxConst.RedDoubleWorkMin:
          return 8100.0;

        case ETaxConst.RedDoubleWorkMax:
          return 13400.0;

        case ETaxConst.FixHvpTwoIsPk:
          return 3500;

        case ETaxConst.FixHvpTwoNoPk:
          return 5250;

        case ETaxConst.FixHvpOneIsPk:
          return 1700;

        case ETaxConst.FixHvpOneNoPk:
          return 2550;

        case ETaxConst.FixHvpChild:
          return 700;

        case ETaxConst.FixHvpSupport:
          return 700;

        // Same 10100 as the ZH value in GetCanton, but the two are separate cases, so a change at
        // one level does not carry over to the other.
        case ETaxConst.RedMaxChildCare:
          return 10100.0;

        case ETaxConst.FixTaxChild:
          return 6500;

        case ETaxConst.FixTaxSupport:
          return 6500;

        case ETaxConst.FixTaxPartner:
          return 2600.0;

        case ETaxConst.TaxDeduction:
          return 251.0;

        case ETaxConst.LegIncomeRate:
          return 8.5;

        case ETaxConst.RedPolMaxVal:
          return 10100.0;

        default:
          throw new NotImplementedException("GetFederal");
      }
    }

    /// <summary>
    /// The farming flag is checked first and bypasses the canton table entirely. taxYear is read
    /// only for BL outside farming.
    /// </summary>
    public static double GetRepVal(
      int taxYear,
      EAdm1CH canton,
      bool isFarming)
    {
      double repVal;

      if (isFarming)
      {
        // In farming, UR is the only exception with 80; farming in any other canton gives 100
        // whatever the year.
        repVal = canton == EAdm1CH.UR ? 80.0 : 100.0;
      }
      else
      {
        switch (canton)
        {
          case EAdm1CH.AG: repVal = 130.0; break;
          case EAdm1CH.AR: repVal = 145.0; break;
          case EAdm1CH.AI: repVal = 100.0; break;
          // BL example: taxYear 2019 gives 155, and 2020 or later gives 125.
          case EAdm1CH.BL: repVal = taxYear < 2020 ? 155.0 : 125.0; break;
          case EAdm1CH.BS: repVal = 385.0; break;
          case EAdm1CH.BE: repVal = 140.0; break;
          case EAdm1CH.FR: repVal = 155.0; break;
          case EAdm1CH.GE: repVal = 145.0; break;
          case EAdm1CH.GL: repVal = 115.0; break;
          case EAdm1CH.GR: repVal = 140.0; break;
          case EAdm1CH.JU: repVal = 130.0; break;
          case EAdm1CH.LU: repVal = 115.0; break;
          case EAdm1CH.NE: repVal = 135.0; break;
          case EAdm1CH.NW: repVal = 140.0; break;
          case EAdm1CH.OW: repVal = 195.0; break;
          case EAdm1CH.SG: repVal = 100.0; break;
          case EAdm1CH.SH: repVal = 140.0; break;
          case EAdm1CH.SO: repVal = 335.0; break;
          case EAdm1CH.SZ: repVal = 125.0; break;
          case EAdm1CH.TG: repVal = 120.0; break;
          case EAdm1CH.TI: repVal = 155.0; break;
          case EAdm1CH.UR: repVal = 110.0; break;
          case EAdm1CH.VS: repVal = 110.0; break;
          case EAdm1CH.VD: repVal = 170.0; break;
          case EAdm1CH.ZG: repVal = 115.0; break;
          case EAdm1CH.ZH: repVal = 115.0; break;
          // Any EAdm1CH value without a case gets 100, the same number as AI and SG.
          default: repVal = 100.0; break;
        }
      }
      return repVal;
    }

    /// <summary>
    /// Returns one string per page, and pageCount sets the array length; a negative pageCount makes
    /// the allocation throw. Only ZH fills the entries. For ZH, every entry gets a code when
    /// typeCode passes IsUsed and string.Empty otherwise.
    /// </summary>
    public static string[] GetFrmOcr(
      int taxYear,
      EAdm1CH taxCanton,
      object taxForm,
      int pageCount,
      bool isInterimForm)
    {
      // Allocated before the canton check, so a call for any other canton returns pageCount null
      // entries rather than empty strings. Callers must handle both null and empty results.
      string[] frmOcr = new string[pageCount];
      if (taxCanton == EAdm1CH.ZH)
      {
        // The form switch fills these three locals. typeCode names the form group. auxCode is set
        // only in cases whose typeCode is 491. pIndexArray gives the page index for each page
        // position; when it stays null, pages are numbered from 1 to pageCount instead.
        string typeCode = null;
        string auxCode = null;
        int[] pIndexArray = null;

        // The numeric value of the ZH enum member goes into every code, so renumbering EAdm1CH
        // would change every produced string.
        var zhKey = (int)taxCanton;
        // taxForm is an object so that either ZH form enum can be passed. A boxed EFrmZHN or
        // EFrmZHL is matched by type, and any other type or a null matches no case, leaving
        // typeCode null.
        switch (taxForm)
        {
          case EFrmZHN tf:
            {
              switch (tf)
              {
                // Cases that set no pIndexArray, such as SteQBP, number their pages from 01
                // upward, so one form value covers any page count.
                case EFrmZHN.SteQBP: typeCode = "702"; break;

                // The four SteHF forms share type 010 and differ only in their fixed page index,
                // 01 to 04. With a one-element array, a pageCount above 1 reads past the array and
                // throws IndexOutOfRangeException.
                case EFrmZHN.SteHFP: typeCode = "010"; pIndexArray = new[] { 1 }; break;
                case EFrmZHN.SteHFE: typeCode = "010"; pIndexArray = new[] { 2 }; break;
                case EFrmZHN.SteHFA: typeCode = "010"; pIndexArray = new[] { 3 }; break;
                case EFrmZHN.SteHFV: typeCode = "010"; pIndexArray = new[] { 4 }; break;

                case EFrmZHN.SteWVT: typeCode = "100"; pIndexArray = new[] { 1 }; break;
                case EFrmZHN.SteWVL: typeCode = "100"; pIndexArray = new[] { 2 }; break;

                case EFrmZHN.SteWV1: typeCode = "101"; pIndexArray = new[] { 1 }; break;
                case EFrmZHN.SteWV2: typeCode = "101"; pIndexArray = new[] { 2 }; break;
                case EFrmZHN.SteWV3: typeCode = "101"; pIndexArray = new[] { 3 }; break;
                case EFrmZHN.SteWV4: typeCode = "101"; pIndexArray = new[] { 4 }; break;
                case EFrmZHN.SteWV5: typeCode = "101"; pIndexArray = new[] { 5 }; break;
                case EFrmZHN.SteWV6: typeCode = "101"; pIndexArray = new[] { 6 }; break;
                case EFrmZHN.SteWV7: typeCode = "101"; pIndexArray = new[] { 7 }; break;
                case EFrmZHN.SteWV8: typeCode = "101"; pIndexArray = new[] { 8 }; break;
                case EFrmZHN.SteWV9: typeCode = "101"; pIndexArray = new[] { 9 }; break;
                case EFrmZHN.SteWV10: typeCode = "101"; pIndexArray = new[] { 10 }; break;
                case EFrmZHN.SteWV11: typeCode = "101"; pIndexArray = new[] { 11 }; break;
                case EFrmZHN.SteWV12: typeCode = "101"; pIndexArray = new[] { 12 }; break;

                case EFrmZHN.SteHBA1: typeCode = "106"; break;
                case EFrmZHN.SteHBA2: typeCode = "107"; break;

                // All five SteESV forms produce the same code (110, index 1), and all five SteESR
                // forms produce another (110, index 2). SteEE0 and SteEC0 below also yield these
                // two codes, so the result does not tell these forms apart.
                case EFrmZHN.SteESV1: typeCode = "110"; pIndexArray = new[] { 1 }; break;
                case EFrmZHN.SteESV2: typeCode = "110"; pIndexArray = new[] { 1 }; break;
                case EFrmZHN.SteESV3: typeCode = "110"; pIndexArray = new[] { 1 }; break;
                case EFrmZHN.SteESV4: typeCode = "110"; pIndexArray = new[] { 1 }; break;
                case EFrmZHN.SteESV5: typeCode = "110"; pIndexArray = new[] { 1 }; break;
                case EFrmZHN.SteESR1: typeCode = "110"; pIndexArray = new[] { 2 }; break;
                case EFrmZHN.SteESR2: typeCode = "110"; pIndexArray = new[] { 2 }; break;
                case EFrmZHN.SteESR3: typeCode = "110"; pIndexArray = new[] { 2 }; break;
                case EFrmZHN.SteESR4: typeCode = "110"; pIndexArray = new[] { 2 }; break;
                case EFrmZHN.SteESR5: typeCode = "110"; pIndexArray = new[] { 2 }; break;

                case EFrmZHN.SteHVP: typeCode = "163"; break;
                case EFrmZHN.SteWBK: typeCode = "164"; break;
                case EFrmZHN.SteHKK: typeCode = "180"; break;
                case EFrmZHN.SteHKB: typeCode = "182"; break;

                case EFrmZHN.SteSVZ1: typeCode = "200"; pIndexArray = new[] { 1 }; break;
                case EFrmZHN.SteSVZ2: typeCode = "200"; pIndexArray = new[] { 2 }; break;
                case EFrmZHN.SteSVZ3: typeCode = "200"; pIndexArray = new[] { 3 }; break;

                case EFrmZHN.SteEE0: typeCode = "110"; pIndexArray = new[] { 1 }; break;
                case EFrmZHN.SteEC0: typeCode = "110"; pIndexArray = new[] { 2 }; break;

                // DetLC0 uses auxCode 110 with index 1, while DetLC1 to DetLC30 use auxCode 114
                // with an index equal to their number. DetLC0 and DetLC1 therefore differ only in
                // auxCode.
                case EFrmZHN.DetLC0: typeCode = "491"; auxCode = "110"; pIndexArray = new[] { 1 }; break;
                case EFrmZHN.DetLC1: typeCode = "491"; auxCode = "114"; pIndexArray = new[] { 1 }; break;
                case EFrmZHN.DetLC2: typeCode = "491"; auxCode = "114"; pIndexArray = new[] { 2 }; break;
                case EFrmZHN.DetLC3: typeCode = "491"; auxCode = "114"; pIndexArray = new[] { 3 }; break;
                case EFrmZHN.DetLC4: typeCode = "491"; auxCode = "114"; pIndexArray = new[] { 4 }; break;
                case EFrmZHN.DetLC5: typeCode = "491"; auxCode = "114"; pIndexArray = new[] { 5 }; break;
                case EFrmZHN.DetLC6: typeCode = "491"; auxCode = "114"; pIndexArray = new[] { 6 }; break;
                case EFrmZHN.DetLC7: typeCode = "491"; auxCode = "114"; pIndexArray = new[] { 7 }; break;
                case EFrmZHN.DetLC8: typeCode = "491"; auxCode = "114"; pIndexArray = new[] { 8 }; break;
                case EFrmZHN.DetLC9: typeCode = "491"; auxCode = "114"; pIndexArray = new[] { 9 }; break;
                case EFrmZHN.DetLC10: typeCode = "491"; auxCode = "114"; pIndexArray = new[] { 10 }; break;
                case EFrmZHN.DetLC11: typeCode = "491"; auxCode = "114"; pIndexArray = new[] { 11 }; break;
                case EFrmZHN.DetLC12: typeCode = "491"; auxCode = "114"; pIndexArray = new[] { 12 }; break;
                case EFrmZHN.DetLC13: typeCode = "491"; auxCode = "114"; pIndexArray = new[] { 13 }; break;
                case EFrmZHN.DetLC14: typeCode = "491"; auxCode = "114"; pIndexArray = new[] { 14 }; break;
                case EFrmZHN.DetLC15: typeCode = "491"; auxCode = "114"; pIndexArray = new[] { 15 }; break;
                case EFrmZHN.DetLC16: typeCode = "491"; auxCode = "114"; pIndexArray = new[] { 16 }; break;
                case EFrmZHN.DetLC17: typeCode = "491"; auxCode = "114"; pIndexArray = new[] { 17 }; break;
                case EFrmZHN.DetLC18: typeCode = "491"; auxCode = "114"; pIndexArray = new[] { 18 }; break;
                case EFrmZHN.DetLC19: typeCode = "491"; auxCode = "114"; pIndexArray = new[] { 19 }; break;
                case EFrmZHN.DetLC20: typeCode = "491"; auxCode = "114"; pIndexArray = new[] { 20 }; break;
                case EFrmZHN.DetLC21: typeCode = "491"; auxCode = "114"; pIndexArray = new[] { 21 }; break;
                case EFrmZHN.DetLC22: typeCode = "491"; auxCode = "114"; pIndexArray = new[] { 22 }; break;
                case EFrmZHN.DetLC23: typeCode = "491"; auxCode = "114"; pIndexArray = new[] { 23 }; break;
                case EFrmZHN.DetLC24: typeCode = "491"; auxCode = "114"; pIndexArray = new[] { 24 }; break;
                case EFrmZHN.DetLC25: typeCode = "491"; auxCode = "114"; pIndexArray = new[] { 25 }; break;
                case EFrmZHN.DetLC26: typeCode = "491"; auxCode = "114"; pIndexArray = new[] { 26 }; break;
                case EFrmZHN.DetLC27: typeCode = "491"; auxCode = "114"; pIndexArray = new[] { 27 }; break;
                case EFrmZHN.DetLC28: typeCode = "491"; auxCode = "114"; pIndexArray = new[] { 28 }; break;
                case EFrmZHN.DetLC29: typeCode = "491"; auxCode = "114"; pIndexArray = new[] { 29 }; break;
                case EFrmZHN.DetLC30: typeCode = "491"; auxCode = "114"; pIndexArray = new[] { 30 }; break;

                case EFrmZHN.SteBB: typeCode = "401"; break;
                case EFrmZHN.SteBG: typeCode = "402"; break;

                // SteDAT lists index 1 twice, so it covers two pages that both get 01; the other
                // SteDA forms cover one page each, indexes 02 to 05.
                case EFrmZHN.SteDAT: typeCode = "430"; pIndexArray = new[] { 1, 1 }; break;
                case EFrmZHN.SteDAL: typeCode = "430"; pIndexArray = new[] { 2 }; break;
                case EFrmZHN.SteDA1: typeCode = "430"; pIndexArray = new[] { 3 }; break;
                case EFrmZHN.SteDA2: typeCode = "430"; pIndexArray = new[] { 4 }; break;
                case EFrmZHN.SteDA3: typeCode = "430"; pIndexArray = new[] { 5 }; break;

                // Under auxCode 010 the indexes run as one unique sequence, from 1 for DetERP1 to
                // 94 for DetAMC, with SteCPY at 89 and SteIKA1 at 90 to 93. A new form here needs
                // an index that no other case under 010 uses.
                case EFrmZHN.DetERP1: typeCode = "491"; auxCode = "010"; pIndexArray = new[] { 1 }; break;
                case EFrmZHN.DetERP2: typeCode = "491"; auxCode = "010"; pIndexArray = new[] { 2 }; break;
                case EFrmZHN.DetEKA: typeCode = "491"; auxCode = "010"; pIndexArray = new[] { 3 }; break;
                case EFrmZHN.DetARL: typeCode = "491"; auxCode = "010"; pIndexArray = new[] { 4 }; break;
                case EFrmZHN.DetAVS1: typeCode = "491"; auxCode = "010"; pIndexArray = new[] { 5 }; break;
                case EFrmZHN.DetAVS2: typeCode = "491"; auxCode = "010"; pIndexArray = new[] { 6 }; break;
                case EFrmZHN.DetAVW: typeCode = "491"; auxCode = "010"; pIndexArray = new[] { 7 }; break;
                case EFrmZHN.DetAPP: typeCode = "491"; auxCode = "010"; pIndexArray = new[] { 8 }; break;
                case EFrmZHN.DetAGZ: typeCode = "491"; auxCode = "010"; pIndexArray = new[] { 9 }; break;
                case EFrmZHN.DetMEK: typeCode = "491"; auxCode = "010"; pIndexArray = new[] { 10 }; break;
                case EFrmZHN.DetFENLEVEL: typeCode = "491"; auxCode = "010"; pIndexArray = new[] { 11 }; break;
                case EFrmZHN.DetVBM: typeCode = "491"; auxCode = "010"; pIndexArray = new[] { 12 }; break;
                case EFrmZHN.DetVLV: typeCode = "491"; auxCode = "010"; pIndexArray = new[] { 13 }; break;
                case EFrmZHN.DetVFZ: typeCode = "491"; auxCode = "010"; pIndexArray = new[] { 14 }; break;
                case EFrmZHN.DetVKL: typeCode = "491"; auxCode = "010"; pIndexArray = new[] { 15 }; break;
                case EFrmZHN.DetOWN: typeCode = "491"; auxCode = "010"; pIndexArray = new[] { 16 }; break;
                case EFrmZHN.DetINF: typeCode = "491"; auxCode = "010"; pIndexArray = new[] { 17 }; break;
                case EFrmZHN.DetPDT: typeCode = "491"; auxCode = "010"; pIndexArray = new[] { 18 }; break;
                case EFrmZHN.DetPDX01: typeCode = "491"; auxCode = "010"; pIndexArray = new[] { 19 }; break;
                case EFrmZHN.DetPDX02: typeCode = "491"; auxCode = "010"; pIndexArray = new[] { 20 }; break;
                case EFrmZHN.DetPDX03: typeCode = "491"; auxCode = "010"; pIndexArray = new[] { 21 }; break;
                case EFrmZHN.DetPDX04: typeCode = "491"; auxCode = "010"; pIndexArray = new[] { 22 }; break;
                case EFrmZHN.DetPDX05: typeCode = "491"; auxCode = "010"; pIndexArray = new[] { 23 }; break;
                case EFrmZHN.DetPDX06: typeCode = "491"; auxCode = "010"; pIndexArray = new[] { 24 }; break;
                case EFrmZHN.DetPDX07: typeCode = "491"; auxCode = "010"; pIndexArray = new[] { 25 }; break;
                case EFrmZHN.DetPDX08: typeCode = "491"; auxCode = "010"; pIndexArray = new[] { 26 }; break;
                case EFrmZHN.DetPDX09: typeCode = "491"; auxCode = "010"; pIndexArray = new[] { 27 }; break;
                case EFrmZHN.DetPDX10: typeCode = "491"; auxCode = "010"; pIndexArray = new[] { 28 }; break;
                case EFrmZHN.DetPDX11: typeCode = "491"; auxCode = "010"; pIndexArray = new[] { 29 }; break;
                case EFrmZHN.DetPDX12: typeCode = "491"; auxCode = "010"; pIndexArray = new[] { 30 }; break;
                case EFrmZHN.DetJOB11: typeCode = "491"; auxCode = "010"; pIndexArray = new[] { 31 }; break;
                case EFrmZHN.DetJOB12: typeCode = "491"; auxCode = "010"; pIndexArray = new[] { 32 }; break;
                case EFrmZHN.DetJOB21: typeCode = "491"; auxCode = "010"; pIndexArray = new[] { 33 }; break;
                case EFrmZHN.DetJOB22: typeCode = "491"; auxCode = "010"; pIndexArray = new[] { 34 }; break;
                case EFrmZHN.DetWEEK11: typeCode = "491"; auxCode = "010"; pIndexArray = new[] { 35 }; break;
                case EFrmZHN.DetWEEK12: typeCode = "491"; auxCode = "010"; pIndexArray = new[] { 36 }; break;
                case EFrmZHN.DetWEEK21: typeCode = "491"; auxCode = "010"; pIndexArray = new[] { 37 }; break;
                case EFrmZHN.DetWEEK22: typeCode = "491"; auxCode = "010"; pIndexArray = new[] { 38 }; break;
                case EFrmZHN.DetSIDE1: typeCode = "491"; auxCode = "010"; pIndexArray = new[] { 39 }; break;
                case EFrmZHN.DetSIDE2: typeCode = "491"; auxCode = "010"; pIndexArray = new[] { 40 }; break;
                case EFrmZHN.DetMC101: typeCode = "491"; auxCode = "010"; pIndexArray = new[] { 41 }; break;
                case EFrmZHN.DetMC102: typeCode = "491"; auxCode = "010"; pIndexArray = new[] { 42 }; break;
                case EFrmZHN.DetMC103: typeCode = "491"; auxCode = "010"; pIndexArray = new[] { 43 }; break;
                case EFrmZHN.DetMC104: typeCode = "491"; auxCode = "010"; pIndexArray = new[] { 44 }; break;
                case EFrmZHN.DetMC105: typeCode = "491"; auxCode = "010"; pIndexArray = new[] { 45 }; break;
                case EFrmZHN.DetMC106: typeCode = "491"; auxCode = "010"; pIndexArray = new[] { 46 }; break;
                case EFrmZHN.DetMC107: typeCode = "491"; auxCode = "010"; pIndexArray = new[] { 47 }; break;
                case EFrmZHN.DetMC108: typeCode = "491"; auxCode = "010"; pIndexArray = new[] { 48 }; break;
                case EFrmZHN.DetMC109: typeCode = "491"; auxCode = "010"; pIndexArray = new[] { 49 }; break;
                case EFrmZHN.DetMC110: typeCode = "491"; auxCode = "010"; pIndexArray = new[] { 50 }; break;
                case EFrmZHN.DetMC111: typeCode = "491"; auxCode = "010"; pIndexArray = new[] { 51 }; break;
                case EFrmZHN.DetMC112: typeCode = "491"; auxCode = "010"; pIndexArray = new[] { 52 }; break;
                case EFrmZHN.DetMC201: typeCode = "491"; auxCode = "010"; pIndexArray = new[] { 53 }; break;
                case EFrmZHN.DetMC202: typeCode = "491"; auxCode = "010"; pIndexArray = new[] { 54 }; break;
                case EFrmZHN.DetMC203: typeCode = "491"; auxCode = "010"; pIndexArray = new[] { 55 }; break;
                case EFrmZHN.DetMC204: typeCode = "491"; auxCode = "010"; pIndexArray = new[] { 56 }; break;
                case EFrmZHN.DetMC205: typeCode = "491"; auxCode = "010"; pIndexArray = new[] { 57 }; break;
                case EFrmZHN.DetMC206: typeCode = "491"; auxCode = "010"; pIndexArray = new[] { 58 }; break;
                case EFrmZHN.DetMC207: typeCode = "491"; auxCode = "010"; pIndexArray = new[] { 59 }; break;
                case EFrmZHN.DetMC208: typeCode = "491"; auxCode = "010"; pIndexArray = new[] { 60 }; break;
                case EFrmZHN.DetMC209: typeCode = "491"; auxCode = "010"; pIndexArray = new[] { 61 }; break;
                case EFrmZHN.DetMC210: typeCode = "491"; auxCode = "010"; pIndexArray = new[] { 62 }; break;
                case EFrmZHN.DetMC211: typeCode = "491"; auxCode = "010"; pIndexArray = new[] { 63 }; break;
                case EFrmZHN.DetMC212: typeCode = "491"; auxCode = "010"; pIndexArray = new[] { 64 }; break;
                case EFrmZHN.DetSC101: typeCode = "491"; auxCode = "010"; pIndexArray = new[] { 65 }; break;
                case EFrmZHN.DetSC102: typeCode = "491"; auxCode = "010"; pIndexArray = new[] { 66 }; break;
                case EFrmZHN.DetSC103: typeCode = "491"; auxCode = "010"; pIndexArray = new[] { 67 }; break;
                case EFrmZHN.DetSC104: typeCode = "491"; auxCode = "010"; pIndexArray = new[] { 68 }; break;
                case EFrmZHN.DetSC105: typeCode = "491"; auxCode = "010"; pIndexArray = new[] { 69 }; break;
                case EFrmZHN.DetSC106: typeCode = "491"; auxCode = "010"; pIndexArray = new[] { 70 }; break;
                case EFrmZHN.DetSC107: typeCode = "491"; auxCode = "010"; pIndexArray = new[] { 71 }; break;
                case EFrmZHN.DetSC108: typeCode = "491"; auxCode = "010"; pIndexArray = new[] { 72 }; break;
                case EFrmZHN.DetSC109: typeCode = "491"; auxCode = "010"; pIndexArray = new[] { 73 }; break;
                case EFrmZHN.DetSC110: typeCode = "491"; auxCode = "010"; pIndexArray = new[] { 74 }; break;
                case EFrmZHN.DetSC111: typeCode = "491"; auxCode = "010"; pIndexArray = new[] { 75 }; break;
                case EFrmZHN.DetSC112: typeCode = "491"; auxCode = "010"; pIndexArray = new[] { 76 }; break;
                case EFrmZHN.DetSC201: typeCode = "491"; auxCode = "010"; pIndexArray = new[] { 77 }; break;
                case EFrmZHN.DetSC202: typeCode = "491"; auxCode = "010"; pIndexArray = new[] { 78 }; break;
                case EFrmZHN.DetSC203: typeCode = "491"; auxCode = "010"; pIndexArray = new[] { 79 }; break;
                case EFrmZHN.DetSC204: typeCode = "491"; auxCode = "010"; pIndexArray = new[] { 80 }; break;
                case EFrmZHN.DetSC205: typeCode = "491"; auxCode = "010"; pIndexArray = new[] { 81 }; break;
                case EFrmZHN.DetSC206: typeCode = "491"; auxCode = "010"; pIndexArray = new[] { 82 }; break;
                case EFrmZHN.DetSC207: typeCode = "491"; auxCode = "010"; pIndexArray = new[] { 83 }; break;
                case EFrmZHN.DetSC208: typeCode = "491"; auxCode = "010"; pIndexArray = new[] { 84 }; break;
                case EFrmZHN.DetSC209: typeCode = "491"; auxCode = "010"; pIndexArray = new[] { 85 }; break;
                case EFrmZHN.DetSC210: typeCode = "491"; auxCode = "010"; pIndexArray = new[] { 86 }; break;
                case EFrmZHN.DetSC211: typeCode = "491"; auxCode = "010"; pIndexArray = new[] { 87 }; break;
                case EFrmZHN.DetSC212: typeCode = "491"; auxCode = "010"; pIndexArray = new[] { 88 }; break;
                case EFrmZHN.SteCPY: typeCode = "491"; auxCode = "010"; pIndexArray = new[] { 89 }; break;

                // SteIKA1 spans four pages with indexes 90, 91, 92 and 93, so it accepts a
                // pageCount of up to 4.
                case EFrmZHN.SteIKA1: typeCode = "491"; auxCode = "010"; pIndexArray = new[] { 90, 91, 92, 93 }; break;

                case EFrmZHN.DetAMC: typeCode = "491"; auxCode = "010"; pIndexArray = new[] { 94 }; break;

                // HAU and MSE use their own index run, 1 to 4, under auxCode 328.
                case EFrmZHN.DetHAU1: typeCode = "491"; auxCode = "328"; pIndexArray = new[] { 1 }; break;
                case EFrmZHN.DetHAU2: typeCode = "491"; auxCode = "328"; pIndexArray = new[] { 2 }; break;

                case EFrmZHN.DetMSE1: typeCode = "491"; auxCode = "328"; pIndexArray = new[] { 3 }; break;
                case EFrmZHN.DetMSE2: typeCode = "491"; auxCode = "328"; pIndexArray = new[] { 4 }; break;

                // Relational patterns cover blocks of form values by their negative numbers
                // instead of naming each one. For example, -1330 to -1301 is thirty values that
                // all get type 114 with index 01. A switch takes the first matching case, so a
                // value that is also named above would take its named case.
                case >= (EFrmZHN)(-1330) and <= (EFrmZHN)(-1301): typeCode = "114"; pIndexArray = new[] { 1 }; break;
                case >= (EFrmZHN)(-1430) and <= (EFrmZHN)(-1401): typeCode = "114"; pIndexArray = new[] { 2 }; break;
                case >= (EFrmZHN)(-164) and <= (EFrmZHN)(-163): typeCode = "322"; pIndexArray = new[] { 1 }; break;
                case >= (EFrmZHN)(-169) and <= (EFrmZHN)(-168): typeCode = "322"; pIndexArray = new[] { 2 }; break;
                // These last ranges set no pIndexArray, so their pages count up from 01.
                case >= (EFrmZHN)(-177) and <= (EFrmZHN)(-176): typeCode = "323"; break;
                case >= (EFrmZHN)(-157) and <= (EFrmZHN)(-156): typeCode = "328"; break;
                case >= (EFrmZHN)(-147) and <= (EFrmZHN)(-146): typeCode = "329"; break;
                case >= (EFrmZHN)(-1197) and <= (EFrmZHN)(-1196): typeCode = "703"; break;
              }
              break;
            }

          // EFrmZHL forms map to the 5xx group of type codes plus 012. Because the match is on
          // type first, the same underlying number can give different codes in the two enums.
          case EFrmZHL tf:
            {
              switch (tf)
              {
                case EFrmZHL.SteHSF: typeCode = "500"; pIndexArray = new[] { 1 }; break;
                case EFrmZHL.SteHSE: typeCode = "500"; pIndexArray = new[] { 2 }; break;
                case EFrmZHL.SteHSK: typeCode = "500"; pIndexArray = new[] { 3 }; break;
                case EFrmZHL.SteHSR: typeCode = "500"; pIndexArray = new[] { 4 }; break;

                case EFrmZHL.SteHVS: typeCode = "510"; break;
                case EFrmZHL.SteIKA: typeCode = "520"; break;
                case EFrmZHL.SteHWA: typeCode = "531"; break;
                case EFrmZHL.SteHVL: typeCode = "535"; break;
                case EFrmZHL.SteHVR: typeCode = "012"; break;

                case EFrmZHL.SteBK1: typeCode = "570"; pIndexArray = new[] { 1 }; break;
                case EFrmZHL.SteBK2: typeCode = "570"; pIndexArray = new[] { 2 }; break;
                case EFrmZHL.SteBK3: typeCode = "570"; pIndexArray = new[] { 3 }; break;
                case EFrmZHL.SteBK4: typeCode = "570"; pIndexArray = new[] { 4 }; break;
                case EFrmZHL.SteBK5: typeCode = "570"; pIndexArray = new[] { 5 }; break;
                case EFrmZHL.SteBK6: typeCode = "570"; pIndexArray = new[] { 6 }; break;

                case EFrmZHL.SteFBT: typeCode = "551"; break;
                case EFrmZHL.SteFHI: typeCode = "555"; break;

                case EFrmZHL.SteFD3: typeCode = "560"; pIndexArray = new[] { 1 }; break;
                case EFrmZHL.SteFD4: typeCode = "560"; pIndexArray = new[] { 2 }; break;

                case EFrmZHL.StePB1: typeCode = "590"; pIndexArray = new[] { 1 }; break;
                case EFrmZHL.StePB2: typeCode = "590"; pIndexArray = new[] { 2 }; break;

                // The range -164 to -163 here gives type 530, while the same numbers in EFrmZHN
                // give 322.
                case >= (EFrmZHL)(-164) and <= (EFrmZHL)(-163): typeCode = "530"; pIndexArray = new[] { 1 }; break;
                case >= (EFrmZHL)(-174) and <= (EFrmZHL)(-173): typeCode = "530"; pIndexArray = new[] { 2 }; break;
              }
              break;
            }
        }

        // IsUsed decides between real codes and empty strings for all pages at once.
        if (typeCode.IsUsed())
        {
          // The digit after the type code is 1 when isInterimForm is set, otherwise 6.
          var frmNum = isInterimForm ? "1" : "6";

          // Invariant formats with the invariant culture, so the digits do not depend on the
          // user's locale. The year part is taxYear - 2000 without padding, so 2021 adds 21, but
          // 2009 would add only 9 and shift every later position by one.
          var baseChunk = Invariant($"{typeCode}{frmNum}{taxYear - 2000}{zhKey}");
          // A null auxCode is inserted as an empty string by interpolation, so forms without one
          // end in just 771.
          var endChunk = Invariant($"771{auxCode}");

          // With pIndexArray null, the page part is idx + 1 written with two digits, so page 1
          // gives 01 and page 12 gives 12. Otherwise entry idx of the array is used, so pageCount
          // must not exceed its length. For example, SteHFE in 2021, not interim, one page, joins
          // 010, 6, 21, the ZH number, 02 and 771.
          if (pIndexArray == null)
            for (var idx = 0; idx < pageCount; ++idx)
              frmOcr[idx] = Invariant($"{baseChunk}{idx + 1:00}{endChunk}");
          else
            for (var idx = 0; idx < pageCount; ++idx)
              frmOcr[idx] = Invariant($"{baseChunk}{pIndexArray[idx]:00}{endChunk}");
        }
        else
          for (var idx = 0; idx < pageCount; ++idx)
            frmOcr[idx] = string.Empty;
      }

      // The array always has pageCount entries, whichever branch ran.
      return frmOcr;
    }
  }
}
