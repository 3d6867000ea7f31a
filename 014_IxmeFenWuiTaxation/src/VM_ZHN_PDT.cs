/*
 * Virtual form item that exposes the default view of the PdtTable table, jumps to the DatPGY form
 * and reports whether that table holds data; Init must run before EvalData, since the view field
 * stays null until then.
 */
using System.Collections.Generic;
using IxmeFen.TaxDefines;
using IxmeFen.Value;
using IxmeFen.WpfTax;

namespace IxmeFen.WuiTaxation
{
    public class VM_ZHN_PDT : TaxFrmItem
    {
        TblView m_tblView;

        public VM_ZHN_PDT()
            : base(ETaxFrmDisplay.Virtual, EFrmZHN.DetPDT, EFrmZHN.DetPDT)
        {
            IsFormVirtual = true;
            FormLabels = new List<string>().ToArray();
            FormJumps = new List<object>() { EFrmZHN.DatPGY }.ToArray();
        }

        public override void Setup() { }

        public override void Init()
        {
            m_tblView = TaxData.Tbl[ETblZHN.PdtTable].Default;
        }

        public override void InitFocus()
        {
            SetInitCell(TaxData.Tbl[ETblZHN.PdtTable].Row[0].Col[ECol_CHN_PGY.PdtNam]);
        }

        public override void RunClear()
        {
            FrmClear(null);
        }

        public override bool CanClear
        {
            get { return false; }
        }

        public override void EvalData()
        {
            bool hasData = false;
            // A data-row count of 1 leaves HasData false; only a count of 2 or more marks the form
            // as filled.
            hasData = hasData || m_tblView.Calc.HasDataRowCount > 1;
            HasData = hasData;
        }

    }
}
