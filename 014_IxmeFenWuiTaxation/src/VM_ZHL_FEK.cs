/*
 * Defines one tax form that has a single-value form part and a 17-row table, and wires
 * calculations between them. InitLabels supplies the row labels and two jump targets. Setup
 * creates the form data and table data and registers each cell with its value type and format.
 * Init then links those cells to each other and to the Bilanz and Kopfzeilen data, so Setup must
 * run before Init, InitFocus, RunClear and EvalData, which all use the views that Setup stores.
 */
using IxmeFen.Defines;
using IxmeFen.TaxDefines;
using IxmeFen.Value;
using IxmeFen.WpfTax;
using System.Collections.Generic;

namespace IxmeFen.WuiTaxation
{
  /// <summary>
  /// Eigenkapital verdeckt
  /// </summary>
  public class VM_ZHL_FEK : TaxFrmItem
  {
    private FrmView m_frmView;
    private TblView m_tblView;

    public VM_ZHL_FEK() : base(ETaxFrmDisplay.FormTable, EFrmZHL.SteFEK)
    {
    }
    public override void InitLabels()
    {
      var taxYear = TaxData.TaxYear;
      var fLabels = new List<string>();
      var fJumps = new List<object>();

      {
        // The 17 labels match the 17 rows passed to InitView in Setup.
        fLabels.Add("Flüssige Mittel");
        fLabels.Add("Forderungen Debitoren");
        fLabels.Add("Forderungen andere");
        fLabels.Add("Vorräte");
        fLabels.Add("Umlaufsvermögen übriges");
        fLabels.Add("Obligationen CHF");
        fLabels.Add("Obligationen FW");
        fLabels.Add("Aktien kotiert");
        fLabels.Add("Aktien/Anteile unkotiert");
        fLabels.Add("Beteiligungen");
        fLabels.Add("Darlehen");
        fLabels.Add("Einrichtung Betrieb");
        fLabels.Add("Liegenschaft Betrieb");
        fLabels.Add("EFH/STEG/Bauland");
        fLabels.Add("Immobilien übrige");
        fLabels.Add("Kosten Gründung/Firmierung");
        fLabels.Add("Immaterielle Werte");
        fJumps.Add(EFrmZHL.AKP_ZHG);
        fJumps.Add(EFrmZHL.AKP_AKG);
      }

      FormLabels = fLabels.ToArray();
      FormJumps = fJumps.ToArray();
    }
    public override void Setup()
    {
      var taxData = TaxData;
      var taxYear = TaxData.TaxYear;
      var taxForm = TaxForm;

      {
        const EDatZHL FEK = EDatZHL.AKP_Eigenkapital;
        const ETblZHL TB3 = ETblZHL.AKP_FEK;
        FrmView RUN;
        TblView TBL;

        m_frmView = RUN = taxData.Frm.InitData(
          FEK, 1,
          typeof(EFrm_CHL_FEK)
        ).Default;
        RUN.InitItm<ValBool >(taxForm, EFrm_CHL_FEK.CB3_XPRZ_ANW_B, ECellFmts.A1yCHF_0rr, null, null);
        RUN.InitItm<ValInt32>(taxForm, EFrm_CHL_FEK.BetrieblEk    , ECellFmts.A1yCHF_0rr, null, null);
        RUN.InitItm<ValInt32>(taxForm, EFrm_CHL_FEK.BetrieblEkFz  , ECellFmts.A1yCHF_0rr, null, null);
        RUN.InitItm<ValInt32>(taxForm, EFrm_CHL_FEK.PrivatEk      , ECellFmts.A1yCHF_0rr, null, null);
        RUN.InitItm<ValInt32>(taxForm, EFrm_CHL_FEK.PrivatEkTb    , ECellFmts.A1yCHF_0rr, null, null);
        RUN.InitItm<ValInt32>(taxForm, EFrm_CHL_FEK.PrivatVv      , ECellFmts.A1yCHF_0rr, null, null);
        RUN.InitItm<ValInt32>(taxForm, EFrm_CHL_FEK.ShareKap      , ECellFmts.A1yCHF_0rr, null, null);
        RUN.InitItm<ValDblK1>(taxForm, EFrm_CHL_FEK.PrivatEkRf    , ECellFmts.A1yCHF_0rr, null, null);
        RUN.InitItm<ValDblK1>(taxForm, EFrm_CHL_FEK.BetrieblSk    , ECellFmts.A1yCHF_0rr, null, null);
        RUN.InitItm<ValInt32>(taxForm, EFrm_CHL_FEK.BetrieblVv    , ECellFmts.A1yCHF_0rr, null, null);
        RUN.InitItm<ValInt32>(taxForm, EFrm_CHL_FEK.PrivatEkFz    , ECellFmts.A1yCHF_0rr, null, null);
        RUN.InitItm<string  >(taxForm, EFrm_CHL_FEK.ValPrxEk      , ECellFmts.A1yCHF_0rr, null, null);
        RUN.InitItm<string  >(taxForm, EFrm_CHL_FEK.ValPrxRf      , ECellFmts.A1yCHF_0rr, null, null);
        // Only these two sums receive the "Detail: Verdecktes EK" text.
        RUN.InitItm<ValInt32>(taxForm, EFrm_CHL_FEK.SumHiddenEk   , ECellFmts.A1yCHF_0rr, null, "Detail: Verdecktes EK");
        RUN.InitItm<ValInt32>(taxForm, EFrm_CHL_FEK.SumHiddenRf   , ECellFmts.A1yCHF_0rr, null, "Detail: Verdecktes EK");

        m_tblView = TBL = taxData.Tbl.InitData(TB3, 1, typeof(ECol_CHL_FEK), ETblDepth.Single).Default;
        // The table view is created for 17 rows over the LabItem to HiddTot columns, and
        // BlockMoveLines is set on the result.
        TBL.InitView<TCalc_ZHL_FEK>(taxForm, 17, null, 0,
          ECol_CHL_FEK.LabItem, ECol_CHL_FEK.HiddTot
        ).BlockMoveLines = true;
      }
    }
    public override void Init()
    {
      var taxData = TaxData;
      var taxYear = TaxData.TaxYear;
      var taxForm = TaxForm;

      {
        var frmCalc = m_frmView;
        var datBse = taxData.Frm[EDatZHL.AKP_Bilanz].Default;
        var datBsk = taxData.Frm[EDatZHL.AKP_Kopfzeilen].Default;
        var vEk    = frmCalc.Itm[EFrm_CHL_FEK.BetrieblVv ];
        var vPrivV = frmCalc.Itm[EFrm_CHL_FEK.PrivatVv];
        var eEk    = frmCalc.Itm[EFrm_CHL_FEK.BetrieblEk ];
        var eFz    = frmCalc.Itm[EFrm_CHL_FEK.BetrieblEkFz];
        var pEk    = frmCalc.Itm[EFrm_CHL_FEK.PrivatEk ];
        var pTb    = frmCalc.Itm[EFrm_CHL_FEK.PrivatEkTb];
        var pRf    = frmCalc.Itm[EFrm_CHL_FEK.PrivatEkRf];
        var pFz    = frmCalc.Itm[EFrm_CHL_FEK.PrivatEkFz];
        var pAnt   = frmCalc.Itm[EFrm_CHL_FEK.ShareKap  ];
        var eSm    = frmCalc.Itm[EFrm_CHL_FEK.BetrieblSk];
        var vHidd  = frmCalc.Itm[EFrm_CHL_FEK.SumHiddenEk];
        var rHidd  = frmCalc.Itm[EFrm_CHL_FEK.SumHiddenRf];
        var pAA    = datBse.Itm[EFrm_ZHL_HSE.AA_Amortissement];
        var aRZ    = datBsk.Itm[EFrm_ZHL_HSK.RZ_Details];

        var cTot = m_tblView.Tot[ECol_CHL_FEK.HiddTot];

        // BetrieblEk is fed from the table's HiddTot total column.
        eEk.CCol.AddRefSum(true, cTot);

        // PrivatEk is built by adding BetrieblEkFz and subtracting BetrieblEk.
        pEk.CCol.AddTotSum(eFz.CCol);
        pEk.CCol.SubTotSum(eEk.CCol);

        pTb.CCol.SetCndVal (false, pEk.CCol, ETaxValCheck.Sm02r, 0, pEk.CCol);
        pAnt.CCol.SetCalcFunc(false, CalcOrdForeign).UseCells(pTb.CCol, vPrivV.CCol);

        pRf.CCol.SetDivVal(false, vEk.CCol, vPrivV.CCol, 100.0M);
        // With the 0.01 factor, a share expressed in percent scales the product down. For example,
        // 1000 and 5 would give 50.
        pFz.CCol.SetMltVal(true, pAnt.CCol, eSm.CCol, 0.01M);

        // The hidden-capital and hidden-interest sums are computed by the two callbacks below, and
        // they carry reference info that points to the Kopfzeilen RZ_Details cell and the Bilanz
        // AA_Amortissement cell.
        vHidd.CCol.SetCalcFunc(true, CalcHiddenCapital).UseCells(pTb.CCol, vPrivV.CCol, pAnt.CCol);
        rHidd.CCol.SetCalcFunc(true, CalcHiddenInterest).UseCells(pTb.CCol, vEk.CCol, pFz.CCol);
        vHidd.CCol.SetRefInfo(aRZ.SCol, aRZ.FCol);
        rHidd.CCol.SetRefInfo(pAA.SCol, pAA.FCol);
      }
    }

