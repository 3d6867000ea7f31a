/*
 * Describes the columns of a table whose lines are TLine_CHN_PGY. The static constructor fills one
 * shared map from column key to TblMeta, giving each key a value type and a set of cell format
 * flags. The value types are enums such as ETaxPgyType, EPrsSex and ETaxPgyCustody, plus text,
 * dates, 16- and 32-bit integers and booleans. Each instance passes the map to InitMeta with
 * LifeCond as first column and no per-line callback. Many LocalNo entries carry comments marking
 * them as computed values that are not saved.
 */
using IxmeFen;
using IxmeFen.Defines;
using IxmeFen.List;
using IxmeFen.TaxDefines;
using IxmeFen.Value;
using IxmeFen.WpfTax;

namespace IxmeFen.WuiTaxation
{
  public class TCalc_ZHN_PGY : TblCalc<TLine_CHN_PGY>
  {
    #region TCalc_ZHN_PGY

    /**
     * <summary>在实现抽象级别时需要的对象，附加的数据。</summary>
     **/
    internal static DictIntOf<TblMeta> s_DictColMeta = new();

    /**
     * <summary>构造函数。</summary>
     **/
    static TCalc_ZHN_PGY()
    {
      // Entries are added in the order written, not in key order: 21 and 22 come before 11, and
      // 41, 42 and 38 follow 62. Each key is set exactly once. These two enum columns combine
      // Notify and RedWidth3Dot5 with a bitwise OR, so one cell carries both flags.
      s_DictColMeta[21] = new(typeof(ETaxPgyType), ECellFmts.Notify | ECellFmts.RedWidth3Dot5); // 人员类型。
      s_DictColMeta[22] = new(typeof(ETaxPgyLocation), ECellFmts.Notify | ECellFmts.RedWidth3Dot5); // 人员属性。
      s_DictColMeta[11] = new(typeof(string), ECellFmts.Notify);                                // 人员名称。
      s_DictColMeta[13] = new(typeof(string), ECellFmts.Notify);
      s_DictColMeta[15] = new(typeof(ValDateOnly), ECellFmts.LocalNo); // 出生日期，以及年龄。
      s_DictColMeta[16] = new(typeof(ValInt16), ECellFmts.Notify);     // 年龄。
      // The negative keys are -17, -25, -18, -53 and -57. None of 17, 25, 18, 53 or 57 is
      // registered in this table, so each of these columns appears only under its negative key.
      s_DictColMeta[-17] = new(typeof(string), ECellFmts.LocalNo); // 人员信息=不保存，物理计算值。
      s_DictColMeta[20] = new(typeof(string), ECellFmts.LocalNo);  // 持有者=不保存，物理计算值。
      // Columns 19 and 31 carry only RedWidth3Dot5, with neither Notify nor LocalNo.
      s_DictColMeta[19] = new(typeof(EPrsSex), ECellFmts.RedWidth3Dot5);
      s_DictColMeta[23] = new(typeof(string), ECellFmts.LocalNo);  // 人口信息=不保存，物理计算值。
      s_DictColMeta[24] = new(typeof(string), ECellFmts.LocalNo);  // 人口AHV=不保存，物理计算值。
      s_DictColMeta[-25] = new(typeof(string), ECellFmts.LocalNo); // 人口数量=不保存，物理计算值。

      s_DictColMeta[27] = new(typeof(string), ECellFmts.LocalNo);           // 截止位置=不保存，物理计算值。
      s_DictColMeta[28] = new(typeof(ValInt16), ECellFmts.LocalNo);         // 首次天数=不保存，物理计算值。
      s_DictColMeta[29] = new(typeof(ValBool), ECellFmts.LocalNo);          // 满配偶否=不保存，物理计算值。
      s_DictColMeta[30] = new(typeof(ValBool), ECellFmts.LocalNo);          // 同住偶否=不保存，物理计算值。
      s_DictColMeta[31] = new(typeof(ETaxPgyCustody), ECellFmts.RedWidth3Dot5);
      s_DictColMeta[32] = new(typeof(ValBool), ECellFmts.LocalNo);          // 共孩我方=不保存，物理计算值。
      s_DictColMeta[33] = new(typeof(ValBool), ECellFmts.LocalNo);          // 共孩他方=不保存，物理计算值。
      s_DictColMeta[34] = new(typeof(ValBool), ECellFmts.LocalNo);
      s_DictColMeta[-18] = new(typeof(ValInt16), ECellFmts.LocalNo);        // 侨停=不保存，物理计算值。
      s_DictColMeta[35] = new(typeof(ValInt32), ECellFmts.LocalNo);         // 50户=不保存，物理计算值。
      s_DictColMeta[36] = new(typeof(ValBool), ECellFmts.LocalNo);
      s_DictColMeta[37] = new(typeof(ValBool), ECellFmts.LocalNo);
      s_DictColMeta[46] = new(typeof(ValBool), ECellFmts.LocalNo);          // 状态(有/无)=不保存，物理计算值。
      s_DictColMeta[60] = new(typeof(ValInt32), ECellFmts.LocalNo);         // 年收一=不保存，物理计算值。
      // Columns 61, 62, 41 and 42 are integer columns marked Notify rather than LocalNo, as are
      // 81, 86, 91 and 96 further down.
      s_DictColMeta[61] = new(typeof(ValInt32), ECellFmts.Notify);
      s_DictColMeta[62] = new(typeof(ValInt32), ECellFmts.Notify);
      s_DictColMeta[41] = new(typeof(ValInt32), ECellFmts.Notify);

      s_DictColMeta[42] = new(typeof(ValInt32), ECellFmts.Notify);
      s_DictColMeta[38] = new(typeof(ValInt32), ECellFmts.LocalNo);
      s_DictColMeta[51] = new(typeof(ValInt32), ECellFmts.LocalNo);          // 初始增质收支
      s_DictColMeta[52] = new(typeof(ValInt32), ECellFmts.LocalNo);          // 初始式 $i月
      s_DictColMeta[-53] = new(typeof(ValInt32), ECellFmts.LocalNo);         // 继续申不 $r月
      s_DictColMeta[55] = new(typeof(ValInt32), ECellFmts.LocalNo);          // 继租新式 $o月
      s_DictColMeta[56] = new(typeof(ValInt32), ECellFmts.LocalNo);          // 搬离归拉 $e月
      s_DictColMeta[-57] = new(typeof(ValInt32), ECellFmts.LocalNo);         // 标准展收所 $d月
      // Column 70 is the only column formatted with Industr.
      s_DictColMeta[70] = new(typeof(ValInt32), ECellFmts.Industr);

      s_DictColMeta[72] = new(typeof(ValInt32), ECellFmts.LocalNo);                   // 有效期间次 $rxd季
      s_DictColMeta[73] = new(typeof(ValInt32), ECellFmts.LocalNo);
      s_DictColMeta[81] = new(typeof(ValInt32), ECellFmts.Notify);                 // 毛附新归申 $t元
      s_DictColMeta[86] = new(typeof(ValInt32), ECellFmts.Notify);                 // IVG旅速或是AHV过喻申 $i元
      s_DictColMeta[91] = new(typeof(ValInt32), ECellFmts.Notify);
      s_DictColMeta[96] = new(typeof(ValInt32), ECellFmts.Notify);                 // 当地媒体器吔 $c元
    }

    /**
     * <summary>初始化 TCalc_ZHN_PGY 对象。</summary>
     **/
    public TCalc_ZHN_PGY()
      : base()
    {
      // 表格处理：
      InitMeta(s_DictColMeta, ECol_CHN_PGY.LifeCond);
    }

    #endregion // TCalc_ZHN_PGY
  }
}
