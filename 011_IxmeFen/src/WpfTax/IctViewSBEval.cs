/*
 * Wires a CHN ICT tax line into a share-valuation calculation while this view is open, and unwinds
 * it on close. Init casts the line, hooks currency handlers, reads constants for the tax year,
 * links the Sbe cells through sums, divisions, products and the static calculation functions,
 * recalculates them in dependency order, and copies the net value into the line. While open,
 * changes to the net value or to the currency's edit value repeat that copy and lock the
 * foreign-currency and tax value cells whenever a net value exists. Shut removes the handlers and
 * links, keeps any composed title as plain text, and unlocks the value cells before re-running
 * that check.
 */
using System;

using IxmeFen.Defines;
using IxmeFen.Events;
using IxmeFen.Mvvm;
using IxmeFen.TaxDefines;
using IxmeFen.Value;

namespace IxmeFen.WpfTax;

/// <summary>
///  tax line ICT View
/// </summary>
public class IctViewSBEval : PropNotify, ITblEditView
{
  /// <summary>
  /// Set only by Init; Shut and both handlers dereference it, so Init must run first.
  /// </summary>
  TLine_CHN_ICT m_ictLine;
  public ITblLine Line { get { return m_ictLine; } }

  public IctViewSBEval() { }

  /// <summary>
  /// Throws InvalidCastException if the line is not a TLine_CHN_ICT.
  /// </summary>
  public void Init(ITblLine tblLine)
  {
    m_ictLine = (TLine_CHN_ICT)tblLine;

    m_ictLine.CellDatePay.SetValue(ValDateOnly.Zero);
    m_ictLine.LoadCurrencyFields();

    // The line's own currency handler is added before this view's, and Shut removes both.
    var currencyCell = m_ictLine.CellCurrency;
    currencyCell.ValueChanged.AddHandler(m_ictLine.OnCurrency_ValueChanged);
    currencyCell.ValueChanged.AddHandler(OnCurrency_ValueChanged);

    if(m_ictLine.IsForeign)
      m_ictLine.InstallCurrencyHandler();

    m_ictLine.RaisePropChanged(nameof(m_ictLine.TxtCurrency));
    m_ictLine.RaisePropChanged(nameof(m_ictLine.IsForeign));

    // These calls only fetch the cells; their results are discarded except where a value format is
    // set.
    m_ictLine.GetColCell(ECol_CHN_ICT.SbeCompanyName);
    m_ictLine.GetColCell(ECol_CHN_ICT.SbeIsActive);
    m_ictLine.GetColCell(ECol_CHN_ICT.SbeCapital);
    m_ictLine.GetColCell(ECol_CHN_ICT.SbeReserves);
    m_ictLine.GetColCell(ECol_CHN_ICT.SbeValFwd);
    m_ictLine.GetColCell(ECol_CHN_ICT.SbeValOther);
    m_ictLine.GetColCell(ECol_CHN_ICT.SbeBrtSubstVal);
    m_ictLine.GetColCell(ECol_CHN_ICT.SbeAdjSubstVal);
    m_ictLine.GetColCell(ECol_CHN_ICT.SbeNetSubstVal);
    m_ictLine.GetColCell(ECol_CHN_ICT.SbeCYEndYear).TaxValFormat = EValFormat.U;
    m_ictLine.GetColCell(ECol_CHN_ICT.SbeCYBrtProfit);
    m_ictLine.GetColCell(ECol_CHN_ICT.SbeCYAdjProfit);
    m_ictLine.GetColCell(ECol_CHN_ICT.SbeCYNetProfit);
    m_ictLine.GetColCell(ECol_CHN_ICT.SbePYEndYear).TaxValFormat = EValFormat.U;
    m_ictLine.GetColCell(ECol_CHN_ICT.SbePYBrtProfit);
    m_ictLine.GetColCell(ECol_CHN_ICT.SbePYAdjProfit);
    m_ictLine.GetColCell(ECol_CHN_ICT.SbePYNetProfit);
    m_ictLine.GetColCell(ECol_CHN_ICT.SbeInterest).TaxValFormat = EValFormat.P;
    m_ictLine.GetColCell(ECol_CHN_ICT.SbeShareCount);
    m_ictLine.GetColCell(ECol_CHN_ICT.SbeAvgProfit);
    m_ictLine.GetColCell(ECol_CHN_ICT.SbeCapProfit);
    m_ictLine.GetColCell(ECol_CHN_ICT.SbeValCompany);
    m_ictLine.GetColCell(ECol_CHN_ICT.SbeNomShare);
    m_ictLine.GetColCell(ECol_CHN_ICT.SbeBrtShare);
    m_ictLine.GetColCell(ECol_CHN_ICT.SbeAdjShare);
    m_ictLine.GetColCell(ECol_CHN_ICT.SbeNetShare);
    m_ictLine.GetColCell(ECol_CHN_ICT.SbeNetValue);
    
    // constants
    int taxYear = tblLine.Calc.TaxData.TaxYear;
    // The minor offset and threshold are later passed to CalcMinorAdjust in that order, where they
    // arrive as calcParams[0] and calcParams[1].
    int minorPriceRatio = (int)TaxConstants.GetCommon(ETaxConst.IctSBEMinorNumPrc, taxYear);
    int minorPriceOffset = (int)TaxConstants.GetCommon(ETaxConst.IctSBEMinorOffPrc, taxYear);
    ValDblK1 sbeInterest = (ValDblK1)TaxConstants.GetCommon(ETaxConst.IctSBEProfitPrc, taxYear);
    
    // fields
    m_ictLine.CellSbeBrtSubstVal.AddTotSum(m_ictLine.CellSbeCapital, m_ictLine.CellSbeReserves, m_ictLine.CellSbeValFwd, m_ictLine.CellSbeValOther);
    m_ictLine.CellSbeNetSubstVal.AddTotSum(m_ictLine.CellSbeBrtSubstVal, m_ictLine.CellSbeAdjSubstVal);

    // The trailing true argument is passed to SetMinMax with the 2010 to 2099 range for the
    // current end year.
    m_ictLine.CellSbeCYEndYear.SetMinMax((ValInt16)2010, (ValInt16)2099, true);
    m_ictLine.CellSbePYEndYear.SetCalcFunc(false, CalcPYEndYear).UseCells(m_ictLine.CellSbeCYEndYear);

    m_ictLine.CellSbeCYNetProfit.AddTotSum(m_ictLine.CellSbeCYBrtProfit, m_ictLine.CellSbeCYAdjProfit);
    m_ictLine.CellSbePYNetProfit.AddTotSum(m_ictLine.CellSbePYBrtProfit, m_ictLine.CellSbePYAdjProfit);
    // The static calculation functions read the UseCells cells from calcCells index 1 onward, in
    // the order listed.
    m_ictLine.CellSbeAvgProfit.SetCalcFunc(false, CalcAvgValue)
      .UseCells(m_ictLine.CellSbeCYNetProfit, m_ictLine.CellSbePYNetProfit);
    m_ictLine.CellSbeInterest.SetDefault(true, sbeInterest);
    m_ictLine.CellSbeCapProfit.SetDivVal(false, 
      m_ictLine.CellSbeAvgProfit, m_ictLine.CellSbeInterest, 100.0M);

    // Reuses the 2:1 weighted average, so the capitalised profit counts twice and the net
    // substance value once.
    m_ictLine.CellSbeValCompany.SetCalcFunc(true, CalcAvgValue)
      .UseCells(m_ictLine.CellSbeCapProfit, m_ictLine.CellSbeNetSubstVal);

    m_ictLine.CellSbeShareCount.SetDivVal(true, 
      m_ictLine.CellSbeCapital, m_ictLine.CellSbeNomShare, 1.0M);
    m_ictLine.CellSbeBrtShare.SetDivVal(true,
      m_ictLine.CellSbeValCompany, m_ictLine.CellSbeShareCount, 1.0M);
    // Threshold check on held shares against total shares; when it passes, a negative adjustment
    // is taken from the gross share value.
    m_ictLine.CellSbeAdjShare.SetCalcFunc(true, CalcMinorAdjust, minorPriceOffset, minorPriceRatio)
      .UseCells(m_ictLine.CellSbeShareCount, m_ictLine.CellCount, m_ictLine.CellSbeBrtShare);
    m_ictLine.CellSbeNetShare.AddRefSum(true, m_ictLine.CellSbeBrtShare, m_ictLine.CellSbeAdjShare);
    m_ictLine.CellSbeNetValue.SetMltVal(true, m_ictLine.CellCount, m_ictLine.CellSbeNetShare, 1.0M);
    m_ictLine.CellSbeNetValue.SetHooks(m_ictLine.CellDateStart, m_ictLine.CellDateEnd);

    m_ictLine.CellTxtTitle.SetCalcFunc(true, ComposeTitle)
      .UseCells(m_ictLine.CellSbeCompanyName, m_ictLine.CellSbeCYEndYear
      , m_ictLine.CellSbePYEndYear, m_ictLine.CellSbeAdjShare, m_ictLine.CellSbeBrtShare);

    // The percent comes from the held count against the share count only when the active flag is
    // set; otherwise the cell keeps its current value.
    m_ictLine.CellQBPercent.SetCalcFunc(true, CalcQBPercent)
      .UseCells(m_ictLine.CellSbeActive, m_ictLine.CellSbeShareCount, m_ictLine.CellCount);
    m_ictLine.CellQBPercent.NotifyFull();

    m_ictLine.CellQBBNominal.SetMltVal(true, m_ictLine.CellSbeNomShare, m_ictLine.CellCount, 1.0M);
    m_ictLine.CellQBBNominal.NotifyFull();
    m_ictLine.CellSbeNetValue.ValueChanged.AddHandler(OnCellSbeNetValue_ValueChanged);

    // Order follows the dependencies: substance sums, years, profits, average, capitalisation,
    // company value, per-share values, net value, and finally the titles.
    m_ictLine.CellSbeBrtSubstVal.RecalcValue();
    m_ictLine.CellSbeNetSubstVal.RecalcValue();
    m_ictLine.CellSbeCYEndYear.RecalcValue();
    m_ictLine.CellSbePYEndYear.RecalcValue();
    m_ictLine.CellSbeCYNetProfit.RecalcValue();
    m_ictLine.CellSbePYNetProfit.RecalcValue();
    m_ictLine.CellSbeAvgProfit.RecalcValue();
    m_ictLine.CellSbeInterest.RecalcValue();
    m_ictLine.CellSbeCapProfit.RecalcValue();
    m_ictLine.CellSbeValCompany.RecalcValue();
    m_ictLine.CellSbeShareCount.RecalcValue();
    m_ictLine.CellSbeBrtShare.RecalcValue();
    m_ictLine.CellSbeAdjShare.RecalcValue();
    m_ictLine.CellSbeNetShare.RecalcValue();
    m_ictLine.CellSbeNetValue.RecalcValue();
    m_ictLine.CellTitValue.RecalcValue();
    m_ictLine.CellTxtTitle.RecalcValue();
    // Pushes the freshly computed net value into the line and sets the lock state of the value
    // cells.
    InheritSbeNetValue();
  }

