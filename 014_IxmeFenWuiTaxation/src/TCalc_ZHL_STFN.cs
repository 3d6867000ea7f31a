/*
 * Supplies column metadata for the table calculation over TLine_CHL_STFN rows. All six columns are
 * ValInt32 with RA_DataZeroInit, filled once into a shared map that each instance passes to
 * InitMeta with the IncFamilie column.
 */
using IxmeFen.List;
using IxmeFen.WpfTax;
using IxmeFen.Value;
using IxmeFen.Defines;
using IxmeFen.TaxDefines;

namespace IxmeFen.WuiTaxation
{
public class TCalc_ZHL_STFN: TblCalc<TLine_CHL_STFN>
{
  /// <summary>
  /// Filled once by the static constructor and shared by every instance.
  /// </summary>
  static internal DictIntOf<TblMeta> s_DictColMeta;
  static TCalc_ZHL_STFN()
  {
    s_DictColMeta = new DictIntOf<TblMeta>();
    s_DictColMeta.MapValue((int)ECol_ZHL_STFN.IncFamilie, new TblMeta(typeof(ValInt32), ECellFmts.RA_DataZeroInit));
    s_DictColMeta.MapValue((int)ECol_ZHL_STFN.IncCoLab, new TblMeta(typeof(ValInt32), ECellFmts.RA_DataZeroInit));
    s_DictColMeta.MapValue((int)ECol_ZHL_STFN.IncGesetze, new TblMeta(typeof(ValInt32), ECellFmts.RA_DataZeroInit));
    s_DictColMeta.MapValue((int)ECol_ZHL_STFN.IncFreude, new TblMeta(typeof(ValInt32), ECellFmts.RA_DataZeroInit));
    s_DictColMeta.MapValue((int)ECol_ZHL_STFN.IncArbeit, new TblMeta(typeof(ValInt32), ECellFmts.RA_DataZeroInit));
    s_DictColMeta.MapValue((int)ECol_ZHL_STFN.OffsetRabatt, new TblMeta(typeof(ValInt32), ECellFmts.RA_DataZeroInit));
  }

  public TCalc_ZHL_STFN(): base()
  {
    // IncFamilie is also the first column entered in the map.
    InitMeta(s_DictColMeta, ECol_ZHL_STFN.IncFamilie);
  }
} // class
} // namespace
