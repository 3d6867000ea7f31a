/*
 * Declares the cell type and format of each column for a table of TLine_CHN_VFZ lines and hands
 * them to the base class on construction; entry -15 is the only one given a type without a cell
 * format.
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
	///   Firmenzeichnung
	/// </summary>
	public class TCalc_ZHN_VFZ : TblCalc<TLine_CHN_VFZ>
	{
		/// <summary>
		/// Definteion der Translationsmaps
		/// </summary>
		internal static readonly DictIntOf<TblMeta> s_DictColMeta = new DictIntOf<TblMeta>() {
			{ 11, new TblMeta(typeof(string), ECellFmts.Cel_LJst) },
			{ 12, new TblMeta(typeof(int) , ECellFmts.Cel_RJst) },
			{ 13, new TblMeta(typeof(int) , ECellFmts.Cel_RJst) },
			{ 14, new TblMeta(typeof(ValInt32), ECellFmts.Cel_RJst) },
			{ -15, new TblMeta(typeof(ValInt32)) },
			{ 18, new TblMeta(typeof(ValInt32), ECellFmts.BKG_RO_Edt | ECellFmts.Cel_RJst) },
		};

		/// <summary>
		/// Konstruktor des Summenblocks
		/// </summary>
		public TCalc_ZHN_VFZ()
		{
			// Null passes no per-line init callback, so unlike its siblings this table binds no
			// row-0 cell to a form item.
			InitMeta(s_DictColMeta, ECol_ZHN_VFZ.NameFaZeId, null);
		}
	}
}
