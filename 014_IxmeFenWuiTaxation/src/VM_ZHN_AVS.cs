/*
 * Builds one person's or partner's input page for tied self-provision. The page has a form with a
 * has-table flag, a checked total and a capped total, backed by a table whose aggregate column
 * feeds the cap. Setup creates or picks this person's form and table views, Init binds the capped
 * total to CalcMaxAVS and links it to the transfer field, and EvalData later reads the table
 * counts and that transfer field's manual-entry state. The calls must run in that order, because
 * Init reads the views Setup stores and EvalData reads the field Init stores. CalcMaxAVS limits
 * the table total by a fixed cap and, on one branch, by a share of income.
 */
using System.Collections.Generic;
using IxmeFen.TaxDefines;
using IxmeFen.Value;
using IxmeFen.WpfTax;

namespace IxmeFen.WuiTaxation {
    /*
     * Frm_ZHN_AVS - Gebundene Selbstvorsorge
     * Tbl_ZHN_AVS - Fixed table (2 fold)
     */
    public class VM_ZHN_AVS : TaxFrmItem {
        #region Fields
        /// <summary>
        /// This person's view of the two-view form data; Setup assigns it, and Init and RunClear
        /// read it.
        /// </summary>
        private FrmView m_frmView;
        /// <summary>
        /// This person's view of the table; its aggregate total feeds CalcMaxAVS, and its row
        /// counts drive CanClear and EvalData.
        /// </summary>
        private TblView m_tblView;

        /// <summary>
        /// Flag cell that EvalData sets when the table has checked rows or the transfer field was
        /// typed over by hand.
        /// </summary>
        private FrmItm m_hasTable;
        /// <summary>
        /// Transfer field Val_260 (Val_261 for the partner), stored by Init so that EvalData can
        /// check both its columns for manual entry.
        /// </summary>
        private FrmItm m_avsTot26x;
        #endregion

        #region Construction
        /// <summary>
        /// A personIndex of 1 gives TableIndex 0 and the person form; any other value, e.g. 2,
        /// gives TableIndex 1 and the partner form. The form id is the negated sum of DetAVS and
        /// personIndex, so each person gets a distinct id while DetAVS is passed alongside.
        /// </summary>
        public VM_ZHN_AVS (int personIndex) : base (ETaxFrmDisplay.Head, (EFrmZHN)(((int)EFrmZHN.DetAVS + personIndex) * -1), EFrmZHN.DetAVS) {
            TableIndex = personIndex - 1;
            IsFormPerson = personIndex == 1;
            IsFormPartner = !IsFormPerson;
        }
        #endregion

        #region Overrides
        public override void InitLabels() {
            var taxYear = TaxData.TaxYear;
            var chkLabels = new List<string>();
            var chkJumps = new List<object>();
            chkLabels.Add (PersonDisplay + ": Gebundene Selbstvorsorge");
            chkLabels.Add ("Total");
            chkLabels.Add ("Bis 20% des Erwerbseinkommens, bzw. Maximum");
            // Only this transfer label differs between person and partner; the single jump targets
            // SteHFA.
            if (IsFormPerson) {
                chkLabels.Add ("Übertrag Steuererklärung Ziffer 14.1 [EDV 260]");
            } else {
                chkLabels.Add ("Übertrag Steuererklärung Ziffer 14.2 [EDV 261]");
            }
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
            // Drops the first two characters of the display name; a name shorter than two
            // characters makes Substring throw.
            var nameDisplay = DisplayName.Substring (2);
            /*
             * Frm_ZHN_AVS
             */
            if (TableIndex == 0) {
                // Only the first person's instance creates the form data with two views, one per
                // person; the partner's Setup just picks View[1], so it relies on that call having
                // already run.
                taxData.Frm.InitData (EDatZHN.AVS, 2, typeof (EFrm_ZHN_AVS), typeof (EFrm_ZHN_AVS));
            }
            m_frmView = frmView = taxData.Frm[EDatZHN.AVS].View[TableIndex];
            m_hasTable = frmView.InitItm<ValBool> (taxForm, EFrm_ZHN_AVS.HasTable, ECellFmts.BoolNoZero);
            frmView.InitItm<ValInt32> (taxForm, EFrm_ZHN_AVS.AvsTotChk, ECellFmts.BoolNoZero, null, nameDisplay);
            frmView.InitItm<ValInt32> (taxForm, EFrm_ZHN_AVS.AvsTotVal, ECellFmts.BoolNoZero, null, nameDisplay);
            /*
             * Tbl_ZHN_AVS
             */
            if (TableIndex == 0) {
                // Same rule as the form data: only the instance with TableIndex 0 creates the
                // two-view table data.
                taxData.Tbl.InitData (ETblZHN.AVS, 2, typeof (ECol_ZHN_AVS));
            }
            m_tblView = tblView = taxData.Tbl[ETblZHN.AVS].View[TableIndex];
            // The aggregate column given here is the one whose total Init later hands to
            // CalcMaxAVS.
            tblView.InitView<TCalc_ZHN_AVS> (taxForm, 12, null, 0, ECol_ZHN_AVS.Aggregate);
            tblView.Calc.AddChk (ECol_ZHN_AVS.Aggregate);
        }

