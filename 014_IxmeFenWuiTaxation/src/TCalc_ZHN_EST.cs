/*
 * Builds per-column cell metadata for four table calculators and hands it to the shared TblCalc
 * base. Each class fills its own static int-keyed dictionary once, in its static constructor. Each
 * entry maps a column enum value to a TblMeta that pairs the cell value type with OR-combined
 * ECellFmts flags. Each instance constructor then passes that dictionary to InitMeta. C# runs the
 * field initializer and static constructor before the first instance is created, so the map is
 * complete before InitMeta sees it. Only TCalc_ZHN_EST adds behaviour of its own, deciding which
 * column edits may invoke triggers.
 */
using System;

using IxmeFen;
using IxmeFen.Defines;
using IxmeFen.List;
using IxmeFen.TaxDefines;
using IxmeFen.Value;
using IxmeFen.WpfTax;

namespace IxmeFen.WuiTaxation
{
/// <summary>
/// Calculator for TLine_CHN_EST rows; it has the widest column map of the four and is the only one
/// here that overrides AllowTriggerInvoke.
/// </summary>
public class TCalc_ZHN_EST : TblCalc<TLine_CHN_EST>
  {
  /// <summary>
  /// Shared by every instance and reachable from the whole assembly because it is internal static,
  /// so a change made to it anywhere affects every TCalc_ZHN_EST built afterwards; keys are column
  /// enum values cast to int.
  /// </summary>
  internal static DictIntOf<TblMeta>  s_DictColMeta = new DictIntOf<TblMeta> ();
  /// <summary>
  /// Runs once, before the first instance is created or a static member is touched, so these
  /// entries are mapped a single time however many calculators are built.
  /// </summary>
  static TCalc_ZHN_EST ()
    {
    // Each entry gives the type the cell holds (String, an enum, or a Val wrapper) and its format
    // flags; the trailing 0 is the same for every entry in this file. SrcCountry, for instance,
    // holds an ECountry shown with LightYellow and MandMand.
    s_DictColMeta.MapValue ((int)ECol_CHN_EST.SrcCountry,         new TblMeta (typeof(ECountry),              ECellFmts.LightYellow | ECellFmts.MandMand, 0));
    // The key is negated, so the entry is stored under -n rather than n: a lookup with the plain
    // (int)ECol_CHN_EST.SrcHead finds nothing unless that value is zero. TaxAccSource_Ok,
    // cntDbt_ok, CntRgt_ok and Up_CoorX below are negated the same way.
    s_DictColMeta.MapValue (-(int)ECol_CHN_EST.SrcHead,           new TblMeta (typeof(String),                ECellFmts.BGLightGrey | ECellFmts.AlignLeft | ECellFmts.ProtProt, 0));
    // A 0 as the format argument sets no ECellFmts flags for the column.
    s_DictColMeta.MapValue ((int)ECol_CHN_EST.SrcOkByApp,         new TblMeta (typeof(ValBool),               0, 0));
    s_DictColMeta.MapValue ((int)ECol_CHN_EST.AdmCH,              new TblMeta (typeof(EAdm1CH),               ECellFmts.BGLightRed | ECellFmts.AlignLeft, 0));
    s_DictColMeta.MapValue ((int)ECol_CHN_EST.SrcTextReal,        new TblMeta (typeof(String),                0, 0));
    s_DictColMeta.MapValue ((int)ECol_CHN_EST.SrcTextSys,         new TblMeta (typeof(String),                0, 0));
    s_DictColMeta.MapValue ((int)ECol_CHN_EST.GisNewMatter,       new TblMeta (typeof(String),                0, 0));
    s_DictColMeta.MapValue ((int)ECol_CHN_EST.Owner,              new TblMeta (typeof(String),                ECellFmts.AlignLeft, 0));
    s_DictColMeta.MapValue ((int)ECol_CHN_EST.SpecialNotice,      new TblMeta (typeof(String),                0, 0));
    s_DictColMeta.MapValue ((int)ECol_CHN_EST.OwnSFullShare,      new TblMeta (typeof(ValInt32),              0, 0));
    s_DictColMeta.MapValue ((int)ECol_CHN_EST.DeliveryDateN,      new TblMeta (typeof(ValDateOnly),           0, 0));
    s_DictColMeta.MapValue ((int)ECol_CHN_EST.DeliveryDateA,      new TblMeta (typeof(ValDateOnly),           0, 0));
    s_DictColMeta.MapValue ((int)ECol_CHN_EST.Nature,             new TblMeta (typeof(String),                0, 0));
    // OwnType is also the column handed to InitMeta in the constructor and one of the trigger
    // columns in AllowTriggerInvoke, so changing its entry here touches both paths.
    s_DictColMeta.MapValue ((int)ECol_CHN_EST.OwnType,            new TblMeta (typeof(EOwnType_ZHN_EST),      ECellFmts.AlignLeft | ECellFmts.StringOptDrop, 0));
    s_DictColMeta.MapValue ((int)ECol_CHN_EST.TaxAccSource,       new TblMeta (typeof(ETaxAccSource),         ECellFmts.StringOptDrop, 0));
    // TaxAccSource on the line above is stored under its positive value while this _Ok companion
    // is negated, so the two never share a key.
    s_DictColMeta.MapValue (-(int)ECol_CHN_EST.TaxAccSource_Ok,   new TblMeta (typeof(ValBool),               0, 0));
    s_DictColMeta.MapValue ((int)ECol_CHN_EST.Owner_Ok,           new TblMeta (typeof(ValBool),               0, 0));
    s_DictColMeta.MapValue ((int)ECol_CHN_EST.CntDbt_at_def,      new TblMeta (typeof(ValInt32),              0, 0));
    s_DictColMeta.MapValue ((int)ECol_CHN_EST.CntDbt_at_cde,      new TblMeta (typeof(ValInt32),              0, 0));
    s_DictColMeta.MapValue ((int)ECol_CHN_EST.CntRgt_at_def,      new TblMeta (typeof(ValInt32),              ECellFmts.AlignLeft, 0));
    s_DictColMeta.MapValue ((int)ECol_CHN_EST.CntRgt_at_cde,      new TblMeta (typeof(ValInt32),              ECellFmts.AlignLeft, 0));
    s_DictColMeta.MapValue (-(int)ECol_CHN_EST.cntDbt_ok,         new TblMeta (typeof(ValBool),               0, 0));
    s_DictColMeta.MapValue (-(int)ECol_CHN_EST.CntRgt_ok,         new TblMeta (typeof(ValBool),               0, 0));
    s_DictColMeta.MapValue ((int)ECol_CHN_EST.FullPart,           new TblMeta (typeof(ValBool),               0, 0));
    s_DictColMeta.MapValue ((int)ECol_CHN_EST.Out_PP_use_std_calc,new TblMeta (typeof(ValBool),               0, 0));
    s_DictColMeta.MapValue ((int)ECol_CHN_EST.Out_SPP,            new TblMeta (typeof(ValBool),               0, 0));
    s_DictColMeta.MapValue ((int)ECol_CHN_EST.ANF_Whole,          new TblMeta (typeof(ValBool),               0, 0));
    s_DictColMeta.MapValue ((int)ECol_CHN_EST.ANF_Part,           new TblMeta (typeof(ValBool),               0, 0));
    s_DictColMeta.MapValue ((int)ECol_CHN_EST.AreaAgri,           new TblMeta (typeof(ValInt32),              0, 0));
    s_DictColMeta.MapValue ((int)ECol_CHN_EST.AreaFrst,           new TblMeta (typeof(ValInt32),              0, 0));
    s_DictColMeta.MapValue ((int)ECol_CHN_EST.AreaUnpr,           new TblMeta (typeof(ValInt32),              0, 0));
    // AreaTotal combines left alignment with NumThousands; Model, BuildY, RentYearly, ValueTax and
    // ValueRent also carry NumThousands, while the other integer columns do not.
    s_DictColMeta.MapValue ((int)ECol_CHN_EST.AreaTotal,          new TblMeta (typeof(ValInt32),              ECellFmts.AlignLeft | ECellFmts.NumThousands, 0));
    s_DictColMeta.MapValue ((int)ECol_CHN_EST.Gis,                new TblMeta (typeof(ValInt32),              0, 0));
    s_DictColMeta.MapValue ((int)ECol_CHN_EST.LandNr,             new TblMeta (typeof(ValInt32),              0, 0));
    s_DictColMeta.MapValue ((int)ECol_CHN_EST.ObjectNrBase,       new TblMeta (typeof(ValInt32),              0, 0));
    s_DictColMeta.MapValue ((int)ECol_CHN_EST.ObjectNrOld,        new TblMeta (typeof(ValInt32),              0, 0));
    s_DictColMeta.MapValue ((int)ECol_CHN_EST.RegNr,              new TblMeta (typeof(ValInt32),              0, 0));
    s_DictColMeta.MapValue ((int)ECol_CHN_EST.Model,              new TblMeta (typeof(ValInt32),              ECellFmts.AlignLeft | ECellFmts.NumThousands, 0));
    s_DictColMeta.MapValue ((int)ECol_CHN_EST.BuildY,             new TblMeta (typeof(ValInt32),              ECellFmts.AlignLeft | ECellFmts.NumThousands, 0));
    s_DictColMeta.MapValue ((int)ECol_CHN_EST.Rented,             new TblMeta (typeof(ValBool),               0, 0));
    s_DictColMeta.MapValue ((int)ECol_CHN_EST.RentYearly,         new TblMeta (typeof(ValInt32),              ECellFmts.AlignLeft | ECellFmts.NumThousands, 0));
    s_DictColMeta.MapValue ((int)ECol_CHN_EST.ValueTax,           new TblMeta (typeof(ValInt32),              ECellFmts.NumThousands, 0));
    s_DictColMeta.MapValue ((int)ECol_CHN_EST.ValueRent,          new TblMeta (typeof(ValInt32),              ECellFmts.NumThousands, 0));
    s_DictColMeta.MapValue ((int)ECol_CHN_EST.ValueBase,          new TblMeta (typeof(ValInt32),              0, 0));
    s_DictColMeta.MapValue ((int)ECol_CHN_EST.ObjectNr,           new TblMeta (typeof(ValInt32),              ECellFmts.AlignLeft, 0));
    s_DictColMeta.MapValue ((int)ECol_CHN_EST.ValueLand,          new TblMeta (typeof(ValInt32),              0, 0));
    s_DictColMeta.MapValue ((int)ECol_CHN_EST.ValueBuild,         new TblMeta (typeof(ValInt32),              0, 0));
    s_DictColMeta.MapValue ((int)ECol_CHN_EST.ValueAgri,          new TblMeta (typeof(ValInt32),              0, 0));
    s_DictColMeta.MapValue ((int)ECol_CHN_EST.ValueFrst,          new TblMeta (typeof(ValInt32),              0, 0));
    s_DictColMeta.MapValue ((int)ECol_CHN_EST.ValueUnpr,          new TblMeta (typeof(ValInt32),              0, 0));
    s_DictColMeta.MapValue ((int)ECol_CHN_EST.ValueTotal,         new TblMeta (typeof(ValInt32),              0, 0));
    s_DictColMeta.MapValue ((int)ECol_CHN_EST.Stat_Eigenbedarf_y, new TblMeta (typeof(ValInt32),              ECellFmts.AlignLeft, 0));
    s_DictColMeta.MapValue ((int)ECol_CHN_EST.Stat_Eigenbedarf_n, new TblMeta (typeof(ValInt32),              ECellFmts.AlignLeft, 0));
    s_DictColMeta.MapValue ((int)ECol_CHN_EST.BizForm,            new TblMeta (typeof(EBizForm_ZHN_EST),      ECellFmts.StringOptDrop, 0));
    s_DictColMeta.MapValue ((int)ECol_CHN_EST.StartAgr,           new TblMeta (typeof(ValInt32),              0, 0));
    s_DictColMeta.MapValue ((int)ECol_CHN_EST.EndAgr,             new TblMeta (typeof(ValInt32),              0, 0));
    s_DictColMeta.MapValue ((int)ECol_CHN_EST.EndDelegate,        new TblMeta (typeof(ValInt32),              0, 0));
    s_DictColMeta.MapValue ((int)ECol_CHN_EST.WeightStd_2,        new TblMeta (typeof(ValInt32),              0, 0));
    s_DictColMeta.MapValue ((int)ECol_CHN_EST.Mass,               new TblMeta (typeof(ValInt32),              0, 0));
    // Up_CoorX is the only Up_ column with a negated key and a ValDblK1 type; the remaining Up_
    // columns are positive ValInt32 entries.
    s_DictColMeta.MapValue (-(int)ECol_CHN_EST.Up_CoorX,          new TblMeta (typeof(ValDblK1),              0, 0));
    s_DictColMeta.MapValue ((int)ECol_CHN_EST.Up_CoorY,           new TblMeta (typeof(ValInt32),              0, 0));
    s_DictColMeta.MapValue ((int)ECol_CHN_EST.Up_Height,          new TblMeta (typeof(ValInt32),              0, 0));
    s_DictColMeta.MapValue ((int)ECol_CHN_EST.Up_Perimeter,       new TblMeta (typeof(ValInt32),              0, 0));
    s_DictColMeta.MapValue ((int)ECol_CHN_EST.Up_Area,            new TblMeta (typeof(ValInt32),              0, 0));
    }
  /// <summary>
  /// Each instance passes the shared static map to the base with OwnType as the second argument;
  /// the static constructor has already filled the map by this point.
  /// </summary>
  public  TCalc_ZHN_EST ()
    {
    InitMeta (s_DictColMeta, ECol_CHN_EST.OwnType);
    }

