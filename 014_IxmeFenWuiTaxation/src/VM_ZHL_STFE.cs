/*
 * Builds and wires a staff-hours summary form. Setup registers four views of one form data block:
 * a main view of scalar items, plus three column views (cVAL, cRES, cTOT) that each hold the same
 * eight integer columns. Init reads the views that Setup stored in m_frmView, so it must run after
 * Setup. Init links the cells into formulas: the total view sums the other two, each column view
 * derives its own totals, and the main items are computed from the total view and from two cells
 * of the HSK form. EvalData reports data presence from the main view alone.
 */
using IxmeFen.Value;
using IxmeFen.TaxDefines;
using IxmeFen.WpfTax;

namespace IxmeFen.WuiTaxation {
  public class VM_ZHL_STFE : TaxFrmItem {
    #region *** Properties - Summary ***

    /// <summary>
    /// Indices into m_frmView and into the form data block's view list; Setup and Init both address
    /// the views through these constants.
    /// </summary>
    private const int cMAIN = 0;
    private const int cVAL = 1;
    private const int cRES = 2;
    private const int cTOT = 3;

    /// <summary>
    /// Constant cell holding 100, created in Init so that Val02 can be written as a sum formula:
    /// 100 minus Val01.
    /// </summary>
    private ITaxCell m_prc100;

    private FrmView[] m_frmView = new FrmView[4];

    #endregion

    #region *** Methods - Class Initialization ***

    public VM_ZHL_STFE() : base(ETaxFrmDisplay.PeriodView, EFrmZHL.SteSTFE) { }

    public override void Setup() {
      TaxData TData = TaxData; int TYear = TaxData.TaxYear; object TForm = TaxForm;
      FrmView View; FrmView[] ViewArray = m_frmView;
      //
      TData.Frm.InitData(EDatZHL.STAF, 4, typeof(EFrm_ZHL_STFE), typeof(ECol_ZHL_STFE), typeof(ECol_ZHL_STFE), typeof(ECol_ZHL_STFE));
      // Main...
      ViewArray[cMAIN] = View = TData.Frm[EDatZHL.STAF].View[cMAIN];
      // Val01 and Val02 are the only decimal items, shown with one decimal; every other item here
      // is an integer.
      View.InitItm<ValDblC01>(TForm, EFrm_ZHL_STFE.Val01,    ECellFmts.MoneyBlank).CCol.SetValFmt(ETaxValString.OneDecimal);
      View.InitItm<ValDblC01>(TForm, EFrm_ZHL_STFE.Val02,    ECellFmts.MoneyBlank).CCol.SetValFmt(ETaxValString.OneDecimal);
      View.InitItm<ValInt32> (TForm, EFrm_ZHL_STFE.StaffTot, ECellFmts.Number);
      View.InitItm<ValInt32> (TForm, EFrm_ZHL_STFE.HrsMin,   ECellFmts.Number);
      View.InitItm<ValInt32> (TForm, EFrm_ZHL_STFE.StaffPrc, ECellFmts.MoneyBlank);
      View.InitItm<ValInt32> (TForm, EFrm_ZHL_STFE.HrsBns,   ECellFmts.Number);
      View.InitItm<ValInt32> (TForm, EFrm_ZHL_STFE.HrsOth,   ECellFmts.Number);
      View.InitItm<ValInt32> (TForm, EFrm_ZHL_STFE.HrsTot,   ECellFmts.Number);
      // Zl1504 is registered with a label but gets no formula in Init.
      View.InitItm<ValInt32> (TForm, EFrm_ZHL_STFE.Zl1504,   ECellFmts.Number, null, "Zeile 1504");

      // cVAL through cTOT get identical column sets, which Init relies on when it sums the same
      // column across views.
      for (int i = cVAL; i <= cTOT; i++) {
        ViewArray[i] = View = TData.Frm[EDatZHL.STAF].View[i];
        View.InitItm<ValInt32>(TForm, ECol_ZHL_STFE.Hrs, ECellFmts.Number);
        View.InitItm<ValInt32>(TForm, ECol_ZHL_STFE.Prc, ECellFmts.Number);
        View.InitItm<ValInt32>(TForm, ECol_ZHL_STFE.Bns, ECellFmts.Number);
        View.InitItm<ValInt32>(TForm, ECol_ZHL_STFE.Oth, ECellFmts.Number);
        View.InitItm<ValInt32>(TForm, ECol_ZHL_STFE.Hlz, ECellFmts.Number);
        View.InitItm<ValInt32>(TForm, ECol_ZHL_STFE.Tot, ECellFmts.Number);
        View.InitItm<ValInt32>(TForm, ECol_ZHL_STFE.Mmt, ECellFmts.Number);
        View.InitItm<ValInt32>(TForm, ECol_ZHL_STFE.Hlt, ECellFmts.Number);
      }
    }

