/*
 * Describes a four-column table whose lines are plain TblLine objects: a date, two text codes and
 * an integer amount with its own MWST format. The static constructor fills one metadata map shared
 * by every instance, and each new instance hands that map to InitMeta together with DateBeginD.
 */
namespace IxmeFen.WuiTaxation
{
    using IxmeFen;
    using IxmeFen.List;
    using IxmeFen.Value;
    using IxmeFen.WpfTax;
    using IxmeFen.TaxDefines;

    public class TCalc_ZHN_AGZ : TblCalc<TblLine>
    {
        internal static DictIntOf<TblMeta> s_DictColMeta;

        static TCalc_ZHN_AGZ()
        {
            s_DictColMeta = new();
            s_DictColMeta.MapValue((int)ECol_ZHN_AGZ.DateBeginD, new TblMeta(typeof(ValDateOnly), ECellFmts.Fill_XSql, 0));
            s_DictColMeta.MapValue((int)ECol_ZHN_AGZ.CodeT1, new TblMeta(typeof(string), ECellFmts.Fill_XSql, 0));
            s_DictColMeta.MapValue((int)ECol_ZHN_AGZ.CodeT2, new TblMeta(typeof(string), ECellFmts.Fill_XSql, 0));
            s_DictColMeta.MapValue((int)ECol_ZHN_AGZ.MoneyMW, new TblMeta(typeof(ValInt32), ECellFmts.Fin__MWST1_0, 0));
        }

        /// <summary>
        /// Initialer Konstruktor
        /// </summary>
        public TCalc_ZHN_AGZ() : base()
        {
            InitMeta(s_DictColMeta, ECol_ZHN_AGZ.DateBeginD);
        }
    }
}
