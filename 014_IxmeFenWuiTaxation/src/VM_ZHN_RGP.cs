/*
 * Turns tax figures from other forms and person records into a linked tax calculation form and two
 * chart data sets. Setup registers every item of the calculation view with its value type and
 * column flags, keeps the items the chart needs in fields, and seeds both chart collections. Init
 * reads those fields and wires each item to other items, other forms, person cells and yearly
 * constants, so values recompute when their sources change. Init also registers a handler on the
 * combined column of the total. That handler turns the total into percentages and writes them into
 * the charts. ShutDown removes the handler again.
 */
using System;
using System.Collections.Generic;

using IxmeFen.Defines;
using IxmeFen.Value;
using IxmeFen.Events;
using IxmeFen.Mvvm;
using IxmeFen.List;

using IxmeFen.TaxDefines;

using IxmeFen.WpfTax;
using IxmeFen.WpfControls;

using IxmeFen.GeoData;

#nullable enable

namespace IxmeFen.WuiTaxation
{
  /// <summary>
  /// View model for the form built on EFrm_ZHN_RGP. It is shown as content and keeps its link to
  /// the ECalcZHA data set. Setup and Init must both run before the chart handler can read its
  /// fields.
  /// </summary>
  public class VM_ZHN_RGP : TaxFrmItem
  {
    /// <summary>
    /// Keys and indexes of the two ChartTaxRates entries. The index constants must match the order
    /// in which Setup adds the entries: index 0 is "tax", index 1 is "inc". The count of 2 guards
    /// the update method.
    /// </summary>
    private const string cTxtRateVal = "tax";
    private const string cTxtRateInc = "inc";
    private const int cTaxRateVal = 0;
    private const int cTaxRateInc = 1;
    private const int cTaxRateCount = 2;
    /// <summary>
    /// Keys and indexes of the four ChartTaxValues entries, in the order Setup adds them. The count
    /// of 4 guards UpdateChartTaxValues.
    /// </summary>
    private const string cTxtValFed = "Bund";
    private const string cTxtValCanton = "Kanton";
    private const string cTxtValCity = "Gemeinde";
    private const string cTxtValRel = "Kirche";
    private const int cTaxValFed = 0;
    private const int cTaxValCanton = 1;
    private const int cTaxValCity = 2;
    private const int cTaxValRel = 3;
    private const int cTaxValCount = 4;

    /// <summary>
    /// Default view of the ECalcZHA data set, stored by Setup.
    /// </summary>
    private FrmView m_frmView = null!;
    /// <summary>
    /// EValYrSteuer item of the EInpHFA view, assigned in Init. Its combined column is the income
    /// that the chart handler divides by.
    /// </summary>
    private FrmItm m_hfeVal199 = null!;
    /// <summary>
    /// M29 item. Its combined column fires OnTaxTotal_ValueChanged and supplies the total used for
    /// every chart percentage. ShutDown detaches the handler from this same column.
    /// </summary>
    private FrmItm m_rgxTaxTotal = null!;
    /// <summary>
    /// State-column parts of the total that the chart handler splits into canton, city and church
    /// shares. The person item's value is added to the city share.
    /// </summary>
    private FrmItm m_rgxTaxCanton = null!;
    private FrmItm m_rgxTaxCity = null!;
    private FrmItm m_rgxTaxRelP1 = null!;
    private FrmItm m_rgxTaxRelP2 = null!;
    private FrmItm m_rgxTaxPerson = null!;

    /// <summary>
    /// Two entries keyed "tax" and "inc". UpdateChartTaxRates overwrites them by index, so their
    /// order must stay fixed.
    /// </summary>
    public NotifyUICollection<KeyValuePropItem> ChartTaxRates { get; private set; }
    /// <summary>
    /// Four entries for the federal, canton, city and church shares. They are written by index in
    /// UpdateChartTaxValues.
    /// </summary>
    public NotifyUICollection<KeyValuePropItem> ChartTaxValues { get; private set; }

    /// <summary>
    /// Creates the form for EFrmZHN.SteRGP and empty chart collections.
    /// </summary>
    public VM_ZHN_RGP()
      : base(ETaxFrmDisplay.Content, EFrmZHN.SteRGP)
    {
      IsFormPermanent = true;
      IsDocBackground = true;

      // The collections start empty and only get entries in Setup. Until then, both update methods
      // skip their writes because of the count guard.
      ChartTaxRates = new NotifyUICollection<KeyValuePropItem>();
      ChartTaxValues = new NotifyUICollection<KeyValuePropItem>();
    }

    /// <summary>
    /// Builds two labels: the period is the tax year plus one. With TaxYear 2023 this gives
    /// "Steuerberechnung 2024" and "Basis Steuererklärung 2023". FormJumps becomes an empty array.
    /// </summary>
    public override void InitLabels()
    {
      int                             cTaxYear = TaxData.TaxYear;
      int                             cTaxPeri = cTaxYear + 1;
      List<string>                    cLb = new List<string>();
      List<object>                    cJp = new List<object>();

      cLb.Add($"Steuerberechnung {cTaxPeri}");
      cLb.Add($"Basis Steuererklärung {cTaxYear}");

      FormLabels = cLb.ToArray();
      FormJumps = cJp.ToArray();
    }

