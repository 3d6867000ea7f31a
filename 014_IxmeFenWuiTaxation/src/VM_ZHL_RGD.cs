/*
 * Builds the tax calculation form on the STE view, wires its cells into a calculation network and
 * keeps two chart collections in step with the result. Setup registers the items and fills each
 * chart with fixed zero-valued entries. Init pulls incomes from the HSE and HSK views and a person
 * item, takes multipliers from tax constants, and chains products, sums and ratios down to state,
 * federal and combined totals. A change of the combined total runs OnTaxTotal_ValueChanged, which
 * recomputes the chart percentages. ApplyDataForwarded copies an amount from the SGT view into
 * this form, and ShutDown detaches the handler that Init attached.
 */
using IxmeFen.Defines;
using IxmeFen.Events;
using IxmeFen.Func;
using IxmeFen.GeoData;
using IxmeFen.List;
using IxmeFen.Mvvm;
using IxmeFen.TaxDefines;
using IxmeFen.Value;
using IxmeFen.WpfControls;
using IxmeFen.WpfTax;
using System.Collections.Generic;

namespace IxmeFen.WuiTaxation
{
  public class VM_ZHL_RGD : TaxFrmItem
  {
    /// <summary>
    /// Keys and slot indices for ChartTaxRates; each index constant must match the position at
    /// which Setup adds the item with that key.
    /// </summary>
    const string cTxtRateVal = "tax";
    const string cTxtRateInc = "inc";
    const int cTaxRateVal = 0;
    const int cTaxRateInc = 1;
    const int cTaxRateCount = 2;
    /// <summary>
    /// Keys and slot indices for ChartTaxValues, bound by the same ordering rule as the rate
    /// constants.
    /// </summary>
    const string cTxtValFed = "Bund";
    const string cTxtValCanton = "Kanton";
    const string cTxtValCity = "Gemeinde";
    const string cTxtValRel = "Kirche";
    const int cTaxValFed = 0;
    const int cTaxValCanton = 1;
    const int cTaxValCity = 2;
    const int cTaxValRel = 3;
    const int cTaxValCount = 4;

    /// <summary>
    /// Chart data exposed to the view; the item set is fixed in Setup, and later updates only
    /// overwrite ItemValue in place.
    /// </summary>
    public NotifyUICollection<KeyValuePropItem> ChartTaxRates { get; private set; }
    public NotifyUICollection<KeyValuePropItem> ChartTaxValues { get; private set; }

    FrmView m_frmView;
    /// <summary>
    /// Items kept as fields because OnTaxTotal_ValueChanged and ShutDown read them after Setup and
    /// Init have finished.
    /// </summary>
    FrmItm m_brtIncome;
    FrmItm m_netIncome;
    FrmItm m_taxTotal;
    FrmItm m_taxCanton;
    FrmItm m_taxCity;
    FrmItm m_taxChurch;

    public VM_ZHL_RGD() : base(ETaxFrmDisplay.Document, EFrmZHL.SteRGD)
    {
      this.IsFormPermanent = true;
      this.IsDocBackground = true;
      // The collections are created empty here, so the Update methods skip their work until Setup
      // has added the items.
      this.ChartTaxRates = new NotifyUICollection<KeyValuePropItem>(false);
      this.ChartTaxValues = new NotifyUICollection<KeyValuePropItem>(false);
    }

    public override void InitLabels()
    {
      int iFrmYear = TaxData.TaxYear;

      List<string> tabLbls = new List<string>();
      List<object> tabGotos = new List<object>();
      tabLbls.Add(string.Format("Steuerberechnung {0}", iFrmYear));
      tabLbls.Add(string.Format("Basis Steuererklärung {0}", iFrmYear));

      this.FormLabels = tabLbls.ToArray();
      this.FormJumps = tabGotos.ToArray();
    }

