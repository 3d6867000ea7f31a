/*
 * Builds the STFC tax form item: a parameter form and a one-view calculation table, with each form
 * cell wired as a formula over the table totals or over other form cells. Setup creates the views
 * and stores them in the two view fields. Init reads those fields, so Setup must run first. Init
 * then links totals to form items and builds the percentage chain, most of which ends in items
 * scaled by 0.01. CalcPrcFree is the only custom formula: it turns one table row's MuWert into a
 * capped percentage of the MuWert total.
 */
using System;
using System.Linq;

using IxmeFen;
using IxmeFen.Value;
using IxmeFen.WpfTax;
using IxmeFen.WuiTaxation;
using IxmeFen.TaxDefines;

namespace IxmeFen.WuiTaxation
{
    public class VM_ZHL_STFC : TaxFrmItem
    {
        /// <summary>
        /// Default view of the STFC_Prm form data, set in Setup and read by Init and EvalData.
        /// </summary>
        private FrmView m_frmView;
        /// <summary>
        /// Default view of the STFC_Calc table, set in Setup; its totals feed the form formulas and
        /// its row 0 gets the initial focus.
        /// </summary>
        private TblView m_tblView;

        /// <summary>
        /// Constant cell fixed at 100, created in Init and used as the base from which TilgBetr is
        /// subtracted for Tilgfrei.
        /// </summary>
        private ITaxCell m_prc100;

        public VM_ZHL_STFC() : base(ETaxFrmDisplay.Right,
            EFrmZHL.SteSTFC, EFrmZHL.SteSTFC1, 3, 1) { }

        public override void Setup()
        {
            var tD = TaxData;
            var tY = TaxData.TaxYear;
            var tF = TaxForm;

            tD.Frm.InitData(EDatZHL.STFC_Prm, 1, typeof(EFrm_ZHL_STFC));

            var fV = m_frmView = tD.Frm[EDatZHL.STFC_Prm].Default;
            // ValInt32 items use StyleLeft here, while ValDblC01 items use OptFormula.
            fV.InitItm<ValInt32>(tF, EFrm_ZHL_STFC.ID, ECellFmts.StyleLeft, null, null);
            fV.InitItm<ValInt32>(tF, EFrm_ZHL_STFC.KOENr, ECellFmts.StyleLeft, null, null);
            fV.InitItm<ValInt32>(tF, EFrm_ZHL_STFC.Dauer, ECellFmts.StyleLeft, null, null);
            fV.InitItm<ValDblC01>(tF, EFrm_ZHL_STFC.PrcALT, ECellFmts.OptFormula, null, null);
            fV.InitItm<ValDblC01>(tF, EFrm_ZHL_STFC.PrcBltDU, ECellFmts.OptFormula, null, null);
            fV.InitItm<ValDblC01>(tF, EFrm_ZHL_STFC.AbsKredit, ECellFmts.OptFormula, null, null);
            fV.InitItm<ValDblC01>(tF, EFrm_ZHL_STFC.TilgBetr, ECellFmts.OptFormula, null, null);
            fV.InitItm<ValDblC01>(tF, EFrm_ZHL_STFC.Tilgfrei, ECellFmts.OptFormula, null, null);
            fV.InitItm<ValInt32>(tF, EFrm_ZHL_STFC.AG_Jahre1, ECellFmts.StyleLeft, null, null);
            fV.InitItm<ValInt32>(tF, EFrm_ZHL_STFC.AG_Jahre2, ECellFmts.StyleLeft, null, null);
            fV.InitItm<ValInt32>(tF, EFrm_ZHL_STFC.AG_Jahre3, ECellFmts.StyleLeft, null, null);
            fV.InitItm<ValInt32>(tF, EFrm_ZHL_STFC.AG_Jahre4, ECellFmts.StyleLeft, null, null);
            fV.InitItm<ValInt32>(tF, EFrm_ZHL_STFC.AG_Jahre5, ECellFmts.StyleLeft, null, null);
            fV.InitItm<ValInt32>(tF, EFrm_ZHL_STFC.AG_Jahre6, ECellFmts.StyleLeft, null, null);
            fV.InitItm<ValInt32>(tF, EFrm_ZHL_STFC.AG_Jahre7, ECellFmts.StyleLeft, null, null);
            fV.InitItm<ValDblC01>(tF, EFrm_ZHL_STFC.AG_Prozent, ECellFmts.OptFormula, null, null);
            fV.InitItm<ValInt32>(tF, EFrm_ZHL_STFC.AG_Faktor, ECellFmts.StyleLeft, null, null);
            fV.InitItm<ValDblC01>(tF, EFrm_ZHL_STFC.AG_GM, ECellFmts.OptFormula, null, null);
            fV.InitItm<ValInt32>(tF, EFrm_ZHL_STFC.AG_Dauer, ECellFmts.StyleLeft, null, null);
            fV.InitItm<ValInt32>(tF, EFrm_ZHL_STFC.AG_Ertrag, ECellFmts.StyleLeft, null, null);
            fV.InitItm<ValInt32>(tF, EFrm_ZHL_STFC.AG_VerlRate, ECellFmts.StyleLeft, null, null);
            fV.InitItm<ValInt32>(tF, EFrm_ZHL_STFC.PrcBltRE, ECellFmts.StyleLeft, null, null);

            // The table rows use the TCalc_ZHL_STFC calculation type, and moving lines is blocked
            // on this view.
            var tV = m_tblView = tD.Tbl.InitData(ETblZHL.STFC_Calc, 1, typeof(ECol_ZHL_STFC)).Default;
            tV.InitView<TCalc_ZHL_STFC>(tF, 26, null, 0, ECol_ZHL_STFC.Calc).BlockMoveLines = true;
        }

