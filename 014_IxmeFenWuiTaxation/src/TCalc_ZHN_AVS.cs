/*
 * Provides the column metadata for a table of plain TblLine objects: a date, two text codes and an
 * integer amount. The amount uses Info_XRef and the other three columns use Fill_XSql. The static
 * constructor fills the shared map once, and each instance gives it to InitMeta with DateBeginD.
 */
namespace IxmeFen.WuiTaxation
{
    using IxmeFen;
    using IxmeFen.List;
    using IxmeFen.Value;
    using IxmeFen.WpfTax;
    using IxmeFen.TaxDefines;

    /// <summary>
    /// Versorgungsbezüge
    /// </summary>
    public class TCalc_ZHN_AVS: TblCalc<TblLine>
    {
        internal static DictIntOf<TblMeta> s_DictColMeta;

        static TCalc_ZHN_AVS()
        {
            s_DictColMeta = new();
            s_DictColMeta.MapValue((int)ECol_ZHN_AVS.DateBeginD, new TblMeta(typeof(ValDateOnly), ECellFmts.Fill_XSql, 0));
            s_DictColMeta.MapValue((int)ECol_ZHN_AVS.CodeT1, new TblMeta(typeof(string), ECellFmts.Fill_XSql, 0));
            s_DictColMeta.MapValue((int)ECol_ZHN_AVS.CodeSrcT1, new TblMeta(typeof(string), ECellFmts.Fill_XSql, 0));
            s_DictColMeta.MapValue((int)ECol_ZHN_AVS.MoneyMW, new TblMeta(typeof(ValInt32), ECellFmts.Info_XRef, 0));
        }

        /// <summary>
        /// Initialer Konstruktor
        /// </summary>
        public TCalc_ZHN_AVS()
            : base()
        {
            InitMeta(s_DictColMeta, ECol_ZHN_AVS.DateBeginD);
        }
    }
}