        public override void Init() {
            var taxData = TaxData;
            var taxYear = TaxData.TaxYear;
            var taxForm = TaxForm;
            var prsDict = taxData.Prs;
            var frmAVS= m_frmView;
            var frmHFP = taxData.Frm[EDatZHN.HFP].View[TableIndex];
            var frmHFE = taxData.Frm[EDatZHN.HFE].Default;
            var frmHFA = taxData.Frm[EDatZHN.HFA].Default;
            var frmAVSTot = frmAVS.Itm[EFrm_ZHN_AVS.AvsTotChk];
            var frmAVSMax = frmAVS.Itm[EFrm_ZHN_AVS.AvsTotVal];
            // Person and partner read parallel fields: the person uses HFE Val_263 and HFA
            // Val_260/Val_262, and the partner uses Val_264 and Val_261/Val_263.
            var frmVal263 = IsFormPerson ? frmHFE.Itm[EFrm_ZHN_HFE.Val_263] : frmHFE.Itm[EFrm_ZHN_HFE.Val_264];
            var frmVal260 = IsFormPerson ? frmHFA.Itm[EFrm_ZHN_HFA.Val_260] : frmHFA.Itm[EFrm_ZHN_HFA.Val_261];
            var frmVal262 = IsFormPerson ? frmHFA.Itm[EFrm_ZHN_HFA.Val_262] : frmHFA.Itm[EFrm_ZHN_HFA.Val_263];
            var frmRelToPrs = frmHFP.Itm[EFrm_ZHN_HFP.Prs_ZHN];
            var calcAVSTot = m_tblView.Tot[ECol_ZHN_AVS.Aggregate];
            var prsZHN = prsDict[EPrsZHN.ERZweit].P0Col;
            var prsZHNParam = prsDict[EPrsZHN.ERZweitPflegeParam].P0Col;
            // These constants are boxed into calcParams below; the casts here must match the
            // unboxing casts in CalcMaxAVS (int, int, decimal), or unboxing throws
            // InvalidCastException.
            var maxFix = (int)TaxConstants.GetCommon (ETaxConst.ZHN_HartTot, taxYear);
            var maxPct = (int)TaxConstants.GetCommon (ETaxConst.ZHN_HartPercent, taxYear);
            var pctVal = (decimal)TaxConstants.GetCommon (ETaxConst.ZHN_HartFactor, taxYear);
            /*
             * Frm_ZHN_AVS
             */
            /*
             * FrmAVS.AvsTotChk - Vorhanden
             */
            frmAVSTot.CCol.SetCndVal (false, frmRelToPrs.CCol, ETaxValCheck.ExcludeFalse, ValBool.True.Int32Val, (ValInt32)maxFix, (ValInt32)maxPct);
            /*
             * FrmAVS.AvsTotVal - Total
             */
            frmAVSMax.CCol.SetCalcFunc (true, CalcMaxAVS, maxFix, maxPct, pctVal)
                .UseCells (calcAVSTot, frmRelToPrs.CCol, frmVal263.CCol, frmVal262.SCol, prsZHN, prsZHNParam);
            // Links the capped total to both columns of the transfer field. The UseCells order
            // above fixes the calcCells positions that CalcMaxAVS reads: table total at 1, HFP
            // person flag at 2, income at 3, HFA deduction at 4, then the two Prs cells. The
            // calcParams hold maxFix, maxPct and pctVal in that order.
            frmAVSMax.CCol.SetRefInfo (frmVal260.SCol);
            frmAVSMax.CCol.SetRefInfo (frmVal260.FCol);
            /*
             * Update by EvalData
             */
            m_avsTot26x = frmVal260;
        }

