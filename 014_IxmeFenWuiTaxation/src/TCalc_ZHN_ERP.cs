/*
 * Declares the four columns of a table whose lines are TLine_CHN_ERP objects: a type text, begin
 * and end integers, and a rate column typed as the ETaxRentRate enum. Every column except the
 * first is formatted Info_XRef. Each instance registers the map through InitMeta with DsTypeR.
 */
namespace IxmeFen.WuiTaxation
{
    using IxmeFen;
    using IxmeFen.List;
    using IxmeFen.Value;
    using IxmeFen.WpfTax;
    using IxmeFen.TaxDefines;

    /// <summary>
    /// Absetzung für Abnutzung für unbewegliche Wirtschaftsgüter
    /// </summary>
    public class TCalc_ZHN_ERP: TblCalc<TLine_CHN_ERP>
    {
        internal static DictIntOf<TblMeta> s_DictColMeta;

        static TCalc_ZHN_ERP()
        {
            s_DictColMeta = new();
            s_DictColMeta.MapValue((int)ECol_ZHN_ERP.DsTypeR, new TblMeta(typeof(string), ECellFmts.Fill_XSql, 0));
            s_DictColMeta.MapValue((int)ECol_ZHN_ERP.BeginIndexI, new TblMeta(typeof(ValInt32), ECellFmts.Info_XRef, 0));
            s_DictColMeta.MapValue((int)ECol_ZHN_ERP.FitRateK4, new TblMeta(typeof(ETaxRentRate), ECellFmts.Info_XRef | ECellFmts.EdiDtnR, 0));
            s_DictColMeta.MapValue((int)ECol_ZHN_ERP.EndIndexT, new TblMeta(typeof(ValInt32), ECellFmts.Info_XRef, 0));
        }

        /// <summary>
        /// Initialer Konstruktor
        /// </summary>
        public TCalc_ZHN_ERP()
            : base()
        {
            InitMeta(s_DictColMeta, ECol_ZHN_ERP.DsTypeR);
        }
    }
}
