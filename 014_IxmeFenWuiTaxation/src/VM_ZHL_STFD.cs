/*
 * Builds the STFD tax form item as a form-only sheet with no table. Its Init wires a long
 * subtraction chain over the form's own items, then brings in totals from the STFB data. Init
 * indexes tD.Frm[EDatZHL.FIN_BND_WERTE] and tD.Tbl[ETblZHL.STFB_Krdt], which are set up elsewhere,
 * so those must exist before Init runs. Three external amounts are summed and turned into two
 * percentage shares. Those shares are applied to LfdOid and then reduced by STFB values to give
 * the PrcALT, PrcBltDU and PrcBltRE results.
 */
using IxmeFen;
using IxmeFen.Value;
using IxmeFen.WpfTax;
using IxmeFen.WuiTaxation;
using IxmeFen.TaxDefines;

namespace IxmeFen.WuiTaxation
{
    public class VM_ZHL_STFD : TaxFrmItem
    {
        private const int cWRK = 0, cEST = 1, cVAL = 2;

        /// <summary>
        /// Default view of the STFD_Prm form data, created in Setup and read by Init and EvalData.
        /// </summary>
        private FrmView m_frmView;

        public VM_ZHL_STFD() : base(ETaxFrmDisplay.Right,
            EFrmZHL.SteSTFD) { }

        public override void Setup()
        {
            var tD = TaxData;
            var tY = TaxData.TaxYear;
            var tF = TaxForm;

            var fV = m_frmView = tD.Frm.InitData(EDatZHL.STFD_Prm, 1, typeof(EFrm_ZHL_STFD)).Default;
            fV.InitItm<ValInt32>(tF, EFrm_ZHL_STFD.LfdEid, ECellFmts.StyleLeft, null, null);
            fV.InitItm<ValInt32>(tF, EFrm_ZHL_STFD.LfdOid, ECellFmts.StyleLeft, null, null);
            fV.InitItm<ValInt32>(tF, EFrm_ZHL_STFD.LfdDauer, ECellFmts.StyleLeft, null, null);
            fV.InitItm<ValInt32>(tF, EFrm_ZHL_STFD.LfdOst, ECellFmts.StyleLeft, null, null);
            fV.InitItm<ValInt32>(tF, EFrm_ZHL_STFD.LfdAlt, ECellFmts.StyleLeft, null, null);
            fV.InitItm<ValInt32>(tF, EFrm_ZHL_STFD.LfdGd, ECellFmts.StyleLeft, null, null);
            fV.InitItm<ValInt32>(tF, EFrm_ZHL_STFD.LfdBR, ECellFmts.StyleLeft, null, null);
            fV.InitItm<ValInt32>(tF, EFrm_ZHL_STFD.LfdMittel, ECellFmts.StyleLeft, null, null);
            fV.InitItm<ValInt32>(tF, EFrm_ZHL_STFD.LfdBlt, ECellFmts.StyleLeft, null, null);
            fV.InitItm<ValInt32>(tF, EFrm_ZHL_STFD.LfdNeu, ECellFmts.StyleLeft, null, null);
            fV.InitItm<ValInt32>(tF, EFrm_ZHL_STFD.LfdT, ECellFmts.StyleLeft, null, null);
            fV.InitItm<ValInt32>(tF, EFrm_ZHL_STFD.LfdR, ECellFmts.StyleLeft, null, null);
            fV.InitItm<ValInt32>(tF, EFrm_ZHL_STFD.LfdAgdYrE, ECellFmts.StyleLeft, null, null);
            fV.InitItm<ValInt32>(tF, EFrm_ZHL_STFD.LfdAgdYrZ, ECellFmts.StyleLeft, null, null);
            fV.InitItm<ValInt32>(tF, EFrm_ZHL_STFD.LfdAgdYrD, ECellFmts.StyleLeft, null, null);
            fV.InitItm<ValInt32>(tF, EFrm_ZHL_STFD.LfdAgdYrA, ECellFmts.StyleLeft, null, null);
            fV.InitItm<ValInt32>(tF, EFrm_ZHL_STFD.LfdAgdYrV, ECellFmts.StyleLeft, null, null);
            fV.InitItm<ValInt32>(tF, EFrm_ZHL_STFD.LfdAgdYrT, ECellFmts.StyleLeft, null, null);
            fV.InitItm<ValInt32>(tF, EFrm_ZHL_STFD.LfdAgdYrK, ECellFmts.StyleLeft, null, null);
            fV.InitItm<ValInt32>(tF, EFrm_ZHL_STFD.LfdAgdYrR, ECellFmts.StyleLeft, null, null);
            fV.InitItm<ValInt32>(tF, EFrm_ZHL_STFD.LfdAgdPrz, ECellFmts.StyleLeft, null, null);
            fV.InitItm<ValInt32>(tF, EFrm_ZHL_STFD.LfdAgdFct, ECellFmts.StyleLeft, null, null);
            fV.InitItm<ValInt32>(tF, EFrm_ZHL_STFD.LfdAgdErt, ECellFmts.OptFormula, null, null);
            fV.InitItm<ValInt32>(tF, EFrm_ZHL_STFD.LfdAgdGM1, ECellFmts.OptFormula, null, null);
            fV.InitItm<ValInt32>(tF, EFrm_ZHL_STFD.LfdAgdGM2, ECellFmts.OptFormula, null, null);
            fV.InitItm<ValInt32>(tF, EFrm_ZHL_STFD.LfdAgdSum, ECellFmts.OptFormula, null, null);
            // Only LfdAgdGM0 and LfdYxAgdP are ValDblC01, because they hold percentage shares;
            // they also get a custom value format.
            fV.InitItm<ValDblC01>(tF, EFrm_ZHL_STFD.LfdAgdGM0, ECellFmts.OptFormula, null, null)
                .CCol.SetValFmt(ETaxValString.IxmeFen, null, null);
            fV.InitItm<ValDblC01>(tF, EFrm_ZHL_STFD.LfdYxAgdP, ECellFmts.OptFormula, null, null)
                .CCol.SetValFmt(ETaxValString.IxmeFen, null, null);
            fV.InitItm<ValInt32>(tF, EFrm_ZHL_STFD.ID5, ECellFmts.OptFormula, null, null);
            fV.InitItm<ValInt32>(tF, EFrm_ZHL_STFD.YxNeuP, ECellFmts.OptFormula, null, null);
            // The three result items use the StyleRight2Osu format, unlike the inputs and
            // intermediates.
            fV.InitItm<ValInt32>(tF, EFrm_ZHL_STFD.PrcALT, ECellFmts.StyleRight2Osu, null, null);
            fV.InitItm<ValInt32>(tF, EFrm_ZHL_STFD.PrcBltDU, ECellFmts.StyleRight2Osu, null, null);
            fV.InitItm<ValInt32>(tF, EFrm_ZHL_STFD.PrcBltRE, ECellFmts.StyleRight2Osu, null, null);
        }

