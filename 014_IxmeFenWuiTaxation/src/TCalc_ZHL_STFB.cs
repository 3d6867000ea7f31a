/*
 * Defines column metadata for a table calculation over TLine_CHL_STFB rows. A static constructor
 * builds one map from column number to TblMeta, giving each column a value type and, for most
 * columns, the cell format RA_DataZeroInit. Each instance then hands that shared map to InitMeta
 * together with the Ledig column. Because C# runs a static constructor once, before the first
 * instance is created, every instance works with the same map.
 */
using IxmeFen.List;
using IxmeFen.WpfTax;
using IxmeFen.TaxDefines;
using IxmeFen.Value;

namespace IxmeFen.WuiTaxation
{
public class TCalc_ZHL_STFB: TblCalc<TLine_CHL_STFB>
{
  /// <summary>
  /// Shared by all instances and reachable from the rest of the assembly; the static constructor
  /// fills it once.
  /// </summary>
  static internal DictIntOf<TblMeta> s_DictColMeta;
  static TCalc_ZHL_STFB()
  {
    s_DictColMeta = new DictIntOf<TblMeta>();
    // The first three columns hold strings, and all later columns hold Val types.
    s_DictColMeta.MapValue((int)ECol_ZHL_STFB.Kanton, new TblMeta(typeof(string), ECellFmts.RA_DataZeroInit));
    s_DictColMeta.MapValue((int)ECol_ZHL_STFB.PLZOrt, new TblMeta(typeof(string), ECellFmts.RA_DataZeroInit));
    s_DictColMeta.MapValue((int)ECol_ZHL_STFB.BFSGemeinde, new TblMeta(typeof(string), ECellFmts.RA_DataZeroInit));
    // WStFuss is the only ValInt16 column; entries without a second argument use TblMeta's default
    // format.
    s_DictColMeta.MapValue((int)ECol_ZHL_STFB.WStFuss, new TblMeta(typeof(ValInt16)));
    s_DictColMeta.MapValue((int)ECol_ZHL_STFB.Steuerfuss, new TblMeta(typeof(ValInt32)));
    // Bezug and KSteuer, like AbzColabFreude further down, are stored under the negated column
    // number rather than the column number itself.
    s_DictColMeta.MapValue(-(int)ECol_ZHL_STFB.Bezug, new TblMeta(typeof(ValInt32)));
    s_DictColMeta.MapValue(-(int)ECol_ZHL_STFB.KSteuer, new TblMeta(typeof(ValInt32)));
    // Skala, Ertrag, MinVorsorge, VermSumme, AbzColabLeute and AbzColabZins use ValDblC01, and
    // every other numeric column uses ValInt32.
    s_DictColMeta.MapValue((int)ECol_ZHL_STFB.Skala, new TblMeta(typeof(ValDblC01)));
    s_DictColMeta.MapValue((int)ECol_ZHL_STFB.Kapital, new TblMeta(typeof(ValInt32)));
    s_DictColMeta.MapValue((int)ECol_ZHL_STFB.HSteuer, new TblMeta(typeof(ValInt32)));
    s_DictColMeta.MapValue((int)ECol_ZHL_STFB.Ledig, new TblMeta(typeof(ValInt32), ECellFmts.RA_DataZeroInit));
    s_DictColMeta.MapValue((int)ECol_ZHL_STFB.Verheiratet, new TblMeta(typeof(ValInt32), ECellFmts.RA_DataZeroInit));
    s_DictColMeta.MapValue((int)ECol_ZHL_STFB.Geschieden, new TblMeta(typeof(ValInt32), ECellFmts.RA_DataZeroInit));
    s_DictColMeta.MapValue((int)ECol_ZHL_STFB.Verwitwet, new TblMeta(typeof(ValInt32), ECellFmts.RA_DataZeroInit));
    s_DictColMeta.MapValue((int)ECol_ZHL_STFB.Partner, new TblMeta(typeof(ValInt32), ECellFmts.RA_DataZeroInit));
    s_DictColMeta.MapValue((int)ECol_ZHL_STFB.Freude, new TblMeta(typeof(ValInt32), ECellFmts.RA_DataZeroInit));
    s_DictColMeta.MapValue((int)ECol_ZHL_STFB.Ertrag, new TblMeta(typeof(ValDblC01), ECellFmts.RA_DataZeroInit));
    s_DictColMeta.MapValue((int)ECol_ZHL_STFB.Vermoegen, new TblMeta(typeof(ValInt32), ECellFmts.RA_DataZeroInit));
    s_DictColMeta.MapValue((int)ECol_ZHL_STFB.AbzFamilie, new TblMeta(typeof(ValInt32), ECellFmts.RA_DataZeroInit));
    s_DictColMeta.MapValue((int)ECol_ZHL_STFB.AbzColab, new TblMeta(typeof(ValInt32), ECellFmts.RA_DataZeroInit));
    s_DictColMeta.MapValue((int)ECol_ZHL_STFB.VermZins, new TblMeta(typeof(ValInt32), ECellFmts.RA_DataZeroInit));
    s_DictColMeta.MapValue((int)ECol_ZHL_STFB.FaktorAntil, new TblMeta(typeof(ValInt32), ECellFmts.RA_DataZeroInit));
    s_DictColMeta.MapValue((int)ECol_ZHL_STFB.FaktorIndik, new TblMeta(typeof(ValInt32), ECellFmts.RA_DataZeroInit));
    s_DictColMeta.MapValue((int)ECol_ZHL_STFB.FaktorZZFam, new TblMeta(typeof(ValInt32), ECellFmts.RA_DataZeroInit));
    s_DictColMeta.MapValue((int)ECol_ZHL_STFB.FaktorZZKan, new TblMeta(typeof(ValInt32), ECellFmts.RA_DataZeroInit));
    s_DictColMeta.MapValue((int)ECol_ZHL_STFB.FaktorZZKirch, new TblMeta(typeof(ValInt32), ECellFmts.RA_DataZeroInit));
    s_DictColMeta.MapValue((int)ECol_ZHL_STFB.FaktorZVMTot, new TblMeta(typeof(ValInt32), ECellFmts.RA_DataZeroInit));
    s_DictColMeta.MapValue((int)ECol_ZHL_STFB.FaktorZVMKan, new TblMeta(typeof(ValInt32), ECellFmts.RA_DataZeroInit));
    s_DictColMeta.MapValue((int)ECol_ZHL_STFB.FaktorZ226, new TblMeta(typeof(ValInt32), ECellFmts.RA_DataZeroInit));
    s_DictColMeta.MapValue((int)ECol_ZHL_STFB.FaktorZ227, new TblMeta(typeof(ValInt32), ECellFmts.RA_DataZeroInit));
    s_DictColMeta.MapValue((int)ECol_ZHL_STFB.FaktorZ22X, new TblMeta(typeof(ValInt32), ECellFmts.RA_DataZeroInit));
    s_DictColMeta.MapValue((int)ECol_ZHL_STFB.MinVorsorge, new TblMeta(typeof(ValDblC01), ECellFmts.RA_DataZeroInit));
    s_DictColMeta.MapValue((int)ECol_ZHL_STFB.AbzColabGesaetze, new TblMeta(typeof(ValInt32), ECellFmts.RA_DataZeroInit));
    s_DictColMeta.MapValue((int)ECol_ZHL_STFB.VermSumme, new TblMeta(typeof(ValDblC01)));
    s_DictColMeta.MapValue((int)ECol_ZHL_STFB.AbzColabLeute, new TblMeta(typeof(ValDblC01)));
    s_DictColMeta.MapValue(-(int)ECol_ZHL_STFB.AbzColabFreude, new TblMeta(typeof(ValInt32)));
    s_DictColMeta.MapValue((int)ECol_ZHL_STFB.AbzColabKinder, new TblMeta(typeof(ValInt32)));
    s_DictColMeta.MapValue((int)ECol_ZHL_STFB.AbzColabZins, new TblMeta(typeof(ValDblC01)));
  }

  public TCalc_ZHL_STFB(): base()
  {
    // Runs after base() and passes the shared map along with ECol_ZHL_STFB.Ledig.
    InitMeta(s_DictColMeta, ECol_ZHL_STFB.Ledig);
  }
} // class
} // namespace
