/*
 * Supplies column metadata for the table calculation over TLine_CHL_STFC rows. The static
 * constructor fills a shared map once, and each instance passes that map to InitMeta together with
 * the TarifPapi column.
 */
using IxmeFen.List;
using IxmeFen.WpfTax;
using IxmeFen.Defines;
using IxmeFen.TaxDefines;
using IxmeFen.Value;

namespace IxmeFen.WuiTaxation
{
public class TCalc_ZHL_STFC: TblCalc<TLine_CHL_STFC>
{
  static internal DictIntOf<TblMeta> s_DictColMeta;
  static TCalc_ZHL_STFC()
  {
    s_DictColMeta = new DictIntOf<TblMeta>();
    s_DictColMeta.MapValue((int)ECol_ZHL_STFC.Skala, new TblMeta(typeof(ValDblC01), ECellFmts.RA_DataZeroInit));
    // Steuer is the only column formatted with RA_IC2InclPad; every other column here uses
    // RA_DataZeroInit.
    s_DictColMeta.MapValue((int)ECol_ZHL_STFC.Steuer, new TblMeta(typeof(ValInt32), ECellFmts.RA_IC2InclPad));
    s_DictColMeta.MapValue((int)ECol_ZHL_STFC.Abzuege, new TblMeta(typeof(ValInt32), ECellFmts.RA_DataZeroInit));
    s_DictColMeta.MapValue((int)ECol_ZHL_STFC.Einkommen, new TblMeta(typeof(ValInt32), ECellFmts.RA_DataZeroInit));
    s_DictColMeta.MapValue((int)ECol_ZHL_STFC.SkalaMaxPapi, new TblMeta(typeof(ValInt32), ECellFmts.RA_DataZeroInit));
    // OffsetGemeinsam is registered under its negated column number.
    s_DictColMeta.MapValue(-(int)ECol_ZHL_STFC.OffsetGemeinsam, new TblMeta(typeof(ValInt32), ECellFmts.RA_DataZeroInit));
    s_DictColMeta.MapValue((int)ECol_ZHL_STFC.MinMaxPapiPart, new TblMeta(typeof(ValInt32), ECellFmts.RA_DataZeroInit));
    s_DictColMeta.MapValue((int)ECol_ZHL_STFC.AbzMaxProzent, new TblMeta(typeof(ValInt32), ECellFmts.RA_DataZeroInit));
    s_DictColMeta.MapValue((int)ECol_ZHL_STFC.BefreitOffset, new TblMeta(typeof(ValInt32), ECellFmts.RA_DataZeroInit));
    s_DictColMeta.MapValue((int)ECol_ZHL_STFC.TarifPapi, new TblMeta(typeof(ValInt32), ECellFmts.RA_DataZeroInit));
  }

  public TCalc_ZHL_STFC(): base()
  {
    // TarifPapi is also the last column added to the map.
    InitMeta(s_DictColMeta, ECol_ZHL_STFC.TarifPapi);
  }
} // class
} // namespace
