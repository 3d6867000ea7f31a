/*
 * Acts as a display-only page with no views of its own. It has no input cell, cannot be cleared,
 * and reports data whenever the ztID_KOV_HVR table in the tax data has any.
 */
using System;
using IxmeFen.Mvvm;
using IxmeFen.TaxDefines;
using IxmeFen.WpfTax;

namespace IxmeFen.WuiTaxation {
public class VM_ZHL_HVR : TaxFrmItem {

 public VM_ZHL_HVR(): base(ETaxFrmDisplay.EFO_DisplayTbl, EFrmZHL.SteHVR) { }

 public override void Setup() {
 }

 public override void Init() {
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
  pHasData = pHasData || TaxData.Tbl[ETblZHL.ztID_KOV_HVR].HasData;
  HasData = pHasData;
 }
}
}