    /// <summary>
    /// Registers the calculation items and seeds the chart data. It must run before Init, which
    /// reads the fields set here.
    /// </summary>
    public override void Setup()
    {
      TaxData                         cTX = TaxData;
      int                             cTaxYear = TaxData.TaxYear;
      object                          cFrmCode = TaxForm;
      // Drops the first two characters of DisplayName and passes the rest as the last argument for
      // the M06 item. A name shorter than two characters makes Substring throw.
      string                          cTtlText = DisplayName.Substring(2);
      // Initialises the ECalcZHA data set with the EFrm_ZHN_RGP enum type and keeps its default
      // view in both the field and the local.
      FrmView                         cFvRg = m_frmView = TaxData.Frm.InitData(EDatZHN.ECalcZHA, 1,
                                        new Type[] { typeof(EFrm_ZHN_RGP) }).Default;

      // Each call registers one item with its value type and ECellFmts flags. The ColC, ColS and
      // ColF flags match the CCol, SCol and FCol columns that Init wires for that item. For
      // example, M29 carries all three flags and Init uses all three columns.
      cFvRg.InitItm<ValInt16>       (cFrmCode, EFrm_ZHN_RGP.EDatYear,                               ECellFmts.ColC);
      cFvRg.InitItm<ETaxTariffCH>   (cFrmCode, EFrm_ZHN_RGP.ETariffCH,                              ECellFmts.ColF);
      cFvRg.InitItm<ETaxTariffZH>   (cFrmCode, EFrm_ZHN_RGP.ETariffZH,                              ECellFmts.ColS);
      cFvRg.InitItm<ValInt32>       (cFrmCode, EFrm_ZHN_RGP.EValYrIncNet,                           ECellFmts.ChoiceList | ECellFmts.ColS);
      cFvRg.InitItm<ValByte>        (cFrmCode, EFrm_ZHN_RGP.EValDivLiv,                             ECellFmts.ColS);
      cFvRg.InitItm<EConfession>    (cFrmCode, EFrm_ZHN_RGP.EValCfCanton,                           ECellFmts.ColS);
      cFvRg.InitItm<EConfession>    (cFrmCode, EFrm_ZHN_RGP.EValCfChurch,                           ECellFmts.ColS);
      cFvRg.InitItm<ValInt32>       (cFrmCode, EFrm_ZHN_RGP.ERate_M01_Tax,                          ECellFmts.ColS | ECellFmts.ColF);
      cFvRg.InitItm<ValDblC05>      (cFrmCode, EFrm_ZHN_RGP.ERate_M02,                              ECellFmts.ColS | ECellFmts.ColF);
      cFvRg.InitItm<ValDecK10>      (cFrmCode, EFrm_ZHN_RGP.ERate_M03_Inc,                          ECellFmts.ColS | ECellFmts.ColF);
      cFvRg.InitItm<ValInt32>       (cFrmCode, EFrm_ZHN_RGP.ERate_M04_Inc,                          ECellFmts.ColS | ECellFmts.ColF);
      cFvRg.InitItm<ValDblC05>      (cFrmCode, EFrm_ZHN_RGP.ERate_M05,                              ECellFmts.ColS | ECellFmts.ColF | ECellFmts.Sum);
      cFvRg.InitItm<ValInt32>       (cFrmCode, EFrm_ZHN_RGP.ERate_M06_Com,                          ECellFmts.ColS,                            null, cTtlText);
      cFvRg.InitItm<ValDecK10>      (cFrmCode, EFrm_ZHN_RGP.ERate_M09_Tax,                          ECellFmts.ColS);
      cFvRg.InitItm<ValDblC05>      (cFrmCode, EFrm_ZHN_RGP.ERate_M16,                              ECellFmts.ColS);
      cFvRg.InitItm<ValDblC05>      (cFrmCode, EFrm_ZHN_RGP.ERate_M18a,                             ECellFmts.ColS | ECellFmts.Sum);

      cFvRg.InitItm<ValInt32>       (cFrmCode, EFrm_ZHN_RGP.ERate_M12_Inc,                          ECellFmts.ColS);
      cFvRg.InitItm<ValDecK100>     (cFrmCode, EFrm_ZHN_RGP.ERate_M13,                              ECellFmts.ColS);
      cFvRg.InitItm<ValInt32>       (cFrmCode, EFrm_ZHN_RGP.ERate_M14,                              ECellFmts.ColS);
      cFvRg.InitItm<ValDblC05>      (cFrmCode, EFrm_ZHN_RGP.ERate_M15_Inc,                          ECellFmts.ColS | ECellFmts.Sum);

      // The returned items are kept in fields so that Init and the chart handler can reach them
      // without a lookup.
      m_rgxTaxCanton = cFvRg.InitItm<ValDblC05>
                                    (cFrmCode, EFrm_ZHN_RGP.ERate_M20_Tax,                          ECellFmts.ColS);
      m_rgxTaxCity = cFvRg.InitItm<ValDblC05>
                                    (cFrmCode, EFrm_ZHN_RGP.ERate_M21_Tax,                          ECellFmts.ColS);
      m_rgxTaxRelP1 = cFvRg.InitItm<ValDblC05>
                                    (cFrmCode, EFrm_ZHN_RGP.ERate_M22_Tax,                          ECellFmts.ColS);
      m_rgxTaxRelP2 = cFvRg.InitItm<ValDblC05>
                                    (cFrmCode, EFrm_ZHN_RGP.ERate_M23_Tax,                          ECellFmts.ColS);
      cFvRg.InitItm<ValDblC01>      (cFrmCode, EFrm_ZHN_RGP.ERate_M24,                              ECellFmts.Content | ECellFmts.ColS);
      cFvRg.InitItm<ValDblC01>      (cFrmCode, EFrm_ZHN_RGP.ERate_M25,                              ECellFmts.ColS);
      cFvRg.InitItm<ValDblC01>      (cFrmCode, EFrm_ZHN_RGP.ERate_M26,                              ECellFmts.ColS);
      cFvRg.InitItm<ValDblC01>      (cFrmCode, EFrm_ZHN_RGP.ERate_M27,                              ECellFmts.ColS);
      m_rgxTaxPerson = cFvRg.InitItm<ValDblC05>
                                    (cFrmCode, EFrm_ZHN_RGP.ERate_M28_Tax,                          ECellFmts.Content | ECellFmts.ColS);
      m_rgxTaxTotal = cFvRg.InitItm<ValDblC05>
                                    (cFrmCode, EFrm_ZHN_RGP.ERate_M29,                              ECellFmts.ColC | ECellFmts.ColS | ECellFmts.ColF | ECellFmts.Sum);

      cFvRg.InitItm<ValDblC01>      (cFrmCode, EFrm_ZHN_RGP.ERate_M33,                              ECellFmts.ColS);
      cFvRg.InitItm<ValDblC05>      (cFrmCode, EFrm_ZHN_RGP.ERate_M34,                              ECellFmts.ColS | ECellFmts.ColF);
      cFvRg.InitItm<ValDblC05>      (cFrmCode, EFrm_ZHN_RGP.ERate_M35,                              ECellFmts.ColC | ECellFmts.ColS | ECellFmts.ColF | ECellFmts.Sum);
      cFvRg.InitItm<ValDblC01>      (cFrmCode, EFrm_ZHN_RGP.ERate_M36,                              ECellFmts.ColC);
      cFvRg.InitItm<ValDblC05>      (cFrmCode, EFrm_ZHN_RGP.ERate_M37,                              ECellFmts.ColF);
      cFvRg.InitItm<ValDblC01>      (cFrmCode, EFrm_ZHN_RGP.ERate_M38,                              ECellFmts.ColC | ECellFmts.ColS | ECellFmts.ColF);
      cFvRg.InitItm<ValDblC01>      (cFrmCode, EFrm_ZHN_RGP.ERate_M39,                              ECellFmts.ColC | ECellFmts.ColS | ECellFmts.ColF);
      cFvRg.InitItm<ValDblC01>      (cFrmCode, EFrm_ZHN_RGP.ERate_M40,                              ECellFmts.ColS | ECellFmts.ColF);
      cFvRg.InitItm<ValDblC01>      (cFrmCode, EFrm_ZHN_RGP.ERate_M41,                              ECellFmts.ColC | ECellFmts.ColS | ECellFmts.ColF);
      cFvRg.InitItm<string>         (cFrmCode, EFrm_ZHN_RGP.ERate_M42,                              ECellFmts.ColS);
      cFvRg.InitItm<string>         (cFrmCode, EFrm_ZHN_RGP.ERate_M43,                              ECellFmts.ColS | ECellFmts.ColF);
      cFvRg.InitItm<ValBool>        (cFrmCode, EFrm_ZHN_RGP.ERate_M44,                              ECellFmts.Content | ECellFmts.ColC);

      cFvRg.InitItm<string>         (cFrmCode, EFrm_ZHN_RGP.ERate_M45,                              ECellFmts.Content | ECellFmts.ColC);

      // Adds the chart entries in the order the index constants expect, each starting at 0.0.
      ChartTaxRates.Add(new KeyValuePropItem(cTxtRateVal, 0.0d));
      ChartTaxRates.Add(new KeyValuePropItem(cTxtRateInc, 0.0d));

      ChartTaxValues.Add(new KeyValuePropItem(cTxtValFed, 0.0d));
      ChartTaxValues.Add(new KeyValuePropItem(cTxtValCanton, 0.0d));
      ChartTaxValues.Add(new KeyValuePropItem(cTxtValCity, 0.0d));
      ChartTaxValues.Add(new KeyValuePropItem(cTxtValRel, 0.0d));
    }

