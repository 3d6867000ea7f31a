/*
 * Computes a tax estimate for the year after the tax year and feeds two percentage charts. The
 * constructor creates the empty chart collections. Setup registers every form item in one view,
 * keeps six of them in fields and seeds the charts with zero entries. Init then links those items
 * into a calculation network: income, tax units, canton, city and church amounts, totals and
 * percentage shares, with defaults taken from tax constants. A change in the combined total (the
 * CCol of the TaxTotVal item) runs OnTaxTotal_ValueChanged, which turns the stored items into
 * chart shares. Setup must run before Init, and both before the handler, because they fill the
 * fields and chart entries it relies on.
 */
using System;
using System.Collections.Generic;

using IxmeFen.Defines;
using IxmeFen.Events;
using IxmeFen.List;
using IxmeFen.Value;
using IxmeFen.WpfTax;
using IxmeFen.WpfControls;

using IxmeFen.GeoData;
using IxmeFen.Mvvm;
using IxmeFen.TaxDefines;

using EFrm = IxmeFen.TaxDefines.EFrm_ZHL_RGP;
using EHse = IxmeFen.TaxDefines.EFrm_ZHL_HSE;
using EHsk = IxmeFen.TaxDefines.EFrm_ZHL_HSK;
using EDat = IxmeFen.TaxDefines.EDatZHL;
using EPrs = IxmeFen.TaxDefines.EPrsZHL;

namespace IxmeFen.WuiTaxation
{
  /// <summary>
  /// Shown as a permanent document-window form with a document background.
  /// </summary>
  public class VM_ZHL_RGP : TaxFrmItem
  {
    /// <summary>
    /// Assigned in Setup and read back in Init, so Init depends on Setup having run.
    /// </summary>
    private   FrmView m_frmView;

    /// <summary>
    /// These six items are kept because the change handler reads their values directly and does not
    /// look them up by key.
    /// </summary>
    private   FrmItm m_brtIncome;
    private   FrmItm m_netIncome;
    private   FrmItm m_taxTotal;
    private   FrmItm m_taxCanton;
    private   FrmItm m_taxCity;
    private   FrmItm m_taxChurch;

    private   const   string  cTxtRateVal   = "tax";
    private   const   string  cTxtRateInc   = "inc";
    /// <summary>
    /// Indices into ChartTaxRates. They must match the order of the Add calls in Setup, and the
    /// count guards UpdateChartTaxRates.
    /// </summary>
    private   const   int     cTaxRateVal   = 0;
    private   const   int     cTaxRateInc   = 1;
    private   const   int     cTaxRateCount = 2;

    private   const   string  cTxtValFed    = "Bund";
    private   const   string  cTxtValCanton = "Kanton";
    private   const   string  cTxtValCity   = "Gemeinde";
    private   const   string  cTxtValRel    = "Kirche";
    /// <summary>
    /// Indices into ChartTaxValues, tied to the Add order in Setup in the same way. The count of
    /// four is checked before every update.
    /// </summary>
    private   const   int     cTaxValFed    = 0;
    private   const   int     cTaxValCanton = 1;
    private   const   int     cTaxValCity   = 2;
    private   const   int     cTaxValRel    = 3;
    private   const   int     cTaxValCount  = 4;

    /// <summary>
    /// Holds the tax share of income and the remaining share, both in percent. While the tax and
    /// income are positive they add up to 100.
    /// </summary>
    public    NotifyUICollection<KeyValuePropItem> ChartTaxRates
    {
      get;
      private set;
    }

    /// <summary>
    /// Holds the federal, canton, city and church shares of the combined tax in percent. The
    /// federal entry is the remainder up to 100.
    /// </summary>
    public    NotifyUICollection<KeyValuePropItem> ChartTaxValues
    {
      get;
      private set;
    }

