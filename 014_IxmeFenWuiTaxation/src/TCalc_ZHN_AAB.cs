namespace IxmeFen.WuiTaxation
{
    using IxmeFen;
    using IxmeFen.List;
    using IxmeFen.Value;
    using IxmeFen.WpfTax;
    using IxmeFen.TaxDefines;

    /// <summary>
    /// Berufsausbildungsaufwendungen von 1.000 EUR je Kind für die erste Berufsausbildung, die nach Abschluss der allgemeinen Schulausbildung 
    /// in Anspruch genommen wird.(Vervollständigen Sie den Namen des Kindes.)
    /// </summary>
    public class TCalc_ZHN_AAB: TblCalc<TLine_CHN_AAB>
    {
        /// <summary>
        /// Column metadata keyed by the column enum cast to int, built once in the static
        /// constructor and shared by every instance of this table.
        /// </summary>
        internal static DictIntOf<TblMeta> s_DictColMeta;

        /// <summary>
        /// The columns the asset view (VM_ZHN_HAA) totals: value brought forward, write-off, value now.
        /// </summary>
        public const ECol_CHN_AAB amort_fwd = ECol_CHN_AAB.ValStart, amort_wdo = ECol_CHN_AAB.ValOff, amort_now = ECol_CHN_AAB.ValNet;

        static TCalc_ZHN_AAB()
        {
            s_DictColMeta = new();
            // One entry per column; the type is the cell value type and the format decides fill or
            // info display. A column left out here gets no metadata from this map.
            s_DictColMeta.MapValue((int)ECol_CHN_AAB.ChildNameFN, new TblMeta(typeof(string), ECellFmts.Fill_XSql, 0));
            s_DictColMeta.MapValue((int)ECol_CHN_AAB.ChildBirthD, new TblMeta(typeof(ValInt32), ECellFmts.Fill_XSql, 0));
            s_DictColMeta.MapValue((int)ECol_CHN_AAB.ChildMonthsC, new TblMeta(typeof(ValInt32), ECellFmts.Fill_XSql, 0));
            s_DictColMeta.MapValue((int)ECol_CHN_AAB.AlimonyAmt, new TblMeta(typeof(ValInt32), ECellFmts.Info_XSql, 0));
            s_DictColMeta.MapValue((int)ECol_CHN_AAB.BeginIndexI, new TblMeta(typeof(ValInt32), ECellFmts.Fill_XSql, 0));
            s_DictColMeta.MapValue((int)ECol_CHN_AAB.ChildYearsC, new TblMeta(typeof(ValInt32), ECellFmts.Fill_XSql, 0));
            s_DictColMeta.MapValue((int)ECol_CHN_AAB.ChildMonthsC2, new TblMeta(typeof(ValInt32), ECellFmts.Fill_XSql, 0));
            s_DictColMeta.MapValue((int)ECol_CHN_AAB.ChildPercC, new TblMeta(typeof(ValDblC01), ECellFmts.Fill_XSql, 0));
            // EndIndexT is the only column here with an edit format; all other columns are filled
            // or shown as info.
            s_DictColMeta.MapValue((int)ECol_CHN_AAB.EndIndexT, new TblMeta(typeof(ValInt32), ECellFmts.EditIWord, 0));
        }

        /// <summary>
        /// Initialer Konstruktor
        /// </summary>
        public TCalc_ZHN_AAB() : base()
        {
            // ChildNameFN is passed as the first column of the layout; no row-init callback is
            // given, so no row is prefilled from another form.
            InitMeta(s_DictColMeta, ECol_CHN_AAB.ChildNameFN);
        }
    }
}
