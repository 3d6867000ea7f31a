/*
 * Defines the column metadata for a table whose lines are TLine_CHN_ARA objects: a name text
 * column, begin and end integer columns and a total amount. The static constructor fills the map
 * once and all instances share it. Each constructor passes the map to InitMeta with PaidFN as the
 * column argument.
 */
namespace IxmeFen.WuiTaxation
{
    using IxmeFen;
    using IxmeFen.List;
    using IxmeFen.Value;
    using IxmeFen.WpfTax;
    using IxmeFen.TaxDefines;

    /// <summary>
    /// Vorsorgeaufwendungen für die Pflege- und Krankenversicherung (ohne Tagegelderstattung) sowie für Arbeitslosenversicherung
    /// </summary>
    public class TCalc_ZHN_ARA : TblCalc<TLine_CHN_ARA>
    {
        internal static DictIntOf<TblMeta> s_DictColMeta;

        static TCalc_ZHN_ARA()
        {
            s_DictColMeta = new();
            s_DictColMeta.MapValue((int)ECol_CHN_ARA.PaidFN, new TblMeta(typeof(string), ECellFmts.Fill_XSql, 0));
            s_DictColMeta.MapValue((int)ECol_CHN_ARA.BeginIndexI, new TblMeta(typeof(ValInt32), ECellFmts.Fill_XSql, 0));
            s_DictColMeta.MapValue((int)ECol_CHN_ARA.EndIndexT, new TblMeta(typeof(ValInt32), ECellFmts.Fill_XSql, 0));
            s_DictColMeta.MapValue((int)ECol_CHN_ARA.TotalAmt, new TblMeta(typeof(ValInt32), ECellFmts.EditIWord, 0));
        }

        /// <summary>
        /// Initialer Konstruktor
        /// </summary>
        public TCalc_ZHN_ARA() : base()
        {
            InitMeta(s_DictColMeta, ECol_CHN_ARA.PaidFN);
        }
    }
}
