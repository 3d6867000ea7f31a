/*
 * Builds a tax calculation form that turns income figures from the HSE and FBE forms into tax
 * amounts per level, and feeds two chart collections. Setup creates the form items, caches the
 * ones the chart code reads in fields, and seeds both charts with zero entries. Init depends on
 * those cached fields and wires each item's S, F and C columns into a calculation network with
 * defaults, rates and formats. The combined total in the C column raises a value-changed event
 * that recomputes the chart percentages, and ShutDown removes that handler again.
 */
using System.Collections.Generic;
using System.Linq;
using IxmeFen;
using IxmeFen.Defines;
using IxmeFen.GeoData;
using IxmeFen.List;
using IxmeFen.Mvvm;
using IxmeFen.TaxDefines;
using IxmeFen.Value;
using IxmeFen.WpfTax;

namespace IxmeFen.WuiTaxation
{
    public class VM_ZHL_RGS : TaxFrmItem
    {
        #region Fields
        
        /// <summary>
        /// Keys and fixed positions of the rate chart entries; the index constants must match the
        /// order in which Setup adds entries, because UpdateChartTaxRates writes by index.
        /// </summary>
        private const string cTxtRateVal = "tax";
        private const string cTxtRateInc = "inc";
        private const int cTaxRateVal = 0; 
        private const int cTaxRateInc = 1;
        private const int cTaxRateCount = 2;

        /// <summary>
        /// Keys and positions of the four value chart entries, in the order Setup adds them and
        /// UpdateChartTaxValues writes them.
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
        /// Setup fills these so that Init and the chart handler can reach the items without key
        /// lookups; m_taxTotal also gives ShutDown the column whose handler it must remove.
        /// </summary>
        private FrmView m_frmView;
        private FrmItm  m_brtIncome;
        private FrmItm  m_netIncome;
        private FrmItm  m_taxTotal;
        private FrmItm  m_taxCanton;
        private FrmItm  m_taxCity;
        private FrmItm  m_taxChurch;
        #endregion

        #region Properties
        
        /// <summary>
        /// Chart data is created in the constructor and filled once in Setup; the shown code only
        /// changes entry values in place.
        /// </summary>
        public NotifyUICollection<KeyValuePropItem> ChartTaxRates { get; private set; }
        public NotifyUICollection<KeyValuePropItem> ChartTaxValues { get; private set; }
        #endregion

        #region Constructor
        
        public VM_ZHL_RGS() : base (
            ETaxFrmDisplay.Form,
            EFrmZHL.SteRGS
        )
        {
            IsDocBackground = true;
            ChartTaxRates = new NotifyUICollection<KeyValuePropItem>(false);
            ChartTaxValues = new NotifyUICollection<KeyValuePropItem>(false);
        }
        #endregion

        #region Form Setup
                
        /// <summary>
        /// Only the first label uses the tax year; FormJumps gets an empty array because no jump
        /// targets are added.
        /// </summary>
        public override void InitLabels()
        {
            int taxYear = TaxData.TaxYear;
            List<string> flabels = new List<string>();
            List<object> fjumps = new List<object>();
            flabels.Add($"Steuerberechnung {taxYear}");
            flabels.Add("Simulation");
            FormLabels = flabels.ToArray();
            FormJumps = fjumps.ToArray();
        }

