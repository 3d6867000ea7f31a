/*
 * Describes the child-care table whose lines are TLine_CHN_DBT objects: name and kind texts, birth
 * and death dates, a week count, begin and end indexes and a further kind text. The static
 * constructor builds the shared map once per type. Every instance registers the map through
 * InitMeta with ChildNameFN.
 */
namespace IxmeFen.WuiTaxation
{
    using IxmeFen;
    using IxmeFen.List;
    using IxmeFen.Value;
    using IxmeFen.WpfTax;
    using IxmeFen.TaxDefines;

    /// <summary>
    /// Kinderbetreuungskosten (nur für ledige Kinder unter 14). Anzahl der Wochen, in denen keine Kinderbetreuung genutzt wurde:(Ein Nachkommawert kann mit Komma eingegeben werden: Bsp z. B. 2,5).
    /// </summary>
    public class TCalc_ZHN_DBT: TblCalc<TLine_CHN_DBT>
    {
        internal static DictIntOf<TblMeta> s_DictColMeta;

        static TCalc_ZHN_DBT()
        {
            s_DictColMeta = new();
            s_DictColMeta.MapValue((int)ECol_CHN_DBT.ChildNameFN, new TblMeta(typeof(string), ECellFmts.Fill_XSql, 0));
            s_DictColMeta.MapValue((int)ECol_CHN_DBT.ChildKindR, new TblMeta(typeof(string), ECellFmts.Fill_XSql, 0));
            s_DictColMeta.MapValue((int)ECol_CHN_DBT.ChildBirthD, new TblMeta(typeof(ValDateOnly), ECellFmts.Fill_XSql, 0));
            s_DictColMeta.MapValue((int)ECol_CHN_DBT.ChildDeathD, new TblMeta(typeof(ValDateOnly), ECellFmts.Fill_XSql, 0));
            // The week count is typed ValDblK1. It is the only numeric column here that is not
            // typed ValInt32.
            s_DictColMeta.MapValue((int)ECol_CHN_DBT.ChildWeeksK1, new TblMeta(typeof(ValDblK1), ECellFmts.Fill_XSql, 0));
            s_DictColMeta.MapValue((int)ECol_CHN_DBT.BeginIndexI, new TblMeta(typeof(ValInt32), ECellFmts.Fill_XSql, 0));
            s_DictColMeta.MapValue((int)ECol_CHN_DBT.EndIndexT, new TblMeta(typeof(ValInt32), ECellFmts.Fill_XSql, 0));
            // RdoKindR is the only column formatted Info_XSql. All the others use Fill_XSql.
            s_DictColMeta.MapValue((int)ECol_CHN_DBT.RdoKindR, new TblMeta(typeof(string), ECellFmts.Info_XSql, 0));
        }

        /// <summary>
        /// Initialer Konstruktor
        /// </summary>
        public TCalc_ZHN_DBT() : base()
        {
            InitMeta(s_DictColMeta, ECol_CHN_DBT.ChildNameFN);
        }
    }
}