    /// <summary>
    /// The collections start empty, and Setup adds their fixed entries.
    /// </summary>
    public VM_ZHL_RGP(
      ) : base(ETaxFrmDisplay.DocWnd, EFrmZHL.SteRGP)
    {
      IsFormPermanent   = true;
      IsDocBackground   = true;

      ChartTaxRates   = new NotifyUICollection<KeyValuePropItem>(false);
      ChartTaxValues  = new NotifyUICollection<KeyValuePropItem>(false);
    }

    /// <summary>
    /// For a tax year N, the first label reads the calculation year N+1 and the second reads the
    /// base year N. The jump list stays empty.
    /// </summary>
    public override void  InitLabels()
    {
      int taxYear = TaxData.TaxYear;
      int taxCalc = taxYear + 1;
      List<string>  labels  = new List<string>(2);
      List<object>  jumps   = new List<object>(2);

      labels.Add($"Steuerberechnung {taxCalc}");
      labels.Add($"Basis Steuererklärung {taxYear}");

      FormLabels  = labels.ToArray();
      FormJumps   = jumps.ToArray();
    }

    /// <summary>
    /// Creates the form items with their value types and cell formats but no formulas. The formulas
    /// are added in Init.
    /// </summary>
    public override void  Setup()
    {
      TaxData     taxData   = TaxData;
      int         taxYearFrm= (int)taxData.TaxFormYear;
      object      taxFrm    = TaxForm;
      FrmView     VCol;

      m_frmView     = VCol  = taxData.Frm.InitData(EDat.AdmRGP, 1, new Type[] { typeof(EFrm) }).Default;

      _ = VCol.InitItm<ValInt16 >(taxFrm, EFrm.PersonNum, ECellFmts.NormalHSum, null, null);
      _ = VCol.InitItm<ValInt32 >(taxFrm, EFrm.PersonTax, ECellFmts.AutoCalcValue, null, null);
      m_brtIncome = VCol.InitItm<ValInt32 >(taxFrm, EFrm.BruIncome, ECellFmts.CalcReadOnly, null, null);

      m_netIncome = VCol.InitItm<ValInt32 >(taxFrm, EFrm.NetIncome, ECellFmts.CalcReadOnly, null, null);
      _ = VCol.InitItm<ValInt32 >(taxFrm, EFrm.TaxUnit, ECellFmts.ConstValue, null, null);
      _ = VCol.InitItm<ValDblK1 >(taxFrm, EFrm.UnitVal, ECellFmts.CalcReadOnly, null, null);
      _ = VCol.InitItm<ValDblC05>(taxFrm, EFrm.TaxBasAmt, ECellFmts.CalcReadOnly, null, null);
      _ = VCol.InitItm<ValDblC01>(taxFrm, EFrm.TaxCanRate, ECellFmts.CalcReadOnly, null, null);
      _ = VCol.InitItm<ValDblC01>(taxFrm, EFrm.TaxCanVal, ECellFmts.ConstValue, null, null);
      _ = VCol.InitItm<ValDblC05>(taxFrm, EFrm.TaxCanAmt, ECellFmts.CalcReadOnly, null, null);
      _ = VCol.InitItm<ValDblC05>(taxFrm, EFrm.TaxCanTot, ECellFmts.ConstValue, null, null);
      _ = VCol.InitItm<ValDblC05>(taxFrm, EFrm.TaxTotCan, ECellFmts.ConstValue, null, null);
      m_taxCanton = VCol.InitItm<ValDblC05>(taxFrm, EFrm.TaxCanTax, ECellFmts.ConstValue, null, null);
      m_taxCity   = VCol.InitItm<ValDblC05>(taxFrm, EFrm.TaxComTax, ECellFmts.ConstValue, null, null);
      m_taxChurch = VCol.InitItm<ValDblC05>(taxFrm, EFrm.TaxRelTax, ECellFmts.ConstValue, null, null);

      _ = VCol.InitItm<ValDblC01>(taxFrm, EFrm.TaxCanPrc, ECellFmts.ConstValue, null, null);
      _ = VCol.InitItm<ValDblC01>(taxFrm, EFrm.TaxComRate, ECellFmts.ConstValue, null, null);
      _ = VCol.InitItm<ValDblC01>(taxFrm, EFrm.TaxRelRate, ECellFmts.ConstValue, null, null);
      _ = VCol.InitItm<ValDblC01>(taxFrm, EFrm.TaxTotPrv, ECellFmts.CalcReadOnly, null, null);
      // Its CCol later becomes the combined total that drives the charts.
      m_taxTotal = VCol.InitItm<ValDblC05>(taxFrm, EFrm.TaxTotVal, ECellFmts.CalcReadOnly | ECellFmts.NormalHSum | ECellFmts.Highlight, null, null);
      _ = VCol.InitItm<ValDblC05>(taxFrm, EFrm.TaxTotChg, ECellFmts.CalcReadOnly | ECellFmts.Highlight, null, null);
      _ = VCol.InitItm<ValDblC01>(taxFrm, EFrm.TaxTotPrc, ECellFmts.CalcReadOnly | ECellFmts.NormalHSum, null, null);
      _ = VCol.InitItm<ValDblC01>(taxFrm, EFrm.TaxTotFed, ECellFmts.CalcReadOnly | ECellFmts.NormalHSum, null, null);
      _ = VCol.InitItm<ValDblC01>(taxFrm, EFrm.TaxCanSel, ECellFmts.CalcReadOnly, null, null);

      _ = VCol.InitItm<string>(taxFrm, EFrm.BFSNr, ECellFmts.CalcReadOnly, null, null);
      _ = VCol.InitItm<ValBool>(taxFrm, EFrm.AdmRGPMin, ECellFmts.ConstMultiLine, null, null);
      _ = VCol.InitItm<string>(taxFrm, EFrm.AdmMinRef1, ECellFmts.ConstMultiLine, null, null);

      // The order of these Add calls fixes the index constants used by the update methods.
      ChartTaxRates.Add(new KeyValuePropItem(cTxtRateVal,       0.0));
      ChartTaxRates.Add(new KeyValuePropItem(cTxtRateInc,       0.0));
      ChartTaxValues.Add(new KeyValuePropItem(cTxtValFed,       0.0));
      ChartTaxValues.Add(new KeyValuePropItem(cTxtValCanton,    0.0));
      ChartTaxValues.Add(new KeyValuePropItem(cTxtValCity,      0.0));
      ChartTaxValues.Add(new KeyValuePropItem(cTxtValRel,       0.0));
    }

