using IxmeFen;
using IxmeFen.List;
using IxmeFen.TaxDefines;
using IxmeFen.Value;
using IxmeFen.WpfTax;

namespace IxmeFen.WuiTaxation
{
  /// <summary>
  /// Column table for vehicles. Row 0 of its amount column is linked to total 404.
  /// </summary>
  public class TCalc_ZHN_VBM : TblCalc<TblLine>
  {
    /**
     * <summary>tbl_08_vbm存储数据的列定义。</summary>
     **/
    internal static DictIntOf<TblMeta> s_DictColMeta = new();

    /**
     * <summary>创建TCalc_ZHN_VBM。</summary>
     **/
    static TCalc_ZHN_VBM()
    {
      s_DictColMeta[11] = new(typeof(string), ECellFmts.Notify); // 机械描述。
      s_DictColMeta[14] = new(typeof(string), ECellFmts.Notify);
      // NotifyFind marks the value column, the same flag the FENLEVEL remaining-assets total column
      // uses.
      s_DictColMeta[18] = new(typeof(ValInt32), ECellFmts.NotifyFind); // wui机械价值
    }

    /**
     * <summary>初始化 TCalc_ZHN_VBM 对象。</summary>
     **/
    public TCalc_ZHN_VBM()
      : base()
    {
      InitMeta(s_DictColMeta, ECol_ZHN_VBM.Descript, RunInitLineData);
    }

    /// <summary>
    /// The cached total item is looked up again while null, so a missing item is retried on each
    /// row-0 init.
    /// </summary>
    private FrmItm m_frmItmTot404;

    /**
     * <summary>如果第0行，则初始其合计单元格。</summary>
     **/
    public void RunInitLineData(TblLine tblLine)
    {
      if (tblLine.TblRow == 0) {
        if (m_frmItmTot404 == null)
          m_frmItmTot404 = TaxData.Frm[EDatZHN.VBM].Default.Itm[EFrm_ZHN_VBM.Total404];

        if (m_frmItmTot404 != null) {
          var srcCell = m_frmItmTot404.CCol;
          ITaxCell tgtCell = tblLine.GetColValCell(ECol_ZHN_VBM.DedAmount);
          // Links only an unreferenced cell. Unlike FENLEVEL, no description is set on the linked cell.
          if (tgtCell.RefCells == null || tgtCell.RefCells.Count == 0) {
            tgtCell.SetGetInfo(srcCell);
          }
        }
      }
    }
  }
}
