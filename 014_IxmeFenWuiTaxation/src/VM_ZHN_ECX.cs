/*
 * Drives a virtual detail form for one entry of the ECX list table. The entry at TableIndex on
 * page 0 supplies a DatRow, and that DatRow picks the matching view of the ExC table. Init must
 * run before either public property is read, and EvalData refreshes TblDatRow before it touches
 * TblCost.
 */
using IxmeFen.Value;
using IxmeFen.WpfTax;
using IxmeFen.TaxDefines;
using System;


namespace IxmeFen.WuiTaxation
{
    public class VM_ZHN_ECX : TaxFrmItem
    {
        /// <summary>
        /// The as-cast yields null when the row is of another type, and EvalData then falls back to
        /// row -1.
        /// </summary>
        public TLine_CHN_EST TblDatLine { get { return m_tblList.Page[0].Row[TableIndex] as TLine_CHN_EST; } }
        public TblView TblCost { get { return m_tblData.View[TblDatRow]; } }

        private TblView m_tblList;
        private TblData m_tblData;
        private Int32 m_tblDatRow = -1;

        /// <summary>
        /// The form id counts down from SteEC0 by tableIndex, so each list entry gets its own id
        /// under the shared SteECX.
        /// </summary>
        public VM_ZHN_ECX(int tableIndex) : base(ETaxFrmDisplay.Data, EFrmZHN.SteEC0 - tableIndex, EFrmZHN.SteECX)
        {
            TableIndex = tableIndex; // fix - dat_chn_prx_dtl table index
            IsFormVirtual = true;
        }

        public override void Setup()
        {

        }

        public override void Init()
        {
            m_tblList = TaxData.Tbl[ETblZHN.ECX].Default;
            m_tblData = TaxData.Tbl[ETblZHN.ExC];
        }

        public override void InitFocus()
        {
            SetInitCell();
        }

        public override void RunClear()
        {
            FrmClear(null);
        }

        public override bool CanClear
        {
            get { return false; }
        }

        public override void TreeLabel()
        {
            FormNumber = TableIndex;
            DisplayName = "≈ Lsch Detail Kosten " + (FormNumber == 0 ? "Ste" : FormNumber.ToString());
            // Drops the two-character '≈ ' prefix, so index 3 gives the title 'Lsch Detail Kosten
            // 3' and index 0 gives 'Lsch Detail Kosten Ste'.
            FormTitle = DisplayName.Substring(2);
        }

        public override void EvalData()
        {
            // Must come first, because the TblCost getter indexes the ExC views by TblDatRow.
            TblDatRow = TblDatLine?.DatRow ?? -1;

            bool result = false;
            result = result || TblCost.Calc.GetHasTotal(1);

            // A total alone is not enough when the line has a flat-cost cell. An unset flag keeps
            // the result true. A set flag hands the decision to the print flag, and a null print
            // cell counts as false.
            if (result && TblDatLine != null && TblDatLine.CellIsCostFlat != null)
            {
                result = !TblDatLine.CellIsCostFlat.BooleanVal;
                result = !result ? TblDatLine.CellIsCostPrint?.BooleanVal ?? false : true;
            }
            HasData = result;
        }

        public int TblDatRow
        {
            get { return m_tblDatRow; }
            set { SetPropChanged(ref m_tblDatRow, value); }
        }
    }
}
