/*
 * Builds the single input page for asset-management costs. The page has a form with a has-table
 * flag and a checked total, plus a one-view table whose total column sums the entered costs. Setup
 * creates the form and table data, Init binds the checked total to CalcAVW with two year constants
 * and seven cells, and EvalData uses the HFA Val_283 and Val_020 items that Init stores. CalcAVW
 * either passes the table total through or, for a flat-cost choice, derives an amount from one of
 * three asset fields, rounds it up to tens and caps it.
 */
using System.Collections.Generic;
using IxmeFen.TaxDefines;
using IxmeFen.Value;
using IxmeFen.WpfTax;

namespace IxmeFen.WuiTaxation {
    /*
     * Frm_ZHN_AVW - Kosten Vermögensverwaltung
     * Tbl_ZHN_AVW - Flat table (1 fold)
     */
    public class VM_ZHN_AVW : TaxFrmItem {
        #region Fields
        private FrmView m_frmView;
        private TblView m_tblView;

        /// <summary>
        /// Flag cell that EvalData sets from the table counts and from manual entry on HFA Val_020.
        /// </summary>
        private FrmItm m_hasTable;
        /// <summary>
        /// HFA Val_283 item; its computed enum value gates HasData in EvalData.
        /// </summary>
        private FrmItm m_hfaChk283;
        /// <summary>
        /// Holds HFA Val_020 rather than Val_283; EvalData checks its two columns for manual entry.
        /// </summary>
        private FrmItm m_hfaVal283;
        #endregion

        #region Construction
        public VM_ZHN_AVW()
            : base (ETaxFrmDisplay.Head, EFrmZHN.DetAVW) {
        }
        #endregion

        #region Overrides
        public override void InitLabels() {
            var taxData = TaxData;
            var taxYear = TaxData.TaxYear;
            var chkLabels = new List<string>();
            var chkJumps = new List<object>();
            chkLabels.Add ("Kosten");
            chkLabels.Add ("Total");
            chkLabels.Add ("Übertrag Steuererklärung Ziffer 16.3 [EDV 283]");
            chkJumps.Add (EFrmZHN.SteHFA);
            FormLabels = chkLabels.ToArray();
            FormJumps = chkJumps.ToArray();
        }

        public override void Setup() {
            var taxData = TaxData;
            var taxYear = TaxData.TaxYear;
            var taxForm = TaxForm;
            FrmView frmView = null;
            TblView tblView = null;
            var nameDisplay = DisplayName.Substring (2);
            /*
             * Frm_ZHN_AVW
             */
            m_frmView = frmView = taxData.Frm.InitData (EDatZHN.AVW, 1, typeof (EFrm_ZHN_AVW)).Default;
            m_hasTable = frmView.InitItm<ValBool> (taxForm, EFrm_ZHN_AVW.HasTable, ECellFmts.BoolNoZero);
            frmView.InitItm<ValInt32> (taxForm, EFrm_ZHN_AVW.AvwTotChk, ECellFmts.BoolNoZero, null, nameDisplay);
            taxData.Tbl.InitData (ETblZHN.AVW, 1, typeof (ECol_ZHN_AVW));
            /*
             * Tbl_ZHN_AVW
             */
            m_tblView = tblView = taxData.Tbl[ETblZHN.AVW].Default;
            // The AvwTotVal column's total is what Init hands CalcAVW as the cost sum.
            tblView.InitView<TCalc_ZHN_AVW> (taxForm, 12, null, 0, ECol_ZHN_AVW.AvwTotVal);
            tblView.Calc.AddChk (ECol_ZHN_AVW.AvwTotVal);
        }

        public override void Init() {
            var taxData = TaxData;
            var taxYear = TaxData.TaxYear;
            var taxForm = TaxForm;
            var prsDict = taxData.Prs;
            var frmAVW = m_frmView;
            var frmHFA = taxData.Frm[EDatZHN.HFA].Default;
            var frmHFV = taxData.Frm[EDatZHN.HFV].Default;
            var frmHFC = taxData.Frm[EDatZHN.HFC].Default;
            var frmAVWTot = frmAVW.Itm[EFrm_ZHN_AVW.AvwTotChk];
            var frmVal020 = frmHFA.Itm[EFrm_ZHN_HFA.Val_020];
            var frmVal283 = m_hfaChk283 = frmHFA.Itm[EFrm_ZHN_HFA.Val_283];
            var frmParkPct = frmHFV.Itm[EFrm_ZHN_HFV.ParkRateSum];
            var frmField_284 = frmHFC.Itm[EFrm_CHN_ICT.Field_284];
            var frmField_285 = frmHFC.Itm[EFrm_CHN_ICT.Field_285];
            var calcTotal = m_tblView.Tot[ECol_ZHN_AVW.AvwTotVal];
            var prsZHN = prsDict[EPrsZHN.ERZweit].P0Col;
            var prsZHNParam = prsDict[EPrsZHN.ERZweitPflegeParam].P0Col;
            /*
             * In 1'000s.
             */
            var maxVermoegen = (int)(TaxConstants.GetCommon (ETaxConst.ZHN_VwVermoegen, taxYear) * 1000);
            // maximumPflege caps every flat-cost choice; both ints are boxed into calcParams and
            // unboxed as int in CalcAVW.
            var maxPflege = (int)TaxConstants.GetCommon (ETaxConst.ZHN_VwPflege, taxYear);
            /*
             * Frm_ZHN_AVW
             */
            /*
             * FrmAVW.AvwTotChk - TotalChk
             */
            frmAVWTot.CCol.SetCalcCheck (CalcAVW, maxVermoegen, maxPflege)
                .UseCells (frmVal283.CCol, frmField_284.CCol, frmField_285.CCol, frmParkPct.SCol, calcTotal, prsZHN, prsZHNParam);
            // Links the check to both columns of HFA Val_020. The UseCells order above fixes
            // CalcAVW's positions 1 to 7: Val_283, Field_284, Field_285, ParkRateSum, table total,
            // then the two Prs cells.
            frmAVWTot.CCol.SetRefInfo (frmVal020.SCol, frmVal020.FCol);
            /*
             * Update by EvalData
             */
            m_hfaVal283 = frmVal020;
        }