    public override void Setup()
    {
      TaxData TaxData = this.TaxData;
      int TaxFrmYear = (int)TaxData.TaxFormYear;
      object objForm = this.TaxForm;

      // Init looks these items up again by key through frmView00.Itm, so every key it reads must
      // be registered here first.
      m_frmView = TaxData.Frm.InitData(EDatZHL.STE, 1, typeof(EFrm_ZHL_RGD)).Default;
      m_frmView.InitItm<ValInt16>(objForm, EFrm_ZHL_RGD.TAX_HAUPTGEMEINDE, ECellFmts.RadioBtn);
      m_frmView.InitItm<ValInt32>(objForm, EFrm_ZHL_RGD.TAX_GESAMTEINKOMMEN, ECellFmts.Rade_HG_Val);
      m_brtIncome = m_frmView.InitItm<ValInt32>(objForm, EFrm_ZHL_RGD.TAX_SUMME_EINKUENFTE, ECellFmts.Rade_Zll_Lbl);
      m_netIncome = m_frmView.InitItm<ValInt32>(objForm, EFrm_ZHL_RGD.TAX_DURCH_EINKOMMEN, ECellFmts.Rade_Zll_Lbl);
      m_frmView.InitItm<ValInt32>(objForm, EFrm_ZHL_RGD.TAX_MASSGEBENDES_EINKOMMEN, ECellFmts.Rade_Res_Val);
      m_frmView.InitItm<ValDblK1>(objForm, EFrm_ZHL_RGD.TAX_STEUERBASIS, ECellFmts.Rade_Zll_Lbl);
      m_frmView.InitItm<ValDblC05>(objForm, EFrm_ZHL_RGD.TAX_STEAUERTARIF, ECellFmts.Rade_Zll_Lbl);
      m_frmView.InitItm<ValDblC01>(objForm, EFrm_ZHL_RGD.TAX_MULTIPL_UMRECHNUNG, ECellFmts.Rade_Zll_Lbl);
      m_frmView.InitItm<ValDblC01>(objForm, EFrm_ZHL_RGD.TAX_MULTPL_UMRECH_FAKTOR, ECellFmts.Rade_Res_Val);
      m_frmView.InitItm<ValDblC05>(objForm, EFrm_ZHL_RGD.TAX_REDUKTION_KIND_ALTER_UNTER55, ECellFmts.Rade_Zll_Lbl);
      m_frmView.InitItm<ValDblC05>(objForm, EFrm_ZHL_RGD.TAX_REDUKTION_KIND_ALTERN_UNTERWEG, ECellFmts.Rade_Res_Val);
      m_frmView.InitItm<ValDblC05>(objForm, EFrm_ZHL_RGD.TAX_TARIFLICHE_REDUKTIONEN, ECellFmts.Rade_Res_Val);
      m_taxCanton = m_frmView.InitItm<ValDblC05>(objForm, EFrm_ZHL_RGD.TAX_STEUERN_KANTON, ECellFmts.Rade_Res_Val);
      m_taxCity = m_frmView.InitItm<ValDblC05>(objForm, EFrm_ZHL_RGD.TAX_STEUERN_GEMEINDE, ECellFmts.Rade_Res_Val);
      m_taxChurch = m_frmView.InitItm<ValDblC05>(objForm, EFrm_ZHL_RGD.TAX_STEUERN_KIRCHGEMEINDE, ECellFmts.Rade_Res_Val);
      m_frmView.InitItm<ValDblC01>(objForm, EFrm_ZHL_RGD.TAX_STEUERN_KANTON_MULTIPLIKATOR, ECellFmts.Rade_Res_Val);
      m_frmView.InitItm<ValDblC01>(objForm, EFrm_ZHL_RGD.TAX_STEUERN_GEMEINDE_MULTIPLIKATOR, ECellFmts.Rade_Res_Val);
      m_frmView.InitItm<ValDblC01>(objForm, EFrm_ZHL_RGD.TAX_STEUERN_KIRCHGEMEINDE_MULTIPLIKATOR, ECellFmts.Rade_Res_Val);
      m_frmView.InitItm<ValDblC05>(objForm, EFrm_ZHL_RGD.TAX_GESAMTSTEUERBETRAG_GEMEINDE_KANTON, ECellFmts.Rade_Zll_Lbl);
      m_taxTotal = m_frmView.InitItm<ValDblC05>(objForm, EFrm_ZHL_RGD.TAX_GESAMTSTEUERBETRAG, ECellFmts.Rade_Sum_Lbl);
      m_frmView.InitItm<ValDblC05>(objForm, EFrm_ZHL_RGD.TAX_STEUERBETRAG, ECellFmts.Rade_Sum_Val);
      m_frmView.InitItm<ValDblC01>(objForm, EFrm_ZHL_RGD.TAX_STEUERSATZ, ECellFmts.Rade_Tre_Lbl);
      m_frmView.InitItm<ValDblC01>(objForm, EFrm_ZHL_RGD.TAX_STEUERSATZ_ZUNAHME, ECellFmts.Rade_Tre_Lbl);
      m_frmView.InitItm<ValDblC01>(objForm, EFrm_ZHL_RGD.TAX_PROZENT_VERAENDERUNG_ZUM_VORJAHR, ECellFmts.Rade_Zll_Lbl);
      m_frmView.InitItm<string>(objForm, EFrm_ZHL_RGD.TAX_STEUERPROZENTSATZ_UNGENUEGEND_PRUEFEN, ECellFmts.Rade_Zll_Lbl);
      m_frmView.InitItm<ValBool>(objForm, EFrm_ZHL_RGD.TAX_RENTE_BVG_WIRD_GETRENNT_BESTEUERT, ECellFmts.Pn9_InfBox);
      m_frmView.InitItm<string>(objForm, EFrm_ZHL_RGD.TAX_RENTE_BVG_WIRD_GETRENNT_BESTEUERT_BETRAG, ECellFmts.Pn9_InfBox);

      // Items are added in the order of the index constants, which the Update methods rely on when
      // they write by position.
      ChartTaxRates.Add(new KeyValuePropItem(cTxtRateVal, 0d));
      ChartTaxRates.Add(new KeyValuePropItem(cTxtRateInc, 0d));
      ChartTaxValues.Add(new KeyValuePropItem(cTxtValFed, 0d));
      ChartTaxValues.Add(new KeyValuePropItem(cTxtValCanton, 0d));
      ChartTaxValues.Add(new KeyValuePropItem(cTxtValCity, 0d));
      ChartTaxValues.Add(new KeyValuePropItem(cTxtValRel, 0d));
    }

