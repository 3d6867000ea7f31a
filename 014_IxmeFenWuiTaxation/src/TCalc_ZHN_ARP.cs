/*
 * Declares three columns for a table of plain TblLine objects, keyed by the ECol_CHN_ARP enum: a
 * name text and begin and end integers. One static map is built once, and each instance passes it
 * to InitMeta with PaidFN.
 */
namespace IxmeFen.WuiTaxation
{
    using IxmeFen;
    using IxmeFen.List;
    using IxmeFen.Value;
    using IxmeFen.WpfTax;
    using IxmeFen.TaxDefines;

    /// <summary>
    /// Rentenversicherung
    /// </summary>
    public class TCalc_ZHN_ARP : TblCalc<TblLine>
    {
        internal static DictIntOf<TblMeta> s_DictColMeta;

        static TCalc_ZHN_ARP()
        {
            s_DictColMeta = new();
            s_DictColMeta.MapValue((int)ECol_CHN_ARP.PaidFN, new TblMeta(typeof(string), ECellFmts.Fill_XSql, 0));
            s_DictColMeta.MapValue((int)ECol_CHN_ARP.BeginIndexI, new TblMeta(typeof(ValInt32), ECellFmts.Fill_XSql, 0));
            s_DictColMeta.MapValue((int)ECol_CHN_ARP.EndIndexT, new TblMeta(typeof(ValInt32), ECellFmts.Fill_XSql, 0));
        }

        /// <summary>
        /// Initialer Konstruktor
        /// </summary>
        public TCalc_ZHN_ARP() : base()
        {
            InitMeta(s_DictColMeta, ECol_CHN_ARP.PaidFN);
        }
    }
}
