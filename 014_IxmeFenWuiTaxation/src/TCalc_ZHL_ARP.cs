/*
 * Gives a table of plain TblLine rows one text column, 11, and two integer columns, 12 and 13. The
 * map is built once for the type, and each instance passes it to the base class along with
 * ECol_CHL_ARP.BasIdx.
 */
using System.Windows.Controls.Primitives;
using IxmeFen;
using IxmeFen.List;
using IxmeFen.Value;
using IxmeFen.TaxDefines;
using IxmeFen.WpfTax;

namespace IxmeFen.WuiTaxation
{
	public class TCalc_ZHL_ARP : TblCalc <TblLine>
	{
		internal static DictIntOf<TblMeta>	s_DictColMeta;				// 欄及其值型別
		static TCalc_ZHL_ARP ()
		{	s_DictColMeta	= new DictIntOf<TblMeta> ();
			s_DictColMeta.MapValue ( 11, new TblMeta ( typeof ( string ), 		ECellFmts.Alphabet	, 0));
			s_DictColMeta.MapValue ( 12, new TblMeta ( typeof ( ValInt32 ), 	ECellFmts.DCE_Int	, 0));
			s_DictColMeta.MapValue ( 13, new TblMeta ( typeof ( ValInt32 ), 	ECellFmts.DCE_Int	, 0));
		}

		public TCalc_ZHL_ARP  ()
		{	base.InitMeta ( s_DictColMeta, ECol_CHL_ARP.BasIdx, null);
		}
	}
}
