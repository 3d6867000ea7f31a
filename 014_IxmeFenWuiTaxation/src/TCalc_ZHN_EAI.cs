/*
 * Sets up a four-column table of plain TblLine objects and links the amount cell of its first line
 * to a form item that depends on the current view. All instances share the static map. Each
 * constructor registers the map with InitMeta together with RunInitLineData, which caches the
 * looked-up item per view.
 */
namespace IxmeFen.WuiTaxation
{
    using IxmeFen;
    using IxmeFen.List;
    using IxmeFen.Value;
    using IxmeFen.WpfTax;
    using IxmeFen.TaxDefines;

    /// <summary>
    /// Art und Lage des Grundstücks, der Eigentumswohnung (bei Zweifamilienhaus, auch welchem Teil seines: Bsp: Erdgeschoss etc. )
    /// </summary>
    public class TCalc_ZHN_EAI: TblCalc<TblLine>
    {
        internal static DictIntOf<TblMeta> s_DictColMeta;

        static TCalc_ZHN_EAI()
        {
            s_DictColMeta = new();
            s_DictColMeta.MapValue((int)ECol_ZHN_EAI.DateBeginD, new TblMeta(typeof(string), ECellFmts.Fill_XSql, 0));
            s_DictColMeta.MapValue((int)ECol_ZHN_EAI.CodeT1, new TblMeta(typeof(string), ECellFmts.Fill_XSql, 0));
            // MoneyR holds an ETaxRentType enum value, and its format joins Fill_XSql and EdiEnumR
            // with a bitwise OR.
            s_DictColMeta.MapValue((int)ECol_ZHN_EAI.MoneyR, new TblMeta(typeof(ETaxRentType), ECellFmts.Fill_XSql | ECellFmts.EdiEnumR, 0));
            s_DictColMeta.MapValue((int)ECol_ZHN_EAI.MoneyMW, new TblMeta(typeof(ValInt32), ECellFmts.Info_XRef, 0));
        }

        /// <summary>
        /// Holds one cached form item per view key. The array has two slots, so KeyView must be 0
        /// or 1, or indexing throws IndexOutOfRangeException.
        /// </summary>
        private readonly FrmItm[] m_frmItmTot13x = new FrmItm[2];

        /// <summary>
        /// Initialer Konstruktor
        /// </summary>
        public TCalc_ZHN_EAI()
            : base()
        {
            InitMeta(s_DictColMeta, ECol_ZHN_EAI.DateBeginD, RunInitLineData);
        }

        public void RunInitLineData(TblLine tblLine)
        {
            if (tblLine.TblRow == 0)
            {
                int viewKey = KeyView;
                if (m_frmItmTot13x[viewKey] is null)
                {
                    m_frmItmTot13x[viewKey] = TaxData.Frm[EDatZHN._ANLAGE_V].View[viewKey].Itm[EFrm_ZHN_EAI.PlausK];
                }
                if (m_frmItmTot13x[viewKey] is not null)
                {
                    ITaxCell curCell = tblLine.GetColValCell(ECol_ZHN_EAI.MoneyMW);
                    // Only a cell with no references takes the CCol of the cached item as its info
                    // source.
                    if (curCell.RefCells is null || curCell.RefCells.Count == 0)
                    {
                        curCell.SetGetInfo(m_frmItmTot13x[viewKey].CCol);
                    }
                }
            }
        }
    }
}
