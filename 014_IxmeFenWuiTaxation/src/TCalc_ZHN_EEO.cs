/*
 * Defines a three-column table of plain TblLine objects and, for its first two lines, links the
 * amount cell to a form item chosen by the current view. The map is built once statically and
 * shared. Each instance passes the map to InitMeta together with RunInitLineData.
 */
namespace IxmeFen.WuiTaxation
{
    using IxmeFen;
    using IxmeFen.List;
    using IxmeFen.Value;
    using IxmeFen.WpfTax;
    using IxmeFen.TaxDefines;

    /// <summary>
    /// Erhaltungsaufwand
    /// </summary>
    public class TCalc_ZHN_EEO: TblCalc<TblLine>
    {
        internal static DictIntOf<TblMeta> s_DictColMeta;

        static TCalc_ZHN_EEO()
        {
            s_DictColMeta = new();
            s_DictColMeta.MapValue((int)ECol_ZHN_EEO.DsTypeR, new TblMeta(typeof(string), ECellFmts.Fill_XSql, 0));
            s_DictColMeta.MapValue((int)ECol_ZHN_EEO.CodeT1, new TblMeta(typeof(string), ECellFmts.Fill_XSql, 0));
            s_DictColMeta.MapValue((int)ECol_ZHN_EEO.MoneyMW, new TblMeta(typeof(ValInt32), ECellFmts.Info_XRef, 0));
        }

        /// <summary>
        /// Caches one form item per view key and fills each slot on first use. With two slots,
        /// KeyView has to be 0 or 1.
        /// </summary>
        private readonly FrmItm[] m_frmItmTot14x = new FrmItm[2];

        /// <summary>
        /// Initialer Konstruktor
        /// </summary>
        public TCalc_ZHN_EEO()
            : base()
        {
            InitMeta(s_DictColMeta, ECol_ZHN_EEO.DsTypeR, RunInitLineData);
        }

        public void RunInitLineData(TblLine tblLine)
        {
            // Rows 0 and 1 both get the link, so each of these two lines reads from the same CCol
            // of the view's item.
            if (tblLine.TblRow < 2)
            {
                int viewKey = KeyView;
                if (m_frmItmTot14x[viewKey] is null)
                {
                    m_frmItmTot14x[viewKey] = TaxData.Frm[EDatZHN._ANLAGE_V_WK].View[viewKey].Itm[EFrm_ZHN_EEO.PlausB];
                }
                if (m_frmItmTot14x[viewKey] is not null)
                {
                    ITaxCell curCell = tblLine.GetColValCell(ECol_ZHN_EEO.MoneyMW);
                    if (curCell.RefCells is null || curCell.RefCells.Count == 0)
                    {
                        curCell.SetGetInfo(m_frmItmTot14x[viewKey].CCol);
                    }
                }
            }
        }
    }
}