  public void Shut()
  {
    m_ictLine.CellSbeNetValue.ValueChanged.DelHandler(OnCellSbeNetValue_ValueChanged);

    var currencyCell = m_ictLine.CellCurrency;
    currencyCell.ValueChanged.DelHandler(m_ictLine.OnCurrency_ValueChanged);
    currencyCell.ValueChanged.DelHandler(OnCurrency_ValueChanged);

    // Resets the currency and unlocks both value cells before the calculation links are cleared.
    m_ictLine.CellCurrency.SetValue(ECurrency.Unsupported);
    m_ictLine.RemoveCurrencyHandler();
    m_ictLine.CellFCValue.SetReadOnly(false);
    m_ictLine.CellTaxValue.SetReadOnly(false);
    
    // fields
    m_ictLine.CellSbeBrtSubstVal.ClearCalcRefs();
    m_ictLine.CellSbeNetSubstVal.ClearCalcRefs();
    m_ictLine.CellSbeCYEndYear.ClearCalcRefs();
    m_ictLine.CellSbePYEndYear.ClearCalcRefs();
    m_ictLine.CellSbeCYNetProfit.ClearCalcRefs();
    m_ictLine.CellSbePYNetProfit.ClearCalcRefs();
    m_ictLine.CellSbeAvgProfit.ClearCalcRefs();
    m_ictLine.CellSbeInterest.ClearCalcRefs();
    m_ictLine.CellSbeCapProfit.ClearCalcRefs();
    m_ictLine.CellSbeValCompany.ClearCalcRefs();
    m_ictLine.CellSbeShareCount.ClearCalcRefs();
    m_ictLine.CellSbeBrtShare.ClearCalcRefs();
    m_ictLine.CellSbeAdjShare.ClearCalcRefs();
    m_ictLine.CellSbeNetShare.ClearCalcRefs();
    m_ictLine.CellSbeNetValue.ClearCalcRefs();
    m_ictLine.CellTitValue.ClearCalcRefs();
    
    // The title is read before ClearCalcRefs and written back as plain text afterwards, so the
    // composed title is kept once the link is gone.
    string titleText = m_ictLine.CellTxtTitle.StringVal;
    m_ictLine.CellTxtTitle.ClearCalcRefs();
    if (titleText.IsUsed())
      m_ictLine.CellTxtTitle.SetTextVal(titleText);
    
    m_ictLine.CellQBPercent.ClearCalcRefs();
    m_ictLine.CellQBBNominal.ClearCalcRefs();

    m_ictLine.CellQBPercent.NotifyFull();
    m_ictLine.CellQBBNominal.NotifyFull();
    // Whether the value cells end up locked again depends only on whether CellSbeNetValue is still
    // non-empty.
    InheritSbeNetValue();
  }

