/*
 * Represents one page of the shared ztID_STL_HAA table; several instances can use that table and
 * differ only by PageIndex. Init fetches the existing table view, so it must run before InitFocus,
 * EvalData or the forward command. Clearing is always disabled.
 */
using System;
using System.Linq;
using IxmeFen.Mvvm;
using IxmeFen.TaxDefines;
using IxmeFen.Value;
using IxmeFen.WpfTax;
using IxmeFen.XamlControls;

namespace IxmeFen.WuiTaxation {
public class VM_ZHL_HAA : TaxFrmItem {

 private TblView  m_tblView;   // # Tabelle

 public VMCommand AmortForwardCmd { get; private set; }

 /// <summary>
 /// Page 1 is the real form and higher page indices are flagged virtual. The form id is offset from
 /// SteAA by the page index.
 /// </summary>
 public VM_ZHL_HAA(int pageIndex): base(ETaxFrmDisplay.EFO_DisplayTbl, EFrmZHL.SteAA-pageIndex, EFrmZHL.SteHAA) {
  IsFormVirtual = pageIndex > 1;
  PageIndex = pageIndex;
  AmortForwardCmd = new VMCommand (ExeAmortForwardCmd, CanAmortForwardCmd, null);
 }

 public override void Setup() {
 }

 public override void Init() {
  m_tblView = TaxData.Tbl[ETblZHL.ztID_STL_HAA].Default;
 }

 public override void InitFocus() {
  var pPageView = m_tblView.Page[PageIndex];
  SetInitCell (pPageView.Row[0].Col[ECol_CHL_AAB.FBU_Cmp_Ofs]);
 }

 public override void RunClear() {
  FrmClear (null);
 }

 public override Boolean CanClear {
  get { return false; }
 }

 public override void EvalData() {
  var pHasData = false;
  pHasData = pHasData || m_tblView.Calc.GetHasTotal (PageIndex);
  HasData = pHasData;
 }

 public void ExeAmortForwardCmd (object param) {
  if (DxDialog.AskConfirmation ("Alle Eingangswerte auf Vorjahreswert setzen?", "Abschreibungen")) {
    // After confirmation, the lines are copied into an array and the loop runs over that copy.
    // Forward(false) is called only on active lines; inactive lines are left untouched.
    ITblLine[] tblLines = m_tblView.Calc.TblLines.ToArray();
    for (int ix = 0; ix < tblLines.Length; ix++) {
     if (tblLines[ix].IsActive) (tblLines[ix] as TLine_CHL_AAB).Forward (false);
    }
  }
 }

 public Boolean CanAmortForwardCmd (object param) {
  return true;
 }
}
}