        public override void Init()
        {
            var tD = TaxData;
            var tY = TaxData.TaxYear;
            var tF = TaxForm;

            var fF = m_frmView;
            var fwID = fF.Itm[EFrm_ZHL_STFC.ID];
            var fwNr = fF.Itm[EFrm_ZHL_STFC.KOENr];
            var fwDauer = fF.Itm[EFrm_ZHL_STFC.Dauer];
            var fwP1 = fF.Itm[EFrm_ZHL_STFC.PrcALT];
            var fwP2 = fF.Itm[EFrm_ZHL_STFC.PrcBltDU];
            var fwP3 = fF.Itm[EFrm_ZHL_STFC.PrcBltRE];
            var fwAbsKIG = fF.Itm[EFrm_ZHL_STFC.AbsKredit];
            var fwWerteM = fF.Itm[EFrm_ZHL_STFC.TilgBetr];
            var fwWerteY = fF.Itm[EFrm_ZHL_STFC.Tilgfrei];
            var fwAgdYxE = fF.Itm[EFrm_ZHL_STFC.AG_Jahre1];
            var fwAgdYxZ = fF.Itm[EFrm_ZHL_STFC.AG_Jahre2];
            var fwAgdYxD = fF.Itm[EFrm_ZHL_STFC.AG_Jahre3];
            var fwAgdYxA = fF.Itm[EFrm_ZHL_STFC.AG_Jahre4];
            var fwAgdYxV = fF.Itm[EFrm_ZHL_STFC.AG_Jahre5];
            var fwAgdYxT = fF.Itm[EFrm_ZHL_STFC.AG_Jahre6];
            var fwAgdYxK = fF.Itm[EFrm_ZHL_STFC.AG_Jahre7];
            var fwAgdPrz = fF.Itm[EFrm_ZHL_STFC.AG_Prozent];
            var fwAgdFct = fF.Itm[EFrm_ZHL_STFC.AG_Faktor];
            var fwAgdGM1 = fF.Itm[EFrm_ZHL_STFC.AG_GM];
            var fwAgdYxR = fF.Itm[EFrm_ZHL_STFC.AG_Dauer];
            var fwAgdErt = fF.Itm[EFrm_ZHL_STFC.AG_Ertrag];
            var fwYxAgdP = fF.Itm[EFrm_ZHL_STFC.AG_VerlRate];

            var tV = m_tblView;

            ITaxCell 
                cM = tV.Tot[ECol_ZHL_STFC.Yx],
                cWJ = tV.Tot[ECol_ZHL_STFC.YxMP],
                cGD = tV.Tot[ECol_ZHL_STFC.MuWert];

            // Created in Init rather than Setup because it only serves the formula wiring below.
            m_prc100 = new TaxCell<ValDblC01>(TaxData, true);
            m_prc100.InitValue((ValDblC01)100d, true);

            // ID, KOENr and Dauer mirror the table totals of YxMP, MuWert and Yx.
            fwID.CCol.AddRefSum(false, cWJ);
            fwNr.CCol.AddRefSum(false, cGD);
            fwDauer.CCol.AddRefSum(false, cM);

            // PrcBltRE is wired to YxMP plus MuWert, which is the divisor for the PrcALT and
            // PrcBltDU shares on the next two lines.
            fwP3.CCol.AddTotSum(cWJ, cGD);
            fwP1.CCol.SetDivVal(false, cWJ, fwP3.CCol, 100.0m);
            fwP2.CCol.SetDivVal(false, cGD, fwP3.CCol, 100.0m);

            // AG_Jahre3 is AG_Jahre1 plus AG_Jahre2, AG_Jahre4 takes that with factor 0.5, and
            // AG_Jahre5 subtracts Dauer from it.
            fwAgdYxD.CCol.AddTotSum(fwAgdYxE.CCol, fwAgdYxZ.CCol);
            fwAgdYxA.CCol.SetMltVal(false, fwAgdYxD.CCol, 0.5m);
            fwAgdYxV.CCol.AddTotSum(fwAgdYxA.CCol).SubTotSum(fwDauer.CCol);

            // CalcPrcFree reads calcParams[0] as a row index and calcParams[1] as the table view,
            // matching 12 and tV here. UseCells passes the three totals it indexes into.
            fwAbsKIG.CCol.SetCalcFunc(false, new CalcFunc<ValDblC01>(CalcPrcFree), 12, tV).UseCells(cM, cWJ, cGD);
            fwWerteM.CCol.SetRefVal(false, fwAbsKIG.CCol);
            // Tilgfrei is 100 minus TilgBetr, so a row share of 25 leaves 75.
            fwWerteY.CCol.AddTotSum(m_prc100).SubTotSum(fwWerteM.CCol);

            // The 0.01 factor turns the percentage operands back into fractions, so each step
            // multiplies by a share rather than by a whole number of percent.
            fwAgdYxT.CCol.SetMltVal(false, fwAgdYxV.CCol, fwP2.CCol, 0.01m);
            fwAgdYxK.CCol.SetMltVal(false, fwAgdYxT.CCol, fwWerteM.CCol, 0.01m);
            fwAgdFct.CCol.SetMltVal(false, fwAgdYxT.CCol, fwWerteY.CCol, 0.01m);
            fwAgdYxR.CCol.SetMltVal(false, fwAgdYxK.CCol, fwAgdPrz.CCol, 0.01m);
            fwAgdErt.CCol.SetMltVal(false, fwAgdFct.CCol, fwAgdGM1.CCol, 0.01m);
            fwYxAgdP.CCol.AddTotSum(fwAgdYxR.CCol, fwAgdErt.CCol);
        }

