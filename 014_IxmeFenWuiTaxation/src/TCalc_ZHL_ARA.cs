/*
 * Declares the metadata for a four-column calculated table: column 11 holds text, columns 12 and
 * 13 hold integers, and column 14 holds an integer shown in formula format. Each constructor
 * passes this shared map and ECol_CHL_ARA.BasIdx to the base TblCalc.
 */
using System.Windows.Controls.Primitives;
using IxmeFen;
using IxmeFen.List;
using IxmeFen.Value;
using IxmeFen.TaxDefines;
using IxmeFen.WpfTax;

namespace IxmeFen.WuiTaxation
{
	public class TCalc_ZHL_ARA : TblCalc <TLine_CHL_ARA>
	{
		internal static DictIntOf<TblMeta>	s_DictColMeta;				// 欄及其值型別
		static TCalc_ZHL_ARA ()
		{	s_DictColMeta	= new DictIntOf<TblMeta> ();
			s_DictColMeta.MapValue ( 11, new TblMeta ( typeof ( string ), 		ECellFmts.Alphabet	, 0));
			s_DictColMeta.MapValue ( 12, new TblMeta ( typeof ( ValInt32 ), 	ECellFmts.DCE_Int	, 0));
			s_DictColMeta.MapValue ( 13, new TblMeta ( typeof ( ValInt32 ), 	ECellFmts.DCE_Int	, 0));
			s_DictColMeta.MapValue ( 14, new TblMeta ( typeof ( ValInt32 ), 	ECellFmts.DCE_Formula, 0));
		}

		public TCalc_ZHL_ARA  ()
		{	base.InitMeta ( s_DictColMeta, ECol_CHL_ARA.BasIdx, null);
		}
	}
}
