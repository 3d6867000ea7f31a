/*
 * Binds the cells of one row to calculation rules and keeps that row in step with three linked
 * tables (rent, cost, mortgage) that share its DatRow. InitLineFunc fetches each column cell,
 * reads tax-year and canton constants, and registers sums, conditional picks, a maximum and the
 * static Calc* functions. Those functions receive their listed cells from index 1 on, and index 0
 * supplies the TaxYear. Value-changed handlers on Canton, Country, Foreign, Code, BizForm and
 * ValSource rewrite CtryCode or clear edit cells, then raise change notices for the list flags.
 * ShutLineFunc removes the same handlers and drops the cached typed cells, so it must pair with
 * InitLineFunc.
 */
using IxmeFen.Defines;
using IxmeFen.Events;
using IxmeFen.TaxDefines;
using IxmeFen.Value;
using System;

namespace IxmeFen.WpfTax;

public class TLine_CHN_EST : TblLine
{
    /// <summary>
    /// Backing fields for the typed cell properties; each is passed by ref to GetColValCell, and
    /// ShutLineFunc sets every one back to null.
    /// </summary>
    private ITaxCell<EOwnType_ZHN_EST> m_cellCode;

    private ITaxCell<ECountry> m_cellCountry;

    private ITaxCell<string> m_cellCtryCode;

    private ITaxCell<ValBool> m_cellForeign;

    private ITaxCell<EAdm1CH> m_cellCanton;

    private ITaxCell<EBizForm_ZHN_EST> m_cellBizForm;

    private ITaxCell<ETaxAccSource> m_cellValSource;

    private ITaxCell<ValBool> m_cellIsDirect;

    private ITaxCell<ValBool> m_cellIsRentSelf;

    private ITaxCell<ValBool> m_cellIsCostFlat;

    private ITaxCell<ValBool> m_cellIsCostPrint;

    private ITaxCell<ValBool> m_cellIsBought;

    private ITaxCell<ValBool> m_cellIsSold;

    /// <summary>
    /// CellCode feeds CalcTaxValSrc and the list flags, and its changes run OnCode_ValueChanged.
    /// </summary>
    public ITaxCell<EOwnType_ZHN_EST> CellCode
    {
        get
        {
            return GetColValCell(ref m_cellCode, ECol_CHN_EST.Code);
        }
    }

    public ITaxCell<ECountry> CellCountry
    {
        get
        {
            return GetColValCell(ref m_cellCountry, ECol_CHN_EST.Country);
        }
    }

    public ITaxCell<string> CellCtryCode
    {
        get
        {
            return GetColValCell(ref m_cellCtryCode, ECol_CHN_EST.CtryCode);
        }
    }

    /// <summary>
    /// Foreign and Canton changes both end in SetCountryCode, which rebuilds CtryCode.
    /// </summary>
    public ITaxCell<ValBool> CellForeign => GetColValCell(ref m_cellForeign, ECol_CHN_EST.Foreign);

    public ITaxCell<EAdm1CH> CellCanton => GetColValCell(ref m_cellCanton, ECol_CHN_EST.Canton);

    public ITaxCell<EBizForm_ZHN_EST> CellBizForm
    {
        get
        {
            return GetColValCell(ref m_cellBizForm, ECol_CHN_EST.BizForm);
        }
    }

    public ITaxCell<ETaxAccSource> CellValSource
    {
        get
        {
            return GetColValCell(ref m_cellValSource, ECol_CHN_EST.ValSource);
        }
    }

    public ITaxCell<ValBool> CellIsDirect
    {
        get
        {
            return GetColValCell(ref m_cellIsDirect, ECol_CHN_EST.IsDirect);
        }
    }

    public ITaxCell<ValBool> CellIsRentSelf
    {
        get
        {
            return GetColValCell(ref m_cellIsRentSelf, ECol_CHN_EST.IsRentSelf);
        }
    }

    public ITaxCell<ValBool> CellIsCostFlat
    {
        get
        {
            return GetColValCell(ref m_cellIsCostFlat, ECol_CHN_EST.IsCostFlat);
        }
    }

    public ITaxCell<ValBool> CellIsCostPrint
    {
        get
        {
            return GetColValCell(ref m_cellIsCostPrint, ECol_CHN_EST.IsCostPrint);
        }
    }

    public ITaxCell<ValBool> CellIsBought
    {
        get
        {
            return GetColValCell(ref m_cellIsBought, ECol_CHN_EST.IsBought);
        }
    }