    public override void InitFocus()
    {
      SetInitCell(m_tblView.Row[0].Col[ECol_CHL_FEK.LabItem]);
    }
    public override void RunClear()
    {
      FrmClear(m_frmView, m_tblView);
    }
    /// <summary>
    /// CanClear depends on HasData, which is kept current only by EvalData.
    /// </summary>
    public override bool CanClear => HasData;
    public override void EvalData()
    {
      var hasData = m_frmView.HasData;
      // The form holds data if either the form part or the table calculation has any.
      hasData = hasData || m_tblView.Calc.HasData;
      HasData = hasData;
    }

    /// <summary>
    /// The callback gives the excess of calcCells[2] over calcCells[1] when both are positive, and
    /// the whole of calcCells[2] when calcCells[1] is zero. For example, 300 and 500 give 200, 0
    /// and 500 give 500, and 600 and 500 give 0, as does any negative first value.
    /// </summary>
    public ValInt32 CalcOrdForeign(ValInt32 curValue, object[] calcParams, ITaxCell[] calcCells)
    {
      var calcValue = ValInt32.Zero;
      int totAmt = calcCells[1].Int32Val;
      int dstAmt = calcCells[2].Int32Val;
      if (totAmt > 0 && dstAmt > 0 && dstAmt > totAmt) calcValue = (ValInt32)(dstAmt - totAmt);
      else if (totAmt == 0) calcValue = (ValInt32)dstAmt;
      return calcValue;
    }