    /// <summary>
    /// Wires the calculation. It links items with reference sums, calculation functions, products,
    /// quotients and conditions. It uses the items of this view, the views of five input data sets,
    /// person cells, and canton or federal constants for the period after the tax year.
    /// </summary>
    public override void Init()
    {
      TaxData                         cTX = TaxData;
      EAdm1CH                         cCH = TaxData.TaxCanton;
      int                             cTaxYear = TaxData.TaxYear;
      object                          cFrmCode = TaxForm;
      int                             cTaxPeri = cTaxYear + 1;
      PrsDict                         cPRS = TaxData.Prs;
      // Default views of the calculation data set and of the input data sets whose items feed this
      // form.
      FrmView                         cFvRG = cTX.Frm[EDatZHN.ECalcZHA].Default;
      FrmView                         cFvHF = cTX.Frm[EDatZHN.EInpHFA].Default;
      FrmView                         cFvXA = cTX.Frm[EDatZHN.EInpXFS].Default;
      FrmView                         cFvWA = cTX.Frm[EDatZHN.EInpWFV].Default;
      FrmView                         cFvIL = cTX.Frm[EDatZHN.EInpPYM].Default;
      FrmView                         cFvPG = cTX.Frm[EDatZHN.EInpPZB].Default;

      FrmItm                          cFiA1 = cFvRG.Itm[EFrm_ZHN_RGP.EDatYear];
      FrmItm                          cFiA2 = cFvRG.Itm[EFrm_ZHN_RGP.ETariffCH];
      FrmItm                          cFiA3 = cFvRG.Itm[EFrm_ZHN_RGP.ETariffZH];
      FrmItm                          cFiA4 = cFvRG.Itm[EFrm_ZHN_RGP.EValYrIncNet];
      FrmItm                          cFiA5 = cFvRG.Itm[EFrm_ZHN_RGP.EValDivLiv];
      FrmItm                          cFiA6 = cFvRG.Itm[EFrm_ZHN_RGP.EValCfCanton];
      FrmItm                          cFiA7 = cFvRG.Itm[EFrm_ZHN_RGP.EValCfChurch];
      FrmItm                          cFiM1 = cFvRG.Itm[EFrm_ZHN_RGP.ERate_M01_Tax];
      FrmItm                          cFiM2 = cFvRG.Itm[EFrm_ZHN_RGP.ERate_M02];
      FrmItm                          cFiM3 = cFvRG.Itm[EFrm_ZHN_RGP.ERate_M03_Inc];
      FrmItm                          cFiM4 = cFvRG.Itm[EFrm_ZHN_RGP.ERate_M04_Inc];
      FrmItm                          cFiM5 = cFvRG.Itm[EFrm_ZHN_RGP.ERate_M05];
      FrmItm                          cFiM6 = cFvRG.Itm[EFrm_ZHN_RGP.ERate_M06_Com];
      FrmItm                          cFiM7 = cFvRG.Itm[EFrm_ZHN_RGP.ERate_M09_Tax];
      FrmItm                          cFiM8 = cFvRG.Itm[EFrm_ZHN_RGP.ERate_M16];
      FrmItm                          cFiM9 = cFvRG.Itm[EFrm_ZHN_RGP.ERate_M18a];
      FrmItm                          cFiMa = cFvRG.Itm[EFrm_ZHN_RGP.ERate_M12_Inc];
      FrmItm                          cFiMb = cFvRG.Itm[EFrm_ZHN_RGP.ERate_M13];
      FrmItm                          cFiMc = cFvRG.Itm[EFrm_ZHN_RGP.ERate_M14];
      FrmItm                          cFiMd = cFvRG.Itm[EFrm_ZHN_RGP.ERate_M15_Inc];
      // These six items come from fields set in Setup instead of from an Itm lookup.
      FrmItm                          cFiMe = m_rgxTaxCanton;
      FrmItm                          cFiMf = m_rgxTaxCity;
      FrmItm                          cFiMg = m_rgxTaxRelP1;
      FrmItm                          cFiMh = m_rgxTaxRelP2;
      FrmItm                          cFiMi = cFvRG.Itm[EFrm_ZHN_RGP.ERate_M24];
      FrmItm                          cFiMj = cFvRG.Itm[EFrm_ZHN_RGP.ERate_M25];
      FrmItm                          cFiMk = cFvRG.Itm[EFrm_ZHN_RGP.ERate_M26];
      FrmItm                          cFiMl = cFvRG.Itm[EFrm_ZHN_RGP.ERate_M27];
      FrmItm                          cFiMm = m_rgxTaxPerson;
      FrmItm                          cFiMn = m_rgxTaxTotal;
      FrmItm                          cFiMo = cFvRG.Itm[EFrm_ZHN_RGP.ERate_M33];
      FrmItm                          cFiMp = cFvRG.Itm[EFrm_ZHN_RGP.ERate_M34];
      FrmItm                          cFiMq = cFvRG.Itm[EFrm_ZHN_RGP.ERate_M35];
      FrmItm                          cFiMr = cFvRG.Itm[EFrm_ZHN_RGP.ERate_M36];
      FrmItm                          cFiMs = cFvRG.Itm[EFrm_ZHN_RGP.ERate_M37];
      FrmItm                          cFiMt = cFvRG.Itm[EFrm_ZHN_RGP.ERate_M38];
      FrmItm                          cFiMu = cFvRG.Itm[EFrm_ZHN_RGP.ERate_M39];
      FrmItm                          cFiMv = cFvRG.Itm[EFrm_ZHN_RGP.ERate_M40];
      FrmItm                          cFiMw = cFvRG.Itm[EFrm_ZHN_RGP.ERate_M41];

      FrmItm                          cFiHa = cFvHF.Itm[EFrm_ZHN_HFE.EValYrRedKirche];
      FrmItm                          cFiHb = cFvHF.Itm[EFrm_ZHN_HFE.EValYrSteuer];
      // Keeps the EValYrSteuer item for the chart handler. The handler reads it, so it must not
      // run before this assignment.
      m_hfeVal199 = cFiHb;

      FrmItm                          cFiXa = cFvXA.Itm[EFrm_ZHN_HFA.EVal991];
      FrmItm                          cFiXb = cFvXA.Itm[EFrm_ZHN_HFA.EValSteuernStaat];
      FrmItm                          cFiXc = cFvXA.Itm[EFrm_ZHN_HFA.EValKirchensteuern];

      FrmItm                          cFiWa = cFvWA.Itm[EFrm_ZHN_HFV.EVermoegensteuer_EKSTeuer];
      FrmItm                          cFiWb = cFvWA.Itm[EFrm_ZHN_HFV.E_EDF_Berechnungsgrundlage];

      FrmItm                          cFiIa = cFvIL.Itm[EFrm_CHN_ICT.ETarifCode];

      FrmItm                          cFiPa = cFvPG.Itm[EFrm_CHN_PGY.EValCalcRel];
      FrmItm                          cFiPb = cFvPG.Itm[EFrm_CHN_PGY.EValCalcDfn];
      FrmItm                          cFiPc = cFvPG.Itm[EFrm_CHN_PGY.EValCalcDfi];

      // Person cells used as sources: confession, both partners' columns, and several P0 columns
      // that feed the tariff, city, wealth and person-tax steps.
      ITaxCell                        cHE = cPRS[EPrsZHN.EConfessionMain].P0Col;
      ITaxCell                        cP1 = cPRS[EPrsZHN.EPerson1].P1Col;
      ITaxCell                        cP2 = cPRS[EPrsZHN.EPerson1].P2Col;
      ITaxCell                        cTp = cPRS[EPrsZHN.EPerson0].P0Col;
      ITaxCell                        cTo = cPRS[EPrsZHN.EEtiquettes].P0Col;
      ITaxCell                        cTf = cPRS[EPrsZHN.EDefinitive].P0Col;
      ITaxCell                        cTw = cPRS[EPrsZHN.ELoaded].P0Col;
      // Constants looked up for period cTaxPeri and canton cCH. cCN is the default of M24. cSR is
      // passed to the pre-2020 CalcIncomeDivState step. cDF is a federal constant with its sign
      // flipped and is linked into M2's federal column. cSK and cSW are the two choices for M2's
      // state column.
      ValDblC01                       cCN = (ValDblC01)TaxConstants.GetCanton(ETaxConst.EZH_KFUSS, cTaxPeri, cCH);
      decimal                         cSR = (decimal)TaxConstants.GetCanton(ETaxConst.EZH_SRATE, cTaxPeri, cCH);
      decimal                         cDF = (decimal)TaxConstants.GetFederal(ETaxConst.EDFX_SBASE, cTaxPeri) * -1.0m;
      ValDblC05                       cSW = (ValDblC05)TaxConstants.GetCanton(ETaxConst.EZH_SRATE_WE, cTaxPeri, cCH);
      ValDblC05                       cSK = (ValDblC05)TaxConstants.GetCanton(ETaxConst.EZH_SRATE_WK, cTaxPeri, cCH);
      // Extra arguments for the TaxHelper functions: canton name "ZH" and a flag. The true form
      // goes to the income steps (M3, M5, M41); the false form goes to the wealth steps (M13,
      // M15).
      object[]                        cP0C = new object[] { nameof(EAdm1CH.ZH), true };
      object[]                        cP0A = new object[] { nameof(EAdm1CH.ZH), false };
      // The list for canton ZH and the period becomes the choice list of A4. A4's state column
      // also takes cTp as a reference sum.
      IEnumItem[]                     cBfs = TaxRateStorage.Current.GetBFSList(EAdm1CH.ZH, cTaxPeri);

      // The tariff items take their values from the PGY form. The confession items take their
      // values from the partner cells. Tariffs and confessions get code-style choice lists.
      cFiA2.FCol.AddRefSum(true, cFiPb.FCol);
      cFiA3.SCol.AddRefSum(true, cFiPc.SCol);
      cFiA2.FCol.SetChoicesList(ECellFmts.Text62 | ECellFmts.ECode, null);
      cFiA3.SCol.SetChoicesList(ECellFmts.Text62 | ECellFmts.ECode, null);
      cFiA4.SCol.SetChoicesList(cBfs);
      cFiA4.SCol.AddRefSum(true, cTp);
      cFiA5.SCol.AddRefSum(true, cTo);
      cFiA6.SCol.AddRefSum(true, cP1);
      cFiA7.SCol.AddRefSum(true, cP2);
      cFiA6.SCol.SetChoicesList(ECellFmts.Text62 | ECellFmts.ECode, null);
      cFiA7.SCol.SetChoicesList(ECellFmts.Text62 | ECellFmts.ECode, null);

      cFiA1.CCol.SetRefVal(false, cTw);
      // M1 takes both columns from EVal991 of the EInpXFS view, with the same rounding on each.
      cFiM1.SCol.SetRefVal(true, cFiXa.SCol).SetRounding(100, 0, false, 2);
      cFiM1.FCol.SetRefVal(true, cFiXa.FCol).SetRounding(100, 0, false, 2);
      // M6 is clamped to zero or more and summed from EValYrRedKirche of the EInpHFA view. Before
      // 2020 it is also subtracted from M4.
      cFiM6.SCol.SetMinMax(ValInt32.Zero, ValInt32.Max, true);
      cFiM6.SCol.SetRounding(100, 0, false, 2);
      cFiM6.SCol.AddRefSum(true, cFiHa.CCol);
      // M4 is clamped to zero or more and takes EValKirchensteuern from the EInpXFS view, in both
      // its state and federal columns.
      cFiM4.SCol.SetMinMax(ValInt32.Zero, ValInt32.Max, true);
      cFiM4.SCol.SetRounding(100, 0, false, 2);
      cFiM4.SCol.AddRefSum(true, cFiXc.SCol);
      // For tax years before 2020, the M6 amount is taken off the state income base M4.
      if (cTaxYear < 2020)
      {
        cFiM4.SCol.SubRefSum(true, cFiM6.SCol);
      }
      cFiM4.FCol.SetMinMax(ValInt32.Zero, ValInt32.Max, true);
      cFiM4.FCol.SetRounding(100, 0, false, 2);
      cFiM4.FCol.AddRefSum(true, cFiXc.FCol);
      // The wealth base: M12 refers to the wealth form's EVermoegensteuer_EKSTeuer. M14 is clamped
      // to zero or more and sums E_EDF_Berechnungsgrundlage.
      cFiMa.SCol.SetRefVal(true, cFiWa.SCol).SetRounding(1000, 0, false, 2);
      cFiMc.SCol.SetMinMax(ValInt32.Zero, ValInt32.Max, true);
      cFiMc.SCol.SetRounding(1000, 0, false, 2);
      cFiMc.SCol.AddRefSum(true, cFiWb.SCol);
      // M3 is computed per column from that column's tariff and M1. The state column passes cP0C
      // and the federal column passes no extra argument.
      cFiM3.SCol.SetCalcFunc(true, TaxHelper.CalcIncomeStepState, cP0C)
        .UseCells(cFiA3.SCol, cFiM1.SCol);
      cFiM3.FCol.SetCalcFunc(true, TaxHelper.CalcIncomeStepFed)
        .UseCells(cFiA2.FCol, cFiM1.FCol);
      cFiM3.SCol.SetValFmt(ETaxValString.ValEURvidp);
      cFiM3.FCol.SetValFmt(ETaxValString.ValEURvidp);
      // M9_Tax is wired only for tax years before 2020. It is computed from M6 and M3 with cSR.
      if (cTaxYear < 2020)
      {
        cFiM7.SCol.SetCalcFunc(false, TaxHelper.CalcIncomeDivState, cSR)
          .UseCells(cFiM6.SCol, cFiM3.SCol);
        cFiM7.SCol.SetValFmt(ETaxValString.ValEURvidp);
      }
      // M13 is the wealth step from the state tariff and M12, using the false flag in cP0A.
      cFiMb.SCol.SetCalcFunc(true, TaxHelper.CalcWealthStepState, cP0A)
        .UseCells(cFiA3.SCol, cFiMa.SCol);
      cFiMb.SCol.SetValFmt(ETaxValString.ValEURvidp);
      // The state column of M5 runs CalcStateTax on the tariff, M4, M1 and M3. The federal column
      // is linked to M4 and M3 with factor 0.01.
      cFiM5.SCol.SetRounding(0, 0, true, 0);
      cFiM5.SCol.SetCalcFunc(false, TaxHelper.CalcStateTax, cP0C)
        .UseCells(cFiA3.SCol, cFiM4.SCol, cFiM1.SCol, cFiM3.SCol);
      cFiM5.FCol.SetMltVal(false, cFiM4.FCol, cFiM3.FCol, 0.01m);
      // M16 is wired only before 2020, from M6 and M9_Tax with factor 0.01, matching the M9_Tax
      // wiring above.
      if (cTaxYear < 2020)
      {
        cFiM8.SCol.SetRounding(0, 0, true, 0);
        cFiM8.SCol.SetMltVal(false, cFiM6.SCol, cFiM7.SCol, 0.01m);
      }
      // M15 runs CalcStateTax for wealth on the tariff, M14, M12, M13 and the person cells cTf and
      // cTw.
      cFiMd.SCol.SetRounding(0, 0, true, 0);
      cFiMd.SCol.SetCalcFunc(false, TaxHelper.CalcStateTax, cP0A)
        .UseCells(cFiA3.SCol, cFiMc.SCol, cFiMa.SCol, cFiMb.SCol, cTf, cTw);
      // M18a sums the income tax M5, the wealth tax M15 and, before 2020 only, M16. This is the
      // only year range in which M16 has a calculation.
      if (cTaxYear < 2020)
      {
        cFiM9.SCol.AddTotSum(cFiM5.SCol, cFiM8.SCol, cFiMd.SCol);
      }
      else
      {
        cFiM9.SCol.AddTotSum(cFiM5.SCol, cFiMd.SCol);
      }
      // Rates for the M18a shares. M24 defaults to the canton constant cCN. M25 comes from the
      // place A4 and A5. M26 and M27 come from the place, each partner's confession and cHE. All
      // four use a percentage format.
      cFiMi.SCol.SetDefault(false, cCN);
      cFiMj.SCol.SetCalcFunc(true, TaxHelper.CalcCityRate, cTaxPeri, 1)
        .UseCells(cFiA4.SCol, cFiA5.SCol);
      cFiMk.SCol.SetCalcFunc(true, TaxHelper.CalcRelRateNat, cTaxPeri)
        .UseCells(cFiA4.SCol, cFiA6.SCol, cHE);
      cFiMl.SCol.SetCalcFunc(true, TaxHelper.CalcRelRateNat, cTaxPeri)
        .UseCells(cFiA4.SCol, cFiA7.SCol, cHE);
      cFiMi.SCol.SetValFmt(ETaxValString.EValPercR);
      cFiMj.SCol.SetValFmt(ETaxValString.EValPercR);
      cFiMk.SCol.SetValFmt(ETaxValString.EValPercR);
      cFiMl.SCol.SetValFmt(ETaxValString.EValPercR);
      // The canton, city and both church amounts each link M18a to their own rate with factor
      // 0.01. These are the fields the chart handler reads.
      cFiMe.SCol.SetMltVal(false, cFiM9.SCol, cFiMi.SCol, 0.01m);
      cFiMf.SCol.SetMltVal(false, cFiM9.SCol, cFiMj.SCol, 0.01m);
      cFiMg.SCol.SetMltVal(false, cFiM9.SCol, cFiMk.SCol, 0.01m);
      cFiMh.SCol.SetMltVal(false, cFiM9.SCol, cFiMl.SCol, 0.01m);
      // M2's state column picks between cSK and cSW depending on whether cHE equals ValBool.True's
      // Int32Val.
      cFiM2.SCol.SetCndVal(false, cHE, ETaxValCheck.EQ, ValBool.True.Int32Val, cSK, cSW);
      // M28 is computed from M2, cTf and A1's combined column. The chart handler counts it with
      // the city share.
      cFiMm.SCol.SetCalcFunc(false, TaxHelper.CalcPartTaxDbl)
        .UseCells(cFiM2.SCol, cTf, cFiA1.CCol);
      // The state total M29 sums canton, city, both church parts and the person tax. M35 starts
      // from M29 and subtracts M33 and M34.
      cFiMn.SCol.AddTotSum(cFiMe.SCol, cFiMf.SCol, cFiMg.SCol, cFiMh.SCol, cFiMm.SCol);
      cFiMq.SCol.AddTotSum(cFiMn.SCol);
      cFiMq.SCol.SubTotSum(cFiMo.SCol, cFiMp.SCol);
      // M36 refers to EValCalcRel of the PGY form. M2's federal column links M36 with cDF, and M37
      // computes the federal person part from it.
      cFiMr.CCol.SetRefVal(true, cFiPa.CCol);
      cFiM2.FCol.SetMltVal(true, cFiMr.CCol, cDF);
      cFiMs.FCol.SetCalcFunc(false, TaxHelper.CalcPartTaxDbl)
        .UseCells(cFiM2.FCol, cTf, cFiA1.CCol);
      // The federal total is clamped to zero or more and sums federal income tax M5 and M37. M35's
      // federal column subtracts only M34.
      cFiMn.FCol.SetMinMax(ValDblC05.Zero, ValDblC05.Max, true);
      cFiMn.FCol.AddTotSum(cFiM5.FCol, cFiMs.FCol);
      cFiMq.FCol.AddTotSum(cFiMn.FCol);
      cFiMq.FCol.SubTotSum(cFiMp.FCol);
      // The combined columns add state and federal for M35 and M29. The combined total of M29 is
      // what the chart handler divides by.
      cFiMq.CCol.AddTotSum(cFiMq.SCol, cFiMq.FCol);
      cFiMn.CCol.AddTotSum(cFiMn.SCol, cFiMn.FCol);
      // The delay is set before the handler is attached. The same handler is removed in ShutDown.
      cFiMn.CCol.SetDelay(100);
      cFiMn.CCol.ValueChanged.AddHandler(OnTaxTotal_ValueChanged);

      // M38 relates each total column to the EInpHFA EValYrSteuer value. M39 relates each total
      // column to M1's state column. M40 relates state and federal totals to the combined total.
      cFiMt.CCol.SetDivVal(true, cFiMn.CCol, cFiHb.CCol, 100.0m);
      cFiMt.SCol.SetDivVal(true, cFiMn.SCol, cFiHb.CCol, 100.0m);
      cFiMt.FCol.SetDivVal(true, cFiMn.FCol, cFiHb.CCol, 100.0m);
      cFiMu.CCol.SetDivVal(true, cFiMn.CCol, cFiM1.SCol, 100.0m);
      cFiMu.SCol.SetDivVal(true, cFiMn.SCol, cFiM1.SCol, 100.0m);
      cFiMu.FCol.SetDivVal(true, cFiMn.FCol, cFiM1.SCol, 100.0m);
      cFiMv.SCol.SetDivVal(true, cFiMn.SCol, cFiMn.CCol, 100.0m);
      cFiMv.FCol.SetDivVal(true, m_rgxTaxTotal.FCol, m_rgxTaxTotal.CCol, 100.0m);

      // M41 is computed per column from the tariff and M1. The state column also uses the four
      // rates M24 to M27. The combined column sums both.
      cFiMw.SCol.SetCalcFunc(true, TaxHelper.CalcIncomeNextState, cP0C)
        .UseCells(cFiA3.SCol, cFiM1.SCol, cFiMi.SCol, cFiMj.SCol, cFiMk.SCol, cFiMl.SCol);
      cFiMw.FCol.SetCalcFunc(true, TaxHelper.CalcIncomeNextFed)
        .UseCells(cFiA2.FCol, cFiM1.FCol);
      cFiMw.CCol.AddTotSum(cFiMw.SCol, cFiMw.FCol);
      cFiMt.CCol.SetValFmt(ETaxValString.ValEURvicd);
      cFiMt.SCol.SetValFmt(ETaxValString.ValEURvicd);
      cFiMt.FCol.SetValFmt(ETaxValString.ValEURvicd);
      cFiMu.CCol.SetValFmt(ETaxValString.ValEURvicd);
      cFiMu.SCol.SetValFmt(ETaxValString.ValEURvicd);
      cFiMu.FCol.SetValFmt(ETaxValString.ValEURvicd);
      cFiMv.SCol.SetValFmt(ETaxValString.ValEURvicd);
      cFiMv.FCol.SetValFmt(ETaxValString.ValEURvicd);
      cFiMw.SCol.SetValFmt(ETaxValString.ValEURvicd);
      cFiMw.FCol.SetValFmt(ETaxValString.ValEURvicd);
      cFiMw.CCol.SetValFmt(ETaxValString.ValEURvicd);
    }