    public ITaxCell<ValBool> CellIsSold
    {
        get
        {
            return GetColValCell(ref m_cellIsSold, ECol_CHN_EST.IsSold);
        }
    }

    /// <summary>
    /// Read through Calc on every access; each handler checks its IsSuspended flag before acting.
    /// </summary>
    public TaxData TaxData
    {
        get
        {
            return Calc.TaxData;
        }
    }

    /// <summary>
    /// Starts as Detail; ShutLine sets it to None for an active line.
    /// </summary>
    private ETaxEstateInput m_estateInput = ETaxEstateInput.Detail;

    public TLine_CHN_EST()
    {
    }

    /// <summary>
    /// Order matters here: linked views and constants are gathered first, then rules are
    /// registered, defaults set before load, and handlers attached last.
    /// </summary>
    public override void InitLineFunc()
    {
        TaxData taxData = Calc.TaxData;
        int taxYear = taxData.TaxYear;
        EAdm1CH taxCanton = taxData.TaxCanton;
        // Views are indexed by DatRow, so only the rows in these tables that belong to this line
        // feed its totals.
        TblView viewRent = taxData.Tbl[ETblZHN.TblESTRENT].View[DatRow];
        TblView viewCost = taxData.Tbl[ETblZHN.TblESTCOST].View[DatRow];
        TblView viewMorg = taxData.Tbl[ETblZHN.TblESTMORG].View[DatRow];
        ITaxCell totRentPrivate = viewRent.Tot[ECol_CHN_ESTrent.Private];
        ITaxCell totRentTrade = viewRent.Tot[ECol_CHN_ESTrent.Trade];
        // Cost uses the grand total (GTot) of Deduct, while rent uses the plain totals of Private
        // and Trade.
        ITaxCell totCostDeduct = viewCost.GTot[ECol_CHN_ESTcost.Deduct];
        _ = GetColValCell(ECol_CHN_EST.Code);
        ITaxCell cellZip = GetColValCell(ECol_CHN_EST.Zip);
        ITaxCell cellCity = GetColValCell(ECol_CHN_EST.City);
        ITaxCell cellStreet = GetColValCell(ECol_CHN_EST.Street);
        ITaxCell cellPlace = GetColValCell(ECol_CHN_EST.Place);
        ITaxCell cellIsRentSelf = GetColValCell(ECol_CHN_EST.IsRentSelf);
        ITaxCell cellBrtRentSelf = GetColValCell(ECol_CHN_EST.BrtRentSelf);
        ITaxCell cellSubRentSelf = GetColValCell(ECol_CHN_EST.SubRentSelf);
        ITaxCell cellRedRentSelf = GetColValCell(ECol_CHN_EST.RedRentSelf);
        ITaxCell cellNetRentSelf = GetColValCell(ECol_CHN_EST.NetRentSelf);
        ITaxCell cellTotRentAppt = GetColValCell(ECol_CHN_EST.TotRentAppt);
        ITaxCell cellAccRentPrivate = GetColValCell(ECol_CHN_EST.AccRentPrivate);
        ITaxCell cellSumRentPrivate = GetColValCell(ECol_CHN_EST.SumRentPrivate);
        ITaxCell cellAccRentTrade = GetColValCell(ECol_CHN_EST.AccRentTrade);
        ITaxCell cellSumRentTrade = GetColValCell(ECol_CHN_EST.SumRentTrade);
        ITaxCell cellSumRentOther = GetColValCell(ECol_CHN_EST.SumRentOther);
        ITaxCell cellTotRent = GetColValCell(ECol_CHN_EST.TotRent);
        ITaxCell cellIsCostFlat = GetColValCell(ECol_CHN_EST.IsCostFlat);
        ITaxCell cellSumCostFlat = GetColValCell(ECol_CHN_EST.SumCostFlat);
        ITaxCell cellAccCostReal = GetColValCell(ECol_CHN_EST.AccCostReal);
        ITaxCell cellSumCostReal = GetColValCell(ECol_CHN_EST.SumCostReal);
        ITaxCell cellTotCost = GetColValCell(ECol_CHN_EST.TotCost);
        ITaxCell cellTotProfit = GetColValCell(ECol_CHN_EST.TotProfit);
        ITaxCell cellIsFarming = GetColValCell(ECol_CHN_EST.IsFarming);
        _ = GetColValCell(ECol_CHN_EST.IsCostPrint);
        ITaxCell cellEdtSimple = GetColValCell(ECol_CHN_EST.EdtSimple);
        ITaxCell cellSumSimple = GetColValCell(ECol_CHN_EST.SumSimple);
        ITaxCell cellValSimple = GetColValCell(ECol_CHN_EST.ValSimple);
        ITaxCell cellValMarket = GetColValCell(ECol_CHN_EST.ValMarket);
        ITaxCell cellDateBuy = GetColValCell(ECol_CHN_EST.DateBuy);
        ITaxCell cellDateSale = GetColValCell(ECol_CHN_EST.DateSale);
        ITaxCell cellTaxValSrc = GetColValCell(ECol_CHN_EST.TaxValSrc);
        ITaxCell cellRepPrcSrc = GetColValCell(ECol_CHN_EST.RepPrcSrc);
        ITaxCell cellRepValSrc = GetColValCell(ECol_CHN_EST.RepValSrc);
        ITaxCell cellRepPrcMain = GetColValCell(ECol_CHN_EST.RepPrcMain);
        ITaxCell cellTaxValMain = GetColValCell(ECol_CHN_EST.TaxValMain);
        ITaxCell cellRepValDiff = GetColValCell(ECol_CHN_EST.RepValDiff);
        ITaxCell cellMorgAmount = GetColValCell(ECol_CHN_EST.MorgAmount);
        ITaxCell cellMorgInterest = GetColValCell(ECol_CHN_EST.MorgInterest);
        ITaxCell cellBizValStart = GetColValCell(ECol_CHN_EST.BizValStart);
        ITaxCell cellBizValIncrease = GetColValCell(ECol_CHN_EST.BizValIncrease);
        ITaxCell cellBizValDecrease = GetColValCell(ECol_CHN_EST.BizValDecrease);
        ITaxCell cellBizValBrt = GetColValCell(ECol_CHN_EST.BizValBrt);
        ITaxCell cellBizValOff = GetColValCell(ECol_CHN_EST.BizValOff);
        ITaxCell cellBizPrcOff = GetColValCell(ECol_CHN_EST.BizPrcOff);
        ITaxCell cellBizValNet = GetColValCell(ECol_CHN_EST.BizValNet);
        ITaxCell cellBizTaxValDiff = GetColValCell(ECol_CHN_EST.BizTaxValDiff);
        ITaxCell cellBizTaxValSrc = GetColValCell(ECol_CHN_EST.BizTaxValSrc);
        // Constants depend on the tax year (and, for the first, the canton) and are fixed once per
        // InitLineFunc call.
        decimal reppercentage = (decimal)TaxConstants.GetRepVal(taxYear, taxCanton, false);
        decimal chnCostFlatRate = (decimal)TaxConstants.GetCommon(ETaxConst.EstCostFlatRate, taxYear);
        decimal chnProfitRate = (decimal)TaxConstants.GetCommon(ETaxConst.EstValProfitPrc, taxYear);
        // Place is rebuilt from Zip, City and Street through CalcTitleName.
        cellPlace.SetCalcFunc(false, CalcTitleName).UseCells(cellZip,cellCity,cellStreet);
        // BrtRentSelf is the sum of NetRentSelf, SubRentSelf and RedRentSelf.
        cellBrtRentSelf.AddTotSum(cellNetRentSelf,cellSubRentSelf,cellRedRentSelf);
        // Private and trade rent each come from one of two sources, picked by whether ValSource
        // equals Input, the same pattern that sets CellIsDirect below.
        cellSumRentPrivate.SetCndVal(false, CellValSource, ETaxValCheck.Equal, ETaxAccSource.Input.ToInt32(), cellAccRentPrivate, totRentPrivate);
        cellSumRentTrade.SetCndVal(false, CellValSource, ETaxValCheck.Equal, ETaxAccSource.Input.ToInt32(), cellAccRentTrade, totRentTrade);
        // With NetRentSelf 10000, private 6000 and trade 4000: SumRentOther 10000, TotRentAppt
        // 16000, TotRent 20000.
        cellSumRentOther.AddTotSum(cellSumRentPrivate,cellSumRentTrade);
        cellTotRentAppt.AddTotSum(cellNetRentSelf,cellSumRentPrivate);
        cellTotRent.AddTotSum(cellNetRentSelf,cellSumRentOther);
        // Real cost follows ValSource: the accounting cell under Accounting, otherwise the Deduct
        // total of the cost table.
        cellSumCostReal.SetCalcFunc(false, CalcCostReal).UseCells(CellValSource,cellAccCostReal,totCostDeduct);
        cellSumCostFlat.SetCalcFunc(true, CalcCostFlat, chnCostFlatRate).UseCells(cellNetRentSelf,cellSubRentSelf,cellRedRentSelf,cellSumRentPrivate,cellSumRentTrade);
        cellIsCostFlat.SetCalcFunc(false, CalcIsCostFlat).UseCells(cellSumCostFlat,cellSumCostReal);
        // TotCost takes the larger of flat and real cost; IsCostFlat flags when flat is strictly
        // larger.
        cellTotCost.SetCmpMax(false, cellSumCostFlat,cellSumCostReal);
        // TotProfit is TotRent minus TotCost; with TotRent 20000 and TotCost 4000 it is 16000.
        cellTotProfit.AddTotSum(cellTotRent);
        cellTotProfit.SubTotSum(cellTotCost);
        // SumSimple derives a value from rent with the profit rate; ValSimple holds only
        // EdtSimple.
        cellSumSimple.SetCalcFunc(false, CalcValProfit, chnProfitRate).UseCells(cellIsRentSelf,cellValMarket,cellEdtSimple,cellTotRent);
        cellValSimple.AddTotSum(cellEdtSimple);
        // TaxValSrc depends on Code: private lines use ValMarket plus ValSimple, business lines
        // BizTaxValSrc.
        cellTaxValSrc.SetCalcFunc(true, CalcTaxValSrc).UseCells(CellCode,cellValMarket,cellValSimple,cellBizTaxValSrc);
        cellRepPrcSrc.SetCalcFunc(true, TaxHelper.GetRepPercentage).UseCells(CellCountry,CellCanton,cellIsFarming);
        // The 0.01 factor lets RepPrcSrc be a whole-number percentage of TaxValSrc.
        cellRepValSrc.SetMltVal(true, cellRepPrcSrc, cellTaxValSrc, 0.01m);
        cellRepPrcMain.SetCalcFunc(true, TaxHelper.GetRepMainValue, reppercentage).UseCells(cellRepPrcSrc,cellIsFarming,CellCountry);
        // CalcTaxValueMain reads RepValSrc and both percentages, so the chain runs RepPrcSrc,
        // RepValSrc, RepPrcMain, then TaxValMain.
        cellTaxValMain.SetCalcFunc(true, CalcTaxValueMain).UseCells(cellRepValSrc,cellRepPrcSrc,cellTaxValSrc,cellRepPrcMain);
        // RepValDiff is TaxValMain minus TaxValSrc.
        cellRepValDiff.AddTotSum(cellTaxValMain);
        cellRepValDiff.SubTotSum(cellTaxValSrc);
        // With Start 800000, Increase 50000, Decrease 0 and Off 85000: BizValBrt 850000, BizPrcOff
        // 10, BizValNet 765000.
        cellBizValBrt.AddTotSum(cellBizValStart,cellBizValIncrease);
        cellBizValBrt.SubTotSum(cellBizValDecrease);
        cellBizPrcOff.SetDivVal(false, cellBizValOff, cellBizValBrt, 100.0m);
        cellBizValNet.AddTotSum(cellBizValBrt);
        cellBizValNet.SubTotSum(cellBizValOff);
        cellBizTaxValDiff.SetCalcFunc(false, CalcTaxTaxValDiff).UseCells(cellBizTaxValSrc,cellBizValNet);
        // Both flags share CalcBuySaleYear, each fed by its own date.
        CellIsBought.SetCalcFunc(false, CalcBuySaleYear).UseCells(cellDateBuy);
        CellIsSold.SetCalcFunc(false, CalcBuySaleYear).UseCells(cellDateSale);
        // Mortgage amount and interest mirror the totals of this line's mortgage rows.
        cellMorgAmount.AddRefSum(false, viewMorg.Tot[ECol_CHN_DBT.Amount]);
        cellMorgInterest.AddRefSum(false, viewMorg.Tot[ECol_CHN_DBT.Interest]);
        // Defaults apply before load, so loaded values override them.
        CellCountry.InitValue(ECountry.Schweiz, beforeLoad: true);
        CellValSource.InitValue(ETaxAccSource.Input, beforeLoad: true);
        // IsDirect is True exactly when ValSource is Input.
        CellIsDirect.SetCndVal(false, CellValSource, ETaxValCheck.Equal, ETaxAccSource.Input.ToInt32(), ValBool.True, ValBool.False);
        // Code and BizForm share one handler; each handler here must be removed with the same
        // method in ShutLineFunc.
        CellCanton.ValueChanged.AddHandler(OnCanton_ValueChanged);
        CellCountry.ValueChanged.AddHandler(OnCountry_ValueChanged);
        CellForeign.ValueChanged.AddHandler(OnForeign_ValueChanged);
        CellCode.ValueChanged.AddHandler(OnCode_ValueChanged);
        CellBizForm.ValueChanged.AddHandler(OnCode_ValueChanged);
        CellValSource.ValueChanged.AddHandler(OnValSource_ValueChanged);
    }

