/*
 * Maps the six columns of a plain TblLine table into a shared static dictionary once: four string
 * cells, then two ValInt32 cells. Each construction hands the map to the inherited InitMeta with
 * Druh as the starting column.
 */
using IxmeFen.List;
using IxmeFen.WpfTax;
using IxmeFen.Value;
using IxmeFen.TaxDefines;

namespace IxmeFen.WuiTaxation {

  public class TCalc_ZHL_IKE : TblCalc<TblLine> {
    internal static DictIntOf<TblMeta> s_DictColMeta;
    static TCalc_ZHL_IKE () {
      s_DictColMeta = new DictIntOf<TblMeta>();
      s_DictColMeta.MapValue((int)ECol_CHL_IKE.Druh, new TblMeta(typeof(string), ECellFmts.WCells, 0));
      s_DictColMeta.MapValue((int)ECol_CHL_IKE.Popis, new TblMeta(typeof(string), ECellFmts.WCells, 0));
      s_DictColMeta.MapValue((int)ECol_CHL_IKE.Adr, new TblMeta(typeof(string), ECellFmts.WCells, 0));
      s_DictColMeta.MapValue((int)ECol_CHL_IKE.DatPo, new TblMeta(typeof(string), ECellFmts.WCells, 0));
      s_DictColMeta.MapValue((int)ECol_CHL_IKE.Hbv, new TblMeta(typeof(ValInt32), ECellFmts.WCells, 0));
      s_DictColMeta.MapValue((int)ECol_CHL_IKE.Vhu, new TblMeta(typeof(ValInt32), ECellFmts.WCells, 0));
    }
    public TCalc_ZHL_IKE () {
      // Every instance uses the same static map built above.
      InitMeta (s_DictColMeta, ECol_CHL_IKE.Druh, null);
    }
  }//class
}//ns
