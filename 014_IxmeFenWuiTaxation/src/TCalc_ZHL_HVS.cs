/*
 * Defines a four-column table over TLine_ZHL_HVS rows: one string column followed by three
 * ValInt32 columns. The static constructor maps them once, and each instance passes the map to the
 * inherited InitMeta with Odpocet as the starting column.
 */
using IxmeFen.List;
using IxmeFen.WpfTax;
using IxmeFen.Value;
using IxmeFen.TaxDefines;

namespace IxmeFen.WuiTaxation {

  public class TCalc_ZHL_HVS : TblCalc<TLine_ZHL_HVS> {
    internal static DictIntOf<TblMeta> s_DictColMeta;
    static TCalc_ZHL_HVS () {
      s_DictColMeta = new DictIntOf<TblMeta>();
      s_DictColMeta.MapValue((int)ECol_ZHL_HVS.Odpocet, new TblMeta(typeof(string), ECellFmts.WCells, 0));
      s_DictColMeta.MapValue((int)ECol_ZHL_HVS.Ucel, new TblMeta(typeof(ValInt32), ECellFmts.WCells, 0));
      s_DictColMeta.MapValue((int)ECol_ZHL_HVS.Vydaj, new TblMeta(typeof(ValInt32), ECellFmts.WCells, 0));
      s_DictColMeta.MapValue((int)ECol_ZHL_HVS.Rok, new TblMeta(typeof(ValInt32), ECellFmts.WCells, 0));
    }
    public TCalc_ZHL_HVS () {
      InitMeta (s_DictColMeta, ECol_ZHL_HVS.Odpocet, null);
    }
  }//class
}//ns