    /// <summary>
    /// Mirrors InitLineFunc's handler list one for one; a handler left attached would keep firing
    /// on a shut line.
    /// </summary>
    public override void ShutLineFunc()
    {
        CellCanton.ValueChanged.DelHandler(OnCanton_ValueChanged);
        CellCountry.ValueChanged.DelHandler(OnCountry_ValueChanged);
        CellForeign.ValueChanged.DelHandler(OnForeign_ValueChanged);
        CellCode.ValueChanged.DelHandler(OnCode_ValueChanged);
        CellBizForm.ValueChanged.DelHandler(OnCode_ValueChanged);
        CellValSource.ValueChanged.DelHandler(OnValSource_ValueChanged);
        // Clearing the cached cells makes the next property access fetch them through
        // GetColValCell again.
        m_cellCode = null;
        m_cellCountry = null;
        m_cellCtryCode = null;
        m_cellForeign = null;
        m_cellCanton = null;
        m_cellBizForm = null;
        m_cellValSource = null;
        m_cellIsDirect = null;
        m_cellIsRentSelf = null;
        m_cellIsCostFlat = null;
        m_cellIsCostPrint = null;
        m_cellIsBought = null;
        m_cellIsSold = null;
    }

    protected override void EnterLineEdit()
    {
        base.EnterLineEdit();
    }

