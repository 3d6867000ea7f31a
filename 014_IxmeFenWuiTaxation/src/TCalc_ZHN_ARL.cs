/*
 * Describes the four columns of a table built from TLine_ZHN_ARL lines: a date, a text code, an
 * amount formatted Info_XRef and an integer begin index. The static constructor builds the shared
 * map once per type, and every instance registers it through InitMeta with DateBeginD.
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
    public class TCalc_ZHN_ARL: TblCalc<TLine_ZHN_ARL>
    {
        internal static DictIntOf<TblMeta> s_DictColMeta;

        static TCalc_ZHN_ARL()
        {
            s_DictColMeta = new();
            s_DictColMeta.MapValue((int)ECol_ZHN_ARL.DateBeginD, new TblMeta(typeof(ValDateOnly), ECellFmts.Fill_XSql, 0));
            s_DictColMeta.MapValue((int)ECol_ZHN_ARL.CodeT1, new TblMeta(typeof(string), ECellFmts.Fill_XSql, 0));
            s_DictColMeta.MapValue((int)ECol_ZHN_ARL.MoneyMW, new TblMeta(typeof(ValInt32), ECellFmts.Info_XRef, 0));
            s_DictColMeta.MapValue((int)ECol_ZHN_ARL.BeginIndexI, new TblMeta(typeof(ValInt32), ECellFmts.Fill_XSql, 0));
        }

        /// <summary>
        /// Initialer Konstruktor
        /// </summary>
        public TCalc_ZHN_ARL() : base()
        {
            InitMeta(s_DictColMeta, ECol_ZHN_ARL.DateBeginD);
        }
    }
}
