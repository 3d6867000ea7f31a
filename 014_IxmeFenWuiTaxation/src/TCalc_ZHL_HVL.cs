/*
 * Describes the columns of a plain TblLine table that mixes text, integer and enum cells. Each new
 * instance registers that description with the TblCalc base. The map is a static field, filled
 * once by the static constructor and used by every instance.
 */
using IxmeFen.List;
using IxmeFen.WpfTax;
using IxmeFen.Value;
using IxmeFen.TaxDefines;

namespace IxmeFen.WuiTaxation {

  public class TCalc_ZHL_HVL : TblCalc<TblLine> {
    /// <summary>
    /// The field initializer creates the dictionary, and C# runs it before the static constructor
    /// body. So the MapValue calls below always find a non-null dictionary.
    /// </summary>
    internal static DictIntOf<TblMeta> s_DictColMeta = new DictIntOf<TblMeta>();
    static TCalc_ZHL_HVL () {
      s_DictColMeta.MapValue((int)ECol_CHL_HVL.DruhPoz, new TblMeta(typeof(string), ECellFmts.WCells, 0));
      s_DictColMeta.MapValue((int)ECol_CHL_HVL.PopisPoz, new TblMeta(typeof(string), ECellFmts.WCells, 0));
      s_DictColMeta.MapValue((int)ECol_CHL_HVL.Adr, new TblMeta(typeof(string), ECellFmts.WCells, 0));
      // Enum-valued columns give the enum type itself as the value type and add the Enum flag to
      // WCells, unlike the string and ValInt32 columns.
      s_DictColMeta.MapValue((int)ECol_CHL_HVL.VymDbNaSt, new TblMeta(typeof(TaxDefines.ETaxLandType), ECellFmts.WCells | ECellFmts.Enum, 0));
      s_DictColMeta.MapValue((int)ECol_CHL_HVL.SpusobOceni, new TblMeta(typeof(TaxDefines.ETaxLandInLaw), ECellFmts.WCells | ECellFmts.Enum, 0));
      s_DictColMeta.MapValue((int)ECol_CHL_HVL.ZaoDat, new TblMeta(typeof(string), ECellFmts.WCells, 0));
      s_DictColMeta.MapValue((int)ECol_CHL_HVL.ZaoCas, new TblMeta(typeof(string), ECellFmts.WCells, 0));
      s_DictColMeta.MapValue((int)ECol_CHL_HVL.ListVlast, new TblMeta(typeof(string), ECellFmts.WCells, 0));
      s_DictColMeta.MapValue((int)ECol_CHL_HVL.VymMer, new TblMeta(typeof(ValInt32), ECellFmts.WCells, 0));
      s_DictColMeta.MapValue((int)ECol_CHL_HVL.DruhNajmu, new TblMeta(typeof(TaxDefines.ETaxLandRent), ECellFmts.WCells | ECellFmts.Enum, 0));
      s_DictColMeta.MapValue((int)ECol_CHL_HVL.CastkaNajmnehoK, new TblMeta(typeof(ValInt32), ECellFmts.WCells, 0));
      s_DictColMeta.MapValue((int)ECol_CHL_HVL.Prijem, new TblMeta(typeof(ValInt32), ECellFmts.WCells, 0));
      s_DictColMeta.MapValue((int)ECol_CHL_HVL.ZaoDatT, new TblMeta(typeof(ValInt32), ECellFmts.WCells, 0));
      s_DictColMeta.MapValue((int)ECol_CHL_HVL.Poznamka, new TblMeta(typeof(string), ECellFmts.WCells, 0));
    }
    public TCalc_ZHL_HVL () {
      // DruhPoz, the first mapped column, is the one passed to InitMeta.
      InitMeta (s_DictColMeta, ECol_CHL_HVL.DruhPoz, null);
    }

  }//class
}//ns