    protected override void ExitLineEdit()
    {
        base.ExitLineEdit();
    }

    /// <summary>
    /// An active line resets EstateInput and clears the values of its linked rent, cost and
    /// mortgage rows before the base shutdown.
    /// </summary>
    public override void ShutLine()
    {
        if (IsActive)
        {
            EstateInput = ETaxEstateInput.None;
            TaxData taxData = Calc.TaxData;
            taxData.Tbl[ETblZHN.TblESTRENT].View[DatRow].Calc.ClearValues();
            taxData.Tbl[ETblZHN.TblESTCOST].View[DatRow].Calc.ClearValues();
            taxData.Tbl[ETblZHN.TblESTMORG].View[DatRow].Calc.ClearValues();
        }
        base.ShutLine();
    }

    /// <summary>
    /// CtryCode is refreshed from the current country before the base recalculation runs.
    /// </summary>
    public override void RecalcValues()
    {
        if (IsActive)
        {
            SetCountryCode(CellCountry.GetValue());
        }
        base.RecalcValues();
    }

    /// <summary>
    /// Row 0 shows as "Ste", every other row as its number.
    /// </summary>
    protected override string GetLineDisplay()
    {
        if (TblRow == 0)
        {
            return "Ste";
        }
        return TblRow.ToString();
    }