        /// <summary>
        /// Setup must run before Init, because Init looks up the items created here by key and
        /// reads the fields filled here directly.
        /// </summary>
        public override void Setup()
        {
            // init shortcut links
            var TD = TaxData;
            var taxYear = TD.TaxFormYear;
            var frmForm = TaxForm;

            // init frm.ZHL.RGS
            var frm_RGS = m_frmView = TD.Frm.InitData(EDatZHL.RGS, 1, typeof(EFrm_ZHL_RGS)).Default;
            var itm_RGS_Nr = frm_RGS.InitItm<ValInt16>(frmForm, EFrm_ZHL_RGS.Nr, ECellFmts.Input_TextHA);
            var itm_RGS_BfsNr = frm_RGS.InitItm<ValInt32>(frmForm, EFrm_ZHL_RGS.BfsNr, ECellFmts.Input_CountBaL);
            // The result items read by OnTaxTotal_ValueChanged are stored in fields at the moment
            // they are created.
            var itm_RGS_Brt = m_brtIncome = frm_RGS.InitItm<ValInt32>(frmForm, EFrm_ZHL_RGS.Brt, ECellFmts.Result_Count);
            var itm_RGS_Net = m_netIncome = frm_RGS.InitItm<ValInt32>(frmForm, EFrm_ZHL_RGS.Net, ECellFmts.Result_Count);
            var itm_RGS_Verm = frm_RGS.InitItm<ValInt32>(frmForm, EFrm_ZHL_RGS.Verm, ECellFmts.Result_TextLC);
            var itm_RGS_BSz = frm_RGS.InitItm<ValDblK1>(frmForm, EFrm_ZHL_RGS.BSz, ECellFmts.Result_Count);
            var itm_RGS_Abzug = frm_RGS.InitItm<ValDblC05>(frmForm, EFrm_ZHL_RGS.Abzug, ECellFmts.Result_Count);
            var itm_RGS_SatzE = frm_RGS.InitItm<ValDblC01>(frmForm, EFrm_ZHL_RGS.SatzE, ECellFmts.Result_Count);
            var itm_RGS_SatzV = frm_RGS.InitItm<ValDblC01>(frmForm, EFrm_ZHL_RGS.SatzV, ECellFmts.Result_TextLC);
            var itm_RGS_SteuerE = frm_RGS.InitItm<ValDblC05>(frmForm, EFrm_ZHL_RGS.SteuerE, ECellFmts.Result_Count);
            var itm_RGS_SteuerV = frm_RGS.InitItm<ValDblC05>(frmForm, EFrm_ZHL_RGS.SteuerV, ECellFmts.Result_TextLC);
            var itm_RGS_SteuerS = frm_RGS.InitItm<ValDblC05>(frmForm, EFrm_ZHL_RGS.SteuerS, ECellFmts.Result_TextLC);
            var itm_RGS_SteuerC = m_taxCanton = frm_RGS.InitItm<ValDblC05>(frmForm, EFrm_ZHL_RGS.SteuerC, ECellFmts.Result_TextLC);
            var itm_RGS_SteuerP = m_taxCity = frm_RGS.InitItm<ValDblC05>(frmForm, EFrm_ZHL_RGS.SteuerP, ECellFmts.Result_TextLC);
            var itm_RGS_SteuerK = m_taxChurch = frm_RGS.InitItm<ValDblC05>(frmForm, EFrm_ZHL_RGS.SteuerK, ECellFmts.Result_TextLC);
            var itm_RGS_SatzC = frm_RGS.InitItm<ValDblC01>(frmForm, EFrm_ZHL_RGS.SatzC, ECellFmts.Result_TextLC);
            var itm_RGS_SatzP = frm_RGS.InitItm<ValDblC01>(frmForm, EFrm_ZHL_RGS.SatzP, ECellFmts.Result_TextLC);
            var itm_RGS_SatzK = frm_RGS.InitItm<ValDblC01>(frmForm, EFrm_ZHL_RGS.SatzK, ECellFmts.Result_TextLC);
            var itm_RGS_Total = m_taxTotal = frm_RGS.InitItm<ValDblC05>(frmForm, EFrm_ZHL_RGS.Total, ECellFmts.Result_Money);
            var itm_RGS_TaxInc= frm_RGS.InitItm<ValDblC05>(frmForm, EFrm_ZHL_RGS.TaxInc, ECellFmts.Result_Sum);
            var itm_RGS_TaxPPP = frm_RGS.InitItm<ValDblC01>(frmForm, EFrm_ZHL_RGS.TaxPPP, ECellFmts.Result_Pct);
            var itm_RGS_TaxPPF = frm_RGS.InitItm<ValDblC01>(frmForm, EFrm_ZHL_RGS.TaxPPF, ECellFmts.Result_Pct);
            var itm_RGS_TaxHIn = frm_RGS.InitItm<ValDblC01>(frmForm, EFrm_ZHL_RGS.TaxHIn, ECellFmts.Result_Count);
            var itm_RGS_TaxFBE = frm_RGS.InitItm<ValBool>(frmForm, EFrm_ZHL_RGS.TaxFBE, ECellFmts.Input_OptBox);
            var itm_RGS_Info  = frm_RGS.InitItm<string>(frmForm, EFrm_ZHL_RGS.Info, ECellFmts.Input_OptBox);

            // init charts
            ChartTaxRates.Add(new KeyValuePropItem(cTxtRateVal, 0d));
            ChartTaxRates.Add(new KeyValuePropItem(cTxtRateInc, 0d));

            ChartTaxValues.Add(new KeyValuePropItem(cTxtValFed, 0d));
            ChartTaxValues.Add(new KeyValuePropItem(cTxtValCanton, 0d));
            ChartTaxValues.Add(new KeyValuePropItem(cTxtValCity, 0d));
            ChartTaxValues.Add(new KeyValuePropItem(cTxtValRel, 0d));
        }

