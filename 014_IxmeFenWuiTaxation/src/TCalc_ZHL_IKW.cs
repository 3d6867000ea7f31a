using IxmeFen.List;
using IxmeFen.WpfTax;
using IxmeFen.TaxDefines;

namespace IxmeFen.WuiTaxation {

  /// <summary>
  /// Every column here is a string, which is why IxmeFen.Value is not imported in this file.
  /// </summary>
  public class TCalc_ZHL_IKW : TblCalc<TblLine> {
    internal static DictIntOf<TblMeta> s_DictColMeta;
    static TCalc_ZHL_IKW () {
      s_DictColMeta = new DictIntOf<TblMeta>();
      s_DictColMeta.MapValue((int)ECol_CHL_IKW.Popis, new TblMeta(typeof(string), ECellFmts.WCells, 0));
      s_DictColMeta.MapValue((int)ECol_CHL_IKW.Adr, new TblMeta(typeof(string), ECellFmts.WCells, 0));
      // Lp is a string cell, so anything typed is kept as text.
      s_DictColMeta.MapValue((int)ECol_CHL_IKW.Lp, new TblMeta(typeof(string), ECellFmts.WCells, 0));
    }
    public TCalc_ZHL_IKW () {
      // Popis is the column given to InitMeta as the first one.
      InitMeta (s_DictColMeta, ECol_CHL_IKW.Popis, null);
    }
  }//class
}//ns