    /// <summary>
    /// No cell is given initial focus.
    /// </summary>
    public override void InitFocus()
    {
      SetInitCell(null);
    }

    /// <summary>
    /// Delegates clearing to FrmClear, while CanClear reports false.
    /// </summary>
    public override void RunClear()
    {
      FrmClear();
    }

    public override bool CanClear => false;

    /// <summary>
    /// Runs the base shutdown, then detaches the handler from M29's combined column, where Init
    /// attached it.
    /// </summary>
    public override void ShutDown()
    {
      base.ShutDown();
    
      m_rgxTaxTotal.CCol.ValueChanged.DelHandler(OnTaxTotal_ValueChanged);
    }

    /// <summary>
    /// Ignores formName and decides by FormYear alone: 2020 yields AA, and 2021 or later yields AL.
    /// </summary>
    public override ETaxFormCode GetYearCode(string formName)
    {
      if (FormYear < 2021)
      {
        return ETaxFormCode.AA;
      }
      else
      {
        return ETaxFormCode.AL;
      }
    }

    /// <summary>
    /// From tax year 2020 on, M9_Tax and M16 have no calculation in Init. Their state values are
    /// cleared before the base applies forwarded data.
    /// </summary>
    public override void ApplyDataForwarded()
    {
      TaxData                         cTX = TaxData;
      int                             cTaxYear = cTX.TaxYear;
      FrmView                         cFv = cTX.Frm[EDatZHN.ECalcZHA].Default;

      if (cTaxYear > 2019)
      {
        cFv.Itm[EFrm_ZHN_RGP.ERate_M09_Tax].SCol.ClearValue();
        cFv.Itm[EFrm_ZHN_RGP.ERate_M16].SCol.ClearValue();
      }

      base.ApplyDataForwarded();
    }

