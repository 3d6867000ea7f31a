/*
 * Sets up a four-column table of dated, coded amounts and, for its first line, links the amount
 * cell to a total item on another form. The static constructor builds the metadata map once for
 * all instances. Each constructor passes the map to InitMeta along with RunInitLineData, which
 * caches the form item it looks up.
 */
namespace IxmeFen.WuiTaxation
{
    using IxmeFen;
    using IxmeFen.List;
    using IxmeFen.Value;
    using IxmeFen.WpfTax;
    using IxmeFen.TaxDefines;

    /// <summary>
    /// Freiwillige Beiträge an politische Parteien
    /// </summary>
    public class TCalc_ZHN_APP: TblCalc<TblLine>
    {
        internal static DictIntOf<TblMeta> s_DictColMeta;

        static TCalc_ZHN_APP()
        {
            s_DictColMeta = new();
            s_DictColMeta.MapValue((int)ECol_ZHN_APP.DateBeginD, new TblMeta(typeof(ValDateOnly), ECellFmts.Fill_XSql, 0));
            s_DictColMeta.MapValue((int)ECol_ZHN_APP.CodeT1, new TblMeta(typeof(string), ECellFmts.Fill_XSql, 0));
            s_DictColMeta.MapValue((int)ECol_ZHN_APP.CodeSrcT1, new TblMeta(typeof(string), ECellFmts.Fill_XSql, 0));
            s_DictColMeta.MapValue((int)ECol_ZHN_APP.MoneyMW, new TblMeta(typeof(ValInt32), ECellFmts.Fill_XSql, 0));
        }

        /// <summary>
        /// Cached form item. It stays null until RunInitLineData first finds it, and a null lookup
        /// result is simply tried again on the next call.
        /// </summary>
        FrmItm m_frmItmTot284;

        /// <summary>
        /// Initialer Konstruktor
        /// </summary>
        public TCalc_ZHN_APP()
            : base()
        {
            InitMeta(s_DictColMeta, ECol_ZHN_APP.DateBeginD, RunInitLineData);
        }

        public void RunInitLineData(TblLine tblLine)
        {
            if (tblLine.TblRow == 0)
            {
                if (m_frmItmTot284 is null)
                {
                    m_frmItmTot284 = TaxData.Frm[EDatZHN._ANLAGE_V_AUS].Default.Itm[EFrm_ZHN_APP.Beitraege];
                }
                if (m_frmItmTot284 is not null)
                {
                    ITaxCell curCell = tblLine.GetColValCell(ECol_ZHN_APP.MoneyMW);
                    // Only a cell without references gets the info source and description, so any
                    // references already set on the cell are left unchanged.
                    if (curCell.RefCells is null || curCell.RefCells.Count == 0)
                    {
                        curCell.SetGetInfo(m_frmItmTot284.SCol);
                        curCell.SetDescription($"[{284}] Parteibeiträge");
                    }
                }
            }
        }
    }
}