        public override void InitFocus() {
            // Focus starts on the voluntary amount column of the first table row.
            var calcAVS = m_tblView.Row[0].Col[ECol_ZHN_AVS.Voluntary_Abs];
            SetInitCell (calcAVS);
        }

        public override void RunClear() {
            FrmClear (m_frmView, m_tblView);
        }

        /// <summary>
        /// Clearing is offered once a single row holds data, while EvalData needs more than one
        /// row, or a leading empty row, before it reports HasData.
        /// </summary>
        public override bool CanClear => m_tblView.Calc.HasDataRowCount > 0;

        public override void EvalData() {
            var calcHasData = m_tblView.Calc.HasDataRowCount > 1 || m_tblView.Calc.LeadingEmptyRow;
            HasData = calcHasData;
            // The table counts as present when it has more than one checked row, a leading empty
            // row, or a hand-typed value in either column of the transfer field; this needs Init
            // to have stored m_avsTot26x.
            var calcHasTable = m_tblView.Calc.ChkDataRowCount > 1 || m_tblView.Calc.LeadingEmptyRow || m_avsTot26x.SCol.IsManualEntry || m_avsTot26x.FCol.IsManualEntry;
            m_hasTable.CCol.SetObjVal (calcHasTable);
        }
        #endregion

        #region Methods
        /// <summary>
        /// Index 0 of calcCells is used only for the tax year; the remaining indices follow the
        /// UseCells order set in Init.
        /// </summary>
        public ValInt32 CalcMaxAVS (ValInt32 curValue, object[] calcParams, ITaxCell[] calcCells) {
            var result = ValInt32.Zero;
            /*
             * Auxiliary cell of table.
             */
            var taxYear = calcCells[0].TaxYear;
            /*
             * Tbl_ZHN_AVS - Total
             */
            var avsIncomeSum = calcCells[1].Int32Val;
            /*
             * Only if anything exists.
             */
            if (avsIncomeSum > 0) {
                /*
                 * FrmHFP.Prs_ZHN
                 */
                var isFormPerson = calcCells[2].BooleanVal;
                /*
                 * FrmHFE.Val_263 - Erwerbseinkommen
                 * FrmHFA.Val_262 - Härteausgleich (HFA)
                 */
                var formVal260 = calcCells[3].Int32Val;
                var formVal262 = calcCells[4].Int32Val;
                /*
                 * PrsZHN.P0Col - Erwerbseinkommen
                 * PrsZHNParam.P0Col - Relevanter Satz in Promille
                 */
                var prsZHN = calcCells[5].BooleanVal;
                var prsZHNParam = calcCells[6].Int32Val;
                // The HFP flag picks the cap. True takes the first constant as a fixed cap; false
                // takes the second constant and then applies the percentage rule below. The local
                // maxPct holds the third parameter, the factor pctVal.
                var maxFix = isFormPerson ? (int)calcParams[0] : (int)calcParams[1];
                var maxPct = (decimal)calcParams[2];
                /*
                 * Angepasst gemäss ESTV per 01.01.2021
                 */
                if (taxYear > 2020) {
                    // From tax year 2021 on, the HFA amount is subtracted from income before the
                    // factor applies; e.g. 80000 minus 5000 leaves 75000, which a factor of 0.2
                    // turns into 15000.
                    formVal260 -= formVal262;
                }
                /*
                 * Check percentage rule.
                 */
                if (!isFormPerson) {
                    // The cast truncates toward zero. For example, 80000 × 0.2 gives 16000, and
                    // the cap is the smaller of that and the starting cap. A loss year (negative
                    // income after the subtraction) gives a cap of 0, not below.
                    maxFix = System.Math.Max (0, System.Math.Min (maxFix, (int)(formVal260 * maxPct)));
                }
                /*
                 * Take what's allowed maximum (only if at all something exists).
                 */
                result = (ValInt32)System.Math.Min (avsIncomeSum, maxFix);
            }
            // The result is the table total limited by the cap; e.g. a total of 7000 against a cap
            // of 15000 gives 7000. A total of zero or below returns zero without reading the other
            // cells.
            return result;
        }
        #endregion
    }
}