  void OnCellSbeNetValue_ValueChanged(object sender, ValueChangedArgs e)
  {
    InheritSbeNetValue();
  }

  void OnCurrency_ValueChanged(object sender, ValueChangedArgs e)
  {
    // Ignores notifications for any other property of the currency cell.
    if (e.PropertyName == nameof(ITaxCell.EditValue))
      InheritSbeNetValue();
  }

  /// <summary>
  /// A non-empty net value overwrites the line's value and locks both value cells; an empty one
  /// leaves the values unchanged and unlocks them.
  /// </summary>
  void InheritSbeNetValue()
  {
    bool sbeValue = !m_ictLine.CellSbeNetValue.IsEmpty;
    if(sbeValue)
      InheritValue();

    m_ictLine.CellFCValue.SetReadOnly(sbeValue);
    m_ictLine.CellTaxValue.SetReadOnly(sbeValue);
  }

  void InheritValue()
  {
    // The nominal is copied on every call, and the net value goes to the foreign-currency cell or
    // the tax value cell depending on IsForeign.
    m_ictLine.CellNominal.SetValue((ValDblK100)m_ictLine.CellSbeNomShare.GetValue().DoubleVal);
    ValInt32 taxValue = m_ictLine.CellSbeNetValue.GetValue();
    if (m_ictLine.IsForeign)
    {
      ValDblK1 foreValue = (ValDblK1)taxValue.ToDouble();
      m_ictLine.CellFCValue.SetValue(foreValue);
    }
    else
    {
      m_ictLine.CellTaxValue.SetValue(taxValue);
    }
  }