    public override void Init()
    {
      TaxData TaxData = this.TaxData;
      EAdm1CH TaxCanton = this.TaxData.TaxCanton;
      int TaxYear = this.TaxData.TaxYear;
      object objForm = this.TaxForm;
      int iFrmYear = TaxYear;

      FrmView frmView00 = this.m_frmView;
      // The HSE and HSK views are read through TaxData.Frm, so they must already be initialised
      // when Init runs.
      FrmView frmView07 = TaxData.Frm[EDatZHL.HSE].Default;
      FrmView frmView08 = TaxData.Frm[EDatZHL.HSK].Default;

      FrmItm frmItm_01 = frmView00.Itm[EFrm_ZHL_RGD.TAX_HAUPTGEMEINDE];
      FrmItm frmItm_02 = frmView00.Itm[EFrm_ZHL_RGD.TAX_GESAMTEINKOMMEN];
      FrmItm frmItm_03 = this.m_brtIncome;
      FrmItm frmItm_05 = this.m_netIncome;
      FrmItm frmItm_06 = frmView00.Itm[EFrm_ZHL_RGD.TAX_MASSGEBENDES_EINKOMMEN];
      FrmItm frmItm_07 = frmView00.Itm[EFrm_ZHL_RGD.TAX_STEUERBASIS];
      FrmItm frmItm_08 = frmView00.Itm[EFrm_ZHL_RGD.TAX_STEAUERTARIF];
      FrmItm frmItm_09 = frmView00.Itm[EFrm_ZHL_RGD.TAX_MULTIPL_UMRECHNUNG];
      FrmItm frmItm_10 = frmView00.Itm[EFrm_ZHL_RGD.TAX_MULTPL_UMRECH_FAKTOR];
      FrmItm frmItm_11 = frmView00.Itm[EFrm_ZHL_RGD.TAX_REDUKTION_KIND_ALTER_UNTER55];
      FrmItm frmItm_12 = frmView00.Itm[EFrm_ZHL_RGD.TAX_REDUKTION_KIND_ALTERN_UNTERWEG];
      FrmItm frmItm_13 = frmView00.Itm[EFrm_ZHL_RGD.TAX_TARIFLICHE_REDUKTIONEN];
      FrmItm frmItm_14 = this.m_taxCanton;
      FrmItm frmItm_15 = this.m_taxCity;
      FrmItm frmItm_16 = this.m_taxChurch;
      FrmItm frmItm_17 = frmView00.Itm[EFrm_ZHL_RGD.TAX_STEUERN_KANTON_MULTIPLIKATOR];
      FrmItm frmItm_18 = frmView00.Itm[EFrm_ZHL_RGD.TAX_STEUERN_GEMEINDE_MULTIPLIKATOR];
      FrmItm frmItm_19 = frmView00.Itm[EFrm_ZHL_RGD.TAX_STEUERN_KIRCHGEMEINDE_MULTIPLIKATOR];
      FrmItm frmItm_20 = frmView00.Itm[EFrm_ZHL_RGD.TAX_GESAMTSTEUERBETRAG_GEMEINDE_KANTON];
      FrmItm frmItm_21 = this.m_taxTotal;
      FrmItm frmItm_22 = frmView00.Itm[EFrm_ZHL_RGD.TAX_STEUERBETRAG];
      FrmItm frmItm_23 = frmView00.Itm[EFrm_ZHL_RGD.TAX_STEUERSATZ];
      FrmItm frmItm_24 = frmView00.Itm[EFrm_ZHL_RGD.TAX_STEUERSATZ_ZUNAHME];
      FrmItm frmItm_25 = frmView00.Itm[EFrm_ZHL_RGD.TAX_PROZENT_VERAENDERUNG_ZUM_VORJAHR];

      FrmItm frmItm_34 = frmView07.Itm[EFrm_ZHL_HSE.TAW_EINKADMIN_GESAMTBETRAG];
      FrmItm frmItm_35 = frmView07.Itm[EFrm_ZHL_HSE.TAX_SAETZE_GESAMTERGEBNIS];
      FrmItm frmItm_36 = frmView07.Itm[EFrm_ZHL_HSE.TAX_SAETZE_DURCHSCHNITT];
      FrmItm frmItm_38 = frmView07.Itm[EFrm_ZHL_HSE.TAX_NACH_DBST_TARIFEXT_ANZ];

      FrmItm frmItm_45 = frmView08.Itm[EFrm_ZHL_HSK.TAX_QST_TOTAL];

      PrsItm prsItm_39 = TaxData.Prs[EPrsZHL.TAX_BRUTTO_DBST_TARIFE];

      // Constants for the form year and the canton in TaxData; they become the default values of
      // the multiplier cells below.
      ValDblC01 cfSteCanton = (ValDblC01)TaxConstants.GetCanton(ETaxConst.SteCanton, iFrmYear, TaxCanton);
      ValDblC01 cfSchCanton = (ValDblC01)TaxConstants.GetCanton(ETaxConst.SchCanton, iFrmYear, TaxCanton);
      ValDblC01 cfSteFederal = (ValDblC01)TaxConstants.GetFederal(ETaxConst.SteCanton, iFrmYear);
      ValDblC01 cfMehCanton = (ValDblC01)TaxConstants.GetCanton(ETaxConst.MehCanton, iFrmYear, TaxCanton);
      // The choices list is always requested for EAdm1CH.Zurich, not for TaxCanton.
      IEnumItem[] vtBfsCodes = TaxRateStorage.Current.GetBFSList(EAdm1CH.Zurich, iFrmYear);

      frmItm_09.SCol.SetDefault(false, cfSteCanton);
      frmItm_09.FCol.SetDefault(false, cfSteFederal);
      frmItm_10.SCol.SetDefault(false, cfSchCanton);

      frmItm_09.SCol.SetValFmt(ETaxValString.BfsCode1, null);
      frmItm_09.FCol.SetValFmt(ETaxValString.BfsCode1, null);
      frmItm_10.SCol.SetValFmt(ETaxValString.SteCanton, null);

      // The municipality item offers the BFS list as choices and takes a reference sum from the
      // person item.
      frmItm_02.SCol.SetChoicesList(vtBfsCodes);
      frmItm_02.SCol.AddRefSum(true, prsItm_39.P0Col);

      frmItm_17.SCol.SetDefault(false, cfMehCanton);

      // Gross income is net income plus the combined total, for example 80,000 + 12,000 = 92,000.
      frmItm_03.SCol.AddTotSum(frmItm_05.SCol, frmItm_21.CCol);
      frmItm_03.FCol.AddTotSum(frmItm_05.FCol, frmItm_21.CCol);

      frmItm_05.SCol.SetRounding(100, 0, false, 2);
      // State net income is the HSE total result minus the HSE average; the federal column takes
      // the HSE total result alone.
      frmItm_05.SCol.AddRefSum(true, frmItm_35.SCol).SubRefSum(true, frmItm_36.SCol);
      frmItm_05.FCol.SetRounding(100, 0, false, 2);
      frmItm_05.FCol.SetRefVal(true, frmItm_35.FCol);

      frmItm_06.SCol.SetRounding(1000, 0, false, 2);
      // The decisive income comes from the QST total on the HSK view.
      frmItm_06.SCol.SetRefVal(true, frmItm_45.SCol);

      // Item 11 is net income times item 09 times 0.01 and is held at or above zero; with 80,000
      // and 5 that gives 4,000.
      frmItm_11.SCol.SetMinMax(ValDblC05.Zero, ValDblC05.Max, true);
      frmItm_11.SCol.SetRounding(0, 0, true, 0);
      frmItm_11.SCol.SetMltVal(false, frmItm_05.SCol, frmItm_09.SCol, 0.01M);
      frmItm_11.FCol.SetMinMax(ValDblC05.Zero, ValDblC05.Max, true);
      frmItm_11.FCol.SetRounding(0, 0, true, 0);
      frmItm_11.FCol.SetMltVal(false, frmItm_05.FCol, frmItm_09.FCol, 0.01M);

      frmItm_12.SCol.SetMinMax(ValDblC05.Zero, ValDblC05.Max, true);
      frmItm_12.SCol.SetRounding(0, 0, true, 0);
      // Item 12 uses the decisive income times item 10 times 0.001, so its factor is ten times
      // smaller than that of item 11.
      frmItm_12.SCol.SetMltVal(false, frmItm_06.SCol, frmItm_10.SCol, 0.001M);

      frmItm_07.SCol.AddRefSum(true, frmItm_38.SCol);
      frmItm_07.FCol.AddRefSum(true, frmItm_38.FCol);
      frmItm_07.SCol.SetValFmt(ETaxValString.Noplus0, null);
      frmItm_07.FCol.SetValFmt(ETaxValString.Noplus0, null);

      // The negative factor makes item 08 a reduction: 4,000 times 10 times -0.01 gives -400.
      frmItm_08.SCol.SetMltVal(false, frmItm_11.SCol, frmItm_07.SCol, -0.01M);
      frmItm_08.FCol.SetMltVal(false, frmItm_11.FCol, frmItm_07.FCol, -0.01M);

      // The base for the canton, city and church amounts adds items 11, 08 and 12, so the
      // reduction in item 08 lowers it.
      frmItm_13.SCol.AddTotSum(frmItm_11.SCol, frmItm_08.SCol, frmItm_12.SCol);

      // City and church multipliers are computed by TaxHelper.CalcCityRate from the municipality
      // chosen in item 02, passing 1 for the city item and 2 for the church item.
      frmItm_18.SCol.SetCalcFunc(true, TaxHelper.CalcCityRate, iFrmYear, 1).UseCells(frmItm_02.SCol);
      frmItm_19.SCol.SetCalcFunc(true, TaxHelper.CalcCityRate, iFrmYear, 2).UseCells(frmItm_02.SCol);

      frmItm_17.SCol.SetValFmt(ETaxValString.BfsCode1, null);
      frmItm_18.SCol.SetValFmt(ETaxValString.BfsCode1, null);
      frmItm_19.SCol.SetValFmt(ETaxValString.BfsCode1, null);

      // Each share is the base times its multiplier divided by 100; with a base of 3,600 and a
      // multiplier of 100 the canton amount is 3,600.
      frmItm_14.SCol.SetMltVal(false, frmItm_13.SCol, frmItm_17.SCol, 0.01M);
      frmItm_15.SCol.SetMltVal(false, frmItm_13.SCol, frmItm_18.SCol, 0.01M);
      frmItm_16.SCol.SetMltVal(false, frmItm_13.SCol, frmItm_19.SCol, 0.01M);

      frmItm_21.SCol.AddTotSum(frmItm_14.SCol, frmItm_15.SCol, frmItm_16.SCol);

      // The state amount is the state total minus item 20, which ApplyDataForwarded fills from the
      // SGT view.
      frmItm_22.SCol.AddTotSum(frmItm_21.SCol).SubTotSum(frmItm_20.SCol);
      // The federal total has no canton, city or church shares; it adds only items 11 and 08 of
      // the federal column.
      frmItm_21.FCol.AddTotSum(frmItm_11.FCol, frmItm_08.FCol);
      frmItm_22.FCol.AddTotSum(frmItm_21.FCol).SubTotSum(frmItm_20.FCol);

      // The combined total adds the state and federal totals, and its changes, delayed by 100,
      // drive the charts through OnTaxTotal_ValueChanged.
      frmItm_21.CCol.AddTotSum(frmItm_21.SCol, frmItm_21.FCol);
      frmItm_21.CCol.SetDelay(100);
      frmItm_21.CCol.ValueChanged.AddHandler(OnTaxTotal_ValueChanged);

      // All three rate columns divide by the state column of gross income, so the federal rate is
      // taken against the same income figure.
      frmItm_23.CCol.SetDivVal(true, frmItm_21.CCol, frmItm_03.SCol, 100.0M);
      frmItm_23.SCol.SetDivVal(true, frmItm_21.SCol, frmItm_03.SCol, 100.0M);
      frmItm_23.FCol.SetDivVal(true, frmItm_21.FCol, frmItm_03.SCol, 100.0M);

      // The same ratios against the state column of net income.
      frmItm_24.CCol.SetDivVal(true, frmItm_21.CCol, frmItm_05.SCol, 100.0M);
      frmItm_24.SCol.SetDivVal(true, frmItm_21.SCol, frmItm_05.SCol, 100.0M);
      frmItm_24.FCol.SetDivVal(true, frmItm_21.FCol, frmItm_05.SCol, 100.0M);

      // Share of each column in the combined total; with a state total of 9,000 and a combined
      // total of 12,000 it shows 75.
      frmItm_25.SCol.SetDivVal(true, frmItm_21.SCol, frmItm_21.CCol, 100.0M);
      frmItm_25.FCol.SetDivVal(true, frmItm_21.FCol, frmItm_21.CCol, 100.0M);

      frmItm_23.CCol.SetValFmt(ETaxValString.Signed0, null);
      frmItm_23.SCol.SetValFmt(ETaxValString.Signed0, null);
      frmItm_23.FCol.SetValFmt(ETaxValString.Signed0, null);

      frmItm_24.CCol.SetValFmt(ETaxValString.Signed0, null);
      frmItm_24.SCol.SetValFmt(ETaxValString.Signed0, null);
      frmItm_24.FCol.SetValFmt(ETaxValString.Signed0, null);

      frmItm_25.SCol.SetValFmt(ETaxValString.Signed0, null);
      frmItm_25.FCol.SetValFmt(ETaxValString.Signed0, null);
    }
    public override void InitFocus()
    {
      this.SetInitCell(null);
    }
    public override void RunClear()
    {
      FrmClear(null);
    }
    public override bool CanClear
    {
      get { return false; }
    }

