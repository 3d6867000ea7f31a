/*
 * Shows one page of two read-only tables, ztID_STL_HAR and ztID_STL_HAP, held in an array indexed
 * by cARA and cARP. It has no input cell and cannot be cleared. Init fills the array, so it must
 * run before EvalData.
 */
using System;
using IxmeFen.TaxDefines;
using IxmeFen.Value;
using IxmeFen.WpfTax;

namespace IxmeFen.WuiTaxation {
public class VM_ZHL_HAR : TaxFrmItem {

 private const int cARA = 0; // index d√ºrfen w√§hrenddessen nicht neu zugewiesen werden!
 private const int cARP = 1;

 private TblView [] m_tblView; // # Tabelle

 public VM_ZHL_HAR(int pageIndex): base(ETaxFrmDisplay.EFO_DisplayTbl, EFrmZHL.SteAR-pageIndex, EFrmZHL.SteHAR) {
  IsFormVirtual = pageIndex > 1;
  PageIndex = pageIndex;
 }

 public override void Setup() {
 }

 public override void Init() {
  m_tblView = new TblView[2];
  m_tblView[cARA] = TaxData.Tbl[ETblZHL.ztID_STL_HAR].Default;
  m_tblView[cARP] = TaxData.Tbl[ETblZHL.ztID_STL_HAP].Default;
 }

 public override void InitFocus() {
  SetInitCell (null); // ist eine [tbls]nicht-Definitions-Form ‚Üí hat keine Eingabe
 }

 public override void RunClear() {
  FrmClear (null);
 }

 public override Boolean CanClear {
  get { return false; }
 }

 public override void EvalData() {
  var pHasData = false;
  // The page has data when either table reports a total on PageIndex. The second check is skipped
  // once the first is true.
  pHasData = pHasData || m_tblView[cARA].Calc.GetHasTotal (PageIndex);
  pHasData = pHasData || m_tblView[cARP].Calc.GetHasTotal (PageIndex);
  HasData = pHasData;
 }
}
}
