/*
 * Displays values from the INC form record under ten year-relative column labels, shifted to match
 * the fiscal year end each time the form is shown. Setup fetches the existing INC view, Init
 * caches its fiscal-year-end cell, and InitFrmDefaults uses that cell to relabel the columns.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using IxmeFen.Mvvm;
using IxmeFen.TaxDefines;
using IxmeFen.Value;
using IxmeFen.WpfTax;

namespace IxmeFen.WuiTaxation {
public class VM_ZHL_HVJ : TaxFrmItem {

 private FrmView m_frmView;    // # Formulardefinition
 private ITaxCell m_bizDteEnd; // # gecachte Referenz auf GJ-Ende

 public VM_ZHL_HVJ(): base(ETaxFrmDisplay.EFO_DisplayTbl, EFrmZHL.SteHVJ) { }

 public override void InitLabels() { var pTaxData = TaxData; var pTaxYear = TaxData.TaxYear; 
  var tmpLabels = new List<string>(); var tmpCommands = new List<object>();
  tmpLabels.Add("cur");
  tmpLabels.Add("pre1");
  tmpLabels.Add("pre2");
  tmpLabels.Add("pre3");
  tmpLabels.Add("pre4");
  tmpLabels.Add("pre5");
  tmpLabels.Add("pre6");
  tmpLabels.Add("pre7");
  tmpLabels.Add("ret1");
  tmpLabels.Add("ret2");
  tmpCommands.Add(EFrmZHL.DatINC);
  FormLabels = tmpLabels.ToArray();
  FormJumps = tmpCommands.ToArray();
 }

 public override void Setup() { var pTaxData = TaxData;
  m_frmView = pTaxData.Frm[EDatZHL.gZHL_Frm_INC].Default;
 }

 public override void Init() {
  m_bizDteEnd = m_frmView.Itm[EFrm_CHL_INC.DTE_GJE_DTE].CCol;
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

 public override void EnterFrmDisplay() {
  base.EnterFrmDisplay();
  InitFrmDefaults();
 }

 public override void InitFrmDefaults() { var pTaxData = TaxData; var pTaxYear = TaxData.TaxYear; 
  var def_YE = new DateOnly(pTaxYear,12,31);
  // With no cached cell, or a cell holding MinValue, the end falls back to the year end of the tax
  // year. Only a different end date sets isSetup: a cached end in June gives true, while an empty
  // cell keeps 31 December and false.
  var end_GJ = m_bizDteEnd?.DateOnlyVal??def_YE;
  end_GJ = end_GJ > DateOnly.MinValue ? end_GJ : def_YE;
  var isSetup = end_GJ != def_YE;
  TaxHelper.AdjustLegYearLabels (end_GJ, isSetup, FormLabels);
  // The change notification lets bindings reread the labels that were adjusted in place.
  RaisePropChanged ("FormLabels");
 }

 public override void EvalData() {
  var pHasData = false;
  // Data counts as present when either the VJR or the RTR item has its SCol or FCol in use.
  pHasData = pHasData || m_frmView.Itm[EFrm_CHL_INC.VLV_Val_VJR].SCol.IsUsed;
  pHasData = pHasData || m_frmView.Itm[EFrm_CHL_INC.VLV_Val_VJR].FCol.IsUsed;
  pHasData = pHasData || m_frmView.Itm[EFrm_CHL_INC.VLV_Val_RTR].SCol.IsUsed;
  pHasData = pHasData || m_frmView.Itm[EFrm_CHL_INC.VLV_Val_RTR].FCol.IsUsed;
  HasData = pHasData;
 }
}
}