    /// <summary>
    /// Only EditValue changes count; the new canton is read back by SetCountryCode from the cell
    /// itself.
    /// </summary>
    private void OnCanton_ValueChanged(object sender, ValueChangedArgs e)
    {
        if (TaxData.IsSuspended)
        {
            return;
        }
        if (string.Equals(e.PropertyName, "EditValue"))
        {
            SetCountryCode(CellCountry.GetValue());
        }
    }

    /// <summary>
    /// A country other than Schweiz clears the canton first, because SetCountryCode reads the
    /// canton and would otherwise keep showing it.
    /// </summary>
    private void OnCountry_ValueChanged(object sender, ValueChangedArgs e)
    {
        if (TaxData.IsSuspended)
        {
            return;
        }
        if (string.Equals(e.PropertyName, "EditValue"))
        {
            ECountry eCountry = (ECountry)e.NewValue;
            if (eCountry != ECountry.Schweiz)
            {
                CellCanton.SetValue(EAdm1CH.None);
            }
            SetCountryCode(eCountry);
        }
    }

    /// <summary>
    /// Turning Foreign on refreshes CtryCode; turning it off forces the country back to Schweiz.
    /// </summary>
    private void OnForeign_ValueChanged(object sender, ValueChangedArgs e)
    {
        if (TaxData.IsSuspended)
        {
            return;
        }
        if (string.Equals(e.PropertyName, "EditValue"))
        {
            if ((ValBool)e.NewValue)
            {
                SetCountryCode(CellCountry.GetValue());
            }
            else
            {
                CellCountry.SetValue(ECountry.Schweiz);
            }
        }
    }