    public override void ShutDown()
    {
      base.ShutDown();
      // Removes the handler attached in Init through the same m_taxTotal item, so Init must have
      // run before ShutDown.
      m_taxTotal.CCol.ValueChanged.DelHandler(OnTaxTotal_ValueChanged);
    }

    public override void ApplyDataForwarded()
    {
      TaxData TaxData = this.TaxData;
      FrmItm frmItm_20 = TaxData.Frm[EDatZHL.STE].Default.Itm[EFrm_ZHL_RGD.TAX_GESAMTSTEUERBETRAG_GEMEINDE_KANTON];
      FrmItm frmItm_21 = TaxData.Frm[EDatZHL.SGT].Default.Itm[EFrm_ZHL_RGP.TAX_STEUERBETRAG];

      // The SGT tax amount is copied into item 20 before the base call, so the STE amounts that
      // subtract item 20 use the copied value.
      frmItm_20.SCol.SetTaxVal(frmItm_21.SCol.GetTaxVal());
      frmItm_20.FCol.SetTaxVal(frmItm_21.FCol.GetTaxVal());

      base.ApplyDataForwarded();
    }
    public override void InitFrmDefaults()
    {
      // Computes the chart values once from the current cells, since no value change may have
      // fired yet.
      OnTaxTotal_ValueChanged(null, null);
    }
    public override void EvalData()
    {
      // HasData reflects the whole STE data set rather than m_frmView alone.
      bool HasData = TaxData.Frm[EDatZHL.STE].HasData;
      this.HasData = HasData;
    }

