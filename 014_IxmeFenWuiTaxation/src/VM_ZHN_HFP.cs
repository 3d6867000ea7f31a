/*
 * Drives a two-person input form for canton ZH. InitLabels builds the captions and the canton and
 * federal minimums for the tax year. Setup creates each person's flag and text items. Init then
 * wires those items to the income form, the shared HFA defaults and the NRIp2 table. For each
 * person, CalcBVGpayed recomputes the MaxPFR flag from those linked cells. Init reads items that
 * Setup creates, so Setup must run first.
 */
namespace IxmeFen.WuiTaxation;

using System;
using System.Collections.Generic;
using System.Linq;

using IxmeFen.Defines;
using IxmeFen.WpfTax;
using IxmeFen.TaxDefines;
using IxmeFen.Value;

public class VM_ZHN_HFP : TaxFrmItem
{
   public VM_ZHN_HFP() : base(ETaxFrmDisplay.Input, EFrmZHN.SteHFP)
   {
      // The form takes input and produces no output.
      IsFormOutput = false;
   }

   public override void InitLabels()
   {
      var intTaxYear = TaxData.TaxYear;
      // The range spans the tax year and the 17 years before it, so tax year 2023 gives the label
      // "2006-2023".
      var intStartYr = intTaxYear - 17;

      double dblCantonMin = TaxConstants.GetCanton(ETaxConst.HFP_Minimum, intTaxYear, EAdm1CH.ZH);
      double dblFederMin = TaxConstants.GetFederal(ETaxConst.HFP_Minimum, intTaxYear);

      List<string> frmLabels = new();
      List<object> frmJumps = new();

      // Tax years from 2020 on get the longer person captions, and 2019 and earlier get the short
      // ones.
      if (intTaxYear > 2019)
      {
         frmLabels.Add("Person 1 (Einzelperson, Ehemann, Partner / Partnerin 1)");
         frmLabels.Add("Person 2 (Ehefrau, Partner / Partnerin 2)");
      }
      else
      {
         frmLabels.Add("Ehemann / Einzelperson / P1");
         frmLabels.Add("Ehefrau / P2");
      }

      frmLabels.Add($"{intStartYr}-{intTaxYear}");
      // The "# ###" format rounds to a whole number and puts a space before the last three digits,
      // so 3528.6 becomes "3 529".
      frmLabels.Add($"{dblCantonMin:# ###}");
      frmLabels.Add($"{dblFederMin:# ###}");

      FormLabels = frmLabels.ToArray();
      // No jump targets are added, so FormJumps is always an empty array.
      FormJumps = frmJumps.ToArray();
   }

   public override void Setup()
   {
      var tax = TaxData;
      var taxyr = tax.TaxYear;
      var frm   = TaxForm;
      // This drops the first two characters of DisplayName. A name shorter than two characters
      // throws here.
      var name  = DisplayName[2..];

      // This creates two views, index 0 for person 1 and index 1 for person 2, both keyed by
      // EFrm_ZHN_HFP.
      tax.Frm.InitData(EDatZHN.HFP, 2, new Type[] { typeof(EFrm_ZHN_HFP), typeof(EFrm_ZHN_HFP) });

      for (var prs = 0; prs < 2; prs++)
      {
         var frm1 = tax.Frm[EDatZHN.HFP].View[prs];

         frm1.InitItm<ValBool>(frm, EFrm_ZHN_HFP.MinPFR, ECellFmts.Txt, null, null);
         frm1.InitItm<ValBool>(frm, EFrm_ZHN_HFP.MaxPFR, ECellFmts.Txt, null, null);
         frm1.InitItm<string>(frm, EFrm_ZHN_HFP.Txt_Yr, ECellFmts.Txt, null, name);
         frm1.InitItm<string>(frm, EFrm_ZHN_HFP.Txt_Cn, ECellFmts.Txt, null, name);
         frm1.InitItm<string>(frm, EFrm_ZHN_HFP.Txt_Fe, ECellFmts.Txt, null, name);
         // read by VM_ZHN_PGY (address flag) and VM_ZHN_PRS (its person texts); no line of this form fills them
         frm1.InitItm<ValBool>(frm, EFrm_ZHN_HFP.MailAdr, ECellFmts.ColC_, null, "Zustelladresse");
         frm1.InitItm<string>(frm, EFrm_ZHN_HFP.TxtC1, ECellFmts.ColC_, null, name);
         frm1.InitItm<string>(frm, EFrm_ZHN_HFP.TxtC2, ECellFmts.ColC_, null, name);
         frm1.InitItm<string>(frm, EFrm_ZHN_HFP.TxtP1, ECellFmts.ColC_, null, name);
         frm1.InitItm<string>(frm, EFrm_ZHN_HFP.TxtP2, ECellFmts.ColC_, null, name);
      }
   }