    /// <summary>
    /// For a business line with a form set, EdtSimple is cleared. Forms SteAV_P1 and SteAV_P2 then
    /// copy BizTaxValSrc into ValMarket, and the other forms clear ValMarket. The list flags are
    /// re-announced in every EditValue case because they depend on Code.
    /// </summary>
    private void OnCode_ValueChanged(object sender, ValueChangedArgs e)
    {
        if (TaxData.IsSuspended)
        {
            return;
        }
        if (string.Equals(e.PropertyName, "EditValue"))
        {
            EOwnType_ZHN_EST ownType = CellCode.GetValue();
            EBizForm_ZHN_EST bizForm = CellBizForm.GetValue();
            if (ownType == EOwnType_ZHN_EST.Business && bizForm != EBizForm_ZHN_EST.None)
            {
                ITaxCell cellEdit = GetColValCell(ECol_CHN_EST.EdtSimple);
                ITaxCell cellMarket = GetColValCell(ECol_CHN_EST.ValMarket);
                ITaxCell cellBizTaxVal = GetColValCell(ECol_CHN_EST.BizTaxValSrc);
                if (bizForm.IsAnyOf(EBizForm_ZHN_EST.SteAV_P1, EBizForm_ZHN_EST.SteAV_P2))
                {
                    cellEdit?.ClearValue();
                    cellMarket.SetTaxVal(cellBizTaxVal?.GetTaxVal());
                }
                else
                {
                    cellEdit?.ClearValue();
                    cellMarket?.ClearValue();
                }
            }
            RaisePropChanged("IsRentList");
            RaisePropChanged("IsCostList");
            RaisePropChanged("IsMorgList");
        }
    }

    /// <summary>
    /// ValSource decides HasAccounting and the rent and cost list flags, so all four are
    /// re-announced.
    /// </summary>
    private void OnValSource_ValueChanged(object sender, ValueChangedArgs e)
    {
        if (TaxData.IsSuspended)
        {
            return;
        }
        if (string.Equals(e.PropertyName, "EditValue"))
        {
            RaisePropChanged("HasAccounting");
            RaisePropChanged("IsRentList");
            RaisePropChanged("IsCostList");
            RaisePropChanged("IsMorgList");
        }
    }

    /// <summary>
    /// The setter goes through SetPropChanged with its own name, so bindings see each change.
    /// </summary>
    public ETaxEstateInput EstateInput
    {
        get
        {
            return m_estateInput;
        }
        set
        {
            SetPropChanged(ref m_estateInput, value, null, "EstateInput");
        }
    }

    /// <summary>
    /// False when the cell is missing; true only for ValSource Accounting.
    /// </summary>
    public bool HasAccounting
    {
        get
        {
            ITaxCell<ETaxAccSource> cellValSource = CellValSource;
            if (cellValSource != null)
            {
                return cellValSource.GetValue() == ETaxAccSource.Accounting;
            }
            return false;
        }
    }

    /// <summary>
    /// Rent rows are listed only for a Private line whose ValSource is Input; IsCostList below
    /// applies the same test.
    /// </summary>
    public bool IsRentList
    {
        get
        {
            bool result;
            if (CellCode != null)
            {
                result = CellCode.GetValue() == EOwnType_ZHN_EST.Private;
            }
            else
            {
                result = false;
            }
            if (result)
            {
                ITaxCell<ETaxAccSource> cellValSource = CellValSource;
                if (cellValSource != null)
                {
                    return cellValSource.GetValue() == ETaxAccSource.Input;
                }
                return false;
            }
            return false;
        }
    }

    public bool IsCostList
    {
        get
        {
            bool result;
            if (CellCode != null)
            {
                result = CellCode.GetValue() == EOwnType_ZHN_EST.Private;
            }
            else
            {
                result = false;
            }
            if (result)
            {
                ITaxCell<ETaxAccSource> cellValSource = CellValSource;
                if (cellValSource != null)
                {
                    return cellValSource.GetValue() == ETaxAccSource.Input;
                }
                return false;
            }
            return false;
        }
    }

    /// <summary>
    /// Mortgage rows depend only on Code being Private, whatever the ValSource.
    /// </summary>
    public bool IsMorgList
    {
        get
        {
            ITaxCell<EOwnType_ZHN_EST> cellCode = CellCode;
            if (cellCode != null)
            {
                return cellCode.GetValue() == EOwnType_ZHN_EST.Private;
            }
            return false;
        }
    }

