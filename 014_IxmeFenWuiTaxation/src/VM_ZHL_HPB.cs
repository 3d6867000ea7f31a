/*
 * Defines a form-only page with no table. Setup registers a date item, numeric items, two text
 * labels and one ValDblC01 item, and Init links some of the numeric items into two sums. Because
 * there is no table, the focus cell is null and clearing touches only the form record. Init reads
 * the view created in Setup, so the two must run in that order.
 */
using System;
using IxmeFen.Mvvm;
using IxmeFen.TaxDefines;
using IxmeFen.Value;
using IxmeFen.WpfTax;

namespace IxmeFen.WuiTaxation {
public class VM_ZHL_HPB : TaxFrmItem {

 private FrmView m_frmView;    // # Formulardefinitionen ?[formPages]?

 public VM_ZHL_HPB(): base(ETaxFrmDisplay.EFO_DisplayTbl, EFrmZHL.SteHPB, EFrmZHL.StePB1, 2, 1) {
 }

 public override void Setup() { var pTaxData = TaxData; var pTaxYear = TaxData.TaxYear; object pThisForm = TaxForm; 
  m_frmView = pTaxData.Frm.InitData (EDatZHL.gZHL_Frm_HPB, 1, typeof(EFrm_ZHL_HPB)).Default;
  m_frmView.InitItm<ValDateOnly>(pThisForm, EFrm_ZHL_HPB.DAT_Txt_EDE, ECellFmts.ECF_InpTupd);
  m_frmView.InitItm<ValInt32>(pThisForm, EFrm_ZHL_HPB.DAT_Nbr_ENT, ECellFmts.ECF_InpTupd);
  m_frmView.InitItm<ValInt32>(pThisForm, EFrm_ZHL_HPB.DAT_Nbr_ERN, ECellFmts.ECF_InpTupd);
  m_frmView.InitItm<ValInt32>(pThisForm, EFrm_ZHL_HPB.DAT_Nbr_HFD, ECellFmts.ECF_InpTupd);
  m_frmView.InitItm<ValInt32>(pThisForm, EFrm_ZHL_HPB.DAT_Nbr_KHP, ECellFmts.ECF_InpTupd);
  m_frmView.InitItm<ValInt32>(pThisForm, EFrm_ZHL_HPB.DAT_Nbr_PLD, ECellFmts.ECF_InpTupd);
  m_frmView.InitItm<ValInt32>(pThisForm, EFrm_ZHL_HPB.DAT_Nbr_PSD, ECellFmts.ECF_InpTupd);
  m_frmView.InitItm<ValInt32>(pThisForm, EFrm_ZHL_HPB.DAT_Nbr_STD, ECellFmts.ECF_InpTupd);
  m_frmView.InitItm<string> (pThisForm, EFrm_ZHL_HPB.LBL_Val_KAN, ECellFmts.ECF_InpTupd);
  m_frmView.InitItm<ValInt32>(pThisForm, EFrm_ZHL_HPB.DAT_Nbr_KAN, ECellFmts.ECF_InpTupd);
  m_frmView.InitItm<string> (pThisForm, EFrm_ZHL_HPB.LBL_Val_KBE, ECellFmts.ECF_InpTupd);
  m_frmView.InitItm<ValInt32>(pThisForm, EFrm_ZHL_HPB.DAT_Nbr_KBE, ECellFmts.ECF_InpTupd);
  m_frmView.InitItm<ValInt32>(pThisForm, EFrm_ZHL_HPB.DAT_Nbr_K79, ECellFmts.ECF_InpTupd);
  m_frmView.InitItm<ValInt32>(pThisForm, EFrm_ZHL_HPB.DAT_Nbr_K80, ECellFmts.ECF_InpTupd);
  m_frmView.InitItm<ValDblC01>(pThisForm, EFrm_ZHL_HPB.DAT_Num_ERT, ECellFmts.ECF_InpTupd);
 }

 public override void Init() {
  var zFormView = m_frmView;
  var zItm_ENT = zFormView.Itm[EFrm_ZHL_HPB.DAT_Nbr_ENT];
  var zItm_ERN = zFormView.Itm[EFrm_ZHL_HPB.DAT_Nbr_ERN];
  var zItm_HFD = zFormView.Itm[EFrm_ZHL_HPB.DAT_Nbr_HFD];
  var zItm_KHP = zFormView.Itm[EFrm_ZHL_HPB.DAT_Nbr_KHP];
  var zItm_PLD = zFormView.Itm[EFrm_ZHL_HPB.DAT_Nbr_PLD];
  var zItm_STD = zFormView.Itm[EFrm_ZHL_HPB.DAT_Nbr_STD];
  var zItm_KAN = zFormView.Itm[EFrm_ZHL_HPB.DAT_Nbr_KAN];
  var zItm_KBE = zFormView.Itm[EFrm_ZHL_HPB.DAT_Nbr_KBE];
  var zItm_K79 = zFormView.Itm[EFrm_ZHL_HPB.DAT_Nbr_K79];
  // PLD is built with AddTotSum from ENT, ERN, HFD and KHP, and K79 from STD, KAN and KBE. PSD,
  // K80 and ERT are registered but take part in neither link.
  zItm_PLD.CCol.AddTotSum (zItm_ENT.CCol, zItm_ERN.CCol, zItm_HFD.CCol, zItm_KHP.CCol);
  zItm_K79.CCol.AddTotSum (zItm_STD.CCol, zItm_KAN.CCol, zItm_KBE.CCol);
 }

 public override void InitFocus() {
  SetInitCell (null);
 }

 public override void RunClear() {
  // Null is passed for the table because this page owns only the form record.
  FrmClear (m_frmView, null);
 }

 public override Boolean CanClear { get { return HasData; } }

 public override void EvalData() {
  var pHasData = false;
  // Only the HPB form record decides whether the page has data, which in turn enables clearing
  // through CanClear.
  pHasData = pHasData || TaxData.Frm[EDatZHL.gZHL_Frm_HPB].HasData;
  HasData = pHasData;
 }
}
}