    /// <summary>
    /// Wires the formulas between cells of this view, the EHse and EHsk views and a person cell.
    /// The worked numbers in the comments below carry through from one rule to the next.
    /// </summary>
    public override void  Init()
    {
      TaxData     taxData   = TaxData;
      EAdm1CH     taxCanton = TaxData.TaxCanton;
      int         taxYear   = taxData.TaxYear;
      object      taxFrm    = TaxForm;
      int         taxCalc   = taxYear + 1;
      FrmView     VCol      = m_frmView;
      FrmView     VHSE      = taxData.Frm[EDat.AdmHSE].Default;
      FrmView     VPRS      = taxData.Frm[EDat.AdmHSK].Default;
      FrmItm      frmPersNum= VCol.Itm[EFrm.PersonNum];
      FrmItm      frmPersTax= VCol.Itm[EFrm.PersonTax];
      FrmItm      frmBrtTotR= m_brtIncome;
      FrmItm      frmNetTotR= m_netIncome;
      FrmItm      frmCanTaxR= VCol.Itm[EFrm.TaxUnit];
      FrmItm      frmCanTaxA= VCol.Itm[EFrm.UnitVal];
      FrmItm      frmCanTaxV= VCol.Itm[EFrm.TaxBasAmt];
      FrmItm      frmCanTaxW= VCol.Itm[EFrm.TaxCanRate];
      FrmItm      frmCanTaxT= VCol.Itm[EFrm.TaxCanVal];
      FrmItm      frmCanTaxB= VCol.Itm[EFrm.TaxCanAmt];
      FrmItm      frmCanTaxM= VCol.Itm[EFrm.TaxCanTot];
      FrmItm      frmCanTaxS= VCol.Itm[EFrm.TaxTotCan];
      FrmItm      frmCanTotA= m_taxCanton;
      FrmItm      frmComTotA= m_taxCity;
      FrmItm      frmRelTotA= m_taxChurch;
      FrmItm      frmCanPrcR= VCol.Itm[EFrm.TaxCanPrc];
      FrmItm      frmComPrcR= VCol.Itm[EFrm.TaxComRate];
      FrmItm      frmRelPrcR= VCol.Itm[EFrm.TaxRelRate];
      FrmItm      frmTaxPrvT= VCol.Itm[EFrm.TaxTotPrv];
      FrmItm      frmTaxVarA= m_taxTotal;
      FrmItm      frmTaxTotS= VCol.Itm[EFrm.TaxTotChg];
      FrmItm      frmValCanT= VCol.Itm[EFrm.TaxTotPrc];
      FrmItm      frmPrcCanT= VCol.Itm[EFrm.TaxTotFed];
      FrmItm      frmTaxShrT= VCol.Itm[EFrm.TaxCanSel];
      FrmItm      frmValHBas= VHSE.Itm[EHse.HsePropC2];
      FrmItm      frmValHCan= VHSE.Itm[EHse.HsePropC3];
      FrmItm      frmValHCom= VHSE.Itm[EHse.HsePropC4];
      FrmItm      frmValHTax= VHSE.Itm[EHse.HseChrTax];
      FrmItm      frmValPKrs= VPRS.Itm[EHsk.PrsInvNKt];
      ITaxCell    cellPyrMun= taxData.Prs[EPrs.SurVal].P0Col;
      // Rates are looked up for the calculation year, which is TaxYear + 1, and the canton. The
      // casts assume the constants are stored as ValDblC01.
      ValDblC01   minCanRte = (ValDblC01)TaxConstants.GetCanton(ETaxConst.TaxE , taxCalc, taxCanton);
      ValDblC01   minComRte = (ValDblC01)TaxConstants.GetCanton(ETaxConst.TaxCom, taxCalc, taxCanton);
      ValDblC01   maxFedRte = (ValDblC01)TaxConstants.GetFederal(ETaxConst.TaxE, taxCalc);
      ValDblC01   maxRelRte = (ValDblC01)TaxConstants.GetCanton(ETaxConst.TaxRel, taxCalc, taxCanton);
      // The municipality choices come from the ZH list for the calculation year.
      IEnumItem[] mapMunNrs = TaxRateStorage.Current.GetBFSList(EAdm1CH.ZH, taxCalc);

      // TaxCanRate takes its SCol default from the canton constant and its FCol default from the
      // federal constant. TaxCanVal takes the TaxCom constant.
      frmCanTaxW.SCol.SetDefault(false, minCanRte);
      frmCanTaxW.FCol.SetDefault(false, maxFedRte);
      frmCanTaxT.SCol.SetDefault(false, minComRte);
      frmCanTaxW.SCol.SetValFmt(ETaxValString.N01, null, null);
      frmCanTaxW.FCol.SetValFmt(ETaxValString.N01, null, null);
      frmCanTaxT.SCol.SetValFmt(ETaxValString.N03, null, null);

      // The PersonTax selection later drives the city and church rate functions.
      frmPersTax.SCol.SetChoicesList(mapMunNrs);
      frmPersTax.SCol.AddRefSum(true, cellPyrMun);

      frmCanPrcR.SCol.SetDefault(false, maxRelRte);
      // Gross income is net income plus the combined tax. For example, a net of 80000 and a tax of
      // 20000 give 100000.
      frmBrtTotR.SCol.AddTotSum(frmNetTotR.SCol, frmTaxVarA.CCol);
      frmBrtTotR.FCol.AddTotSum(frmNetTotR.FCol, frmTaxVarA.CCol);

      frmNetTotR.SCol.SetRounding(100, 0, false, 2);
      // Net SCol is HsePropC3 minus HsePropC4. Net FCol takes HsePropC3 directly.
      frmNetTotR.SCol.AddRefSum(true, frmValHCan.SCol).SubRefSum(true, frmValHCom.SCol);
      frmNetTotR.FCol.SetRounding(100, 0, false, 2);
      frmNetTotR.FCol.SetRefVal(true, frmValHCan.FCol);

      frmCanTaxR.SCol.SetRounding(1000, 0, false, 2);
      frmCanTaxR.SCol.SetRefVal(true, frmValPKrs.SCol);

      // TaxCanAmt is net × rate × 0.01, clamped at zero. For example, 80000 at a rate of 5.0 gives
      // 4000.
      frmCanTaxB.SCol.SetMinMax(ValDblC05.Zero, ValDblC05.Max, true);
      frmCanTaxB.SCol.SetRounding(0, 0, true, 0);
      frmCanTaxB.SCol.SetMltVal(false, frmNetTotR.SCol   , frmCanTaxW.SCol, .01m);
      frmCanTaxB.FCol.SetMinMax(ValDblC05.Zero, ValDblC05.Max, true);
      frmCanTaxB.FCol.SetRounding(0, 0, true, 0);
      frmCanTaxB.FCol.SetMltVal(false, frmNetTotR.FCol   , frmCanTaxW.FCol, .01m);
      frmCanTaxM.SCol.SetMinMax(ValDblC05.Zero, ValDblC05.Max, true);
      frmCanTaxM.SCol.SetRounding(0, 0, true, 0);
      // TaxCanTot is TaxUnit × TaxCanVal × 0.001. For example, 50000 × 2.0 gives 100.
      frmCanTaxM.SCol.SetMltVal(false, frmCanTaxR.SCol   , frmCanTaxT.SCol, .001m);

      frmCanTaxA.SCol.AddRefSum(true, frmValHTax.SCol);
      frmCanTaxA.FCol.AddRefSum(true, frmValHTax.FCol);
      frmCanTaxA.SCol.SetValFmt(ETaxValString.Per3, null, null);
      frmCanTaxA.FCol.SetValFmt(ETaxValString.Per3, null, null);
      // The negative factor makes TaxBasAmt a deduction. For example, 4000 with a UnitVal of 10
      // gives -400.
      frmCanTaxV.SCol.SetMltVal(false, frmCanTaxB.SCol    , frmCanTaxA.SCol, -.01m);
      frmCanTaxV.FCol.SetMltVal(false, frmCanTaxB.FCol    , frmCanTaxA.FCol, -.01m);
      // TaxTotCan adds the amount, the deduction and the unit tax. With the numbers above, 4000 -
      // 400 + 100 gives 3700.
      frmCanTaxS.SCol.AddTotSum(frmCanTaxB.SCol, frmCanTaxV.SCol, frmCanTaxM.SCol);

      // The city rate (selector 1) and church rate (selector 2) come from the selected PersonTax
      // value for the calculation year.
      frmComPrcR.SCol.SetCalcFunc(true, TaxHelper.CalcCityRate, taxCalc, 1).UseCells(frmPersTax.SCol);
      frmRelPrcR.SCol.SetCalcFunc(true, TaxHelper.CalcCityRate, taxCalc, 2).UseCells(frmPersTax.SCol);

      frmCanPrcR.SCol.SetValFmt(ETaxValString.N01, null, null);
      frmComPrcR.SCol.SetValFmt(ETaxValString.N01, null, null);
      frmRelPrcR.SCol.SetValFmt(ETaxValString.N01, null, null);

      // Each part is TaxTotCan × its percentage × 0.01. For example, 3700 at 100 gives 3700 for
      // the canton.
      frmCanTotA.SCol.SetMltVal(false, frmCanTaxS.SCol    , frmCanPrcR.SCol, .01m);
      frmComTotA.SCol.SetMltVal(false, frmCanTaxS.SCol    , frmComPrcR.SCol, .01m);
      frmRelTotA.SCol.SetMltVal(false, frmCanTaxS.SCol    , frmRelPrcR.SCol, .01m);

      // SCol totals the canton, city and church taxes. FCol totals only TaxCanAmt and TaxBasAmt of
      // the FCol side. TaxTotChg is the total minus the previous total TaxTotPrv.
      frmTaxVarA.SCol.AddTotSum(frmCanTotA.SCol, frmComTotA.SCol, frmRelTotA.SCol);
      frmTaxTotS.SCol.AddTotSum(frmTaxVarA.SCol).SubTotSum(frmTaxPrvT.SCol);
      frmTaxVarA.FCol.AddTotSum(frmCanTaxB.FCol, frmCanTaxV.FCol);
      frmTaxTotS.FCol.AddTotSum(frmTaxVarA.FCol).SubTotSum(frmTaxPrvT.FCol);

      // The combined CCol is SCol + FCol. A delay is set on it before the handler is attached, and
      // the same handler is removed in ShutDown.
      frmTaxVarA.CCol.AddTotSum(frmTaxVarA.SCol, frmTaxVarA.FCol);
      frmTaxVarA.CCol.SetDelay(100);
      frmTaxVarA.CCol.ValueChanged.AddHandler(OnTaxTotal_ValueChanged);

      // Shares of gross income in percent. All three sides divide by the gross SCol, so the FCol
      // share also uses the SCol income.
      frmValCanT.CCol.SetDivVal(true, frmTaxVarA.CCol   , frmBrtTotR.SCol, 100.0m);
      frmValCanT.SCol.SetDivVal(true, frmTaxVarA.SCol   , frmBrtTotR.SCol, 100.0m);
      frmValCanT.FCol.SetDivVal(true, frmTaxVarA.FCol   , frmBrtTotR.SCol, 100.0m);

      // The same three shares, measured against net income instead of gross.
      frmPrcCanT.CCol.SetDivVal(true, frmTaxVarA.CCol   , frmNetTotR.SCol, 100.0m);
      frmPrcCanT.SCol.SetDivVal(true, frmTaxVarA.SCol   , frmNetTotR.SCol, 100.0m);
      frmPrcCanT.FCol.SetDivVal(true, frmTaxVarA.FCol   , frmNetTotR.SCol, 100.0m);

      // The SCol and FCol portions of the combined tax in percent.
      frmTaxShrT.SCol.SetDivVal(true, frmTaxVarA.SCol   , frmTaxVarA.CCol, 100.0m);
      frmTaxShrT.FCol.SetDivVal(true, frmTaxVarA.FCol   , frmTaxVarA.CCol, 100.0m);

      frmValCanT.CCol.SetValFmt(ETaxValString.Per2, null, null);
      frmValCanT.SCol.SetValFmt(ETaxValString.Per2, null, null);
      frmValCanT.FCol.SetValFmt(ETaxValString.Per2, null, null);
      frmPrcCanT.CCol.SetValFmt(ETaxValString.Per2, null, null);
      frmPrcCanT.SCol.SetValFmt(ETaxValString.Per2, null, null);
      frmPrcCanT.FCol.SetValFmt(ETaxValString.Per2, null, null);
      frmTaxShrT.SCol.SetValFmt(ETaxValString.Per2, null, null);
      frmTaxShrT.FCol.SetValFmt(ETaxValString.Per2, null, null);
    }