        public override void Init()
        {
            // init shortcut links
            var TD = TaxData;
            var taxCanton = TD.TaxCanton;
            var taxYear = TD.TaxYear;
            var frmForm = TaxForm;
            // Local shortcut links
            var frm_RGS = m_frmView;
            // The HSE and FBE default views supply the input columns referenced further down.
            var frm_HSX = TD.Frm[EDatZHL.HSE].Default;
            var frm_FBX = TD.Frm[EDatZHL.FBE].Default;
            
            // init frm.RGS
            var itm_RGS_Nr      = frm_RGS.Itm[EFrm_ZHL_RGS.Nr];
            var itm_RGS_BfsNr   = frm_RGS.Itm[EFrm_ZHL_RGS.BfsNr];
            var itm_RGS_Brt     = m_brtIncome;
            var itm_RGS_Net     = m_netIncome;
            var itm_RGS_Verm    = frm_RGS.Itm[EFrm_ZHL_RGS.Verm];
            var itm_RGS_BSz     = frm_RGS.Itm[EFrm_ZHL_RGS.BSz];
            var itm_RGS_Abzug   = frm_RGS.Itm[EFrm_ZHL_RGS.Abzug];
            var itm_RGS_SatzE   = frm_RGS.Itm[EFrm_ZHL_RGS.SatzE];
            var itm_RGS_SatzV   = frm_RGS.Itm[EFrm_ZHL_RGS.SatzV];
            var itm_RGS_SteuerE = frm_RGS.Itm[EFrm_ZHL_RGS.SteuerE];
            var itm_RGS_SteuerV = frm_RGS.Itm[EFrm_ZHL_RGS.SteuerV];
            var itm_RGS_SteuerS = frm_RGS.Itm[EFrm_ZHL_RGS.SteuerS];
            var itm_RGS_SteuerC = m_taxCanton;
            var itm_RGS_SteuerP = m_taxCity;
            var itm_RGS_SteuerK = m_taxChurch;
            var itm_RGS_SatzC   = frm_RGS.Itm[EFrm_ZHL_RGS.SatzC];
            var itm_RGS_SatzP   = frm_RGS.Itm[EFrm_ZHL_RGS.SatzP];
            var itm_RGS_SatzK   = frm_RGS.Itm[EFrm_ZHL_RGS.SatzK];
            var itm_RGS_Total   = m_taxTotal;
            var itm_RGS_TaxInc  = frm_RGS.Itm[EFrm_ZHL_RGS.TaxInc];
            var itm_RGS_TaxPPP  = frm_RGS.Itm[EFrm_ZHL_RGS.TaxPPP];
            var itm_RGS_TaxPPF  = frm_RGS.Itm[EFrm_ZHL_RGS.TaxPPF];
            var itm_RGS_TaxHIn  = frm_RGS.Itm[EFrm_ZHL_RGS.TaxHIn];
            var itm_HSE_TaxA    = frm_HSX.Itm[EFrm_ZHL_HSE.WerbKst];
            var itm_HSE_TaxB    = frm_HSX.Itm[EFrm_ZHL_HSE.KinderKst];
            var itm_HSE_TaxC    = frm_HSX.Itm[EFrm_ZHL_HSE.TotalKst];
            var itm_HSE_Rel     = frm_HSX.Itm[EFrm_ZHL_HSE.BSz];
            var itm_HSK_Steuer  = frm_FBX.Itm[EFrm_ZHL_HSK.Steuer];
            var tbl_Nr          = TD.Prs[EPrsZHL.Nr].P0Col;

            // Rate defaults come from canton constants for the tax year and canton, except the F
            // column of SatzE, which takes the federal constant; the BfsNr choices come from the
            // ZH list for the same year.
            var valRateCantonFed = (ValDblC01)TaxConstants.GetCanton(ETaxConst.RateCantonFed, taxYear, taxCanton);
            var valRateCantonInc = (ValDblC01)TaxConstants.GetCanton(ETaxConst.RateCantonInc, taxYear, taxCanton);
            var valRateFedCanton = (ValDblC01)TaxConstants.GetFederal(ETaxConst.RateCantonFed, taxYear);
            var valRateCanton = (ValDblC01)TaxConstants.GetCanton(ETaxConst.RateCanton, taxYear, taxCanton);
            var rateList = TaxRateStorage.Current.GetBFSList(EAdm1CH.ZH, taxYear);

            // init controlers
            itm_RGS_SatzE.SCol.SetDefault(false, valRateCantonFed);
            itm_RGS_SatzE.FCol.SetDefault(false, valRateFedCanton);
            itm_RGS_SatzV.SCol.SetDefault(false, valRateCantonInc);
            itm_RGS_SatzE.SCol.SetValFmt(ETaxValString.PctFmt2);
            itm_RGS_SatzE.FCol.SetValFmt(ETaxValString.PctFmt2);
            itm_RGS_SatzV.SCol.SetValFmt(ETaxValString.PctFmt3);
            itm_RGS_BfsNr.SCol.SetChoicesList(rateList);
            // BfsNr also takes a reference sum from the Nr column of the person data.
            itm_RGS_BfsNr.SCol.AddRefSum(true, tbl_Nr);
            itm_RGS_SatzC.SCol.SetDefault(false, valRateCanton);

            var nwc_RGS_TaxTotalS = itm_RGS_Total.SCol;
            var nwc_RGS_TaxTotalF = itm_RGS_Total.FCol;
            var nwc_RGS_TaxTotalC = itm_RGS_Total.CCol;

            // Gross income is configured as net income plus the combined C-column total; the total
            // never depends on Brt, so this adds no cycle to the network.
            itm_RGS_Brt.SCol.AddTotSum(itm_RGS_Net.SCol, nwc_RGS_TaxTotalC);
            itm_RGS_Brt.FCol.AddTotSum(itm_RGS_Net.FCol, nwc_RGS_TaxTotalC);
            itm_RGS_Net.SCol.SetRounding(100, 0, false, 2);
            // In the S column, net income adds the HSE KinderKst value and subtracts its TotalKst
            // value; the F column takes only KinderKst, through SetRefVal.
            itm_RGS_Net.SCol.AddRefSum(true, itm_HSE_TaxB.SCol).SubRefSum(true, itm_HSE_TaxC.SCol);
            itm_RGS_Net.FCol.SetRounding(100, 0, false, 2);
            itm_RGS_Net.FCol.SetRefVal(true, itm_HSE_TaxB.FCol);
            itm_RGS_Verm.SCol.SetRounding(1000, 0, false, 2);
            itm_RGS_Verm.SCol.SetRefVal(true, itm_HSK_Steuer.SCol);

            // Each base tax is clamped between zero and ValDblC05.Max and is multiplied from an
            // income and a rate; SteuerE uses factor 0.01, while SteuerV uses 0.001 on Verm and
            // SatzV.
            itm_RGS_SteuerE.SCol.SetMinMax(ValDblC05.Zero, ValDblC05.Max, true);
            itm_RGS_SteuerE.SCol.SetRounding(0, 0, true, 0);
            itm_RGS_SteuerE.SCol.SetMltVal(false, itm_RGS_Net.SCol, itm_RGS_SatzE.SCol, 0.01M);
            itm_RGS_SteuerE.FCol.SetMinMax(ValDblC05.Zero, ValDblC05.Max, true);
            itm_RGS_SteuerE.FCol.SetRounding(0, 0, true, 0);
            itm_RGS_SteuerE.FCol.SetMltVal(false, itm_RGS_Net.FCol, itm_RGS_SatzE.FCol, 0.01M);

            itm_RGS_SteuerV.SCol.SetMinMax(ValDblC05.Zero, ValDblC05.Max, true);
            itm_RGS_SteuerV.SCol.SetRounding(0, 0, true, 0);
            itm_RGS_SteuerV.SCol.SetMltVal(false, itm_RGS_Verm.SCol, itm_RGS_SatzV.SCol, 0.001M);

            // BSz mirrors the HSE BSz value in both columns and is the second factor of Abzug.
            itm_RGS_BSz.SCol.AddRefSum(true, itm_HSE_Rel.SCol);
            itm_RGS_BSz.FCol.AddRefSum(true, itm_HSE_Rel.FCol);
            itm_RGS_BSz.SCol.SetValFmt(ETaxValString.NumFmt2);
            itm_RGS_BSz.FCol.SetValFmt(ETaxValString.NumFmt2);

            // The factor -0.01 gives Abzug the opposite sign of SteuerE times BSz, so summing it
            // into SteuerS and into the F total reduces those results.
            itm_RGS_Abzug.SCol.SetMltVal(false, itm_RGS_SteuerE.SCol, itm_RGS_BSz.SCol, -0.01M);
            itm_RGS_Abzug.FCol.SetMltVal(false, itm_RGS_SteuerE.FCol, itm_RGS_BSz.FCol, -0.01M);

            itm_RGS_SteuerS.SCol.AddTotSum(itm_RGS_SteuerE.SCol, itm_RGS_Abzug.SCol, itm_RGS_SteuerV.SCol);

            // SatzP and SatzK both use TaxHelper.CalcCityRate for the tax year, with selector 1
            // and 2, and are computed from the chosen BfsNr cell.
            itm_RGS_SatzP.SCol.SetCalcFunc(true, new CalcFunc<ValDblC01>(TaxHelper.CalcCityRate), taxYear, 1).UseCells(itm_RGS_BfsNr.SCol);
            itm_RGS_SatzK.SCol.SetCalcFunc(true, new CalcFunc<ValDblC01>(TaxHelper.CalcCityRate), taxYear, 2).UseCells(itm_RGS_BfsNr.SCol);

            itm_RGS_SatzC.SCol.SetValFmt(ETaxValString.PctFmt2);
            itm_RGS_SatzP.SCol.SetValFmt(ETaxValString.PctFmt2);
            itm_RGS_SatzK.SCol.SetValFmt(ETaxValString.PctFmt2);

            // SteuerC, SteuerP and SteuerK each scale SteuerS by their own rate with factor 0.01,
            // so all three follow any change in SteuerS.
            itm_RGS_SteuerC.SCol.SetMltVal(false, itm_RGS_SteuerS.SCol, itm_RGS_SatzC.SCol, 0.01M);
            itm_RGS_SteuerP.SCol.SetMltVal(false, itm_RGS_SteuerS.SCol, itm_RGS_SatzP.SCol, 0.01M);
            itm_RGS_SteuerK.SCol.SetMltVal(false, itm_RGS_SteuerS.SCol, itm_RGS_SatzK.SCol, 0.01M);

            // The S total sums the three scaled taxes, the F total sums SteuerE and Abzug of the F
            // column, and the C total joins both; only C carries the chart handler, yet a change
            // in either part reaches the charts.
            nwc_RGS_TaxTotalS.AddTotSum(itm_RGS_SteuerC.SCol, itm_RGS_SteuerP.SCol, itm_RGS_SteuerK.SCol);
            itm_RGS_TaxInc.SCol.AddTotSum(nwc_RGS_TaxTotalS);

            nwc_RGS_TaxTotalF.AddTotSum(itm_RGS_SteuerE.FCol, itm_RGS_Abzug.FCol);
            itm_RGS_TaxInc.FCol.AddTotSum(nwc_RGS_TaxTotalF);

            nwc_RGS_TaxTotalC.AddTotSum(nwc_RGS_TaxTotalS, nwc_RGS_TaxTotalF);
            nwc_RGS_TaxTotalC.SetDelay(100);
            ((Events.INotifyValueChanged)nwc_RGS_TaxTotalC).ValueChanged.AddHandler(OnTaxTotal_ValueChanged);

            // TaxPPP divides each total by Brt.SCol and TaxPPF divides by Net.SCol, both times
            // 100; all three columns use the S column of the income as denominator.
            itm_RGS_TaxPPP.CCol.SetDivVal(true, nwc_RGS_TaxTotalC, itm_RGS_Brt.SCol, 100.0M);
            itm_RGS_TaxPPP.SCol.SetDivVal(true, nwc_RGS_TaxTotalS, itm_RGS_Brt.SCol, 100.0M);
            itm_RGS_TaxPPP.FCol.SetDivVal(true, nwc_RGS_TaxTotalF, itm_RGS_Brt.SCol, 100.0M);

            itm_RGS_TaxPPF.CCol.SetDivVal(true, nwc_RGS_TaxTotalC, itm_RGS_Net.SCol, 100.0M);
            itm_RGS_TaxPPF.SCol.SetDivVal(true, nwc_RGS_TaxTotalS, itm_RGS_Net.SCol, 100.0M);
            itm_RGS_TaxPPF.FCol.SetDivVal(true, nwc_RGS_TaxTotalF, itm_RGS_Net.SCol, 100.0M);

            // TaxHIn gives the share of the S total and of the F total within the combined C
            // total, times 100.
            itm_RGS_TaxHIn.SCol.SetDivVal(true, nwc_RGS_TaxTotalS, nwc_RGS_TaxTotalC, 100.0M);
            itm_RGS_TaxHIn.FCol.SetDivVal(true, nwc_RGS_TaxTotalF, nwc_RGS_TaxTotalC, 100.0M);

            itm_RGS_TaxPPP.CCol.SetValFmt(ETaxValString.PctFmt1);
            itm_RGS_TaxPPP.SCol.SetValFmt(ETaxValString.PctFmt1);
            itm_RGS_TaxPPP.FCol.SetValFmt(ETaxValString.PctFmt1);

            itm_RGS_TaxPPF.CCol.SetValFmt(ETaxValString.PctFmt1);
            itm_RGS_TaxPPF.SCol.SetValFmt(ETaxValString.PctFmt1);
            itm_RGS_TaxPPF.FCol.SetValFmt(ETaxValString.PctFmt1);

            itm_RGS_TaxHIn.SCol.SetValFmt(ETaxValString.PctFmt1);
            itm_RGS_TaxHIn.FCol.SetValFmt(ETaxValString.PctFmt1);
        }