    /// <summary>
    /// When both amounts are positive the result is the smaller one, for example 800 and 500 give
    /// 500. Otherwise the result is zero.
    /// </summary>
    public ValInt32 CalcHiddenCapital(ValInt32 curValue, object[] calcParams, ITaxCell[] calcCells)
    {
      var calcValue = ValInt32.Zero;
      int totAmt = calcCells[1].Int32Val;
      int domAmt = calcCells[2].Int32Val;
      int frnAmt = calcCells[3].Int32Val;
      if (totAmt > 0 && domAmt > 0)
      {
        calcValue = (ValInt32)(System.Math.Min(totAmt, domAmt)); ;
      }
      return calcValue;
    }
    /// <summary>
    /// The result is calcCells[2] minus calcCells[3], but only when calcCells[2] is positive. It
    /// can be negative: 400 and 150 give 250, while 400 and 500 give -100.
    /// </summary>
    public ValInt32 CalcHiddenInterest(ValInt32 curValue, object[] calcParams, ITaxCell[] calcCells)
    {
      var calcValue = ValInt32.Zero;
      int domAmt = calcCells[1].Int32Val;
      int hidCap = calcCells[2].Int32Val;
      int pAllow = calcCells[3].Int32Val;
      if (hidCap > 0)
      {
        calcValue = (ValInt32)(hidCap - pAllow);
      }
      return calcValue;
    }
  }
}
