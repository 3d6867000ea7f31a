/*
 * Defines the columns of a table whose row 0 is tied to three form totals. The static constructor
 * fills one shared column map once. Each instance passes that map, ServTime as first column and
 * RunInitLineData as per-line callback to InitMeta. RunInitLineData acts only on row 0: it looks
 * up and caches three form items, then links each item's CCol cell into a value column of that
 * row.
 */
using IxmeFen;
using IxmeFen.List;
using IxmeFen.TaxDefines;
using IxmeFen.Value;
using IxmeFen.WpfTax;

namespace IxmeFen.WuiTaxation
{
  public class TCalc_ZHN_FENLEVEL : TblCalc<TblLine>
  {
    /**
     * <summary>tbl_04_msk存储数据的列定义。</summary>
     **/
    internal static DictIntOf<TblMeta> s_DictColMeta = new();

    /**
     * <summary>创建TCalc_Zhn_FENLEVEL。</summary>
     **/
    static TCalc_ZHN_FENLEVEL()
    {
      // Keys 11, 14, 16, 17 and 18 are column numbers. Keys 12, 13 and 15 are not registered here,
      // and only column 18 uses NotifyFind.
      s_DictColMeta[11] = new(typeof(ValDateOnly), ECellFmts.Notify); // 服务提供时间。
      s_DictColMeta[14] = new(typeof(string), ECellFmts.Notify); // 服务描述。
      s_DictColMeta[16] = new(typeof(ValInt32), ECellFmts.Notify); // [163] Weitere Einkünfte。
      s_DictColMeta[17] = new(typeof(ValInt32), ECellFmts.Notify); // [284] Weitere Abzüge。
      s_DictColMeta[18] = new(typeof(ValInt32), ECellFmts.NotifyFind); // [416] Übriges Vermögen。
    }

    /**
     * <summary>初始化 TCalc_ZHN_FENLEVEL 对象。</summary>
     **/
    public TCalc_ZHN_FENLEVEL()
      : base()
    {
      InitMeta(s_DictColMeta, ECol_ZHN_FENLEVEL.ServTime, RunInitLineData);
    }

    /// <summary>
    /// Cached form items, one per total. They are instance fields, so each calculator looks them up
    /// itself, and a lookup that yields null is tried again on the next row-0 call.
    /// </summary>
    private FrmItm m_frmItmTot163;
    private FrmItm m_frmItmTot284;
    private FrmItm m_frmItmTot416;
    
    /**
     * <summary>如果第0行，则初始其合计单元格。</summary>
     **/
    public void RunInitLineData(TblLine tblLine)
    {
      if (tblLine.TblRow == 0) {
        _ = KeyView; // 确保本属性已经重算过。
        if (m_frmItmTot163 == null)
          m_frmItmTot163 = TaxData.Frm[EDatZHN.FENLEVEL].Default.Itm[EFrm_ZHN_FENLEVEL.Total163];
        if (m_frmItmTot284 == null)
          m_frmItmTot284 = TaxData.Frm[EDatZHN.FENLEVEL].Default.Itm[EFrm_ZHN_FENLEVEL.Total284];
        if (m_frmItmTot416 == null)
          m_frmItmTot416 = TaxData.Frm[EDatZHN.FENLEVEL].Default.Itm[EFrm_ZHN_FENLEVEL.Total416];
        if (m_frmItmTot163 != null) {
          var srcCell = m_frmItmTot163.CCol;
          ITaxCell tgtCell = tblLine.GetColValCell(ECol_ZHN_FENLEVEL.DedAmount);
          // Links only when the target has no referenced cells, so a repeated row-0 call leaves an
          // existing link and its description unchanged. The same check guards DedDeduct and
          // DedFortune below.
          if (tgtCell.RefCells == null || tgtCell.RefCells.Count == 0) {
            tgtCell.SetGetInfo(srcCell);
            tgtCell.SetDescription("[163] Weitere Einkünfte");
          }
        }
        if (m_frmItmTot284 != null) {
          var srcCell = m_frmItmTot284.CCol;
          ITaxCell tgtCell = tblLine.GetColValCell(ECol_ZHN_FENLEVEL.DedDeduct);
          if (tgtCell.RefCells == null || tgtCell.RefCells.Count == 0) {
            tgtCell.SetGetInfo(srcCell);
            tgtCell.SetDescription("[284] Weitere Abzüge");
          }
        }
        if (m_frmItmTot416 != null) {
          var srcCell = m_frmItmTot416.CCol;
          ITaxCell tgtCell = tblLine.GetColValCell(ECol_ZHN_FENLEVEL.DedFortune);
          if (tgtCell.RefCells == null || tgtCell.RefCells.Count == 0) {
            tgtCell.SetGetInfo(srcCell);
            tgtCell.SetDescription("[416] Übriges Vermögen");
          }
        }
      }
    }
  }
}
