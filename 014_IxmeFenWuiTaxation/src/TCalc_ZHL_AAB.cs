/*
 * Builds the column metadata for one calculated table. A static constructor fills a single shared
 * map, keyed by column numbers 11 to 19, with each column's value type, cell format and a zero.
 * Every instance hands that map and a base index to the base TblCalc.
 */
using System.Windows.Controls.Primitives;
using IxmeFen;
using IxmeFen.List;
using IxmeFen.Value;
using IxmeFen.TaxDefines;
using IxmeFen.WpfTax;

namespace IxmeFen.WuiTaxation
{
	public class TCalc_ZHL_AAB : TblCalc <TLine_CHL_AAB>
	{
		internal static DictIntOf<TblMeta>	s_DictColMeta;				// 欄及其值型別
		static TCalc_ZHL_AAB ()
		{	s_DictColMeta	= new DictIntOf<TblMeta> ();
			s_DictColMeta.MapValue ( 11, new TblMeta ( typeof ( string ), 		ECellFmts.Alphabet	, 0));
			s_DictColMeta.MapValue ( 12, new TblMeta ( typeof ( ValInt32 ), 	ECellFmts.DCE_Int	, 0));
			s_DictColMeta.MapValue ( 13, new TblMeta ( typeof ( ValInt32 ), 	ECellFmts.DCE_Int	, 0));
			// Column 14 is the only one with no cell format, and column 19 is the only one with
			// the formula format.
			s_DictColMeta.MapValue ( 14, new TblMeta ( typeof ( ValInt32 ), 	ECellFmts.None		, 0));
			s_DictColMeta.MapValue ( 15, new TblMeta ( typeof ( ValInt32 ), 	ECellFmts.DCE_Int	, 0));
			s_DictColMeta.MapValue ( 16, new TblMeta ( typeof ( ValInt32 ), 	ECellFmts.DCE_Int	, 0));
			s_DictColMeta.MapValue ( 17, new TblMeta ( typeof ( ValInt32 ), 	ECellFmts.DCE_Int	, 0));
			s_DictColMeta.MapValue ( 18, new TblMeta ( typeof ( ValDblC01 ),	ECellFmts.DCE_Int	, 0));
			s_DictColMeta.MapValue ( 19, new TblMeta ( typeof ( ValInt32 ), 	ECellFmts.DCE_Formula, 0));
		}

		/// <summary>
		/// The static constructor always finishes before any instance constructor runs, so InitMeta
		/// always receives the complete map.
		/// </summary>
		public TCalc_ZHL_AAB  ()
		{	base.InitMeta ( s_DictColMeta, ECol_CHN_AAB.BasIdx, null);
		}
	}
}
