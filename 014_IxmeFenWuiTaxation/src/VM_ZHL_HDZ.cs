/*
 * Builds a form page that pairs a table with a block of form items and chains several of those
 * items into computed values. Setup registers the items with their value types and creates the
 * table view. Init must follow Setup because it reads both views; it then wires the items to each
 * other and to two table totals. The resulting chain starts at the table totals, passes through
 * the PLD, PSD, REP, KML and WRB items, and ends in DIF, which is fed by ERN and ENT. EvalData and
 * CanClear consider the form record and the table together.
 */
using System;
using IxmeFen.Mvvm;
using IxmeFen.TaxDefines;
using IxmeFen.Value;
using IxmeFen.WpfTax;

namespace IxmeFen.WuiTaxation {
public class VM_ZHL_HDZ : TaxFrmItem {

 private FrmView m_frmView;    // # Formulardefinitionen ?[formPages]?
 private TblView m_tblView;    // # Haubpttabelle des Computations

 public VM_ZHL_HDZ(): base(ETaxFrmDisplay.EFO_DisplayTbl, EFrmZHL.SteHDZ, EFrmZHL.SteFD3, 2, 3) {
 }

 public override void Setup() { var pTaxData = TaxData; var pTaxYear = TaxData.TaxYear; object pThisForm = TaxForm; 
  m_frmView = pTaxData.Frm.InitData (EDatZHL.gZHL_Frm_HDZ, 1, typeof(EFrm_CHL_HDZ)).Default;
  // The generic argument fixes each item's value type. Init looks items up by the same enum
  // members, so this list and Init must stay in step.
  m_frmView.InitItm<ValBool>(pThisForm, EFrm_CHL_HDZ.RGT_But_VZG, ECellFmts.ECF_InpTupd);
  m_frmView.InitItm<string> (pThisForm, EFrm_CHL_HDZ.LBL_Txt_BEG, ECellFmts.ECF_InpTupd);
  m_frmView.InitItm<string> (pThisForm, EFrm_CHL_HDZ.LBL_Txt_END, ECellFmts.ECF_InpTupd);
  m_frmView.InitItm<ValInt32>(pThisForm, EFrm_CHL_HDZ.DAT_Txt_PLD, ECellFmts.ECF_InpTupd);
  m_frmView.InitItm<ValDblC01>(pThisForm, EFrm_CHL_HDZ.DAT_Val_PLD, ECellFmts.ECF_InpTupd);
  m_frmView.InitItm<ValInt32>(pThisForm, EFrm_CHL_HDZ.DAT_Txt_PSD, ECellFmts.ECF_InpTupd);
  m_frmView.InitItm<ValDblC01>(pThisForm, EFrm_CHL_HDZ.DAT_Val_PSD, ECellFmts.ECF_InpTupd);
  m_frmView.InitItm<ValInt32>(pThisForm, EFrm_CHL_HDZ.DAT_Txt_REP, ECellFmts.ECF_InpTupd);
  m_frmView.InitItm<ValDblC01>(pThisForm, EFrm_CHL_HDZ.DAT_Val_REP, ECellFmts.ECF_InpTupd);
  m_frmView.InitItm<ValInt32>(pThisForm, EFrm_CHL_HDZ.DAT_Txt_VRG, ECellFmts.ECF_InpTupd);
  m_frmView.InitItm<ValDblC01>(pThisForm, EFrm_CHL_HDZ.DAT_Val_VRG, ECellFmts.ECF_InpTupd);
  m_frmView.InitItm<ValInt32>(pThisForm, EFrm_CHL_HDZ.DAT_Txt_WRB, ECellFmts.ECF_InpTupd);
  m_frmView.InitItm<ValInt32>(pThisForm, EFrm_CHL_HDZ.LBL_Txt_ERN, ECellFmts.ECF_InpTupd);
  m_frmView.InitItm<ValInt32>(pThisForm, EFrm_CHL_HDZ.LBL_Txt_ENT, ECellFmts.ECF_InpTupd);
  m_frmView.InitItm<ValInt32>(pThisForm, EFrm_CHL_HDZ.DAT_Txt_DIF, ECellFmts.ECF_InpTupd);
  m_frmView.InitItm<string> (pThisForm, EFrm_CHL_HDZ.LBL_Val_PLD, ECellFmts.ECF_InpTupd);
  m_frmView.InitItm<string> (pThisForm, EFrm_CHL_HDZ.LBL_Val_PSD, ECellFmts.ECF_InpTupd);
  m_frmView.InitItm<string> (pThisForm, EFrm_CHL_HDZ.LBL_Val_REP, ECellFmts.ECF_InpTupd);
  m_frmView.InitItm<string> (pThisForm, EFrm_CHL_HDZ.LBL_Val_VRG, ECellFmts.ECF_InpTupd);
  m_frmView.InitItm<string> (pThisForm, EFrm_CHL_HDZ.LBL_Val_KML, ECellFmts.ECF_InpTupd);
  m_frmView.InitItm<string> (pThisForm, EFrm_CHL_HDZ.LBL_Val_ENT, ECellFmts.ECF_InpTupd);
  m_frmView.InitItm<string> (pThisForm, EFrm_CHL_HDZ.LBL_Val_ERN, ECellFmts.ECF_InpTupd);
  m_frmView.InitItm<ValInt32>(pThisForm, EFrm_CHL_HDZ.DAT_Txt_KML, ECellFmts.ECF_InpTupd);
  m_frmView.InitItm<ValDblC01>(pThisForm, EFrm_CHL_HDZ.DAT_Val_KML, ECellFmts.ECF_InpTupd);
  m_frmView.InitItm<ValInt32>(pThisForm, EFrm_CHL_HDZ.DAT_Txt_HFD, ECellFmts.ECF_InpTupd);
  m_frmView.InitItm<ValInt32>(pThisForm, EFrm_CHL_HDZ.DAT_Txt_STD, ECellFmts.ECF_InpTupd);
  //
  m_tblView = pTaxData.Tbl.InitData (ETblZHL.ztID_ABV_HDZ, 1, typeof(ECol_CHL_HDZ)).Default;
  m_tblView.InitView<TCalc_ZHL_HDZ> (pThisForm, 3, null, 0, ECol_CHL_HDZ.FRI_Row);
 }

