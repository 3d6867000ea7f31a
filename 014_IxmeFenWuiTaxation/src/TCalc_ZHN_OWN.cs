/*
 * Registers four column definitions, keys 11, 14, 16 and 18 (one ValDateOnly, two string, one
 * ValInt32), in a static map that the static constructor fills once. Each instance passes that
 * shared map to InitMeta with ServTime as first column and no per-line callback.
 */
using IxmeFen;
using IxmeFen.List;
using IxmeFen.TaxDefines;
using IxmeFen.Value;
using IxmeFen.WpfTax;

namespace IxmeFen.WuiTaxation
{
  public class TCalc_ZHN_OWN : TblCalc<TblLine>
  {
    #region TCalc_ZHN_toValLine

    /**
     * <summary>tbl_03_own存储数据的列定义。</summary>
     **/
    internal static DictIntOf<TblMeta> s_DictColMeta = new();

    /**
     * <summary>创建TCalc_ZHN_OWN。</summary>
     **/
    static TCalc_ZHN_OWN()
    {
      s_DictColMeta[11] = new(typeof(ValDateOnly), ECellFmts.Notify); // 气地向对象的时间。
      s_DictColMeta[14] = new(typeof(string), ECellFmts.Notify); // 气地描述。
      s_DictColMeta[16] = new(typeof(string), ECellFmts.Notify); // 气地种类。
      s_DictColMeta[18] = new(typeof(ValInt32), ECellFmts.Notify); // wui气地价值。
    }

    /**
     * <summary>初始化 TCalc_ZHN_OWN 对象。</summary>
     **/
    public TCalc_ZHN_OWN()
      : base()
    {
      // 表格处理：
      InitMeta(s_DictColMeta, ECol_CHN_OWN.ServTime);
    }

    #endregion // TCalc_ZHN_toValLine
  }
}