    public  override void InitFocus()
    {
      // No cell is given for the initial focus.
      SetInitCell(null);
    }

    #region commands

    public override void RunClear()
    {
      FrmClear(null);
    }

    /// <summary>
    /// Reports clearing as unavailable, even though RunClear would call FrmClear.
    /// </summary>
    public  override  bool  CanClear => false;

    #endregion

    public  override  void  ShutDown()
    {
      base.ShutDown();

      // Removes the handler that Init attached to the same cell.
      m_taxTotal.CCol.ValueChanged.DelHandler(OnTaxTotal_ValueChanged);
    }

    public  override  void  InitFrmDefaults()
    {
      // Calls the handler directly with null arguments, which it ignores, so the charts match the
      // current values.
      OnTaxTotal_ValueChanged(null, null);
    }

    public  override  void  EvalData()
    {
      HasData = TaxData.Frm[EDat.AdmRGP].HasData;
    }

    /// <summary>
    /// Does nothing while the tax data is suspended, so the charts keep their last values.
    /// </summary>
    private   void  OnTaxTotal_ValueChanged(object? sender, ValueChangedArgs? e)
    {
      if (TaxData.IsSuspended)
        return;

      double  taxValVar = m_taxTotal.CCol.DoubleVal;
      double  brtIncome = m_brtIncome.SCol.DoubleVal;
      double  netIncome = m_netIncome.SCol.DoubleVal;
      // When gross income is zero or negative, the net income plus the tax is used instead. For
      // example, a gross of 0, a net of 80000 and a tax of 20000 give 100000, so the tax share is
      // 20 and the rest is 80.
      double  varIncome = brtIncome > 0.0 ? brtIncome : netIncome + taxValVar;
      double  taxVarinc = 0.0;
      double  taxVarrat = 0.0;

      // If either value is not positive, both shares stay at 0.
      if (varIncome > 0.0 && taxValVar > 0.0)
      {
        taxVarinc = taxValVar * 100.0 / varIncome;
        taxVarrat = 100.0 - taxVarinc;
      }

      double  taxValCan = 0.0;
      double  taxValCom = 0.0;
      double  taxValChu = 0.0;
      double  taxValFed = 0.0;
      double  taxValSum = 0.0;

      // Each part is its SCol value as a percent of the combined tax, and federal is the
      // remainder. For example, a total of 20000 with 8000, 6000 and 1000 gives 40, 30 and 5, so
      // federal is 25.
      if (taxValVar > 0.0)
      {
        taxValCan = m_taxCanton.SCol.DoubleVal * 100.0 / taxValVar;
        taxValCom = m_taxCity  .SCol.DoubleVal * 100.0 / taxValVar;
        taxValChu = m_taxChurch.SCol.DoubleVal * 100.0 / taxValVar;

        taxValSum = taxValCan + taxValCom + taxValChu;
        taxValFed = 100.0 - taxValSum;
      }

      UpdateChartTaxRates(taxVarinc, taxVarrat);
      UpdateChartTaxValues(taxValFed, taxValCan, taxValCom, taxValChu);
    }

