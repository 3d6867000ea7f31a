#pragma warning disable CS1591

using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

using IxmeFen.Defines;
using IxmeFen.Value;
using IxmeFen.List;
using IxmeFen.WpfTax;

namespace IxmeFen.WuiTaxation
{
  /// <summary>
  /// Table calculation holding the column definitions of the ICT tax lines
  /// </summary>
  public class TCalc_ZHN_ICT : TblCalc<TLine_CHN_ICT>
  {
    #region Columns Definitions

    /// <summary>
    /// Shared by all instances of the class and keyed by the column enum cast to int, so any lookup
    /// must use that same int value of ECol_CHN_ICT. Being internal and static, it can be read or
    /// changed by other code in the same assembly, and such a change is seen by every reader of
    /// this one dictionary.
    /// </summary>
    internal static DictIntOf<TblMeta> s_DictColMeta;

    /// <summary>
    /// The runtime runs a static constructor at most once, even when several threads reach the type
    /// at the same time. If any MapValue call below throws, the type fails to initialise and every
    /// later use of TCalc_ZHN_ICT throws TypeInitializationException.
    /// </summary>
    static TCalc_ZHN_ICT()
    {
      // A fresh dictionary is assigned before any mapping, and every MapValue call below writes
      // into this one object.
      s_DictColMeta = new DictIntOf<TblMeta>();

      // Each entry has the same shape: the column id cast to int, then a TblMeta built from the
      // .NET type of the cell value, a set of ECellFmts flags joined with |, and 0, then false as
      // the last MapValue argument. KeyInput, KeyType and KeyCode are typed as enums from
      // TaxDefines, so their cells hold enum members rather than free text, and KeyInput and
      // KeyCode both combine CENTERED with LOCKED.
      s_DictColMeta.MapValue((int)TaxDefines.ECol_CHN_ICT.KeyInput, new TblMeta(typeof(TaxDefines.ETaxValorInput), (ECellFmts.CENTERED | ECellFmts.LOCKED), 0), false);
      s_DictColMeta.MapValue((int)TaxDefines.ECol_CHN_ICT.KeyType, new TblMeta(typeof(TaxDefines.EItmType_ZHN_ICT), (ECellFmts.NONE), 0), false);
      s_DictColMeta.MapValue((int)TaxDefines.ECol_CHN_ICT.KeyCode, new TblMeta(typeof(TaxDefines.EValType_ZHN_ICT), (ECellFmts.CENTERED | ECellFmts.LOCKED), 0), false);
      s_DictColMeta.MapValue((int)TaxDefines.ECol_CHN_ICT.KeyBizForm, new TblMeta(typeof(TaxDefines.EBizForm_ZHN_ICT), (ECellFmts.CENTERED), 0), false);
      // The three flag columns IsOverwrite, IsSavings and IsExternal share the same ValBool type
      // and the NONE format, so they differ only in their column key.
      s_DictColMeta.MapValue((int)TaxDefines.ECol_CHN_ICT.IsOverwrite, new TblMeta(typeof(ValBool), (ECellFmts.NONE), 0), false);
      s_DictColMeta.MapValue((int)TaxDefines.ECol_CHN_ICT.IsSavings, new TblMeta(typeof(ValBool), (ECellFmts.NONE), 0), false);
      s_DictColMeta.MapValue((int)TaxDefines.ECol_CHN_ICT.IsExternal, new TblMeta(typeof(ValBool), (ECellFmts.NONE), 0), false);
      s_DictColMeta.MapValue((int)TaxDefines.ECol_CHN_ICT.TxtMemo, new TblMeta(typeof(string), (ECellFmts.NONE), 0), false);
      s_DictColMeta.MapValue((int)TaxDefines.ECol_CHN_ICT.KeyCurrency, new TblMeta(typeof(ECurrency), (ECellFmts.RIGHTED | ECellFmts.LOCKED), 0), false);
      // Count and nominal use different numeric value types, ValDblK1 for ValCount and ValDblK100
      // for ValNominal, and both carry only the RIGHTED flag. Changing the type here changes the
      // Val type that TblMeta reports for the whole column.
      s_DictColMeta.MapValue((int)TaxDefines.ECol_CHN_ICT.ValCount, new TblMeta(typeof(ValDblK1), (ECellFmts.RIGHTED), 0), false);
      s_DictColMeta.MapValue((int)TaxDefines.ECol_CHN_ICT.ValNominal, new TblMeta(typeof(ValDblK100), (ECellFmts.RIGHTED), 0), false);
      s_DictColMeta.MapValue((int)TaxDefines.ECol_CHN_ICT.KeyTitle, new TblMeta(typeof(string), (ECellFmts.RIGHTED), 0), false);
      s_DictColMeta.MapValue((int)TaxDefines.ECol_CHN_ICT.TxtTitle, new TblMeta(typeof(string), (ECellFmts.RIGHTED), 0), false);
      s_DictColMeta.MapValue((int)TaxDefines.ECol_CHN_ICT.PrcInterest, new TblMeta(typeof(ValDblK1), (ECellFmts.NONE), 0), false);
      // The tax amount columns are all typed ValInt32. TaxValue, TaxIncA and TaxIncB are marked
      // RIGHTED, while TaxIncTot and TaxIncFree use NONE.
      s_DictColMeta.MapValue((int)TaxDefines.ECol_CHN_ICT.TaxValue, new TblMeta(typeof(ValInt32), (ECellFmts.RIGHTED), 0), false);
      s_DictColMeta.MapValue((int)TaxDefines.ECol_CHN_ICT.TaxIncA, new TblMeta(typeof(ValInt32), (ECellFmts.RIGHTED), 0), false);
      s_DictColMeta.MapValue((int)TaxDefines.ECol_CHN_ICT.TaxIncB, new TblMeta(typeof(ValInt32), (ECellFmts.RIGHTED), 0), false);
      s_DictColMeta.MapValue((int)TaxDefines.ECol_CHN_ICT.TaxIncTot, new TblMeta(typeof(ValInt32), (ECellFmts.NONE), 0), false);
      s_DictColMeta.MapValue((int)TaxDefines.ECol_CHN_ICT.TaxIncFree, new TblMeta(typeof(ValInt32), (ECellFmts.NONE), 0), false);
      // FCValue is a ValDblK1 amount, but FCIncA and FCIncB are ValInt32, and all three use NONE.
      s_DictColMeta.MapValue((int)TaxDefines.ECol_CHN_ICT.FCValue, new TblMeta(typeof(ValDblK1), (ECellFmts.NONE), 0), false);
      s_DictColMeta.MapValue((int)TaxDefines.ECol_CHN_ICT.FCIncA, new TblMeta(typeof(ValInt32), (ECellFmts.NONE), 0), false);
      s_DictColMeta.MapValue((int)TaxDefines.ECol_CHN_ICT.FCIncB, new TblMeta(typeof(ValInt32), (ECellFmts.NONE), 0), false);
      // FCRate is the only column in the table typed ValDblMicro.
      s_DictColMeta.MapValue((int)TaxDefines.ECol_CHN_ICT.FCRate, new TblMeta(typeof(ValDblMicro), (ECellFmts.NONE), 0), false);
      s_DictColMeta.MapValue((int)TaxDefines.ECol_CHN_ICT.TitDescription, new TblMeta(typeof(string), (ECellFmts.NONE), 0), false);
      // The three title date columns are all typed ValDateOnly. TitDateStart and TitDateEnd are
      // RIGHTED and TitDatePay uses NONE.
      s_DictColMeta.MapValue((int)TaxDefines.ECol_CHN_ICT.TitDateStart, new TblMeta(typeof(ValDateOnly), (ECellFmts.RIGHTED), 0), false);
      s_DictColMeta.MapValue((int)TaxDefines.ECol_CHN_ICT.TitDateEnd, new TblMeta(typeof(ValDateOnly), (ECellFmts.RIGHTED), 0), false);
      s_DictColMeta.MapValue((int)TaxDefines.ECol_CHN_ICT.TitDatePay, new TblMeta(typeof(ValDateOnly), (ECellFmts.NONE), 0), false);
      s_DictColMeta.MapValue((int)TaxDefines.ECol_CHN_ICT.TitPercent, new TblMeta(typeof(ValDblK1), (ECellFmts.NONE), 0), false);
      s_DictColMeta.MapValue((int)TaxDefines.ECol_CHN_ICT.TitValue, new TblMeta(typeof(ValDblK1), (ECellFmts.NONE), 0), false);
      // Every QB column is typed ValInt32. QBPercent is the only one marked RIGHTED.
      s_DictColMeta.MapValue((int)TaxDefines.ECol_CHN_ICT.QBPercent, new TblMeta(typeof(ValInt32), (ECellFmts.RIGHTED), 0), false);
      s_DictColMeta.MapValue((int)TaxDefines.ECol_CHN_ICT.QBBNominal, new TblMeta(typeof(ValInt32), (ECellFmts.NONE), 0), false);
      s_DictColMeta.MapValue((int)TaxDefines.ECol_CHN_ICT.QBRateState, new TblMeta(typeof(ValInt32), (ECellFmts.NONE), 0), false);
      s_DictColMeta.MapValue((int)TaxDefines.ECol_CHN_ICT.QBRateFederal, new TblMeta(typeof(ValInt32), (ECellFmts.NONE), 0), false);
      s_DictColMeta.MapValue((int)TaxDefines.ECol_CHN_ICT.QBBEquity, new TblMeta(typeof(ValInt32), (ECellFmts.NONE), 0), false);
      // Both leading DA1 columns take enum types, EDA1Type_ZHN_ICT and ECountry, and both include
      // CENTERED. DA1IncType adds LOCKED and DA1Country adds LOCC, so the two entries carry
      // different flag sets.
      s_DictColMeta.MapValue((int)TaxDefines.ECol_CHN_ICT.DA1IncType, new TblMeta(typeof(TaxDefines.EDA1Type_ZHN_ICT), (ECellFmts.CENTERED | ECellFmts.LOCKED), 0), false);
      s_DictColMeta.MapValue((int)TaxDefines.ECol_CHN_ICT.DA1Country, new TblMeta(typeof(ECountry), (ECellFmts.CENTERED | ECellFmts.LOCC), 0), false);
      s_DictColMeta.MapValue((int)TaxDefines.ECol_CHN_ICT.DA1Percent, new TblMeta(typeof(ValDblK1), (ECellFmts.RIGHTED), 0), false);
      s_DictColMeta.MapValue((int)TaxDefines.ECol_CHN_ICT.DA1ValueTax, new TblMeta(typeof(ValInt32), (ECellFmts.RIGHTED), 0), false);
      s_DictColMeta.MapValue((int)TaxDefines.ECol_CHN_ICT.DA1HoldUSA, new TblMeta(typeof(ValInt32), (ECellFmts.RIGHTED), 0), false);
      // PrcPartP2 is the only column in the table typed ValDblC01.
      s_DictColMeta.MapValue((int)TaxDefines.ECol_CHN_ICT.PrcPartP2, new TblMeta(typeof(ValDblC01), (ECellFmts.RIGHTED), 0), false);
      s_DictColMeta.MapValue((int)TaxDefines.ECol_CHN_ICT.IsDocETax, new TblMeta(typeof(ValBool), (ECellFmts.NONE), 0), false);
      s_DictColMeta.MapValue((int)TaxDefines.ECol_CHN_ICT.DocETax, new TblMeta(typeof(string), (ECellFmts.RIGHTED), 0), false);
      s_DictColMeta.MapValue((int)TaxDefines.ECol_CHN_ICT.ValorSearch, new TblMeta(typeof(string), (ECellFmts.RIGHTED), 0), false);
      s_DictColMeta.MapValue((int)TaxDefines.ECol_CHN_ICT.StockIsActive, new TblMeta(typeof(ValBool), (ECellFmts.NONE), 0), false);
      // The six StockCount columns, numbered 0 to 5, are the only entries that use the DATA flag.
      // The StockDate columns with the same numbers below are typed ValDateOnly with NONE.
      s_DictColMeta.MapValue((int)TaxDefines.ECol_CHN_ICT.StockCount0, new TblMeta(typeof(ValDblK1), (ECellFmts.DATA), 0), false);
      s_DictColMeta.MapValue((int)TaxDefines.ECol_CHN_ICT.StockCount1, new TblMeta(typeof(ValDblK1), (ECellFmts.DATA), 0), false);
      s_DictColMeta.MapValue((int)TaxDefines.ECol_CHN_ICT.StockCount2, new TblMeta(typeof(ValDblK1), (ECellFmts.DATA), 0), false);
      s_DictColMeta.MapValue((int)TaxDefines.ECol_CHN_ICT.StockCount3, new TblMeta(typeof(ValDblK1), (ECellFmts.DATA), 0), false);
      s_DictColMeta.MapValue((int)TaxDefines.ECol_CHN_ICT.StockCount4, new TblMeta(typeof(ValDblK1), (ECellFmts.DATA), 0), false);
      s_DictColMeta.MapValue((int)TaxDefines.ECol_CHN_ICT.StockCount5, new TblMeta(typeof(ValDblK1), (ECellFmts.DATA), 0), false);
      s_DictColMeta.MapValue((int)TaxDefines.ECol_CHN_ICT.StockDate0, new TblMeta(typeof(ValDateOnly), (ECellFmts.NONE), 0), false);
      s_DictColMeta.MapValue((int)TaxDefines.ECol_CHN_ICT.StockDate1, new TblMeta(typeof(ValDateOnly), (ECellFmts.NONE), 0), false);
      s_DictColMeta.MapValue((int)TaxDefines.ECol_CHN_ICT.StockDate2, new TblMeta(typeof(ValDateOnly), (ECellFmts.NONE), 0), false);
      s_DictColMeta.MapValue((int)TaxDefines.ECol_CHN_ICT.StockDate3, new TblMeta(typeof(ValDateOnly), (ECellFmts.NONE), 0), false);
      s_DictColMeta.MapValue((int)TaxDefines.ECol_CHN_ICT.StockDate4, new TblMeta(typeof(ValDateOnly), (ECellFmts.NONE), 0), false);
      s_DictColMeta.MapValue((int)TaxDefines.ECol_CHN_ICT.StockDate5, new TblMeta(typeof(ValDateOnly), (ECellFmts.NONE), 0), false);
      // Every Sbe column uses NONE. SbeIsActive is a ValBool and SbeCompanyName a string, and most
      // of the rest are ValInt32. The exceptions are the two EndYear columns, which are ValInt16,
      // and SbeInterest, which is ValDblK1.
      s_DictColMeta.MapValue((int)TaxDefines.ECol_CHN_ICT.SbeIsActive, new TblMeta(typeof(ValBool), (ECellFmts.NONE), 0), false);
      s_DictColMeta.MapValue((int)TaxDefines.ECol_CHN_ICT.SbeCompanyName, new TblMeta(typeof(string), (ECellFmts.NONE), 0), false);
      s_DictColMeta.MapValue((int)TaxDefines.ECol_CHN_ICT.SbeCapital, new TblMeta(typeof(ValInt32), (ECellFmts.NONE), 0), false);
      s_DictColMeta.MapValue((int)TaxDefines.ECol_CHN_ICT.SbeReserves, new TblMeta(typeof(ValInt32), (ECellFmts.NONE), 0), false);
      s_DictColMeta.MapValue((int)TaxDefines.ECol_CHN_ICT.SbeValFwd, new TblMeta(typeof(ValInt32), (ECellFmts.NONE), 0), false);
      s_DictColMeta.MapValue((int)TaxDefines.ECol_CHN_ICT.SbeValOther, new TblMeta(typeof(ValInt32), (ECellFmts.NONE), 0), false);
      s_DictColMeta.MapValue((int)TaxDefines.ECol_CHN_ICT.SbeBrtSubstVal, new TblMeta(typeof(ValInt32), (ECellFmts.NONE), 0), false);
      s_DictColMeta.MapValue((int)TaxDefines.ECol_CHN_ICT.SbeAdjSubstVal, new TblMeta(typeof(ValInt32), (ECellFmts.NONE), 0), false);
      s_DictColMeta.MapValue((int)TaxDefines.ECol_CHN_ICT.SbeNetSubstVal, new TblMeta(typeof(ValInt32), (ECellFmts.NONE), 0), false);
      // The CY and PY groups mirror each other. Each has an end year typed ValInt16, followed by
      // the Brt, Adj and Net profit columns typed ValInt32, in the same order.
      s_DictColMeta.MapValue((int)TaxDefines.ECol_CHN_ICT.SbeCYEndYear, new TblMeta(typeof(ValInt16), (ECellFmts.NONE), 0), false);
      s_DictColMeta.MapValue((int)TaxDefines.ECol_CHN_ICT.SbeCYBrtProfit, new TblMeta(typeof(ValInt32), (ECellFmts.NONE), 0), false);
      s_DictColMeta.MapValue((int)TaxDefines.ECol_CHN_ICT.SbeCYAdjProfit, new TblMeta(typeof(ValInt32), (ECellFmts.NONE), 0), false);
      s_DictColMeta.MapValue((int)TaxDefines.ECol_CHN_ICT.SbeCYNetProfit, new TblMeta(typeof(ValInt32), (ECellFmts.NONE), 0), false);
      s_DictColMeta.MapValue((int)TaxDefines.ECol_CHN_ICT.SbePYEndYear, new TblMeta(typeof(ValInt16), (ECellFmts.NONE), 0), false);
      s_DictColMeta.MapValue((int)TaxDefines.ECol_CHN_ICT.SbePYBrtProfit, new TblMeta(typeof(ValInt32), (ECellFmts.NONE), 0), false);
      s_DictColMeta.MapValue((int)TaxDefines.ECol_CHN_ICT.SbePYAdjProfit, new TblMeta(typeof(ValInt32), (ECellFmts.NONE), 0), false);
      s_DictColMeta.MapValue((int)TaxDefines.ECol_CHN_ICT.SbePYNetProfit, new TblMeta(typeof(ValInt32), (ECellFmts.NONE), 0), false);
      s_DictColMeta.MapValue((int)TaxDefines.ECol_CHN_ICT.SbeInterest, new TblMeta(typeof(ValDblK1), (ECellFmts.NONE), 0), false);
      s_DictColMeta.MapValue((int)TaxDefines.ECol_CHN_ICT.SbeShareCount, new TblMeta(typeof(ValInt32), (ECellFmts.NONE), 0), false);
      s_DictColMeta.MapValue((int)TaxDefines.ECol_CHN_ICT.SbeAvgProfit, new TblMeta(typeof(ValInt32), (ECellFmts.NONE), 0), false);
      s_DictColMeta.MapValue((int)TaxDefines.ECol_CHN_ICT.SbeCapProfit, new TblMeta(typeof(ValInt32), (ECellFmts.NONE), 0), false);
      s_DictColMeta.MapValue((int)TaxDefines.ECol_CHN_ICT.SbeValCompany, new TblMeta(typeof(ValInt32), (ECellFmts.NONE), 0), false);
      s_DictColMeta.MapValue((int)TaxDefines.ECol_CHN_ICT.SbeNomShare, new TblMeta(typeof(ValInt32), (ECellFmts.NONE), 0), false);
      s_DictColMeta.MapValue((int)TaxDefines.ECol_CHN_ICT.SbeBrtShare, new TblMeta(typeof(ValInt32), (ECellFmts.NONE), 0), false);
      s_DictColMeta.MapValue((int)TaxDefines.ECol_CHN_ICT.SbeAdjShare, new TblMeta(typeof(ValInt32), (ECellFmts.NONE), 0), false);
      s_DictColMeta.MapValue((int)TaxDefines.ECol_CHN_ICT.SbeNetShare, new TblMeta(typeof(ValInt32), (ECellFmts.NONE), 0), false);
      s_DictColMeta.MapValue((int)TaxDefines.ECol_CHN_ICT.SbeNetValue, new TblMeta(typeof(ValInt32), (ECellFmts.NONE), 0), false);
      // The eight string columns up to PrintEnd share the same type and format. Adding another one means
      // adding a matching enum member and a matching entry here.
      s_DictColMeta.MapValue((int)TaxDefines.ECol_CHN_ICT.KeyValorVM, new TblMeta(typeof(string), (ECellFmts.NONE), 0), false);
      s_DictColMeta.MapValue((int)TaxDefines.ECol_CHN_ICT.PrintOcrHead, new TblMeta(typeof(string), (ECellFmts.NONE), 0), false);
      s_DictColMeta.MapValue((int)TaxDefines.ECol_CHN_ICT.PrintOcrTail, new TblMeta(typeof(string), (ECellFmts.NONE), 0), false);
      s_DictColMeta.MapValue((int)TaxDefines.ECol_CHN_ICT.PrintVolume, new TblMeta(typeof(string), (ECellFmts.NONE), 0), false);
      s_DictColMeta.MapValue((int)TaxDefines.ECol_CHN_ICT.PrintValor, new TblMeta(typeof(string), (ECellFmts.NONE), 0), false);
      s_DictColMeta.MapValue((int)TaxDefines.ECol_CHN_ICT.PrintDescr, new TblMeta(typeof(string), (ECellFmts.NONE), 0), false);
      s_DictColMeta.MapValue((int)TaxDefines.ECol_CHN_ICT.PrintStart, new TblMeta(typeof(string), (ECellFmts.NONE), 0), false);
      s_DictColMeta.MapValue((int)TaxDefines.ECol_CHN_ICT.PrintEnd, new TblMeta(typeof(string), (ECellFmts.NONE), 0), false);
    }

    #endregion

    #region Constructors

    /// <summary>
    /// CTOR: standard (empty) instance
    /// </summary>
    public TCalc_ZHN_ICT() : base()
    {
      // The instance is set up from the shared column metadata, with KeyCode passed as the second
      // argument and null as the third. Because of the static constructor, s_DictColMeta is fully
      // populated by the time this line runs.
      InitMeta(s_DictColMeta, TaxDefines.ECol_CHN_ICT.KeyCode, null);
    }

    #endregion

    /// <summary>
    /// Receives the line being edited, the column as an untyped object, and the old and new cell
    /// values, either of which may be null. The table adds no checks of its own, so the bool
    /// returned is exactly the line's own answer to the same arguments.
    /// </summary>
    public override bool AllowUpdateLine(ITblLine taxLine, object taxColumn, object? oldValue, object? newValue)
    {
      // The arguments are passed on unchanged and in the same order. taxLine is not null-checked
      // here, so a null line throws NullReferenceException at this call.
      return (taxLine.AllowUpdateLine(taxColumn, oldValue, newValue));

    } // end of override fn TCalc_ZHN_ICT.AllowUpdateLine

  } // end of class TCalc_ZHN_ICT
} // end of namespace IxmeFen.WuiTaxation