        public override void InitFocus() { SetInitCell(m_tblView.Row[0].Col[ECol_ZHL_STFC.MuWert]); }

        public override void RunClear() { FrmClear(); }

        /// <summary>
        /// Reports false even though RunClear clears the form.
        /// </summary>
        public override bool CanClear { get { return false; } }

        public override void EvalData()
        {
            // The item counts as filled if either the form or the table's Calc area holds data.
            bool bD = m_frmView.HasData;

            bD = bD || m_tblView.Calc.HasData;

            HasData = bD;
        }

        /// <summary>
        /// Returns zero for an inactive row, or when the row value or the total is not positive.
        /// Otherwise it returns row*100/total capped at 100. For example, 250 of 1000 gives 25, and
        /// 1500 of 1000 gives 150, which is capped to 100.
        /// </summary>
        public ValDblC01 CalcPrcFree(ValDblC01 curValue, object[] calcParams, ITaxCell[] calcCells)
        {
            ValDblC01 vD = ValDblC01.Zero;

            int iX = (int)calcParams[0];
            var tV = (TblView)calcParams[1];
            var tRow = tV.Row[iX];

            if (tRow.IsActive)
            {
                decimal dWM = tRow.Col[ECol_ZHL_STFC.MuWert].DecimalVal;
                // calcCells start with the formula's own cell, then follow the UseCells order cM,
                // cWJ, cGD, so index 3 is the MuWert total.
                decimal dY3 = calcCells[3].DecimalVal;

                if (dWM > 0 && dY3 > 0)
                    vD = (ValDblC01)(double)Math.Min(Math.Max(dWM * 100.0m / dY3, 0), 100.0m);
            }

            return vD;
        }
    }
}
