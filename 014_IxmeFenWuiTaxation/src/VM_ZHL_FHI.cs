/*
 * Sets up a tax form page made of two text input items and an editable table, then reports whether
 * the page holds data. Setup must run before InitFocus, RunClear or EvalData, because each of
 * those dereferences the views that Setup creates.
 */
using System;
using IxmeFen.Mvvm;
using IxmeFen.TaxDefines;
using IxmeFen.Value;
using IxmeFen.WpfTax;

namespace IxmeFen.WuiTaxation {
public class VM_ZHL_FHI : TaxFrmItem {

 private FrmView  m_frmView;   // # Formulardefinition
 private TblView  m_tblView;   // # Tabelle

 public VM_ZHL_FHI(): base(ETaxFrmDisplay.EFO_DisplayTbl, EFrmZHL.SteFHI) { }

 public override void Setup() { var pTaxData = TaxData; var pTaxYear = TaxData.TaxYear; object pThisForm = TaxForm; 
  m_frmView = pTaxData.Frm.InitData (EDatZHL.gZHL_Frm_FHI, 1, typeof(EFrm_CHL_FHI)).Default;
  m_frmView.InitItm<string> (pThisForm, EFrm_CHL_FHI.FHI_Lk1, ECellFmts.ECF_InpTupd);
  m_frmView.InitItm<string> (pThisForm, EFrm_CHL_FHI.FHI_Lk2, ECellFmts.ECF_InpTupd);
  //
  m_tblView = pTaxData.Tbl.InitData (ETblZHL.ztID_ABV_FHI, 1, typeof(ECol_CHL_FHI)).Default;
  m_tblView.InitView<TCalc_ZHL_FHI> (pThisForm, 2, null, 0, ECol_CHL_FHI.FRI_Row);
 }

 public override void Init() {
 }

 public override void InitFocus() { 
  SetInitCell(m_tblView.Row[0].Col[ECol_CHL_FHI.FRI_Row]);
 }

 public override void RunClear() {
  FrmClear (m_frmView, m_tblView);
 }

 public override Boolean CanClear { get { return HasData; } }

 /// <summary>
 /// The page counts as filled when either the form record or the table calculation has data.
 /// CanClear returns that same flag, so clearing is offered only after EvalData has set it.
 /// </summary>
 public override void EvalData() {
  var pHasData = false;
  pHasData = pHasData || TaxData.Frm[EDatZHL.gZHL_Frm_FHI].HasData;
  pHasData = pHasData || m_tblView.Calc.HasData;
  HasData = pHasData;
 }
}
}