    private void OnTaxTotal_ValueChanged(object sender, ValueChangedArgs e)
    {
      // While TaxData is suspended the charts keep their last values.
      if (TaxData.IsSuspended) { return; }
      double dai = this.m_brtIncome.SCol.DoubleVal;
      double dni = this.m_netIncome.SCol.DoubleVal;
      double dtt = this.m_taxTotal.CCol.DoubleVal;
      // The rate base is gross income when positive, else net income plus total; with gross 0, net
      // 80,000 and total 20,000 the base is 100,000, the rate 20 and the remainder 80.
      double dTaxRateVal = 0, dTaxRateInc=0, dTaxBase = dai > 0 ? dai : dni + dtt;
      if (dTaxBase > 0 & dtt> 0) {
        dTaxRateVal = (dtt * 100) / dTaxBase;
        dTaxRateInc = 100 - dTaxRateVal;
      }

      double dTaxValFed = 0, dTaxValCanton = 0, dTaxValCity = 0, dTaxValRel = 0;
      // Canton, city and church become percentages of the combined total and the federal share is
      // the rest; with a total of 20,000 and amounts of 6,000, 7,000 and 1,000 the shares are 30,
      // 35 and 5, leaving 30 for the federal share.
      if (dtt > 0) {
        dTaxValCanton = (m_taxCanton.SCol.DoubleVal * 100) / dtt;
        dTaxValCity = (m_taxCity.SCol.DoubleVal * 100) / dtt;
        dTaxValRel = (m_taxChurch.SCol.DoubleVal * 100) / dtt;
        double dTaxFedEur = (m_taxTotal.FCol.DoubleVal * 100) / dtt;
        dTaxValFed = 100 - (dTaxValCanton + dTaxValCity + dTaxValRel);
      }

      UpdateChartTaxRates(dTaxRateVal, dTaxRateInc);
      UpdateChartTaxValues(dTaxValFed, dTaxValCanton, dTaxValCity, dTaxValRel);
    }

    public void UpdateChartTaxRates(double taxRateVal, double taxRateInc)
    {
      // Values are written only when the collection holds exactly the entries from Setup, and
      // NotifyReset is then called once after both are set.
      if (ChartTaxRates?.Count == cTaxRateCount) {
        ChartTaxRates[cTaxRateVal].ItemValue = taxRateVal;
        ChartTaxRates[cTaxRateInc].ItemValue = taxRateInc;
        ChartTaxRates.NotifyReset();
      }
    }

    public void UpdateChartTaxValues(double taxValFed, double taxValCanton, double taxValCity, double taxValRel)
    {
      // The same count check guards the four positions; NotifyReset runs once after all four
      // values are written.
      if (ChartTaxValues?.Count == cTaxValCount) {
        ChartTaxValues[cTaxValFed].ItemValue = taxValFed;
        ChartTaxValues[cTaxValCanton].ItemValue = taxValCanton;
        ChartTaxValues[cTaxValCity].ItemValue = taxValCity;
        ChartTaxValues[cTaxValRel].ItemValue = taxValRel;
        ChartTaxValues.NotifyReset();
      }
    }
  }
}
