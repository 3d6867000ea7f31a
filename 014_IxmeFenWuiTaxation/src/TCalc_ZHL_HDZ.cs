/*
 * Builds a column map for a table of TLine_CHL_HDZ rows and hands it to the TblCalc base each time
 * an instance is made. The static constructor fills s_DictColMeta once. Its keys are ECol_CHL_HDZ
 * values cast to int, and each entry gives the column's value type and cell formats. The instance
 * constructor needs the map to be complete, and C# ensures this because a static constructor runs
 * before the first instance is made or a static member is read.
 */
using IxmeFen.List;
using IxmeFen.WpfTax;
using IxmeFen.Value;
using IxmeFen.TaxDefines;

namespace IxmeFen.WuiTaxation {

  public class TCalc_ZHL_HDZ : TblCalc<TLine_CHL_HDZ> {
    /// <summary>
    /// Every instance shares this field, and other code in the assembly can read it. Reading it
    /// from elsewhere still runs the static constructor first, so callers never see it empty.
    /// </summary>
    internal static DictIntOf<TblMeta> s_DictColMeta;
    static TCalc_ZHL_HDZ () {
      s_DictColMeta = new DictIntOf<TblMeta>();
      // Each column's key is its enum value cast to int. Each is described as a ValInt32 cell with
      // the WCells format and 0 as the third argument, and every entry in this map uses that same
      // triple.
      s_DictColMeta.MapValue((int)ECol_CHL_HDZ.P1, new TblMeta(typeof(ValInt32), ECellFmts.WCells, 0));
      s_DictColMeta.MapValue((int)ECol_CHL_HDZ.P2, new TblMeta(typeof(ValInt32), ECellFmts.WCells, 0));
      s_DictColMeta.MapValue((int)ECol_CHL_HDZ.P3, new TblMeta(typeof(ValInt32), ECellFmts.WCells, 0));
      s_DictColMeta.MapValue((int)ECol_CHL_HDZ.P4, new TblMeta(typeof(ValInt32), ECellFmts.WCells, 0));
      s_DictColMeta.MapValue((int)ECol_CHL_HDZ.P5, new TblMeta(typeof(ValInt32), ECellFmts.WCells, 0));
      s_DictColMeta.MapValue((int)ECol_CHL_HDZ.P6, new TblMeta(typeof(ValInt32), ECellFmts.WCells, 0));
      s_DictColMeta.MapValue((int)ECol_CHL_HDZ.P7, new TblMeta(typeof(ValInt32), ECellFmts.WCells, 0));
      s_DictColMeta.MapValue((int)ECol_CHL_HDZ.P8, new TblMeta(typeof(ValInt32), ECellFmts.WCells, 0));
      s_DictColMeta.MapValue((int)ECol_CHL_HDZ.P9, new TblMeta(typeof(ValInt32), ECellFmts.WCells, 0));
      s_DictColMeta.MapValue((int)ECol_CHL_HDZ.P10, new TblMeta(typeof(ValInt32), ECellFmts.WCells, 0));
      s_DictColMeta.MapValue((int)ECol_CHL_HDZ.P11, new TblMeta(typeof(ValInt32), ECellFmts.WCells, 0));
      s_DictColMeta.MapValue((int)ECol_CHL_HDZ.P12, new TblMeta(typeof(ValInt32), ECellFmts.WCells, 0));
      s_DictColMeta.MapValue((int)ECol_CHL_HDZ.P13, new TblMeta(typeof(ValInt32), ECellFmts.WCells, 0));
      s_DictColMeta.MapValue((int)ECol_CHL_HDZ.P16, new TblMeta(typeof(ValInt32), ECellFmts.WCells, 0));
      s_DictColMeta.MapValue((int)ECol_CHL_HDZ.P17, new TblMeta(typeof(ValInt32), ECellFmts.WCells, 0));
      s_DictColMeta.MapValue((int)ECol_CHL_HDZ.P18, new TblMeta(typeof(ValInt32), ECellFmts.WCells, 0));
      s_DictColMeta.MapValue((int)ECol_CHL_HDZ.P19, new TblMeta(typeof(ValInt32), ECellFmts.WCells, 0));
      s_DictColMeta.MapValue((int)ECol_CHL_HDZ.P20, new TblMeta(typeof(ValInt32), ECellFmts.WCells, 0));
      s_DictColMeta.MapValue((int)ECol_CHL_HDZ.P21, new TblMeta(typeof(ValInt32), ECellFmts.WCells, 0));
      s_DictColMeta.MapValue((int)ECol_CHL_HDZ.P22, new TblMeta(typeof(ValInt32), ECellFmts.WCells, 0));
      s_DictColMeta.MapValue((int)ECol_CHL_HDZ.P23, new TblMeta(typeof(ValInt32), ECellFmts.WCells, 0));
      // The named Za columns get the same ValInt32 description as the numbered P columns, so the
      // map treats every mapped column in the row alike.
      s_DictColMeta.MapValue((int)ECol_CHL_HDZ.ZaStarSebe, new TblMeta(typeof(ValInt32), ECellFmts.WCells, 0));
      s_DictColMeta.MapValue((int)ECol_CHL_HDZ.ZaDeca, new TblMeta(typeof(ValInt32), ECellFmts.WCells, 0));
      s_DictColMeta.MapValue((int)ECol_CHL_HDZ.ZaManzela, new TblMeta(typeof(ValInt32), ECellFmts.WCells, 0));
      s_DictColMeta.MapValue((int)ECol_CHL_HDZ.ZaNeslobodnuMat, new TblMeta(typeof(ValInt32), ECellFmts.WCells, 0));
      s_DictColMeta.MapValue((int)ECol_CHL_HDZ.ZaPredvoj, new TblMeta(typeof(ValInt32), ECellFmts.WCells, 0));
      s_DictColMeta.MapValue((int)ECol_CHL_HDZ.ZaPretrhBrano, new TblMeta(typeof(ValInt32), ECellFmts.WCells, 0));
      s_DictColMeta.MapValue((int)ECol_CHL_HDZ.ZaSamohoZivitela, new TblMeta(typeof(ValInt32), ECellFmts.WCells, 0));
      s_DictColMeta.MapValue((int)ECol_CHL_HDZ.ZaZakladni, new TblMeta(typeof(ValInt32), ECellFmts.WCells, 0));
    }
    public TCalc_ZHL_HDZ () {
      // Passes the shared map, P1 as the starting column and null as the last argument to the
      // inherited InitMeta. Every instance passes the same map object, and this constructor makes
      // no copy of it.
      InitMeta (s_DictColMeta, ECol_CHL_HDZ.P1, null);
    }

  }//class
}//ns
