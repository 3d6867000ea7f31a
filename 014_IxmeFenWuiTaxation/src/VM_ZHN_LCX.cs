/*
 * Drives a virtual detail form for one ECX list entry, laid out like the SteECX cost form. It is
 * registered under DetLC0/DetLCX and checks total index 2 of the ExC view. The entry at TableIndex
 * on page 0 gives the DatRow that picks the view, so Init must run before TblDatLine or TblCost is
 * read.
 */
using IxmeFen.Defines;
using IxmeFen.Value;
using IxmeFen.WpfTax;
using IxmeFen.TaxDefines;
using System;

namespace IxmeFen.WuiTaxation
{
    public class VM_ZHN_LCX : TaxFrmItem
    {
        /// <summary>
        /// The as-cast gives null for rows of another type, and EvalData then falls back to row -1.
        /// </summary>
        public TLine_CHN_EST TblDatLine { get { return m_tblList.Page[0].Row[TableIndex] as TLine_CHN_EST; } }
        public TblView TblCost {  get { return m_tblData.View[TblDatRow]; } }

        private TblView m_tblList;
        private TblData m_tblData;
        private Int32 m_tblDatRow = -1;

        /// <summary>
        /// Ids count down from DetLC0 by tableIndex, under the shared DetLCX.
        /// </summary>
        public VM_ZHN_LCX(int tableIndex) : base(ETaxFrmDisplay.Data, EFrmZHN.DetLC0 - tableIndex, EFrmZHN.DetLCX)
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
            // Strips the '≈ ' prefix, so index 0 gives 'Lsch Detail Kosten Ste'.
            FormTitle = DisplayName.Substring(2);
        }

        public override void EvalData()
        {
            // Refreshed before TblCost, whose getter indexes the ExC views by it.
            TblDatRow = TblDatLine?.DatRow ?? -1;

            bool result = false;
            result = result || TblCost.Calc.GetHasTotal(2);

            // A set flat-cost flag makes the result follow the print flag, with a null print cell
            // counting as false. An unset flag keeps the positive total.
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