    /// <summary>
    /// Calls the chart handler directly with a null sender and null args. The handler ignores both
    /// and refreshes the charts from the current totals.
    /// </summary>
    public override void InitFrmDefaults()
    {
      OnTaxTotal_ValueChanged(null, null!);
    }

    /// <summary>
    /// The form reports data exactly when the ECalcZHA data set has data.
    /// </summary>
    public override void EvalData()
    {
      bool                            cHD = TaxData.Frm[EDatZHN.ECalcZHA].HasData;

      HasData = cHD;
    }

    #region private service methods

    /// <summary>
    /// Recomputes both charts from current values. It returns early while TaxData is suspended and
    /// then leaves the charts unchanged.
    /// </summary>
    private void OnTaxTotal_ValueChanged(object? sender, ValueChangedArgs args)
    {
      if (TaxData.IsSuspended)
      {
        return;
      }

      double                          cIncome = m_hfeVal199.CCol.DoubleVal;
      double                          cTaxesZ = m_rgxTaxTotal.CCol.DoubleVal;
      double                          cTaxRateVal = 0.0;
      double                          cTaxRateInc = 0.0;
      double                          cTaxValFed = 0.0;
      double                          cTaxValCanton = 0.0;
      double                          cTaxValCity = 0.0;
      double                          cTaxValRel = 0.0;

      // Rates need a positive income and a positive total; otherwise both stay 0. With income
      // 80000 and total 12000, the tax rate is 15 and the remainder is 85.
      if ((cIncome > 0.0) && (cTaxesZ > 0.0))
      {
        cTaxRateVal = (cTaxesZ * 100.0) / cIncome;
        cTaxRateInc = 100.0 - cTaxRateVal;
      }

      // Shares are computed only when the total exceeds the person tax; otherwise all four stay 0.
      // With a person tax of zero or more, this also prevents dividing by a zero total. With total
      // 10000, canton 4000, city 2900, person 100 and church 1000, the shares are 40, 30 and 10.
      if (cTaxesZ > m_rgxTaxPerson.SCol.DoubleVal)
      {
        cTaxValCanton = (m_rgxTaxCanton.SCol.DoubleVal * 100.0) / cTaxesZ;
        cTaxValCity = ((m_rgxTaxCity.SCol.DoubleVal + m_rgxTaxPerson.SCol.DoubleVal) * 100.0) / cTaxesZ;
        cTaxValRel = ((m_rgxTaxRelP1.SCol.DoubleVal + m_rgxTaxRelP2.SCol.DoubleVal) * 100.0) / cTaxesZ;
        _ = m_rgxTaxTotal.FCol.DoubleVal * 100.0 / cTaxesZ;
        // The federal share is the remainder to 100. In the example above it is 20, so the four
        // shares always sum to 100 when computed.
        cTaxValFed = 100.0 - (cTaxValCanton + cTaxValCity + cTaxValRel);
      }

      UpdateChartTaxRates(cTaxRateVal, cTaxRateInc);
      UpdateChartTaxValues(cTaxValFed, cTaxValCanton, cTaxValCity, cTaxValRel);
    }

