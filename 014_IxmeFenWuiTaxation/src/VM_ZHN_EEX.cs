/*
 * Drives a virtual detail form for one ECX list entry, using the ExR table instead of ExC. The
 * entry at TableIndex on page 0 gives a DatRow, and that DatRow picks the ExR view behind TblRent.
 * Init must assign both tables before TblDatLine or TblRent is read.
 */
using IxmeFen.Value;
using IxmeFen.WpfTax;
using IxmeFen.TaxDefines;
using System;


namespace IxmeFen.WuiTaxation
{
    public class VM_ZHN_EEX : TaxFrmItem
    {
        /// <summary>
        /// Returned without a type check, so any ITblLine found at TableIndex is used.
        /// </summary>
        public ITblLine TblDatLine { get { return m_tblList.Page[0].Row[TableIndex]; } }
        public TblView TblRent { get { return m_tblData.View[TblDatRow]; } }

        private TblView m_tblList;
        private TblData m_tblData;
        private Int32 m_tblDatRow = -1;

        /// <summary>
        /// Ids count down from SteEE0 by tableIndex, one per entry under SteEEX.
        /// </summary>
        public VM_ZHN_EEX(int tableIndex) : base(ETaxFrmDisplay.Data, EFrmZHN.SteEE0 - tableIndex, EFrmZHN.SteEEX)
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
            m_tblData = TaxData.Tbl[ETblZHN.ExR];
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
            DisplayName = "≈ Lsch Detail Ertrag " + (FormNumber == 0 ? "Ste" : FormNumber.ToString());
            FormTitle = DisplayName.Substring(2);
        }
        public override void EvalData()
        {
            // Set before TblRent is read, since that getter indexes the ExR views by it.
            TblDatRow = TblDatLine?.DatRow ?? -1;
            bool result = false;
            // Only the total at index 0 decides HasData here, with no flat-cost or print check.
            result = result || TblRent.Calc.GetHasTotal(0);
            HasData = result;
        }

        public int TblDatRow
        {
            get { return m_tblDatRow; }
            set { SetPropChanged(ref m_tblDatRow, value); }
        }
    }
}
