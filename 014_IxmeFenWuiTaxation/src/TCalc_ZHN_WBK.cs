using IxmeFen.List;
using IxmeFen.TaxDefines;
using IxmeFen.Value;
using IxmeFen.WpfTax;
using IxmeFen.WuiTaxation;

namespace IxmeFen.WuiTaxation
{
	/// <summary>
	/// Berechnung der Tabelle
	///   Verrechnungsstener
	/// </summary>
	public class TCalc_ZHN_WBK : TblCalc<TblLine>
	{
		/// <summary>
		/// Definteion der Translationsmaps
		/// </summary>
		internal static readonly DictIntOf<TblMeta> s_DictColMeta = new DictIntOf<TblMeta>() {
			{ 11, new TblMeta(typeof(string), ECellFmts.Cel_LJst) },
			{ 17, new TblMeta(typeof(ValInt32), ECellFmts.Cel_RJst) },
			{ 18, new TblMeta(typeof(ValInt32), ECellFmts.Cel_RJst) },
		};

		/// <summary>
		/// Konstruktor des Summenblocks
		/// </summary>
		public TCalc_ZHN_WBK()
		{
			// Three columns only, a left-aligned text column and two right-aligned number columns,
			// and no line hook.
			InitMeta(s_DictColMeta, ECol_ZHN_WBK.WebKrzl, null);
		}
	}
}
