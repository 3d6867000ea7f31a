/*
 * Provides the metadata for a three-column table of plain TblLine objects: a type text, a code
 * text and an integer amount, all formatted Fill_XSql. The static constructor fills the shared map
 * once, and each instance registers it through InitMeta with DsTypeR.
 */
namespace IxmeFen.WuiTaxation
{
    using IxmeFen;
    using IxmeFen.List;
    using IxmeFen.Value;
    using IxmeFen.WpfTax;
    using IxmeFen.TaxDefines;

    /// <summary>
    /// Finanzierungskosten, Schuldzinsen, Beschränkt abziehbare Vorfälligkeitsentschädigungen
    /// </summary>
    public class TCalc_ZHN_EFK : TblCalc<TblLine>
    {
        internal static DictIntOf<TblMeta> s_DictColMeta;

        static TCalc_ZHN_EFK()
        {
            s_DictColMeta = new();
            s_DictColMeta.MapValue((int)ECol_ZHN_EFK.DsTypeR, new TblMeta(typeof(string), ECellFmts.Fill_XSql, 0));
            s_DictColMeta.MapValue((int)ECol_ZHN_EFK.CodeT1, new TblMeta(typeof(string), ECellFmts.Fill_XSql, 0));
            s_DictColMeta.MapValue((int)ECol_ZHN_EFK.MoneyMW, new TblMeta(typeof(ValInt32), ECellFmts.Fill_XSql, 0));
        }

        /// <summary>
        /// Initialer Konstruktor
        /// </summary>
        public TCalc_ZHN_EFK()
            : base()
        {
            InitMeta(s_DictColMeta, ECol_ZHN_EFK.DsTypeR);
        }
    }
}