    public override void Init() {
      TaxData TData = TaxData; object TForm = TaxForm;
      FrmView[] ViewArray = m_frmView;
      // Local rows...
      FrmView View1 = ViewArray[cMAIN], View2 = ViewArray[cVAL], View3 = ViewArray[cRES], View4 = ViewArray[cTOT];
      FrmView VewGen = TData.Frm[EDatZHL.HSK].Default;
      // Local columns...
      FrmItm ColMain01 = View1.Itm[EFrm_ZHL_STFE.Val01];
      FrmItm ColMain02 = View1.Itm[EFrm_ZHL_STFE.Val02];
      FrmItm ColMain03 = View1.Itm[EFrm_ZHL_STFE.StaffTot];
      FrmItm ColMain04 = View1.Itm[EFrm_ZHL_STFE.HrsMin];
      FrmItm ColMain05 = View1.Itm[EFrm_ZHL_STFE.StaffPrc];
      FrmItm ColMain06 = View1.Itm[EFrm_ZHL_STFE.HrsBns];
      FrmItm ColMain07 = View1.Itm[EFrm_ZHL_STFE.HrsOth];
      FrmItm ColMain08 = View1.Itm[EFrm_ZHL_STFE.HrsTot];
      FrmItm ColTax04 = VewGen.Itm[EFrm_ZHL_HSK.HrsMin];
      FrmItm ColTax12 = VewGen.Itm[EFrm_ZHL_HSK.HrsStfeTot];
      // Scalar values...
      m_prc100 = new TaxCell<ValDblC01>(TaxData, true);
      m_prc100.InitValue((ValDblC01)100d, true);
      // Setup the total summaries...
      for (ECol_ZHL_STFE i = ECol_ZHL_STFE.Hrs; i <= ECol_ZHL_STFE.Hlz; i++) {
        FrmItm ColVal = View2.Itm[i], ColRes = View3.Itm[i], ColTot = View4.Itm[i];
        ColTot.CCol.AddTotSum(ColVal.CCol, ColRes.CCol);
      }
      // Within each column view: Tot = Hrs + Prc + Bns, Mmt = Tot + Oth, and Hlt = Mmt − Hlz. For
      // example, Hrs 40, Prc 10, Bns 5, Oth 15 and Hlz 20 give Tot 55, Mmt 70 and Hlt 50.
      for (int i = cVAL; i <= cTOT; i++) {
        ViewArray[i].Itm[ECol_ZHL_STFE.Tot].CCol.AddTotSum(ViewArray[i].Itm[ECol_ZHL_STFE.Hrs].CCol, ViewArray[i].Itm[ECol_ZHL_STFE.Prc].CCol, ViewArray[i].Itm[ECol_ZHL_STFE.Bns].CCol);
        ViewArray[i].Itm[ECol_ZHL_STFE.Mmt].CCol.AddTotSum(ViewArray[i].Itm[ECol_ZHL_STFE.Tot].CCol, ViewArray[i].Itm[ECol_ZHL_STFE.Oth].CCol);
        ViewArray[i].Itm[ECol_ZHL_STFE.Hlt].CCol.AddTotSum(ViewArray[i].Itm[ECol_ZHL_STFE.Mmt].CCol).SubTotSum(ViewArray[i].Itm[ECol_ZHL_STFE.Hlz].CCol);
      }

      // Define derived items...
      ColMain01.CCol.SetDivVal(false, View4.Itm[ECol_ZHL_STFE.Tot].CCol, View4.Itm[ECol_ZHL_STFE.Mmt].CCol, 100.0m);
      // Val02 is the complement of Val01: if Val01 is 62.5, Val02 is 100 − 62.5 = 37.5.
      ColMain02.CCol.AddTotSum(m_prc100).SubTotSum(ColMain01.CCol);
      ColMain03.CCol.SetRefVal(true, ColTax12.SCol);
      // HrsMin adds the total view's Hlt to StaffTot, which is taken from the HSK form's
      // HrsStfeTot.
      ColMain04.CCol.AddTotSum(View4.Itm[ECol_ZHL_STFE.Hlt].CCol, ColMain03.CCol);
      // StaffPrc compares the HSK form's HrsMin with this form's HrsMin through SetCmpMax.
      ColMain05.CCol.SetCmpMax(false, ColTax04.SCol, ColMain04.CCol);
      // HrsBns multiplies StaffPrc by Val01 with a factor of 0.01, treating Val01 as a percentage.
      // HrsOth then takes 0.9 of HrsBns. For example, StaffPrc 1000 with Val01 62.5 gives 625, and
      // 625 × 0.9 gives 562.5.
      ColMain06.CCol.SetMltVal(false, ColMain05.CCol, ColMain01.CCol, 0.01m);
      ColMain07.CCol.SetMltVal(true, ColMain06.CCol, 0.9m);
      ColMain08.CCol.AddTotSum(View4.Itm[ECol_ZHL_STFE.Tot].CCol);
    }

    public override void InitFocus() { SetInitCell(null); }

    public override void RunClear() { FrmClear(); }

    public override bool CanClear => false;

    #endregion

    #region *** Events ***

    /// <summary>
    /// Only the main view is checked; the three column views do not affect HasData.
    /// </summary>
    public override void EvalData() {
      bool thisHasData = m_frmView[cMAIN].HasData;
      HasData = thisHasData;
    }

    #endregion
  }
}
