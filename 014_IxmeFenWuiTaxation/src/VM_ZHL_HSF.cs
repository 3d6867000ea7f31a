/*
 * Sets up a form page of seven text cells stored in the EDatZHL.HSF data set. Setup creates the
 * data view and registers each cell with the STR format, and EvalData reports whether that stored
 * data holds anything. No formulas are wired, so Init stays empty.
 */
using IxmeFen.TaxDefines;
using IxmeFen.WpfTax;

namespace IxmeFen.WuiTaxation
{
    public class VM_ZHL_HSF : TaxFrmItem
    {
        private FrmView m_frmView;


        public VM_ZHL_HSF() : base(ETaxFrmDisplay.Form, EFrmZHL.SteHSF)
        {
            this.IsFormOutput = false;
        }

        public override void Setup()
        {
            int i_Year = this.TaxData.TaxYear;
            object o_Form = this.TaxForm;

            // InitData is asked for one instance laid out by the EFrm_ZHL_HSF enum, and its
            // default view is kept in m_frmView.
            this.m_frmView = this.TaxData.Frm.InitData(EDatZHL.HSF, 1,
                                                       typeof(EFrm_ZHL_HSF)).Default;
            var v_frmView = this.m_frmView;

            v_frmView.InitItm<string>(o_Form, EFrm_ZHL_HSF.HSF1, ECellFmts.STR);
            v_frmView.InitItm<string>(o_Form, EFrm_ZHL_HSF.HSF2, ECellFmts.STR);
            v_frmView.InitItm<string>(o_Form, EFrm_ZHL_HSF.HSF3, ECellFmts.STR);
            v_frmView.InitItm<string>(o_Form, EFrm_ZHL_HSF.HSF4, ECellFmts.STR);
            v_frmView.InitItm<string>(o_Form, EFrm_ZHL_HSF.HSF5, ECellFmts.STR);
            v_frmView.InitItm<string>(o_Form, EFrm_ZHL_HSF.HSF6, ECellFmts.STR);
            v_frmView.InitItm<string>(o_Form, EFrm_ZHL_HSF.HSF7, ECellFmts.STR);
        }

        public override void Init()
        {
        }

        public override void InitFocus()
        {
            // Passing null gives the page no specific starting cell.
            this.SetInitCell(null);
        }

        public override void RunClear()
        {
            this.FrmClear(null);
        }

        /// <summary>
        /// Returns false even though RunClear still clears the form when it is called.
        /// </summary>
        public override bool CanClear
        {
            get
            {
                return false;
            }
        }

        public override void EvalData()
        {
            this.HasData = this.TaxData.Frm[EDatZHL.HSF].HasData;
        }
    
    }
}