   public override void Init()
   {
      // data setup
      var tax = TaxData;
      var taxyr = tax.TaxYear;
      var frm = TaxForm;

      var incA = tax.Frm[EDatZHN.INC].View[0];
      var incB = tax.Frm[EDatZHN.INC].View[1];
      var hfpA = tax.Frm[EDatZHN.HFP].View[0];
      var hfpB = tax.Frm[EDatZHN.HFP].View[1];

      var dat = tax.Frm[EDatZHN.HFA].Default;

      var tax1 = tax.Tbl[ETblZHN.NRIp2].View[0];
      var tax2 = tax.Tbl[ETblZHN.NRIp2].View[1];

      // controls
      var hfp_a_1 = hfpA.Itm[EFrm_ZHN_HFP.MinPFR];
      var hfp_b_1 = hfpB.Itm[EFrm_ZHN_HFP.MinPFR];
      var hfp_a_e = hfpA.Itm[EFrm_ZHN_HFP.MaxPFR];
      var hfp_b_e = hfpB.Itm[EFrm_ZHN_HFP.MaxPFR];

      // In the shared HFA defaults, the cells ending in S feed person 1 and those ending in P feed
      // person 2.
      var hfp_1_a = dat.Itm[EFrm_ZHN_HFA.HFP_PayS];
      var hfp_1_b = dat.Itm[EFrm_ZHN_HFA.HFP_PayP];
      var hfp_2_a = dat.Itm[EFrm_ZHN_HFA.HFP_BgdS];
      var hfp_2_b = dat.Itm[EFrm_ZHN_HFA.HFP_BgdP];
      var hfp_3_a = dat.Itm[EFrm_ZHN_HFA.HFP_OthS];
      var hfp_3_b = dat.Itm[EFrm_ZHN_HFA.HFP_OthP];

      // tables
      var sm1 = tax1.Tot[ECol_CHN_INC.TotBVG2];
      var sm2 = tax2.Tot[ECol_CHN_INC.TotBVG2];

      // set up
      hfp_a_e.CCol.SetCalcFunc(false, CalcBVGpayed).UseCells(hfp_1_a.SCol, hfp_2_a.SCol, hfp_3_a.SCol, sm1);
      hfp_b_e.CCol.SetCalcFunc(false, CalcBVGpayed).UseCells(hfp_1_b.SCol, hfp_2_b.SCol, hfp_3_b.SCol, sm2);

      // MinPFR is made conditional on MaxPFR's computed column through a ZERO check, using the
      // True value's Int32.
      hfp_a_1.CCol.SetCndVal(true, hfp_a_e.CCol, ETaxValCheck.ZERO, ValBool.True.Int32Val, hfp_a_e.CCol, hfp_a_1.CCol);
      hfp_b_1.CCol.SetCndVal(true, hfp_b_e.CCol, ETaxValCheck.ZERO, ValBool.True.Int32Val, hfp_b_e.CCol, hfp_b_1.CCol);

      // The three text items copy the same person's T2M_BVGNP1 to T2M_BVGNP3 texts from the income
      // form.
      hfpA.Itm[EFrm_ZHN_HFP.Txt_Yr].CCol.SetTxtGetFrom(true, incA.Itm[EFrm_CHN_INC.T2M_BVGNP1].CCol);
      hfpB.Itm[EFrm_ZHN_HFP.Txt_Yr].CCol.SetTxtGetFrom(true, incB.Itm[EFrm_CHN_INC.T2M_BVGNP1].CCol);

      hfpA.Itm[EFrm_ZHN_HFP.Txt_Cn].CCol.SetTxtGetFrom(true, incA.Itm[EFrm_CHN_INC.T2M_BVGNP2].CCol);
      hfpB.Itm[EFrm_ZHN_HFP.Txt_Cn].CCol.SetTxtGetFrom(true, incB.Itm[EFrm_CHN_INC.T2M_BVGNP2].CCol);

      hfpA.Itm[EFrm_ZHN_HFP.Txt_Fe].CCol.SetTxtGetFrom(true, incA.Itm[EFrm_CHN_INC.T2M_BVGNP3].CCol);
      hfpB.Itm[EFrm_ZHN_HFP.Txt_Fe].CCol.SetTxtGetFrom(true, incB.Itm[EFrm_CHN_INC.T2M_BVGNP3].CCol);
   }

   public override void InitFocus()
   {
      // Focus starts on the person-number cell in person 1's column.
      SetInitCell(TaxData.Prs[EPrsZHN.PRSNR].P1Col);
   }

   public override void RunClear()
   {
      FrmClear(null);
   }

   public override bool CanClear
   {
      get
      {
         // CanClear reports false whatever the form holds.
         return false;
      }
   }

   public override void EvalData()
   {
      // The form counts as filled when either the person data or this form's own data holds
      // something.
      var hasdata = TaxData.Prs.HasData || TaxData.Frm[EDatZHN.HFP].HasData;
      HasData = hasdata;

      if (IsFormInterim)
      {
         // In interim mode, these notifications make bindings re-read the three time values.
         RaisePropChanged(nameof(TaxTimeFrom));
         RaisePropChanged(nameof(TaxTimeTo));
         RaisePropChanged(nameof(TaxTimeOCR));
      }
   }

   public override void EnterFrmDisplay()
   {
      base.EnterFrmDisplay();

      // The base display logic runs first, and then IsFormInterim is re-announced.
      RaisePropChanged(nameof(IsFormInterim));
   }

   /// <param name="curValue">當前數值</param>
   /// <param name="calcParams">附加參數</param>
   /// <param name="calcCells">關聯欄位</param>
   /// <returns>返回計算數值</returns>
   public ValBool CalcBVGpayed(ValBool curValue, object[]? calcParams, ITaxCell[] calcCells)
   {
      // The result is True when the Int32 values at positions 1 to 4 add up to more than zero, and
      // position 0 is not read. For example, 0, 0, 0, 500 gives True, and all zeros give False. A
      // negative value can offset a positive one, so 300 and -300 give False.
      var val = ValBool.False;

      var p1 = calcCells[1].Int32Val;
      var i1 = calcCells[2].Int32Val;
      var p2 = calcCells[3].Int32Val;
      var i2 = calcCells[4].Int32Val;

      if (p1 + i1 + p2 + i2 > 0)
      {
         val = ValBool.True;
      }

      return val;
   }
}
