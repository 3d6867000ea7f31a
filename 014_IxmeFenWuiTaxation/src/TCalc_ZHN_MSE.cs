using IxmeFen;
using IxmeFen.List;
using IxmeFen.TaxDefines;
using IxmeFen.Value;
using IxmeFen.WpfTax;

namespace IxmeFen.WuiTaxation
{
  /// <summary>
  /// Column table for this table. Columns 14 to 18 carry the field numbers noted beside them, and
  /// 12 and 13 are unlabelled integer columns.
  /// </summary>
  public class TCalc_ZHN_MSE : TblCalc<TblLine>
  {
    /**
     * <summary>tbl_04_mse存储数据的列定义。</summary>
     **/
    internal static DictIntOf<TblMeta> s_DictColMeta = new();

    /**
     * <summary>创建TCalc_ZHN_MSE。</summary>
     **/
    static TCalc_ZHN_MSE()
    {
      s_DictColMeta[11] = new(typeof(string), ECellFmts.Notify); // 服务描述。
      s_DictColMeta[12] = new(typeof(ValInt32), ECellFmts.Notify);
      s_DictColMeta[13] = new(typeof(ValInt32), ECellFmts.Notify);
      s_DictColMeta[14] = new(typeof(ValInt32), ECellFmts.Notify); // [185]
      s_DictColMeta[15] = new(typeof(ValInt32), ECellFmts.Notify); // [190]
      s_DictColMeta[16] = new(typeof(ValInt32), ECellFmts.Notify); // [187]
      s_DictColMeta[17] = new(typeof(ValInt32), ECellFmts.Notify); // [191]
      s_DictColMeta[18] = new(typeof(ValInt32), ECellFmts.Notify); // [183]
    }

    /**
     * <summary>初始化 TCalc_ZHN_MSE 对象。</summary>
     **/
    public TCalc_ZHN_MSE()
      : base()
    {
      // No per-line init is passed, so unlike the FENLEVEL table no row is linked to a total.
      InitMeta(s_DictColMeta, ECol_ZHN_MSE.Descript);
    }
  }
}
