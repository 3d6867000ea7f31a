/*
 * Describes four columns of a calculator over plain TblLine rows. A static constructor fills a
 * shared int-keyed map with each column's value type and AlignLeft format, and each instance
 * passes that map to InitMeta with DateOfDeath.
 */
using System;

using IxmeFen;
using IxmeFen.List;
using IxmeFen.TaxDefines;
using IxmeFen.Value;
using IxmeFen.WpfTax;

namespace IxmeFen.WuiTaxation
{
public class TCalc_ZHN_HAU : TblCalc<TblLine>
  {
  internal static DictIntOf<TblMeta>  s_DictColMeta = new DictIntOf<TblMeta> ();
  static TCalc_ZHN_HAU ()
    {
    // All four keys are positive and left-aligned; PercHeritage is typed ValInt32, so it holds
    // whole numbers only.
    s_DictColMeta.MapValue ((int)ECol_ZHN_HAU.DateOfDeath,        new TblMeta (typeof(ValDateOnly),    ECellFmts.AlignLeft, 0));
    s_DictColMeta.MapValue ((int)ECol_ZHN_HAU.Heir,               new TblMeta (typeof(String),         ECellFmts.AlignLeft, 0));
    s_DictColMeta.MapValue ((int)ECol_ZHN_HAU.Succession,         new TblMeta (typeof(ValInt32),       ECellFmts.AlignLeft, 0));
    s_DictColMeta.MapValue ((int)ECol_ZHN_HAU.PercHeritage,       new TblMeta (typeof(ValInt32),       ECellFmts.AlignLeft, 0));
    }

  public  TCalc_ZHN_HAU ()
    {
    InitMeta (s_DictColMeta, ECol_ZHN_HAU.DateOfDeath);
    }
  }
}
