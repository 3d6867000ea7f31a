/*
 * Defines five columns for a table of plain TblLine objects: a date, a code, a source code, a text
 * column named BemessungQ and an integer amount. Unlike the otherwise similar AVS table, this one
 * marks CodeSrcT1 as Info_XSql and the amount as Fill_XSql. The map is built once statically and
 * registered by each instance through InitMeta.
 */
namespace IxmeFen.WuiTaxation
{
    using IxmeFen;
    using IxmeFen.List;
    using IxmeFen.Value;
    using IxmeFen.WpfTax;
    using IxmeFen.TaxDefines;

    /// <summary>
    /// Weitere Versorgungsbezüge
    /// </summary>
    public class TCalc_ZHN_AVW: TblCalc<TblLine>
    {
        internal static DictIntOf<TblMeta> s_DictColMeta;

        static TCalc_ZHN_AVW()
        {
            s_DictColMeta = new();
            s_DictColMeta.MapValue((int)ECol_ZHN_AVW.DateBeginD, new TblMeta(typeof(ValDateOnly), ECellFmts.Fill_XSql, 0));
            s_DictColMeta.MapValue((int)ECol_ZHN_AVW.CodeT1, new TblMeta(typeof(string), ECellFmts.Fill_XSql, 0));
            s_DictColMeta.MapValue((int)ECol_ZHN_AVW.CodeSrcT1, new TblMeta(typeof(string), ECellFmts.Info_XSql, 0));
            s_DictColMeta.MapValue((int)ECol_ZHN_AVW.BemessungQ, new TblMeta(typeof(string), ECellFmts.Fill_XSql, 0));
            s_DictColMeta.MapValue((int)ECol_ZHN_AVW.MoneyMW, new TblMeta(typeof(ValInt32), ECellFmts.Fill_XSql, 0));
        }

        /// <summary>
        /// Initialer Konstruktor
        /// </summary>
        public TCalc_ZHN_AVW()
            : base()
        {
            InitMeta(s_DictColMeta, ECol_ZHN_AVW.DateBeginD);
        }
    }
}
