/*
 * Presents one row of the STFB staff table as a virtual form. The constructor binds the instance
 * to table row formIndex − 1, and the properties, the tree label and the data check all read that
 * row. Init fetches the SIN form view, the STFB and STFN tables, and a zero-valued cell. The
 * table-resolve methods map template names to tables and map STFN lookups back to the STFB row's
 * data index. CalcPrcNexus is a calculation callback that derives a percentage and two hour sums
 * and writes them into the STFB row's own cells.
 */
using System;
using System.ComponentModel;
using IxmeFen.Value;
using IxmeFen.TaxDefines;
using IxmeFen.WpfTax;

namespace IxmeFen.WuiTaxation {
  public class VM_ZHL_STFN : TaxFrmItem {

    #region *** Properties ***

    FrmView m_frmView;

    TblData m_tblDataB, m_tblDataN;

    public TLine_CHL_STFB TblDatLine => m_tblDataB.Default.Row[TableRow] as TLine_CHL_STFB;

    /// <summary>
    /// Evaluates to -1 when no STFB line exists at TableRow.
    /// </summary>
    public int TblDatRow => TblDatLine?.TblRow ?? -1;

    /// <summary>
    /// False when the line is missing, because a null lifted value compares unequal to FormYear.
    /// </summary>
    public bool IsEntryYear => (TblDatLine?.CellDteEntry.Int32Val == FormYear);

    ITaxCell m_prcNexus;

    #endregion

    #region *** Methods ***

    public VM_ZHL_STFN(EFrmZHL taxForm, int formIndex) : base(ETaxFrmDisplay.PeriodView, taxForm, EFrmZHL.SteSTFN) {
      TableRow = formIndex - 1;
      IsFormVirtual = true;
    }

    public override void TreeLabel() {
      // FormTitle drops the first two characters, the "≈ " prefix, so it reads "STAF Box n".
      DisplayName = "≈ STAF Box " + TblDatLine?.LineNumber; FormTitle = DisplayName[2..];
    }

    public override void Setup() { }

    public override void Init() {
      TaxData TData = TaxData; int TYear = TaxData.TaxYear;
      object TForm = TaxForm;
      // Local rows...
      m_frmView = TData.Frm[EDatZHL.SIN].Default;
      m_tblDataB = TData.Tbl[ETblZHL.STFB];
      m_tblDataN = TData.Tbl[ETblZHL.STFN];
      TblView EViewN = m_tblDataN.View[TableRow];
      // Local columns...
      var EColStaff = EViewN.Tot[ECol_ZHL_STFN.Staff];
      var EColStaffHos = EViewN.Tot[ECol_ZHL_STFN.HrsHsp];
      var EColStaffHospAdj = EViewN.Tot[ECol_ZHL_STFN.HrsAdj];
      // Scalar values...
      m_prcNexus = new TaxCell<ValDblC01>(TaxData, true);
      m_prcNexus.InitValue(ValDblC01.Zero, true);
    }

    public override void InitFocus() { SetInitCell(null); }

    public override void RunClear() { FrmClear(); }

    public override bool CanClear => false;

    #endregion

    #region *** Methods - Tables ***

    /// <summary>
    /// Unknown names map to ETblZHL.Null instead of throwing.
    /// </summary>
    public override object ResolveTblData(string tblData) {
      switch (tblData) {
        case "TblSTAFB@":
          return ETblZHL.STFB;
        case "TblSTAFN@":
          return ETblZHL.STFN;
        default:
          return ETblZHL.Null;
      }
    }

    /// <summary>
    /// Returns -1 for anything that is not an ETblZHL. For STFN it returns the data row of the STFB
    /// line this form is bound to, and any other table value throws NotSupportedException.
    /// </summary>
    public override int ResolveTblView(object tblData) {
      int thisRow = -1;
      if (tblData is ETblZHL) {
        ETblZHL tblTax = (ETblZHL)tblData;
        thisRow = tblTax switch
        {
          ETblZHL.STFN =>
            m_tblDataB.Row[TableRow].DatRow,
          _ =>
            throw new NotSupportedException(),
        };
      }
      return thisRow;
    }

    #endregion

    #region *** Events ***

    public override void EvalData() {
      bool thisHasData = TblDatLine?.HasData ?? false;
      // The STFN view is indexed by the STFB line's TblRow, not by TableRow.
      thisHasData = thisHasData || m_tblDataN.View[TblDatRow].Calc.GetHasTotal(0);
      //
      RaisePropChanged("IsEntryYear");
      HasData = thisHasData;
    }

    #endregion

    #region *** Methods - Calculations ***

    /// <summary>
    /// Always returns zero. Its results reach the form only through the three STFB cells it writes,
    /// and only when the row is active.
    /// </summary>
    public ValDblC01 CalcPrcNexus(ValDblC01 curValue, object[] calcParams, ITaxCell[] calcCells) {
      ValDblC01 calcValue = ValDblC01.Zero;
      // Parameters...
      int tblRow = (int)calcParams[0]; TblView EViewB = (TblView)calcParams[1]; decimal hrsMax = (decimal)calcParams[2];
      ITblLine tblLine = EViewB.Row[tblRow];
      //
      if (tblLine.IsActive) {
        // Calc cells...
        ITaxCell eCol08 = tblLine.Col[ECol_ZHL_STFB.PrcNex];
        ITaxCell eCol09 = tblLine.Col[ECol_ZHL_STFB.HrsBns]; ITaxCell eCol10 = tblLine.Col[ECol_ZHL_STFB.HrsOth];
        int hrsBnsSum = calcCells[1].Int32Val, hspHrsBnsSum = calcCells[2].Int32Val, hspHrsOthSum = calcCells[3].Int32Val;
        int hspHrsSum = hrsBnsSum + hspHrsBnsSum + hspHrsOthSum;
        decimal hrsBns = 0;
        // The share is hrsBnsSum × hrsMax × 100 / total, clamped to 0..100. For example, 300, 100
        // and 100 hours with hrsMax 1 give 300 × 100 / 500 = 60. With no positive total but
        // positive own hours the share is 100; otherwise it stays 0.
        if (hrsBnsSum > 0 && hspHrsSum > 0) {
          hrsBns = (decimal)hrsBnsSum * hrsMax * 100 / hspHrsSum;
          hrsBns = Math.Max(hrsBns, 0); hrsBns = Math.Min(hrsBns, 100);
        } else {
          if (hrsBnsSum > 0) {
            hrsBns = 100;
          }
        }
        // Save together...
        if (!eCol08.DoubleVal.IsSame((double)hrsBns)) {
          eCol08.SetObjVal((double)hrsBns);
        }
        if (eCol09.Int32Val != hrsBnsSum) {
          eCol09.SetObjVal(hrsBnsSum);
        }
        if (eCol10.Int32Val != hspHrsOthSum) {
          eCol10.SetObjVal(hspHrsOthSum);
        }
      }
      //
      return calcValue;
    }

    #endregion
  }
}
