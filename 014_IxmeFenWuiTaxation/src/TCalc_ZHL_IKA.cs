/*
 * Sets up column metadata for a table of TLine_CHL_IKA rows, where one text column is followed by
 * a long run of numeric columns. The static constructor fills a shared map from ECol_CHL_IKA
 * values to TblMeta entries once, and each instance constructor passes that map to the inherited
 * InitMeta. The numeric columns are of two kinds, ValInt32 and ValDblC01, so a new column must be
 * given the value type its cells are meant to hold.
 */
using IxmeFen.List;
using IxmeFen.WpfTax;
using IxmeFen.Value;
using IxmeFen.TaxDefines;

namespace IxmeFen.WuiTaxation {

  public class TCalc_ZHL_IKA : TblCalc<TLine_CHL_IKA> {
    /// <summary>
    /// Only the static constructor fills this map; no instance code here writes to it.
    /// </summary>
    internal static DictIntOf<TblMeta> s_DictColMeta;
    static TCalc_ZHL_IKA () {
      s_DictColMeta = new DictIntOf<TblMeta>();
      // Popis is the only string column in this map, and it is also the column passed to InitMeta.
      s_DictColMeta.MapValue((int)ECol_CHL_IKA.Popis, new TblMeta(typeof(string), ECellFmts.WCells, 0));
      s_DictColMeta.MapValue((int)ECol_CHL_IKA.Kc, new TblMeta(typeof(ValInt32), ECellFmts.WCells, 0));
      s_DictColMeta.MapValue((int)ECol_CHL_IKA.Mznm, new TblMeta(typeof(ValInt32), ECellFmts.WCells, 0));
      s_DictColMeta.MapValue((int)ECol_CHL_IKA.Szs, new TblMeta(typeof(ValInt32), ECellFmts.WCells, 0));
      s_DictColMeta.MapValue((int)ECol_CHL_IKA.Vlastnictvi, new TblMeta(typeof(ValInt32), ECellFmts.WCells, 0));
      s_DictColMeta.MapValue((int)ECol_CHL_IKA.Nove, new TblMeta(typeof(ValInt32), ECellFmts.WCells, 0));
      s_DictColMeta.MapValue((int)ECol_CHL_IKA.Rez, new TblMeta(typeof(ValInt32), ECellFmts.WCells, 0));
      s_DictColMeta.MapValue((int)ECol_CHL_IKA.Stari, new TblMeta(typeof(ValInt32), ECellFmts.WCells, 0));
      s_DictColMeta.MapValue((int)ECol_CHL_IKA.Nad50, new TblMeta(typeof(ValInt32), ECellFmts.WCells, 0));
      s_DictColMeta.MapValue((int)ECol_CHL_IKA.Odpis, new TblMeta(typeof(ValInt32), ECellFmts.WCells, 0));
      // Pop, Snhu, Asd, Kos and Cu7 are declared as ValDblC01 instead of ValInt32; every other
      // numeric column in this map is ValInt32.
      s_DictColMeta.MapValue((int)ECol_CHL_IKA.Pop, new TblMeta(typeof(ValDblC01), ECellFmts.WCells, 0));
      s_DictColMeta.MapValue((int)ECol_CHL_IKA.Pm, new TblMeta(typeof(ValInt32), ECellFmts.WCells, 0));
      s_DictColMeta.MapValue((int)ECol_CHL_IKA.Nm, new TblMeta(typeof(ValInt32), ECellFmts.WCells, 0));
      s_DictColMeta.MapValue((int)ECol_CHL_IKA.Zm, new TblMeta(typeof(ValInt32), ECellFmts.WCells, 0));
      s_DictColMeta.MapValue((int)ECol_CHL_IKA.Zzm, new TblMeta(typeof(ValInt32), ECellFmts.WCells, 0));
      s_DictColMeta.MapValue((int)ECol_CHL_IKA.Zdm, new TblMeta(typeof(ValInt32), ECellFmts.WCells, 0));
      s_DictColMeta.MapValue((int)ECol_CHL_IKA.Zch, new TblMeta(typeof(ValInt32), ECellFmts.WCells, 0));
      s_DictColMeta.MapValue((int)ECol_CHL_IKA.Zp, new TblMeta(typeof(ValInt32), ECellFmts.WCells, 0));
      s_DictColMeta.MapValue((int)ECol_CHL_IKA.Snhu, new TblMeta(typeof(ValDblC01), ECellFmts.WCells, 0));
      s_DictColMeta.MapValue((int)ECol_CHL_IKA.Nhu, new TblMeta(typeof(ValInt32), ECellFmts.WCells, 0));
      s_DictColMeta.MapValue((int)ECol_CHL_IKA.Asd, new TblMeta(typeof(ValDblC01), ECellFmts.WCells, 0));
      s_DictColMeta.MapValue((int)ECol_CHL_IKA.Mp, new TblMeta(typeof(ValInt32), ECellFmts.WCells, 0));
      s_DictColMeta.MapValue((int)ECol_CHL_IKA.Zu, new TblMeta(typeof(ValInt32), ECellFmts.WCells, 0));
      s_DictColMeta.MapValue((int)ECol_CHL_IKA.Du, new TblMeta(typeof(ValInt32), ECellFmts.WCells, 0));
      s_DictColMeta.MapValue((int)ECol_CHL_IKA.Mop, new TblMeta(typeof(ValInt32), ECellFmts.WCells, 0));
      s_DictColMeta.MapValue((int)ECol_CHL_IKA.Roh, new TblMeta(typeof(ValInt32), ECellFmts.WCells, 0));
      s_DictColMeta.MapValue((int)ECol_CHL_IKA.Kos, new TblMeta(typeof(ValDblC01), ECellFmts.WCells, 0));
      s_DictColMeta.MapValue((int)ECol_CHL_IKA.CistaHru, new TblMeta(typeof(ValInt32), ECellFmts.WCells, 0));
      // Cu7 is the last entry in the map. A column left out of this list has no TblMeta entry at
      // all.
      s_DictColMeta.MapValue((int)ECol_CHL_IKA.Cu7, new TblMeta(typeof(ValDblC01), ECellFmts.WCells, 0));
    }
    public TCalc_ZHL_IKA () {
      InitMeta (s_DictColMeta, ECol_CHL_IKA.Popis, null);
    }
  }//class
}//ns
