/*
 * Describes a TblLine table with text columns 11 to 13 and an integer formula column 18; keys 14
 * to 17 get no entry. The map is built once for the type, and each constructor hands it to
 * InitMeta together with ECol_CHL_AVR.BasIdx.
 */
using System.Windows.Controls.Primitives;
using IxmeFen;
using IxmeFen.List;
using IxmeFen.Value;
using IxmeFen.TaxDefines;
using IxmeFen.WpfTax;

namespace IxmeFen.WuiTaxation
{
	public class TCalc_ZHL_AVR : TblCalc <TblLine>
	{
		internal static DictIntOf<TblMeta>	s_DictColMeta;				// 欄及其值型別
		static TCalc_ZHL_AVR ()
		{	s_DictColMeta	= new DictIntOf<TblMeta> ();
			s_DictColMeta.MapValue ( 11, new TblMeta ( typeof ( string ), 		ECellFmts.Alphabet	, 0));
			s_DictColMeta.MapValue ( 12, new TblMeta ( typeof ( string ), 		ECellFmts.Alphabet	, 0));
			s_DictColMeta.MapValue ( 13, new TblMeta ( typeof ( string ),		ECellFmts.Alphabet	, 0));
			s_DictColMeta.MapValue ( 18, new TblMeta ( typeof ( ValInt32 ), 	ECellFmts.DCE_Formula, 0));
		}

		public TCalc_ZHL_AVR  ()
		{	base.InitMeta ( s_DictColMeta, ECol_CHL_AVR.BasIdx, null);
		}
	}
}
