/*
 * Sets up a form record with no items and a table view bound to TCalc_ZHL_HVL. It focuses the
 * FLR_OLV_LBL cell of the first row and clears both the form record and the table on request.
 */
using System;
using IxmeFen.Mvvm;
using IxmeFen.TaxDefines;
using IxmeFen.Value;
using IxmeFen.WpfTax;

namespace IxmeFen.WuiTaxation {
public class VM_ZHL_HVL : TaxFrmItem {

 private FrmView m_frmView;    // # Formulardefinitionen ?[formPages]?
 private TblView m_tblView;    // # Tabelle

 public VM_ZHL_HVL(): base(ETaxFrmDisplay.EFO_DisplayTbl, EFrmZHL.SteHVL) {
 }

 public override void Setup() { var pTaxData = TaxData; var pTaxYear = TaxData.TaxYear; object pThisForm = TaxForm; 
  m_frmView = pTaxData.Frm.InitData (EDatZHL.gZHL_Frm_HVL, 1, typeof(EFrm_CHL_HVL)).Default;
  m_tblView = pTaxData.Tbl.InitData (ETblZHL.ztID_KOV_HVL, 1, typeof(ECol_CHL_HVL)).Default;
  m_tblView.InitView<TCalc_ZHL_HVL> (pThisForm, 14, null, 1, ECol_CHL_HVL.FLR_OLV_LBL);
 }

 public override void Init() {
 }

 public override void InitFocus() {
  SetInitCell (m_tblView.Row[0].Col[ECol_CHL_HVL.FLR_OLV_LBL]);
 }

 public override void RunClear() {

  FrmClear (m_frmView, m_tblView);
 }

 public override Boolean CanClear { get { return HasData; } }

 public override void EvalData() {
  var pHasData = false;
  // Only the table decides HasData, so data in the form record alone never enables clearing.
  pHasData = pHasData || m_tblView.Calc.HasData;
  HasData = pHasData;
 }
}
}