    /// <summary>
    /// Schweiz with a canton gives the canton's enum name; any other country except none gives its
    /// name in brackets. Schweiz without a canton, or none, gives null. The cell is written only
    /// when the text differs, so an unchanged value triggers no write.
    /// </summary>
    private void SetCountryCode(ECountry estCountry)
    {
        EAdm1CH canton = CellCanton.GetValue();
        string ctryCode = CellCtryCode.GetValue();
        string text = null;
        if (estCountry == ECountry.Schweiz && canton != EAdm1CH.None)
        {
            text = canton.ToString();
        }
        else if (estCountry.NotAnyOf(ECountry.none, ECountry.Schweiz))
        {
            text = $"[{estCountry}]";
        }
        if (ctryCode != text)
        {
            CellCtryCode.SetValue(text);
        }
    }

    /// <summary>
    /// Zip "1234", city "Town", street "Main 1" give "1234 Town, Main 1"; with no street in use it
    /// gives "1234 Town".
    /// </summary>
    public static string CalcTitleName(string curValue, object[] calcParams, ITaxCell[] calcCells)
    {
        string text = string.Empty;
        string zip = calcCells[1].StringVal;
        string city = calcCells[2].StringVal;
        string street = calcCells[3].StringVal;
        if (street.IsUsed())
        {
            text = $"{zip} {city}, {street}";
        }
        else
        {
            text = zip + " " + city;
        }
        return text;
    }

    /// <summary>
    /// Accounting takes the accounting figure, any other source the cost table's Deduct total.
    /// </summary>
    public static ValInt32 CalcCostReal(ValInt32 curValue, object[] calcParams, ITaxCell[] calcCells)
    {
        ETaxAccSource valSource = calcCells[1].GetEnumVal<ETaxAccSource>();
        int accCostReal = calcCells[2].Int32Val;
        int costDeduct = calcCells[3].Int32Val;
        return (ValInt32)((valSource == ETaxAccSource.Accounting) ? accCostReal : costDeduct);
    }

    /// <summary>
    /// Self rent is net plus reduced rent; with trade rent it forms the total. A flat amount arises
    /// only if the total is positive and self plus private rent exceed trade rent. With net 12000,
    /// private 8000, trade 5000 and a rate of 0.2: 20000 &gt; 5000, total 25000, result 5000 after
    /// RoundHalf.
    /// </summary>
    public static ValInt32 CalcCostFlat(ValInt32 curValue, object[] calcParams, ITaxCell[] calcCells)
    {
        ValInt32 result = ValInt32.Zero;
        decimal netRentSelf = calcCells[1].DecimalVal;
        decimal subRentSelf = calcCells[2].DecimalVal;
        decimal redRentSelf = calcCells[3].DecimalVal;
        decimal rentSelf = netRentSelf + redRentSelf;
        decimal rentPrivate = calcCells[4].DecimalVal;
        decimal rentTrade = calcCells[5].DecimalVal;
        decimal rentPart = rentSelf + rentPrivate;
        decimal rentTotal = rentPart + rentTrade;
        decimal chnCostFlatRate = (decimal)calcParams[0];
        if (rentTotal > 0m && rentPart > rentTrade)
        {
            result = (ValInt32)((int)TaxHelper.RoundHalf(rentTotal * chnCostFlatRate, calcCells[0].TaxYear));
        }
        return result;
    }

    /// <summary>
    /// Strictly greater, so equal flat and real cost give False.
    /// </summary>
    public static ValBool CalcIsCostFlat(ValBool curValue, object[] calcParams, ITaxCell[] calcCells)
    {
        ValBool result = ValBool.False;
        decimal costFlat = calcCells[1].DecimalVal;
        decimal costReal = calcCells[2].DecimalVal;
        if (costFlat > costReal)
        {
            result = ValBool.True;
        }
        return result;
    }

    /// <summary>
    /// Only when the own-use flag is off, ValMarket and EdtSimple are both 0, and TotRent is
    /// positive. The rate acts as a percentage: TotRent 30000 with a rate of 5 gives 600000 before
    /// RoundHalf.
    /// </summary>
    public static ValInt32 CalcValProfit(ValInt32 curValue, object[] calcParams, ITaxCell[] calcCells)
    {
        ValInt32 result = ValInt32.Zero;
        if (!calcCells[1].BooleanVal)
        {
            int valMarket = calcCells[2].Int32Val;
            int edtSimple = calcCells[3].Int32Val;
            int totRent = calcCells[4].Int32Val;
            decimal chnProfitRate = (decimal)calcParams[0];
            if (valMarket == 0 && edtSimple == 0 && totRent > 0)
            {
                result = (ValInt32)((int)TaxHelper.RoundHalf((totRent * 100) / chnProfitRate, calcCells[0].TaxYear));
            }
        }
        return result;
    }

