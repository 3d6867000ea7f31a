/*
 * Describes a four-column table of plain TblLine objects and ties the amount cell of its first
 * line to a total item on the default view of another form. The map is built once and shared. Each
 * instance passes the map to InitMeta along with RunInitLineData, which looks the item up once and
 * caches it.
 */
namespace IxmeFen.WuiTaxation
{
    using IxmeFen;
    using IxmeFen.List;
    using IxmeFen.Value;
    using IxmeFen.WpfTax;
    using IxmeFen.TaxDefines;

    public class TCalc_ZHN_EKA: TblCalc<TblLine>
    {
        internal static DictIntOf<TblMeta> s_DictColMeta;

        static TCalc_ZHN_EKA()
        {
            s_DictColMeta = new();
            s_DictColMeta.MapValue((int)ECol_ZHN_EKA.DsTypeR, new TblMeta(typeof(string), ECellFmts.Fill_XSql, 0));
            s_DictColMeta.MapValue((int)ECol_ZHN_EKA.CodeT1, new TblMeta(typeof(string), ECellFmts.Fill_XSql, 0));
            // DataT1ER is typed as plain int, not as ValInt32 like the amount column.
            s_DictColMeta.MapValue((int)ECol_ZHN_EKA.DataT1ER, new TblMeta(typeof(int), ECellFmts.Info_XRef, 0));
            s_DictColMeta.MapValue((int)ECol_ZHN_EKA.MoneyMW, new TblMeta(typeof(ValInt32), ECellFmts.Info_XRef, 0));
        }

        private FrmItm m_frmItmTot164;

        /// <summary>
        /// Initialer Konstruktor
        /// </summary>
        public TCalc_ZHN_EKA() : base()
        {
            InitMeta(s_DictColMeta, ECol_ZHN_EKA.DsTypeR, RunInitLineData);
        }

        public void RunInitLineData(TblLine tblLine)
        {
            if (tblLine.TblRow == 0)
            {
                if (m_frmItmTot164 is null)
                {
                    m_frmItmTot164 = TaxData.Frm[EDatZHN._ANLAGE_KIND].Default.Itm[EFrm_ZHN_EKA.GesamtS];
                }
                if (m_frmItmTot164 is not null)
                {
                    ITaxCell curCell = tblLine.GetColValCell(ECol_ZHN_EKA.MoneyMW);
                    // A cell that already has references keeps them. Only an unlinked cell takes
                    // the item's CCol as its info source.
                    if (curCell.RefCells is null || curCell.RefCells.Count == 0)
                    {
                        curCell.SetGetInfo(m_frmItmTot164.CCol);
                    }
                }
            }
        }
    }
}