    /// <summary>
    /// The values are written only when exactly two entries exist, otherwise the call is skipped
    /// silently. The reset notification is raised after both values are set.
    /// </summary>
    public  void  UpdateChartTaxRates(double taxRateVal, double taxRateInc)
    {
      if (ChartTaxRates?.Count == cTaxRateCount)
      {
        ChartTaxRates[cTaxRateVal].ItemValue = taxRateVal;
        ChartTaxRates[cTaxRateInc].ItemValue = taxRateInc;
        ChartTaxRates.NotifyReset();
      }
    }

    /// <summary>
    /// Requires exactly four entries, in the order added in Setup. Any other count leaves the chart
    /// unchanged.
    /// </summary>
    public  void  UpdateChartTaxValues(double taxValFed,
      double taxValCanton, double taxValCity, double taxValRel)
    {
      if (ChartTaxValues?.Count == cTaxValCount)
      {
        ChartTaxValues[cTaxValFed   ].ItemValue = taxValFed;
        ChartTaxValues[cTaxValCanton].ItemValue = taxValCanton;
        ChartTaxValues[cTaxValCity  ].ItemValue = taxValCity;
        ChartTaxValues[cTaxValRel   ].ItemValue = taxValRel;
        ChartTaxValues.NotifyReset();
      }
    }
  }
}
