/*
 * Builds one tax form item for the ZHL HWA form: it passes ETaxFrmDisplay.Vbox and EFrmZHL.SteHWA
 * to the base, registers twenty-two cells and links some of them to others by sums and divisions.
 * Setup stores the view in TaxData under EDatZHL.HWA and gives each cell its value type. Init
 * reads that view back and wires the computed cells to their sources. InitFocus, RunClear and
 * EvalData then work on the same registered view.
 */
using IxmeFen.TaxDefines;
using IxmeFen.Value;
using IxmeFen.WpfTax;

namespace IxmeFen.WuiTaxation
{
    public class VM_ZHL_HWA : TaxFrmItem
    {
        // Fields ****

        private FrmView m_frmView;

        // Constructors ****

        public VM_ZHL_HWA() : base(ETaxFrmDisplay.Vbox, EFrmZHL.SteHWA)
        {
            // NOP
        }

        // Methods ****

        public override void Setup()
        {
            TaxData lTaxData = TaxData;
            int aYear = TaxData.TaxYear;
            object aForm = TaxForm;

            // The view is registered here under EDatZHL.HWA with index 1. Init, InitFocus and
            // RunClear all depend on Setup having run first.
            m_frmView = lTaxData.Frm.InitData(EDatZHL.HWA, 1, typeof(EFrm_ZHL_HWA)).Default;

            // Cells X01 to X10, X12, X13, X15 to X17 and X19 to X21 use ValInt32; only the four
            // SetDivVal targets in Init use ValDblC01.
            m_frmView.InitItm<ValInt32>(aForm, EFrm_ZHL_HWA.X01);
            m_frmView.InitItm<ValInt32>(aForm, EFrm_ZHL_HWA.X02);
            m_frmView.InitItm<ValInt32>(aForm, EFrm_ZHL_HWA.X03);
            m_frmView.InitItm<ValInt32>(aForm, EFrm_ZHL_HWA.X04);
            m_frmView.InitItm<ValInt32>(aForm, EFrm_ZHL_HWA.X05);
            m_frmView.InitItm<ValInt32>(aForm, EFrm_ZHL_HWA.X06);
            m_frmView.InitItm<ValInt32>(aForm, EFrm_ZHL_HWA.X07);
            m_frmView.InitItm<ValInt32>(aForm, EFrm_ZHL_HWA.X08);
            m_frmView.InitItm<ValInt32>(aForm, EFrm_ZHL_HWA.X09);
            m_frmView.InitItm<ValInt32>(aForm, EFrm_ZHL_HWA.X10);
            // X11, X14, X18 and X22 are the cells that Init fills through SetDivVal, which is why
            // they get ValDblC01 instead of ValInt32.
            m_frmView.InitItm<ValDblC01>(aForm, EFrm_ZHL_HWA.X11);
            m_frmView.InitItm<ValInt32>(aForm, EFrm_ZHL_HWA.X12);
            m_frmView.InitItm<ValInt32>(aForm, EFrm_ZHL_HWA.X13);
            m_frmView.InitItm<ValDblC01>(aForm, EFrm_ZHL_HWA.X14);
            m_frmView.InitItm<ValInt32>(aForm, EFrm_ZHL_HWA.X15);
            m_frmView.InitItm<ValInt32>(aForm, EFrm_ZHL_HWA.X16);
            m_frmView.InitItm<ValInt32>(aForm, EFrm_ZHL_HWA.X17);
            m_frmView.InitItm<ValDblC01>(aForm, EFrm_ZHL_HWA.X18);
            m_frmView.InitItm<ValInt32>(aForm, EFrm_ZHL_HWA.X19);
            m_frmView.InitItm<ValInt32>(aForm, EFrm_ZHL_HWA.X20);
            m_frmView.InitItm<ValInt32>(aForm, EFrm_ZHL_HWA.X21);
            m_frmView.InitItm<ValDblC01>(aForm, EFrm_ZHL_HWA.X22);
        }