        public override void Init()
        {
            var tD = TaxData;
            var fF = m_frmView;

            // Reads the default view of the FIN_BND_WERTE form and the STFB_Krdt table, both of
            // which belong to the STFB data.
            var fW = tD.Frm[EDatZHL.FIN_BND_WERTE].Default;
            var xD = tD.Tbl[ETblZHL.STFB_Krdt];

            var fwEid = fF.Itm[EFrm_ZHL_STFD.LfdEid];
            var fwOid = fF.Itm[EFrm_ZHL_STFD.LfdOid];
            var fwDauer = fF.Itm[EFrm_ZHL_STFD.LfdDauer];
            var fwOstE = fF.Itm[EFrm_ZHL_STFD.LfdOst];
            var fwOstZ = fF.Itm[EFrm_ZHL_STFD.LfdAlt];
            var fwGd = fF.Itm[EFrm_ZHL_STFD.LfdGd];
            var fwBR = fF.Itm[EFrm_ZHL_STFD.LfdBR];
            var fwMittel = fF.Itm[EFrm_ZHL_STFD.LfdMittel];
            var fwBltE = fF.Itm[EFrm_ZHL_STFD.LfdBlt];
            var fwBltR = fF.Itm[EFrm_ZHL_STFD.LfdNeu];
            var fwBltT = fF.Itm[EFrm_ZHL_STFD.LfdT];
            var fwBltW = fF.Itm[EFrm_ZHL_STFD.LfdR];
            var fwAgdYEE = fF.Itm[EFrm_ZHL_STFD.LfdAgdYrE];
            var fwAgdYEZ = fF.Itm[EFrm_ZHL_STFD.LfdAgdYrZ];
            var fwAgdYED = fF.Itm[EFrm_ZHL_STFD.LfdAgdYrD];
            var fwAgdYEA = fF.Itm[EFrm_ZHL_STFD.LfdAgdYrA];
            var fwAgdYEV = fF.Itm[EFrm_ZHL_STFD.LfdAgdYrV];
            var fwAgdYET = fF.Itm[EFrm_ZHL_STFD.LfdAgdYrT];
            var fwAgdYEK = fF.Itm[EFrm_ZHL_STFD.LfdAgdYrK];
            var fwAgdYER = fF.Itm[EFrm_ZHL_STFD.LfdAgdYrR];
            var fwAgdPrz = fF.Itm[EFrm_ZHL_STFD.LfdAgdPrz];
            var fwAgdFct = fF.Itm[EFrm_ZHL_STFD.LfdAgdFct];
            var fwAgdErt = fF.Itm[EFrm_ZHL_STFD.LfdAgdErt];
            var fwAgdGM1 = fF.Itm[EFrm_ZHL_STFD.LfdAgdGM1];
            var fwAgdGM2 = fF.Itm[EFrm_ZHL_STFD.LfdAgdGM2];
            var fwAgdSum = fF.Itm[EFrm_ZHL_STFD.LfdAgdSum];
            var fwAgdGM0 = fF.Itm[EFrm_ZHL_STFD.LfdAgdGM0];
            var fwAgdYxP = fF.Itm[EFrm_ZHL_STFD.LfdYxAgdP];
            var fwID5 = fF.Itm[EFrm_ZHL_STFD.ID5];
            var fwYxNeuP = fF.Itm[EFrm_ZHL_STFD.YxNeuP];
            var fPrc_A = fF.Itm[EFrm_ZHL_STFD.PrcALT];
            var fPrc_T = fF.Itm[EFrm_ZHL_STFD.PrcBltDU];
            var fPrc_B = fF.Itm[EFrm_ZHL_STFD.PrcBltRE];

            var fwBndLZ = fW.Itm[EFrm_ZHL_STFB.Bnd2Lfnr];
            var fwBndDMW = fW.Itm[EFrm_ZHL_STFB.LfdDMW];
            var xwUGd = xD.Tot[ECol_ZHL_STFB.LfdGd];
            var xwMR = xD.Tot[ECol_ZHL_STFB.LfdRestWert];
            var fwBndDGd = fW.Itm[EFrm_ZHL_STFB.LfdDGd];

            // Each line here subtracts the next input from the previous result. With Eid 10 and
            // Oid 4, Dauer is 6; with Ost 2, Alt is then 4, and so on down to AgdPrz. The order of
            // these lines follows the dependency chain.
            fwDauer.CCol.AddTotSum(fwEid.CCol).SubTotSum(fwOid.CCol);
            fwOstZ.CCol.AddTotSum(fwDauer.CCol).SubTotSum(fwOstE.CCol);
            fwBR.CCol.AddTotSum(fwOstZ.CCol).SubTotSum(fwGd.CCol);
            fwBltE.CCol.AddTotSum(fwBR.CCol).SubTotSum(fwMittel.CCol);
            fwBltT.CCol.AddTotSum(fwBltE.CCol).SubTotSum(fwBltR.CCol);
            fwAgdYEE.CCol.AddTotSum(fwBltT.CCol).SubTotSum(fwBltW.CCol);
            fwAgdYED.CCol.AddTotSum(fwAgdYEE.CCol).SubTotSum(fwAgdYEZ.CCol);
            fwAgdYEV.CCol.AddTotSum(fwAgdYED.CCol).SubTotSum(fwAgdYEA.CCol);
            fwAgdYEK.CCol.AddTotSum(fwAgdYEV.CCol).SubTotSum(fwAgdYET.CCol);
            fwAgdPrz.CCol.AddTotSum(fwAgdYEK.CCol).SubTotSum(fwAgdYER.CCol);
            // AgdFct simply mirrors AgdPrz.
            fwAgdFct.CCol.AddTotSum(fwAgdPrz.CCol);

            // The three external amounts come from the STFB table totals (LfdGd, LfdRestWert) and
            // the form item LfdDGd. AgdSum adds all three.
            fwAgdErt.CCol.AddTotSum(xwUGd);
            fwAgdGM1.CCol.AddTotSum(xwMR);
            fwAgdGM2.CCol.AddTotSum(fwBndDGd.CCol);
            fwAgdSum.CCol.AddTotSum(fwAgdErt.CCol, fwAgdGM1.CCol, fwAgdGM2.CCol);

            // GM0 and YxP are the percentage shares of Ert and GM1 within the sum. With Ert 30,
            // GM1 50 and GM2 20, the sum is 100, so the shares are 30 and 50.
            fwAgdGM0.CCol.SetDivVal(true, fwAgdErt.CCol, fwAgdSum.CCol, 100.0m);
            fwAgdYxP.CCol.SetDivVal(true, fwAgdGM1.CCol, fwAgdSum.CCol, 100.0m);
            // Applies those shares to LfdOid with 0.01. With Oid 40, ID5 is 12 and YxNeuP is 20.
            fwID5.CCol.SetMltVal(true, fwOid.CCol, fwAgdGM0.CCol, 0.01m);
            fwYxNeuP.CCol.SetMltVal(true, fwOid.CCol, fwAgdYxP.CCol, 0.01m);

            // PrcALT and PrcBltDU subtract the STFB Bnd2Lfnr and LfdDMW values from those amounts,
            // and PrcBltRE is their sum.
            fPrc_A.CCol.AddTotSum(fwID5.CCol).SubTotSum(fwBndLZ.CCol);
            fPrc_T.CCol.AddTotSum(fwYxNeuP.CCol).SubTotSum(fwBndDMW.CCol);
            fPrc_B.CCol.AddTotSum(fPrc_A.CCol, fPrc_T.CCol);
        }

        /// <summary>
        /// No cell receives the initial focus on this form.
        /// </summary>
        public override void InitFocus() { SetInitCell(null); }

        public override void RunClear() { FrmClear(); }

        public override bool CanClear { get { return false; } }

        public override void EvalData()
        {
            // Only the form is checked, since this item has no table.
            bool bD = m_frmView.HasData;

            HasData = bD;
        }
    }
}