    /// <summary>
    /// Codes other than Private and Business yield 0.
    /// </summary>
    public static ValInt32 CalcTaxValSrc(ValInt32 curValue, object[] calcParams, ITaxCell[] calcCells)
    {
        ValInt32 result = ValInt32.Zero;
        EOwnType_ZHN_EST ownType = calcCells[1].GetEnumVal<EOwnType_ZHN_EST>();
        int valMarket = calcCells[2].Int32Val;
        int valSimple = calcCells[3].Int32Val;
        int bizTaxValSrc = calcCells[4].Int32Val;
        switch (ownType)
        {
            case EOwnType_ZHN_EST.Private:
                result = (ValInt32)((valMarket + valSimple));
                break;
            case EOwnType_ZHN_EST.Business:
                result = (ValInt32)(bizTaxValSrc);
                break;
        }
        return result;
    }

    /// <summary>
    /// With RepPrcSrc 80, RepValSrc 400000 and RepPrcMain 100, the result is 400000 × 100 / 100 =
    /// 400000. Equal percentages return TaxValSrc unchanged, and a zero RepValSrc or RepPrcMain
    /// returns 0. The division is integer and truncates.
    /// </summary>
    public static ValInt32 CalcTaxValueMain(ValInt32 curValue, object[] calcParams, ITaxCell[] calcCells)
    {
        ValInt32 result = ValInt32.Zero;
        int repValSrc = calcCells[1].Int32Val;
        if (repValSrc > 0)
        {
            int repPrcSrc = calcCells[2].Int32Val;
            int taxValSrc = calcCells[3].Int32Val;
            int repPrcMain = calcCells[4].Int32Val;
            if (repPrcMain > 0)
            {
                result = (ValInt32)(((repPrcSrc != repPrcMain) ? repValSrc * 100 / repPrcMain : taxValSrc));
            }
        }
        return result;
    }

    /// <summary>
    /// Yields a difference only when both values are positive; otherwise 0.
    /// </summary>
    public static ValInt32 CalcTaxTaxValDiff(ValInt32 curValue, object[] calcParams, ITaxCell[] calcCells)
    {
        ValInt32 result = ValInt32.Zero;
        int bizTaxValSrc = calcCells[1].Int32Val;
        int bizValNet = calcCells[2].Int32Val;
        if (bizTaxValSrc > 0 && bizValNet > 0)
        {
            result = (ValInt32)(bizTaxValSrc - bizValNet);
        }
        return result;
    }

    /// <summary>
    /// The year must be after 1900 and not after the tax year, so an unset date (year 1) or a
    /// future sale date gives False.
    /// </summary>
    public static ValBool CalcBuySaleYear(ValBool curValue, object[] calcParams, ITaxCell[] calcCells)
    {
        ValBool result = ValBool.False;
        DateOnly dateOnlyVal = calcCells[1].DateOnlyVal;
        int year = dateOnlyVal.Year;
        if (year > 1900 && year <= calcCells[0].TaxYear)
        {
            result = ValBool.True;
        }
        return result;
    }

    /// <summary>
    /// An active line of this type is skipped unless it is sold, and a missing IsSold cell counts
    /// as not sold. Other lines and inactive ones are never skipped.
    /// </summary>
    public static bool CheckEstIsSkip(ITblLine tblLine)
    {
        bool result = false;
        if (tblLine is TLine_CHN_EST { IsActive: true } estLine)
        {
            result = !(estLine.GetColCell(ECol_CHN_EST.IsSold, false)?.BooleanVal ?? false);
        }
        return result;
    }

    /// <summary>
    /// Missing cells give null parts, which interpolate as empty text, and Trim drops edge spaces.
    /// The second element is always the fixed message.
    /// </summary>
    public override string[] GetTaskItemInfo(ITaxCell taxCell)
    {
        string[] titleParts = new string[3]
{
            GetColCell(ECol_CHN_EST.Type, false)?.StringVal,
            GetColCell(ECol_CHN_EST.CtryCode, false)?.StringVal,
            GetColCell(ECol_CHN_EST.Place, false)?.StringVal
};
        string[] taskItemInfo = new string[2]
        {
            $"[{titleParts[0]}] {titleParts[1]} {titleParts[2]}".Trim(),
            null
        };
        taskItemInfo[1] = "[Liegenschaft] Angabe fehlt.";
        return taskItemInfo;
    }
}