  /// <summary>
  /// Returns true only when the edited column is one of those named below, and false for every
  /// other column. taxColumn is unboxed straight to int, so a null argument throws
  /// NullReferenceException before any check runs.
  /// </summary>
  public override bool  AllowTriggerInvoke (ITblLine taxLine, object taxColumn)
    {
    // The int is turned back into ECol_CHN_EST, so the checks compare enum values directly and
    // never consult s_DictColMeta or its negated keys.
    ECol_CHN_EST      colE = ((int)taxColumn).ToEnum<ECol_CHN_EST>();
                                         // The checks are grouped by line, but their order does
                                         // not matter: each one returns true on a match, and no
                                         // column appears in two groups. An edit of AdmCH, for
                                         // example, matches here and returns true at once.
                                         if (colE.IsAnyOf (ECol_CHN_EST.SrcCountry, ECol_CHN_EST.AdmCH, ECol_CHN_EST.OwnType)) return true;
                                         if (colE.IsAnyOf (ECol_CHN_EST.ObjectNr))               return true;
                                         if (colE.IsAnyOf (ECol_CHN_EST.Stat_Eigenbedarf_y, ECol_CHN_EST.Stat_Eigenbedarf_n)) return true;
                                         if (colE.IsAnyOf (ECol_CHN_EST.DeliveryDateN, ECol_CHN_EST.DeliveryDateA)) return true;
                                         // Up_CoorX is not in this list, so an edit to it returns
                                         // false even though the other four Up_ columns return
                                         // true.
                                         if (colE.IsAnyOf (ECol_CHN_EST.BizForm, ECol_CHN_EST.StartAgr, ECol_CHN_EST.EndAgr, ECol_CHN_EST.EndDelegate, ECol_CHN_EST.WeightStd_2, ECol_CHN_EST.Mass, ECol_CHN_EST.Up_CoorY, ECol_CHN_EST.Up_Height, ECol_CHN_EST.Up_Perimeter, ECol_CHN_EST.Up_Area)) return true;
                                         // Any column not named above, such as SrcHead, Owner,
                                         // AreaTotal or the Value columns, falls through to false.
                                         return false;
    }
  }


/// <summary>
/// Calculator for TLine_CHN_ESTcost rows; it maps column metadata and overrides nothing else.
/// </summary>
public class TCalc_ZHN_ESTcost : TblCalc<TLine_CHN_ESTcost>
  {
  /// <summary>
  /// Each class declares its own static field, so columns from different enums never share one
  /// dictionary even when their int values coincide.
  /// </summary>
  internal static DictIntOf<TblMeta>  s_DictColMeta = new DictIntOf<TblMeta> ();
  static TCalc_ZHN_ESTcost ()
    {
    s_DictColMeta.MapValue ((int)ECol_CHN_ESTcost.SrcClosureDate, new TblMeta (typeof(ValDateOnly),           ECellFmts.AlignLeft, 0));
    s_DictColMeta.MapValue ((int)ECol_CHN_ESTcost.SrcTran_Code,   new TblMeta (typeof(String),                ECellFmts.AlignLeft, 0));
    s_DictColMeta.MapValue ((int)ECol_CHN_ESTcost.SrcTran_Text,   new TblMeta (typeof(String),                ECellFmts.AlignLeft, 0));
    s_DictColMeta.MapValue ((int)ECol_CHN_ESTcost.SrcTriggerId,   new TblMeta (typeof(ValInt32),              ECellFmts.AlignLeft, 0));
    s_DictColMeta.MapValue ((int)ECol_CHN_ESTcost.Tran_Coeff,     new TblMeta (typeof(ValDblK1),              ECellFmts.AlignLeft, 0));
    s_DictColMeta.MapValue ((int)ECol_CHN_ESTcost.Tran_VFactor,   new TblMeta (typeof(ValInt32),              0, 0));
    s_DictColMeta.MapValue ((int)ECol_CHN_ESTcost.Tran_VPerm,     new TblMeta (typeof(ValInt32),              ECellFmts.AlignLeft, 0));
    // CostI is the only negated key in this map, so it is stored under -n in the same way as the
    // negated EST columns.
    s_DictColMeta.MapValue (-(int)ECol_CHN_ESTcost.CostI,         new TblMeta (typeof(ValInt32),              0, 0));
    }
  public  TCalc_ZHN_ESTcost ()
    {
    // SrcClosureDate is both the first mapped column and the InitMeta argument.
    InitMeta (s_DictColMeta, ECol_CHN_ESTcost.SrcClosureDate);
    }
  }


/// <summary>
/// Calculator for TLine_CHN_ESTmorg rows. Its column keys and its InitMeta argument both come from
/// the ECol_CHN_DBT enum.
/// </summary>
public class TCalc_ZHN_ESTmorg : TblCalc<TLine_CHN_ESTmorg>
  {
  internal static DictIntOf<TblMeta>  s_DictColMeta = new DictIntOf<TblMeta> ();
  static TCalc_ZHN_ESTmorg ()
    {
    // Every key here is positive, and every entry is left-aligned except Text, which has no format
    // flags.
    s_DictColMeta.MapValue ((int)ECol_CHN_DBT.SrcContractNr,      new TblMeta (typeof(String),                ECellFmts.AlignLeft, 0));
    s_DictColMeta.MapValue ((int)ECol_CHN_DBT.SrcCreditor,        new TblMeta (typeof(String),                ECellFmts.AlignLeft, 0));
    s_DictColMeta.MapValue ((int)ECol_CHN_DBT.SrcTateFirm,        new TblMeta (typeof(ValDateOnly),           ECellFmts.AlignLeft, 0));
    s_DictColMeta.MapValue ((int)ECol_CHN_DBT.SrcUntilDate,       new TblMeta (typeof(ValDateOnly),           ECellFmts.AlignLeft, 0));
    // SrcMaxValue is the only fractional column here, typed ValDblK1; SrcTateFirm and SrcUntilDate
    // use ValDateOnly.
    s_DictColMeta.MapValue ((int)ECol_CHN_DBT.SrcMaxValue,        new TblMeta (typeof(ValDblK1),              ECellFmts.AlignLeft, 0));
    s_DictColMeta.MapValue ((int)ECol_CHN_DBT.SrcTran_DbtOrRgt,   new TblMeta (typeof(ValInt32),              ECellFmts.AlignLeft, 0));
    s_DictColMeta.MapValue ((int)ECol_CHN_DBT.SrcTran_Code,       new TblMeta (typeof(ValInt32),              ECellFmts.AlignLeft, 0));
    s_DictColMeta.MapValue ((int)ECol_CHN_DBT.Text,               new TblMeta (typeof(String),                0, 0));
    }
  public  TCalc_ZHN_ESTmorg ()
    {
    InitMeta (s_DictColMeta, ECol_CHN_DBT.SrcContractNr);
    }
  }


/// <summary>
/// Calculator for TLine_CHN_ESTrent rows: four String columns followed by two ValInt32 columns, all
/// left-aligned.
/// </summary>
public class TCalc_ZHN_ESTrent : TblCalc<TLine_CHN_ESTrent>
  {
  internal static DictIntOf<TblMeta>  s_DictColMeta = new DictIntOf<TblMeta> ();
  static TCalc_ZHN_ESTrent ()
    {
    s_DictColMeta.MapValue ((int)ECol_CHN_ESTrent.SrcContractNr,  new TblMeta (typeof(String),                       ECellFmts.AlignLeft, 0));
    s_DictColMeta.MapValue ((int)ECol_CHN_ESTrent.SrcAutor,       new TblMeta (typeof(String),                       ECellFmts.AlignLeft, 0));
    s_DictColMeta.MapValue ((int)ECol_CHN_ESTrent.SrcBeneficiary, new TblMeta (typeof(String),                       ECellFmts.AlignLeft, 0));
    s_DictColMeta.MapValue ((int)ECol_CHN_ESTrent.SrcCode,        new TblMeta (typeof(String),                       ECellFmts.AlignLeft, 0));
    s_DictColMeta.MapValue ((int)ECol_CHN_ESTrent.SrcRegime,      new TblMeta (typeof(ValInt32),                     ECellFmts.AlignLeft, 0));
    s_DictColMeta.MapValue ((int)ECol_CHN_ESTrent.SrcRight,       new TblMeta (typeof(ValInt32),                     ECellFmts.AlignLeft, 0));
    }
  public  TCalc_ZHN_ESTrent ()
    {
    // As in the other calculators without a trigger override, the first mapped column is the one
    // passed to InitMeta.
    InitMeta (s_DictColMeta, ECol_CHN_ESTrent.SrcContractNr);
    }
  }

//:TCalc_ZHN_EST
}
