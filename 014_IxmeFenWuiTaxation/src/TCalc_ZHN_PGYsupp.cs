/*
 * Registers four column definitions for TLine_CHN_PGYcost lines in a static map that the static
 * constructor fills once. Every instance passes that map to InitMeta with CostDate as first column
 * and no per-line callback.
 */
using IxmeFen;
using IxmeFen.Defines;
using IxmeFen.List;
using IxmeFen.TaxDefines;
using IxmeFen.Value;
using IxmeFen.WpfTax;

namespace IxmeFen.WuiTaxation
{
  public class TCalc_ZHN_PGYsupp : TblCalc<TLine_CHN_PGYcost>
  {
    #region TCalc_ZHN_PGYsupp

    /**
     * <summary>实现ITblCalc抽象级别时需要的对象，首列数据。</summary>
     **/
    internal static DictIntOf<TblMeta> s_DictColMeta = new();

    /**
     * <summary>构造函数。</summary>
     **/
    static TCalc_ZHN_PGYsupp()
    {
      s_DictColMeta[11] = new(typeof(ValDateOnly), ECellFmts.Notify); // 支助开始前一天的日期。
      s_DictColMeta[13] = new(typeof(string), ECellFmts.Notify); // 费用性质描叙。
      // Only description column 14 passes the third argument. Column 13, also text, uses the
      // two-argument form.
      s_DictColMeta[14] = new(typeof(string), ECellFmts.Notify, 2020); // 支助描述。
      s_DictColMeta[18] = new(typeof(ValInt32), ECellFmts.Notify);
    }

    /**
     * <summary>初始化 TCalc_ZHN_PGYsupp 对象。</summary>
     **/
    public TCalc_ZHN_PGYsupp()
      : base()
    {
      // 表格处理：
      InitMeta(s_DictColMeta, ECol_CHN_PGYsupp.CostDate);
    }

    #endregion // TCalc_ZHN_PGYsupp
  }
}
