/*
 * Defines the column metadata for the FBT table, the largest map here with 34 columns. A static
 * constructor maps each column number to its value type and cell format. Each instance hands that
 * shared map to InitMeta with FBT_002. The value types vary more than in the sibling tables: two
 * strings, two kinds of double, one date and ValInt32 for the rest. The formats split into desktop
 * headers and defaults partway down the list.
 */
using IxmeFen.List;
using IxmeFen.Value;

using IxmeFen.WpfTax;

using IxmeFen.TaxDefines;


namespace IxmeFen.WuiTaxation
{
	/// <summary>
	/// The line type is TLine_CHL_FBT; the columns and their types come only from the static map
	/// below.
	/// </summary>
	public class TCalc_ZHL_FBT : TblCalc<TLine_CHL_FBT>
	{
		/// <summary>
		/// Holds a single map for all FBT calculators, built once and reached from anywhere in the
		/// assembly.
		/// </summary>
		internal static DictIntOf<TblMeta> s_DictColMeta;


		/// <summary>
		/// Runs once per application domain, before the first instance or any static member access,
		/// so no constructor can see a partly filled map.
		/// </summary>
		static TCalc_ZHL_FBT()
		{
			s_DictColMeta = new DictIntOf<TblMeta>();
			// FBT_002 and FBT_003 are typed as plain string rather than a Val wrapper, unlike
			// every other column in this map.
			s_DictColMeta.MapValue((int)ECol_CHL_FBT.FBT_002, new TblMeta(typeof(string),     ECellFmts.EHeader_Desktop));
			s_DictColMeta.MapValue((int)ECol_CHL_FBT.FBT_003, new TblMeta(typeof(string),     ECellFmts.EHeader_Desktop));
			s_DictColMeta.MapValue((int)ECol_CHL_FBT.FBT_004, new TblMeta(typeof(ValInt32),   ECellFmts.EHeader_Desktop));
			s_DictColMeta.MapValue((int)ECol_CHL_FBT.FBT_005, new TblMeta(typeof(ValInt32),   ECellFmts.EHeader_Desktop));
			// FBT_006 uses ValDblC01 and FBT_009 uses ValDblK1; these are the only double-typed
			// columns here, and each keeps its own type.
			s_DictColMeta.MapValue((int)ECol_CHL_FBT.FBT_006, new TblMeta(typeof(ValDblC01),  ECellFmts.EHeader_Desktop));
			s_DictColMeta.MapValue((int)ECol_CHL_FBT.FBT_007, new TblMeta(typeof(ValInt32),   ECellFmts.EHeader_Desktop));
			s_DictColMeta.MapValue((int)ECol_CHL_FBT.FBT_008, new TblMeta(typeof(ValInt32),   ECellFmts.EHeader_Desktop));
			s_DictColMeta.MapValue((int)ECol_CHL_FBT.FBT_009, new TblMeta(typeof(ValDblK1),   ECellFmts.EHeader_Desktop));
			s_DictColMeta.MapValue((int)ECol_CHL_FBT.FBT_0010, new TblMeta(typeof(ValInt32),  ECellFmts.EHeader_Desktop));
			s_DictColMeta.MapValue((int)ECol_CHL_FBT.FBT_0011, new TblMeta(typeof(ValInt32),  ECellFmts.EHeader_Desktop));
			s_DictColMeta.MapValue((int)ECol_CHL_FBT.FBT_0012, new TblMeta(typeof(ValInt32),  ECellFmts.EHeader_Desktop));
			s_DictColMeta.MapValue((int)ECol_CHL_FBT.FBT_0013, new TblMeta(typeof(ValInt32),  ECellFmts.EHeader_Desktop));
			s_DictColMeta.MapValue((int)ECol_CHL_FBT.FBT_0014, new TblMeta(typeof(ValInt32),  ECellFmts.EHeader_Desktop));
			s_DictColMeta.MapValue((int)ECol_CHL_FBT.FBT_0015, new TblMeta(typeof(ValInt32),  ECellFmts.EHeader_Desktop));
			s_DictColMeta.MapValue((int)ECol_CHL_FBT.FBT_0016, new TblMeta(typeof(ValInt32),  ECellFmts.EHeader_Desktop));
			// From FBT_0019 to the end, the format changes from EHeader_Desktop to EDefault; every
			// column up to FBT_0016 keeps the desktop header format.
			s_DictColMeta.MapValue((int)ECol_CHL_FBT.FBT_0019, new TblMeta(typeof(ValInt32),  ECellFmts.EDefault));
			s_DictColMeta.MapValue((int)ECol_CHL_FBT.FBT_0020, new TblMeta(typeof(ValInt32),  ECellFmts.EDefault));
			// FBT_0021 is the one date column and keeps EDefault like its neighbours.
			s_DictColMeta.MapValue((int)ECol_CHL_FBT.FBT_0021, new TblMeta(typeof(ValDateOnly),       ECellFmts.EDefault));
			s_DictColMeta.MapValue((int)ECol_CHL_FBT.FBT_0026, new TblMeta(typeof(ValInt32),  ECellFmts.EDefault));
			s_DictColMeta.MapValue((int)ECol_CHL_FBT.FBT_0027, new TblMeta(typeof(ValInt32),  ECellFmts.EDefault));
			s_DictColMeta.MapValue((int)ECol_CHL_FBT.FBT_0028, new TblMeta(typeof(ValInt32),  ECellFmts.EDefault));
			s_DictColMeta.MapValue((int)ECol_CHL_FBT.FBT_0029, new TblMeta(typeof(ValInt32),  ECellFmts.EDefault));
			s_DictColMeta.MapValue((int)ECol_CHL_FBT.FBT_0030, new TblMeta(typeof(ValInt32),  ECellFmts.EDefault));
			s_DictColMeta.MapValue((int)ECol_CHL_FBT.FBT_0031, new TblMeta(typeof(ValInt32),  ECellFmts.EDefault));
			s_DictColMeta.MapValue((int)ECol_CHL_FBT.FBT_0032, new TblMeta(typeof(ValInt32),  ECellFmts.EDefault));
			s_DictColMeta.MapValue((int)ECol_CHL_FBT.FBT_0033, new TblMeta(typeof(ValInt32),  ECellFmts.EDefault));
			s_DictColMeta.MapValue((int)ECol_CHL_FBT.FBT_0034, new TblMeta(typeof(ValInt32),  ECellFmts.EDefault));
			s_DictColMeta.MapValue((int)ECol_CHL_FBT.FBT_0037, new TblMeta(typeof(ValInt32),  ECellFmts.EDefault));
			s_DictColMeta.MapValue((int)ECol_CHL_FBT.FBT_0038, new TblMeta(typeof(ValInt32),  ECellFmts.EDefault));
			s_DictColMeta.MapValue((int)ECol_CHL_FBT.FBT_0039, new TblMeta(typeof(ValInt32),  ECellFmts.EDefault));
			s_DictColMeta.MapValue((int)ECol_CHL_FBT.FBT_0040, new TblMeta(typeof(ValInt32),  ECellFmts.EDefault));
			s_DictColMeta.MapValue((int)ECol_CHL_FBT.FBT_0043, new TblMeta(typeof(ValInt32),  ECellFmts.EDefault));
			s_DictColMeta.MapValue((int)ECol_CHL_FBT.FBT_0044, new TblMeta(typeof(ValInt32),  ECellFmts.EDefault));
			s_DictColMeta.MapValue((int)ECol_CHL_FBT.FBT_0045, new TblMeta(typeof(ValInt32),  ECellFmts.EDefault));
			;
		}


		public TCalc_ZHL_FBT() : base()
		{
			// The map and FBT_002, the first key entered, go to the inherited InitMeta after the
			// base constructor has run.
			InitMeta(s_DictColMeta, ECol_CHL_FBT.FBT_002);
		}
	}
}