        public override void InitFocus()
        {
            SetInitCell(null);
        }

        public override void RunClear()
        {
            FrmClear();
        }
        
        /// <summary>
        /// CanClear reports false, while RunClear still calls FrmClear if invoked.
        /// </summary>
        public override bool CanClear
        {
            get { return false; }
        }

        /// <summary>
        /// The base shutdown runs first and the Init handler is removed afterwards; m_taxTotal must
        /// still hold the item set in Setup.
        /// </summary>
        public override void ShutDown()
        {
            base.ShutDown();
            var nwc_RGS_TaxTotalC = m_taxTotal.CCol;
            ((Events.INotifyValueChanged)nwc_RGS_TaxTotalC).ValueChanged.DelHandler(OnTaxTotal_ValueChanged);
        }
        
        /// <summary>
        /// Calls the handler directly with null arguments so the charts show the current values;
        /// the handler reads neither argument.
        /// </summary>
        public override void InitFrmDefaults()
        {
            OnTaxTotal_ValueChanged(null, null);
        }
        #endregion
        
        #region Evaluate Data

        /// <summary>
        /// HasData is set to false whatever values the form holds.
        /// </summary>
        public override void EvalData()
        {
            bool hasData = false;
            HasData = hasData;
        }

        private void OnTaxTotal_ValueChanged(object sender, Events.ValueChangedArgs e)
        {
            // No chart updates happen while TaxData is suspended; otherwise both charts are
            // recomputed from scratch using the cached items.
            if (TaxData.IsSuspended) return;

            double brtIncome = m_brtIncome.SCol.DoubleVal;
            double netIncome = m_netIncome.SCol.DoubleVal;
            double totalTax = m_taxTotal.CCol.DoubleVal;
            double taxRateVal = 0;
            double taxRateInc = 0;
            // Gross income is the base when positive; otherwise net income plus total tax stands
            // in. Example: Brt 0, Net 80000 and total 20000 give a base of 100000, a rate of 20
            // and an income share of 80.
            double sumIncomes = (brtIncome > 0) ? brtIncome : netIncome + totalTax;
            // When either the base or the total is zero or negative, both rates stay 0, which also
            // keeps the division away from a zero base.
            if ((sumIncomes > 0) && (totalTax > 0))
            {
                taxRateVal = totalTax * 100 / sumIncomes;
                taxRateInc = 100 - taxRateVal;
            }

            double taxValFed = 0;
            double taxValCanton = 0;
            double taxValCity = 0;
            double taxValRel = 0;
            // Canton, City and Rel are percentages of the combined total, and Fed is the
            // remainder, so for a positive total the four sum to 100. Example: 6000, 5000 and 1000
            // of 20000 give 30, 25 and 5, leaving 40 for Fed.
            if (totalTax > 0)
            {
                taxValCanton = m_taxCanton.SCol.DoubleVal * 100 / totalTax;
                taxValCity = m_taxCity.SCol.DoubleVal * 100 / totalTax;
                taxValRel = m_taxChurch.SCol.DoubleVal * 100 / totalTax;
                var taxValFedCh = m_taxTotal.FCol.DoubleVal * 100 / totalTax;
                taxValFed = 100 - (taxValCanton + taxValCity + taxValRel);
            }

            UpdateChartTaxRates(taxRateVal, taxRateInc);
            UpdateChartTaxValues(taxValFed, taxValCanton, taxValCity, taxValRel);
        }

        public void UpdateChartTaxRates(double taxRateVal, double taxRateInc)
        {
            // The update is skipped unless both entries from Setup are present; values are written
            // by position and NotifyReset is raised once after both writes.
            if (ChartTaxRates?.Count == cTaxRateCount)
            {
                ChartTaxRates[cTaxRateVal].ItemValue = taxRateVal;
                ChartTaxRates[cTaxRateInc].ItemValue = taxRateInc;
                ChartTaxRates.NotifyReset();
            }
        }

        public void UpdateChartTaxValues(double taxValFed, double taxValCanton, double taxValCity, double taxValRel)
        {
            // The update requires exactly the four entries Setup adds; each value goes to its
            // index constant, and a single NotifyReset follows all four writes.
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
