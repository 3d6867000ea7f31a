/*
 * Builds the ARL detail form: a yes/no item, a value item and a table with balDays and
 * totalBalDays columns. Init makes the value item's CCol follow the table total of totalBalDays
 * and refer to HFA Value24. EvalData sets HasData from the table, then writes IsFrmData into the
 * yes/no cell. Setup must run before Init and EvalData, which use the views and cell it stores.
 */
#pragma warning disable CA2211

using System.Collections.Generic;

using IxmeFen.Defines;
using IxmeFen.Value;
using IxmeFen.WpfTax;

using IxmeFen.TaxDefines;

namespace IxmeFen.WuiTaxation
{
    /// <summary>
    /// ARL
    /// </summary>
    public class VM_ZHN_ARL : TaxFrmItem
    {

        #region Attributes

        private FrmView m_frmView;
        private TblView m_tblView;

        private ITaxCell m_cellHasTable;

        #endregion

        public VM_ZHN_ARL() : base(ETaxFrmDisplay.LabelData, EFrmZHN.DetARL)
        {
        }

        public override void InitLabels()
        {
            int taxYear = TaxData.TaxYear;

            List<string> labels = new();
            List<object> jumps = new();
            labels.Add("Leistungen");
            labels.Add("Übertrag Steuererklärung Ziffer 13.3 [EDV 256]");
            jumps.Add(EFrmZHN.SteHFA);
            FormLabels = labels.ToArray();
            FormJumps = jumps.ToArray();
        }

        public override void Setup()
        {
            var taxData = TaxData;
            int tYear = taxData.TaxYear;
            var taxFrm = TaxForm;
            var displayName = DisplayName;

            var __ = displayName.Substring(2);
            m_frmView = taxData.Frm.InitData(EDatZHN.ARL, 1, typeof(EFrm_ZHN_ARL)).Default;
            // Only the CCol of the yes/no item is kept, because that is the cell EvalData writes.
            m_cellHasTable = m_frmView.InitItm<ValBool>(taxFrm, EFrm_ZHN_ARL.CheckBoxHasLines, ECellFmts.Input).CCol;
            m_frmView.InitItm<ValInt32>(taxFrm, EFrm_ZHN_ARL.Value, ECellFmts.Input, __);

            // Table
            taxData.Tbl.InitData(ETblZHN.ARL, 1, typeof(ECol_ZHN_ARL), ETblDepth.Unspecified);
            m_tblView = taxData.Tbl[ETblZHN.ARL].Default;
            // No check column is registered, so EvalData relies on HasDataRowCount alone.
            m_tblView.InitView<TCalc_ZHN_ARL>(
                taxFrm, 12, null, 1,
                ECol_ZHN_ARL.balDays, ECol_ZHN_ARL.totalBalDays);
        }

        public override void Init()
        {
            var taxData = TaxData;
            var frmView = m_frmView;
            var hfa = taxData.Frm[EDatZHN.HFA].Default;

            var frmItmARL = frmView.Itm[EFrm_ZHN_ARL.Value];
            var frmItmHFA_24149 = hfa.Itm[EFrm_ZHN_HFA.Value24];
            var totalBalDays = m_tblView.Tot[ECol_ZHN_ARL.totalBalDays];

            // The value follows the table total through AddTotSum rather than a calc function, and
            // only in CCol.
            frmItmARL.CCol.AddTotSum(totalBalDays);
            frmItmARL.CCol.SetRefInfo(frmItmHFA_24149.CCol);
        }

        public override void InitFocus() =>
            SetInitCell(m_tblView.Row[0].Col[ECol_ZHN_ARL.authority]);

        public override void RunClear() =>
            FrmClear(m_frmView, m_tblView);

        public override bool CanClear =>
            m_tblView.Calc.HasDataRowCount > 0;

        public override void EvalData()
        {
            // HasData needs a HasDataRowCount above 1 or LeadingEmptyRow.
            HasData = m_tblView.Calc.HasDataRowCount > 1 || m_tblView.Calc.LeadingEmptyRow;
            m_cellHasTable.SetObjVal(IsFrmData);
        }

    }
}
