/*
 * Declares the cell type and format of five columns for a plain TblLine table and registers them
 * with the base class on construction; none of its columns carries the BKG_RO_Edt flag that
 * several sibling tables use.
 */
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
	public class TCalc_ZHN_VLV : TblCalc<TblLine>
	{
		/// <summary>
		/// Definteion der Translationsmaps
		/// </summary>
		internal static readonly DictIntOf<TblMeta> s_DictColMeta = new DictIntOf<TblMeta>() {
			{ 11, new TblMeta(typeof(string), ECellFmts.Cel_LJst) },
			{ 12, new TblMeta(typeof(int) , ECellFmts.Cel_RJst) },
			{ 13, new TblMeta(typeof(int) , ECellFmts.Cel_RJst) },
			{ 15, new TblMeta(typeof(ValInt32), ECellFmts.Cel_RJst) },
			{ 18, new TblMeta(typeof(ValInt32), ECellFmts.Cel_RJst) },
		};

		/// <summary>
		/// Konstruktor des Summenblocks
		/// </summary>
		public TCalc_ZHN_VLV()
		{
			// Null passes no line-init callback, so this class adds no row-0 form binding.
			InitMeta(s_DictColMeta, ECol_ZHN_VLV.VerName, null);
		}
	}
}
