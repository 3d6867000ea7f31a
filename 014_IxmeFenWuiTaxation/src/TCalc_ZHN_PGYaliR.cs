/*
 * Registers four column definitions for TLine_CHN_PGYalim lines in a static map that the static
 * constructor fills once. Each instance hands that map to InitMeta with this table's own StartDate
 * as first column and no per-line callback.
 */
using IxmeFen;
using IxmeFen.Defines;
using IxmeFen.List;
using IxmeFen.TaxDefines;
using IxmeFen.Value;
using IxmeFen.WpfTax;

namespace IxmeFen.WuiTaxation
{
  public class TCalc_ZHN_PGYaliR : TblCalc<TLine_CHN_PGYalim>
  {
    #region TCalc_ZHN_PGYaliR

    /**
     * <summary>实现ITblCalc抽象级别时需要的对象，附加的数据。</summary>
     **/
    internal static DictIntOf<TblMeta> s_DictColMeta = new();

    /**
     * <summary>构造函数。</summary>
     **/
    static TCalc_ZHN_PGYaliR()
    {
      s_DictColMeta[11] = new(typeof(ValDateOnly), ECellFmts.Notify); // 证明开始前一天的日期。
      // Only the text columns 13 and 14 pass the third constructor argument, with the same value
      // for both.
      s_DictColMeta[13] = new(typeof(string), ECellFmts.Notify, 2020); // 证明描述。
      s_DictColMeta[14] = new(typeof(string), ECellFmts.Notify, 2020); // 职工代表描叙。
      s_DictColMeta[18] = new(typeof(ValInt32), ECellFmts.Notify);
    }

    /**
     * <summary>初始化 TCalc_ZHN_PGYaliR 对象。</summary>
     **/
    public TCalc_ZHN_PGYaliR()
      : base()
    {
      // 表格处理：
      InitMeta(s_DictColMeta, ECol_CHN_PGYaliR.StartDate);
    }

    #endregion // TCalc_ZHN_PGYaliR
  }
}