  /// <summary>
  /// Returns null when there is no name, no end year and no adjustment, which leaves the title
  /// empty.
  /// </summary>
  public static string ComposeTitle(string curValue, object[] calcParams, ITaxCell[] calcCells)
  {
    string calcVal = null;

    string sbeName = calcCells[1].StringVal;
    int sbeCYEndYear = calcCells[2].Int32Val;
    int sbePYEndYear = calcCells[3].Int32Val;
    int sbeAdjShare = calcCells[4].Int32Val;
    int sbeBrtShare = calcCells[5].Int32Val;
    int brerPercent = 0;
    if (sbeBrtShare > 0 && sbeAdjShare < 0)
    {
      // Example: gross 150 with adjustment -43 gives 4300 / 150 = 28 in integer division, which is
      // then snapped to 30 by the IsWithin check.
      brerPercent = sbeAdjShare * -100 / sbeBrtShare;
      if (brerPercent.IsWithin(28, 31))
        brerPercent = 30;
    }

    if (sbeName.IsUsed() || sbeCYEndYear != 0 
      || sbePYEndYear != 0 || sbeAdjShare != 0)
    {
      var yearsText = sbeCYEndYear > 1 && sbePYEndYear > 1 
        ? $"[{sbePYEndYear}/{sbeCYEndYear}]" : null;
      var percentText = brerPercent > 0 ? $"(-{brerPercent}%)" : null;
      // A null part formats as empty, so missing years or percent leave extra spaces, as in "AW
      // Name [2020/2021] (-30%)".
      calcVal = string.Format("AW {0} {1} {2}", sbeName, yearsText, percentText);
    }

    return calcVal;
  }