        public override void InitFocus() {
            // Focus starts on the Field_282 column of the first table row.
            var calcTotal = m_tblView.Row[0].Col[ECol_ZHN_AVW.Field_282];
            SetInitCell (calcTotal);
        }

        public override void RunClear() {
            FrmClear (m_frmView, m_tblView);
        }

        public override bool CanClear => m_tblView.Calc.HasDataRowCount > 0;

        public override void TreeLabel() {
            FormTitle = "Kosten Vermögensverwaltung";
        }

        public override void EvalData() {
            // HasData is true only when Val_283 holds enum value 0 and at least one row has data,
            // so any other Val_283 choice reports no data.
            var calcHasData = m_hfaChk283.CCol.EnumValue == 0 && m_tblView.Calc.HasDataRowCount > 0;
            HasData = calcHasData;
            var calcHasTable = m_tblView.Calc.ChkDataRowCount > 1 || m_tblView.Calc.LeadingEmptyRow || m_hfaVal283.SCol.IsManualEntry || m_hfaVal283.FCol.IsManualEntry;
            m_hasTable.CCol.SetObjVal (calcHasTable);
        }
        #endregion

        #region Methods
        /// <summary>
        /// The calcCells positions used here start at 1, in the order listed in Init; index 0 is
        /// not read.
        /// </summary>
        public ValInt32 CalcAVW (ValInt32 curValue, object[] calcParams, ITaxCell[] calcCells) {
            var result = ValInt32.Zero;
            /*
             * FrmHFA.Val_283 - Besonderheit
             */
            var cellVal283 = calcCells[1].GetEnumVal<ETaxAssFlatCost>();
            /*
             * FrmHFC.Field_284 / FrmHFC.Field_285
             */
            var cellField284 = calcCells[2].Int32Val;
            var cellField285 = calcCells[3].Int32Val;
            /*
             * FrmHFV.ParkRateSum - Vermögenswert Vorjahr
             */
            var cellParkingPct = calcCells[4].Int32Val;
            /*
             * Tbl_ZHN_AVW - Total
             */
            var cellTotal = calcCells[5].Int32Val;
            /*
             * Periodisierung
             */
            var cellPeriodRefMonths = calcCells[6].BooleanVal;
            // Cell 6 switches periodization on, and cell 7 supplies the day count.
            var cellPeriodDays = calcCells[7].Int32Val;
            /*
             * Params
             */
            var maximumVermoegen = (int)calcParams[0];
            var maximumPflege = (int)calcParams[1];
            /*
             * Calculated cells
             */
            decimal calcAmount = 0;
            /*
             * Periodize if special flag is set.
             */
            if (cellPeriodRefMonths && cellPeriodDays > 0 && cellPeriodDays < 360) {
                // Only the cap is scaled, using integer division; e.g. 6000 over 180 days gives
                // 6000 × 180 / 360 = 3000. Day counts of 0, or of 360 and above, leave the cap
                // whole.
                if (maximumPflege > 0) {
                    maximumPflege = maximumPflege * cellPeriodDays / 360;
                }
            }
            // An enum value outside these four cases leaves calcAmount at 0.
            switch (cellVal283) {
                case ETaxAssFlatCost.None:
                    calcAmount = cellTotal;
                    break;
                case ETaxAssFlatCost.Marked:
                    calcAmount = (cellField284 * maximumVermoegen) / 1000m;
                    break;
                case ETaxAssFlatCost.Auto:
                    calcAmount = (cellField285 * maximumVermoegen) / 1000m;
                    break;
                case ETaxAssFlatCost.Full:
                    calcAmount = (cellParkingPct * maximumVermoegen) / 1000m;
                    break;
            }
            if (calcAmount > (int)ValInt32.Zero && cellVal283 > 0) {
                // Rounds up to the next multiple of 10 for any choice whose underlying enum value
                // is above zero; e.g. 3702 becomes 3710, and 3710 stays 3710.
                calcAmount = decimal.Ceiling (calcAmount * 0.1m) * 10;
            }
            // The plain table total is returned uncapped. Each flat-cost amount is truncated to
            // int and limited by the possibly periodized cap; e.g. 3710 against a cap of 3000
            // gives 3000.
            if (cellVal283 == ETaxAssFlatCost.None) {
                result = (ValInt32)(int)calcAmount;
            } else {
                result = (ValInt32)System.Math.Min ((int)calcAmount, maximumPflege);
            }
            return result;
        }
        #endregion
    }
}