    /// <summary>
    /// Writes only when the collection holds exactly two entries, so calls before Setup do nothing.
    /// NotifyReset is raised once, after both values are set.
    /// </summary>
    public void UpdateChartTaxRates(double taxRateVal, double taxRateInc)
    {
      if (ChartTaxRates?.Count == cTaxRateCount)
      {
        ChartTaxRates[cTaxRateVal].ItemValue = taxRateVal;
        ChartTaxRates[cTaxRateInc].ItemValue = taxRateInc;
        ChartTaxRates.NotifyReset();
      }
    }

    /// <summary>
    /// Writes only when all four entries exist, by index in the order Setup added them. Listeners
    /// are then reset once.
    /// </summary>
    public void UpdateChartTaxValues(double taxValFed, double taxValCanton, double taxValCity, double taxValRel)
    {
      if (ChartTaxValues?.Count == cTaxValCount)
      {
        ChartTaxValues[cTaxValFed].ItemValue = taxValFed;
        ChartTaxValues[cTaxValCanton].ItemValue = taxValCanton;
        ChartTaxValues[cTaxValCity].ItemValue = taxValCity;
        ChartTaxValues[cTaxValRel].ItemValue = taxValRel;
        ChartTaxValues.NotifyReset();
      }
    }

    #endregion
  }
}