  /// <summary>
  /// Yields the current end year minus one, or zero when no current year is set.
  /// </summary>
  public static ValInt16 CalcPYEndYear(ValInt16 curValue, object[] calcParams, ITaxCell[] calcCells)
  {
    ValInt16 calcVal = ValInt16.Zero;
    int sbeCYEndYear = calcCells[1].Int32Val;

    if (sbeCYEndYear > 0)
      calcVal = (ValInt16)(sbeCYEndYear - 1);

    return calcVal;
  }

  /// <summary>
  /// Weighted average that counts the first used cell twice: current 300 and prior 0 give 600 / 3 =
  /// 200.
  /// </summary>
  public static ValInt32 CalcAvgValue(ValInt32 curValue, object[] calcParams, ITaxCell[] calcCells)
  {
    ValInt32 calcVal = ValInt32.Zero;
    int sbeCYProfit = calcCells[1].Int32Val;
    int sbePYProfit = calcCells[2].Int32Val;
    int total = sbeCYProfit + sbeCYProfit + sbePYProfit;

    // Math.Round on a decimal rounds halves to even, and a zero total short-circuits to zero.
    if (total != 0)
      calcVal = (ValInt32)Math.Round((decimal)total / 3);

    return calcVal;
  }

  /// <summary>
  /// calcCells gives share count, taxed count and gross share value, and calcParams gives the
  /// offset and then the threshold.
  /// </summary>
  public static ValInt32 CalcMinorAdjust(ValInt32 curValue, object[] calcParams, ITaxCell[] calcCells)
  {
    ValInt32 calcVal = ValInt32.Zero;
    int sbeShareCount = calcCells[1].Int32Val;
    int sbeTaxedShare = calcCells[2].Int32Val;
    int sbeBrtShare = calcCells[3].Int32Val;

    int priceOffset = (int)calcParams[0];
    int priceformula = (int)calcParams[1];

    double calcPriceRatio = priceOffset * -0.01;
    // Integer division: 200 held of 1000 is 20; with threshold 50 and offset 30, a gross of 150
    // gives round(150 * -0.3) = -45.
    if (sbeShareCount != 0 && sbeTaxedShare != 0
      && (sbeTaxedShare * 100 / sbeShareCount) <= priceformula)
    {
      calcVal = (ValInt32)Math.Round(sbeBrtShare * calcPriceRatio);
    }

    return calcVal;
  }

  /// <summary>
  /// Index 0 is read as the cell's own prior value, which is returned whenever no percent can be
  /// computed.
  /// </summary>
  public static ValInt32 CalcQBPercent(ValInt32 curValue, object[] calcParams, ITaxCell[] calcCells)
  {
    ValInt32 calcVal = ValInt32.Zero;
    int sbePercent = calcCells[0].Int32Val;
    bool sbeActive = calcCells[1].BooleanVal;
    int sbeShareCount = calcCells[2].Int32Val;
    double sbeTaxedShare = calcCells[3].DoubleVal;

    // Example: 250 held of 1000 shares gives 25, truncated by the int cast.
    if (sbeActive)
    {
      if (sbeShareCount > 0 && sbeTaxedShare > 0)
        calcVal = (ValInt32)((int)(sbeTaxedShare * 100 / sbeShareCount));
      else
        return (ValInt32)sbePercent;
    }
    else
      calcVal = (ValInt32)sbePercent;

    return calcVal;
  }

}