 public override void Init() { var pTaxData = TaxData;
  var zFormView = m_frmView; var tTableView = m_tblView;
  var zTot_1000 = tTableView.Tot[ECol_CHL_HDZ.SER_SHR_NB1];
  var zItm_TxtPLD = zFormView.Itm[EFrm_CHL_HDZ.DAT_Txt_PLD];
  var zItm_ValPLD = zFormView.Itm[EFrm_CHL_HDZ.DAT_Val_PLD];
  var zItm_TxtPSD = zFormView.Itm[EFrm_CHL_HDZ.DAT_Txt_PSD];
  var zItm_ValPSD = zFormView.Itm[EFrm_CHL_HDZ.DAT_Val_PSD];
  var zTot_1001 = tTableView.Tot[ECol_CHL_HDZ.DBW_Tot_WRB];
  var zItm_ValREP = zFormView.Itm[EFrm_CHL_HDZ.DAT_Val_REP];
  var zItm_TxtVRG = zFormView.Itm[EFrm_CHL_HDZ.DAT_Txt_VRG];
  var zItm_TxtWRB = zFormView.Itm[EFrm_CHL_HDZ.DAT_Txt_WRB];
  var zItm_ERN = zFormView.Itm[EFrm_CHL_HDZ.LBL_Txt_ERN];
  var zItm_ENT = zFormView.Itm[EFrm_CHL_HDZ.LBL_Txt_ENT];
  var zItm_DIF = zFormView.Itm[EFrm_CHL_HDZ.DAT_Txt_DIF];
  var zItm_TxtKML = zFormView.Itm[EFrm_CHL_HDZ.DAT_Txt_KML];
  var zItm_ValKML = zFormView.Itm[EFrm_CHL_HDZ.DAT_Val_KML];
  var zItm_HFD = zFormView.Itm[EFrm_CHL_HDZ.DAT_Txt_HFD];
  var zItm_STD = zFormView.Itm[EFrm_CHL_HDZ.DAT_Txt_STD];
  // ValPLD and ValPSD are each tied to their own text item and to the table total SER_SHR_NB1 with
  // the factor 100. ValREP then follows ValPLD, and ValKML follows ValREP, so a change to PLD
  // reaches KML through REP.
  zItm_ValPLD.CCol.SetDivVal (true, zItm_TxtPLD.CCol, zTot_1000, 100.0M);
  zItm_ValPSD.CCol.SetDivVal (true, zItm_TxtPSD.CCol, zTot_1000, 100.0M);
  zItm_ValREP.CCol.SetRefVal (true, zItm_ValPLD.CCol);
  zItm_ValKML.CCol.SetRefVal (true, zItm_ValREP.CCol);
  // HFD is the only link here set up with false as its first argument. It combines ValKML with
  // TxtKML using the factor 0.01. TxtWRB does the same with ValREP and the table total
  // DBW_Tot_WRB.
  zItm_HFD.CCol.SetMltVal (false, zItm_ValKML.CCol, zItm_TxtKML.CCol, 0.01M);
  zItm_TxtWRB.CCol.SetMltVal (true, zItm_ValREP.CCol, zTot_1001, 0.01M);
  // ERN collects VRG and WRB, and ENT collects HFD and STD; WRB and HFD are the results of the
  // links just above.
  zItm_ERN.CCol.AddTotSum (zItm_TxtVRG.CCol, zItm_TxtWRB.CCol);
  zItm_ENT.CCol.AddTotSum (zItm_HFD.CCol, zItm_STD.CCol);
  // DIF takes ERN through AddRefSum and ENT through SubRefSum, so it ends as the balance between
  // the two sums.
  zItm_DIF.CCol.AddRefSum (true, zItm_ERN.CCol);
  zItm_DIF.CCol.SubRefSum (true, zItm_ENT.CCol);
 }

 public override void InitFocus() {
  SetInitCell (m_tblView.Row[0].Col[ECol_CHL_HDZ.FRI_Row]);
 }

 public override void RunClear() {
  FrmClear (m_frmView, m_tblView);
 }

 public override Boolean CanClear { get { return HasData; } }

 public override void EvalData() {
  var pHasData = false;
  // Either the form record or the table calculation having data marks the page as filled.
  pHasData = pHasData || TaxData.Frm[EDatZHL.gZHL_Frm_HDZ].HasData;
  pHasData = pHasData || m_tblView.Calc.HasData;
  HasData = pHasData;
 }
}
}
