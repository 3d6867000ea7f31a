/*
 * Registers five column types for a TblLine table: a string, a ValDblK1, two ValDblC01 and a
 * ValDateOnly cell, all with the WCells format. The map is built once in the static constructor
 * and passed to InitMeta with Ucel as the first column.
 */
using IxmeFen.List;
using IxmeFen.WpfTax;
using IxmeFen.Value;
using IxmeFen.TaxDefines;

namespace IxmeFen.WuiTaxation {

  public class TCalc_ZHL_R25 : TblCalc<TblLine> {
    internal static DictIntOf<TblMeta> s_DictColMeta;
    static TCalc_ZHL_R25 () {
      s_DictColMeta = new DictIntOf<TblMeta>();
      s_DictColMeta.MapValue((int)ECol_CHL_R25.Ucel, new TblMeta(typeof(string), ECellFmts.WCells, 0));
      s_DictColMeta.MapValue((int)ECol_CHL_R25.Podil, new TblMeta(typeof(ValDblK1), ECellFmts.WCells, 0));
      s_DictColMeta.MapValue((int)ECol_CHL_R25.Cena, new TblMeta(typeof(ValDblC01), ECellFmts.WCells, 0));
      // Datum is the only date-typed column in this map.
      s_DictColMeta.MapValue((int)ECol_CHL_R25.Datum, new TblMeta(typeof(ValDateOnly), ECellFmts.WCells, 0));
      s_DictColMeta.MapValue((int)ECol_CHL_R25.Naklady, new TblMeta(typeof(ValDblC01), ECellFmts.WCells, 0));
    }
    public TCalc_ZHL_R25 () {
      InitMeta (s_DictColMeta, ECol_CHL_R25.Ucel, null);
    }

  }//class
}//ns