        public override void Init()
        {
            TaxData lTapData = TaxData;
            int aYear = TaxData.TaxYear;
            object aForm = TaxForm;

            // This reads the view from TaxData by key, not from m_frmView, so it finds the view
            // Setup stored under EDatZHL.HWA.
            FrmView lFrmView = lTapData.Frm[EDatZHL.HWA].Default;

            FrmItm lX01 = lFrmView.Itm[EFrm_ZHL_HWA.X01];
            FrmItm lX02 = lFrmView.Itm[EFrm_ZHL_HWA.X02];
            FrmItm lX03 = lFrmView.Itm[EFrm_ZHL_HWA.X03];
            FrmItm lX04 = lFrmView.Itm[EFrm_ZHL_HWA.X04];
            FrmItm lX05 = lFrmView.Itm[EFrm_ZHL_HWA.X05];
            FrmItm lX06 = lFrmView.Itm[EFrm_ZHL_HWA.X06];
            FrmItm lX07 = lFrmView.Itm[EFrm_ZHL_HWA.X07];
            FrmItm lX08 = lFrmView.Itm[EFrm_ZHL_HWA.X08];
            FrmItm lX09 = lFrmView.Itm[EFrm_ZHL_HWA.X09];
            FrmItm lX10 = lFrmView.Itm[EFrm_ZHL_HWA.X10];
            FrmItm lX11 = lFrmView.Itm[EFrm_ZHL_HWA.X11];
            FrmItm lX12 = lFrmView.Itm[EFrm_ZHL_HWA.X12];
            FrmItm lX13 = lFrmView.Itm[EFrm_ZHL_HWA.X13];
            FrmItm lX14 = lFrmView.Itm[EFrm_ZHL_HWA.X14];
            FrmItm lX15 = lFrmView.Itm[EFrm_ZHL_HWA.X15];
            FrmItm lX16 = lFrmView.Itm[EFrm_ZHL_HWA.X16];
            FrmItm lX17 = lFrmView.Itm[EFrm_ZHL_HWA.X17];
            FrmItm lX18 = lFrmView.Itm[EFrm_ZHL_HWA.X18];
            FrmItm lX19 = lFrmView.Itm[EFrm_ZHL_HWA.X19];
            FrmItm lX20 = lFrmView.Itm[EFrm_ZHL_HWA.X20];
            FrmItm lX21 = lFrmView.Itm[EFrm_ZHL_HWA.X21];
            FrmItm lX22 = lFrmView.Itm[EFrm_ZHL_HWA.X22];

            // X03 takes X01 through AddTotSum and X02 through SubTotSum; X10, X13, X17 and X21
            // follow the same add-one, subtract-one pattern.
            lX03.CCol.AddTotSum(lX01.CCol);
            lX03.CCol.SubTotSum(lX02.CCol);

            // The links form a chain: X03 feeds X06, X06 feeds X08, and X08 feeds X10 and both
            // divisions for X11 and X14.
            lX06.CCol.AddTotSum(lX03.CCol, lX04.CCol, lX05.CCol);

            lX08.CCol.AddTotSum(lX06.CCol, lX07.CCol);

            lX10.CCol.AddTotSum(lX08.CCol);
            lX10.CCol.SubTotSum(lX09.CCol);

            // X10 and X08 go to SetDivVal with false and the factor 100.0m. X14, X18 and X22
            // repeat this with their own pair of cells.
            lX11.CCol.SetDivVal(false, lX10.CCol, lX08.CCol, 100.0m);

            lX13.CCol.AddTotSum(lX10.CCol);
            lX13.CCol.SubTotSum(lX12.CCol);

            lX14.CCol.SetDivVal(false, lX13.CCol, lX08.CCol, 100.0m);

            // X15 to X18 and X19 to X22 form two separate groups; none of their links use X01 to
            // X14.
            lX17.CCol.AddTotSum(lX15.CCol);
            lX17.CCol.SubTotSum(lX16.CCol);

            lX18.CCol.SetDivVal(false, lX17.CCol, lX15.CCol, 100.0m);

            lX21.CCol.AddTotSum(lX19.CCol);
            lX21.CCol.SubTotSum(lX20.CCol);

            lX22.CCol.SetDivVal(false, lX21.CCol, lX19.CCol, 100.0m);
        }

        public override void InitFocus()
        {
            // The first cell, X01, gets the initial focus; m_frmView is only set once Setup has
            // run.
            SetInitCell(m_frmView.Itm[EFrm_ZHL_HWA.X01].CCol);
        }

        public override void RunClear()
        {
            // Clears the whole view stored by Setup, passing null as the second argument.
            FrmClear(m_frmView, null);
        }

        // Properties ****

        public override bool CanClear => HasData;

        // Data ****

        public override void EvalData()
        {
            // CanClear returns HasData, so the clear action follows the state recorded at the last
            // EvalData call.
            bool lHasData = TaxData.Frm[EDatZHL.HWA].HasData;

            HasData = lHasData;
        }
    }
}
