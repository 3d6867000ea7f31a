/*
 * Builds the single page for capital payments: a one-view form with a has-table flag and a check
 * total, and a one-view table whose ValTot column sums the entries. Init makes the check total add
 * up the table total and links it to HFE Val_164, which EvalData then checks for manual entry.
 */
using System.Collections.Generic;
using IxmeFen.TaxDefines;
using IxmeFen.Value;
using IxmeFen.WpfTax;

namespace IxmeFen.WuiTaxation {
    /*
     * Frm_ZHN_EKA - Kapitalleistungen/Nachzahlung
     * Tbl_ZHN_EKA - Flat table (1 fold)
     */
    public class VM_ZHN_EKA : TaxFrmItem {
        #region Fields
        private FrmView m_frmView;
        private TblView m_tblView;

        /// <summary>
        /// Flag cell that EvalData sets when the table has checked rows or HFE Val_164 was typed in
        /// by hand.
        /// </summary>
        private FrmItm m_hasTable;
        /// <summary>
        /// HFE Val_164, stored by Init; EvalData dereferences it, so Init must run first.
        /// </summary>
        private FrmItm m_hfeVal164;
        #endregion

        #region Construction
        public VM_ZHN_EKA()
            : base (ETaxFrmDisplay.Head, EFrmZHN.DetEKA) {
        }
        #endregion

        #region Overrides
        public override void InitLabels() {
            var taxYear = TaxData.TaxYear;
            var chkLabels = new List<string>();
            var chkJumps = new List<object>();
            chkLabels.Add ("Kapitalleistungen");
            chkLabels.Add ("Übertrag Steuererklärung Ziffer 5.5 [EDV 164]");
            chkJumps.Add (EFrmZHN.SteHFE);
            FormLabels = chkLabels.ToArray();
            FormJumps = chkJumps.ToArray();
        }

        public override void TreeLabel() {
            FormTitle = "Kapitalabfindungen für wiederkehrende Leistungen";
        }

        public override void Setup() {
            var taxData = TaxData;
            var taxYear = TaxData.TaxYear;
            var taxForm = TaxForm;
            FrmView frmView = null;
            TblView tblView = null;
            var nameDisplay = DisplayName.Substring (2);
            /*
             * Frm_ZHN_EKA
             */
            m_frmView = frmView = taxData.Frm.InitData (EDatZHN.EKA, 1, typeof (EFrm_ZHN_EKA)).Default;
            m_hasTable = frmView.InitItm<ValBool> (taxForm, EFrm_ZHN_EKA.HasTable, ECellFmts.BoolNoZero);
            frmView.InitItm<ValInt32> (taxForm, EFrm_ZHN_EKA.ValChk, ECellFmts.BoolNoZero, null, nameDisplay);
            taxData.Tbl.InitData (ETblZHN.EKA, 1, typeof (ECol_ZHN_EKA));
            /*
             * Tbl_ZHN_EKA
             */
            m_tblView = tblView = taxData.Tbl[ETblZHN.EKA].Default;
            // ValTot is the column whose total Init feeds into the check sum.
            tblView.InitView<TCalc_ZHN_EKA> (taxForm, 12, null, 0, ECol_ZHN_EKA.ValTot);
            tblView.Calc.AddChk (ECol_ZHN_EKA.ValTot);
        }

        public override void Init() {
            var taxData = TaxData;
            var frmEKA = m_frmView;
            var frmHFE = taxData.Frm[EDatZHN.HFE].Default;
            var frmCapital = frmEKA.Itm[EFrm_ZHN_EKA.ValChk];
            var frmVal164 = frmHFE.Itm[EFrm_ZHN_HFE.Val_164];
            var calcCapital = m_tblView.Tot[ECol_ZHN_EKA.ValTot];
            /*
             * FrmEKA.ValChk - Capital
             */
            frmCapital.CCol.AddTotSum (calcCapital);
            frmCapital.CCol.SetRefInfo (frmVal164.CCol);
            /*
             * Update by EvalData
             */
            m_hfeVal164 = frmVal164;
        }

        public override void InitFocus() {
            // Focus starts on the Label column of the first table row.
            var calcCapital = m_tblView.Row[0].Col[ECol_ZHN_EKA.Label];
            SetInitCell (calcCapital);
        }

        public override void RunClear() {
            FrmClear (m_frmView, m_tblView);
        }

        public override bool CanClear => m_tblView.Calc.HasDataRowCount > 0;

        public override void EvalData() {
            // HasData needs more than one data row or a leading empty row, whereas CanClear
            // already allows clearing with one.
            var calcHasData = m_tblView.Calc.HasDataRowCount > 1 || m_tblView.Calc.LeadingEmptyRow;
            HasData = calcHasData;
            // Only the computed column of Val_164 is checked for manual entry here, unlike the
            // two-column checks in the other pages.
            var calcHasTable = m_tblView.Calc.ChkDataRowCount > 1 || m_tblView.Calc.LeadingEmptyRow || m_hfeVal164.CCol.IsManualEntry;
            m_hasTable.CCol.SetObjVal (calcHasTable);
        }
        #endregion
    }
}
