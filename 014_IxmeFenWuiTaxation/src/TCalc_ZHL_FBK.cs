/*
 * Defines the column metadata for the FBK table. A static constructor fills one shared map from
 * column number to a TblMeta, which pairs the column's value type with its cell format flags. Each
 * instance constructor passes that same map to the inherited InitMeta, together with FBK_002. The
 * language runs the static constructor before any instance constructor, so the map is complete by
 * the time InitMeta receives it.
 */
using IxmeFen.List;
using IxmeFen.Value;

using IxmeFen.WpfTax;

using IxmeFen.TaxDefines;


namespace IxmeFen.WuiTaxation
{
	/// <summary>
	/// The generic argument fixes the line type to TLine_CHL_FBK, while the set of columns comes
	/// from s_DictColMeta.
	/// </summary>
	public class TCalc_ZHL_FBK : TblCalc<TLine_CHL_FBK>
	{
		/// <summary>
		/// One map serves every instance, and because it is internal, other code in the assembly
		/// can read it or add to it.
		/// </summary>
		internal static DictIntOf<TblMeta> s_DictColMeta;


		/// <summary>
		/// Runs once before first use; each MapValue call adds one column.
		/// </summary>
		static TCalc_ZHL_FBK()
		{
			s_DictColMeta = new DictIntOf<TblMeta>();
			// Keys are the enum members cast to int, so the map follows the numeric values of
			// ECol_CHL_FBK. FBK_002 is the only date column; every later entry is ValInt32 with
			// the desktop header format.
			s_DictColMeta.MapValue((int)ECol_CHL_FBK.FBK_002, new TblMeta(typeof(ValDateOnly),  ECellFmts.EHeader_Desktop));
			s_DictColMeta.MapValue((int)ECol_CHL_FBK.FBK_003, new TblMeta(typeof(ValInt32),     ECellFmts.EHeader_Desktop));
			s_DictColMeta.MapValue((int)ECol_CHL_FBK.FBK_004, new TblMeta(typeof(ValInt32),     ECellFmts.EHeader_Desktop));
			s_DictColMeta.MapValue((int)ECol_CHL_FBK.FBK_006, new TblMeta(typeof(ValInt32),     ECellFmts.EHeader_Desktop));
			s_DictColMeta.MapValue((int)ECol_CHL_FBK.FBK_007, new TblMeta(typeof(ValInt32),     ECellFmts.EHeader_Desktop));
			s_DictColMeta.MapValue((int)ECol_CHL_FBK.FBK_008, new TblMeta(typeof(ValInt32),     ECellFmts.EHeader_Desktop));
			s_DictColMeta.MapValue((int)ECol_CHL_FBK.FBK_009, new TblMeta(typeof(ValInt32),     ECellFmts.EHeader_Desktop));
			s_DictColMeta.MapValue((int)ECol_CHL_FBK.FBK_0010, new TblMeta(typeof(ValInt32),    ECellFmts.EHeader_Desktop));
			s_DictColMeta.MapValue((int)ECol_CHL_FBK.FBK_0011, new TblMeta(typeof(ValInt32),    ECellFmts.EHeader_Desktop));
			s_DictColMeta.MapValue((int)ECol_CHL_FBK.FBK_0012, new TblMeta(typeof(ValInt32),    ECellFmts.EHeader_Desktop));
			s_DictColMeta.MapValue((int)ECol_CHL_FBK.FBK_0013, new TblMeta(typeof(ValInt32),    ECellFmts.EHeader_Desktop));
			s_DictColMeta.MapValue((int)ECol_CHL_FBK.FBK_0014, new TblMeta(typeof(ValInt32),    ECellFmts.EHeader_Desktop));
			s_DictColMeta.MapValue((int)ECol_CHL_FBK.FBK_0017, new TblMeta(typeof(ValInt32),    ECellFmts.EHeader_Desktop));
			s_DictColMeta.MapValue((int)ECol_CHL_FBK.FBK_0018, new TblMeta(typeof(ValInt32),    ECellFmts.EHeader_Desktop));
			s_DictColMeta.MapValue((int)ECol_CHL_FBK.FBK_0019, new TblMeta(typeof(ValInt32),    ECellFmts.EHeader_Desktop));
			s_DictColMeta.MapValue((int)ECol_CHL_FBK.FBK_0020, new TblMeta(typeof(ValInt32),    ECellFmts.EHeader_Desktop));
			s_DictColMeta.MapValue((int)ECol_CHL_FBK.FBK_0023, new TblMeta(typeof(ValInt32),    ECellFmts.EHeader_Desktop));
			s_DictColMeta.MapValue((int)ECol_CHL_FBK.FBK_0024, new TblMeta(typeof(ValInt32),    ECellFmts.EHeader_Desktop));
			s_DictColMeta.MapValue((int)ECol_CHL_FBK.FBK_0025, new TblMeta(typeof(ValInt32),    ECellFmts.EHeader_Desktop));
			s_DictColMeta.MapValue((int)ECol_CHL_FBK.FBK_0027, new TblMeta(typeof(ValInt32),    ECellFmts.EHeader_Desktop));
			;
		}


		/// <summary>
		/// The base constructor runs first; InitMeta then gets the shared map and FBK_002, which is
		/// also the first key entered above.
		/// </summary>
		public TCalc_ZHL_FBK() : base()
		{
			InitMeta(s_DictColMeta, ECol_CHL_FBK.FBK_002);
		}
	}
}
