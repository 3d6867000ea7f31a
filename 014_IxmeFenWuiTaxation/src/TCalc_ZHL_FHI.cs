/*
 * Defines the column metadata for the FHI table. All 18 mapped columns use ValInt32 with the
 * desktop header format, so entries differ only in their keys. A static constructor fills the
 * shared map once. Each instance passes the map to InitMeta with FHI_002.
 */
using IxmeFen.List;
using IxmeFen.Value;

using IxmeFen.WpfTax;

using IxmeFen.TaxDefines;


namespace IxmeFen.WuiTaxation
{
	/// <summary>
	/// The line type is TLine_CHL_FHI; the columns come from s_DictColMeta.
	/// </summary>
	public class TCalc_ZHL_FHI : TblCalc<TLine_CHL_FHI>
	{
		internal static DictIntOf<TblMeta> s_DictColMeta;


		static TCalc_ZHL_FHI()
		{
			s_DictColMeta = new DictIntOf<TblMeta>();
			// Blank lines split the entries into runs of consecutive column numbers; only the
			// listed members are keys, so a column missing here has no TblMeta in this map.
			s_DictColMeta.MapValue((int)ECol_CHL_FHI.FHI_002, new TblMeta(typeof(ValInt32),  ECellFmts.EHeader_Desktop));
			s_DictColMeta.MapValue((int)ECol_CHL_FHI.FHI_003, new TblMeta(typeof(ValInt32),  ECellFmts.EHeader_Desktop));
			s_DictColMeta.MapValue((int)ECol_CHL_FHI.FHI_004, new TblMeta(typeof(ValInt32),  ECellFmts.EHeader_Desktop));

			s_DictColMeta.MapValue((int)ECol_CHL_FHI.FHI_006, new TblMeta(typeof(ValInt32),  ECellFmts.EHeader_Desktop));
			s_DictColMeta.MapValue((int)ECol_CHL_FHI.FHI_007, new TblMeta(typeof(ValInt32),  ECellFmts.EHeader_Desktop));

			s_DictColMeta.MapValue((int)ECol_CHL_FHI.FHI_0011, new TblMeta(typeof(ValInt32),  ECellFmts.EHeader_Desktop));
			s_DictColMeta.MapValue((int)ECol_CHL_FHI.FHI_0012, new TblMeta(typeof(ValInt32),  ECellFmts.EHeader_Desktop));
			s_DictColMeta.MapValue((int)ECol_CHL_FHI.FHI_0013, new TblMeta(typeof(ValInt32),  ECellFmts.EHeader_Desktop));
			s_DictColMeta.MapValue((int)ECol_CHL_FHI.FHI_0014, new TblMeta(typeof(ValInt32),  ECellFmts.EHeader_Desktop));

			s_DictColMeta.MapValue((int)ECol_CHL_FHI.FHI_0016, new TblMeta(typeof(ValInt32),  ECellFmts.EHeader_Desktop));
			s_DictColMeta.MapValue((int)ECol_CHL_FHI.FHI_0017, new TblMeta(typeof(ValInt32),  ECellFmts.EHeader_Desktop));
			s_DictColMeta.MapValue((int)ECol_CHL_FHI.FHI_0018, new TblMeta(typeof(ValInt32),  ECellFmts.EHeader_Desktop));

			s_DictColMeta.MapValue((int)ECol_CHL_FHI.FHI_0021, new TblMeta(typeof(ValInt32),  ECellFmts.EHeader_Desktop));
			s_DictColMeta.MapValue((int)ECol_CHL_FHI.FHI_0022, new TblMeta(typeof(ValInt32),  ECellFmts.EHeader_Desktop));
			s_DictColMeta.MapValue((int)ECol_CHL_FHI.FHI_0023, new TblMeta(typeof(ValInt32),  ECellFmts.EHeader_Desktop));
			s_DictColMeta.MapValue((int)ECol_CHL_FHI.FHI_0024, new TblMeta(typeof(ValInt32),  ECellFmts.EHeader_Desktop));
			s_DictColMeta.MapValue((int)ECol_CHL_FHI.FHI_0025, new TblMeta(typeof(ValInt32),  ECellFmts.EHeader_Desktop));
			s_DictColMeta.MapValue((int)ECol_CHL_FHI.FHI_0026, new TblMeta(typeof(ValInt32),  ECellFmts.EHeader_Desktop));
			;
		}


		public TCalc_ZHL_FHI() : base()
		{
			// The base constructor runs before InitMeta, which gets the shared map and FHI_002,
			// the first key entered.
			InitMeta(s_DictColMeta, ECol_CHL_FHI.FHI_002);
		}
	}
}
