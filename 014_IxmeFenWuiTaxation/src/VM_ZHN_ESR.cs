/*
 * Backs one page of the ECX default view as a form whose HasData only shows whether that page has
 * a total. Init assigns the view that EvalData reads.
 */
using IxmeFen.Value;
using IxmeFen.WpfTax;
using IxmeFen.TaxDefines;

namespace IxmeFen.WuiTaxation
{
    public class VM_ZHN_ESR : TaxFrmItem
    {
        private TblView m_tblView;

        /// <summary>
        /// The id is the negated sum 1230 + pageIndex, so pageIndex 2 yields -1232. Pages 0 and 1
        /// stay non-virtual; higher pages are virtual.
        /// </summary>
        public VM_ZHN_ESR(int pageIndex) : base(ETaxFrmDisplay.Data, (EFrmZHN)((1230 + pageIndex) * -1), EFrmZHN.SteESR)
        {
            PageIndex = pageIndex; // fix -  dat_chn_prx_dtl table index
            IsFormVirtual = pageIndex > 1;
        }

        public override void Setup()
        {
        }

        public override void Init()
        {
            m_tblView = TaxData.Tbl[ETblZHN.ECX].Default;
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

        public override void EvalData()
        {
            bool result = m_tblView.Calc.GetHasTotal(PageIndex);
            HasData = result;
        }
    }
}
