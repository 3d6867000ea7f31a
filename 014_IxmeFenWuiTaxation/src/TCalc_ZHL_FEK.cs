/*
 * Defines the four-column metadata map for FEK and passes it to InitMeta with FEK_002. FEK_00 is
 * the only column with EDefault, and FEK_004 is a string.
 */
using IxmeFen.List;
using IxmeFen.Value;

using IxmeFen.WpfTax;

using IxmeFen.TaxDefines;


namespace IxmeFen.WuiTaxation
{
	public class TCalc_ZHL_FEK : TblCalc<TLine_CHL_FEK>
	{
		internal static DictIntOf<TblMeta> s_DictColMeta;


		static TCalc_ZHL_FEK()
		{
			s_DictColMeta = new DictIntOf<TblMeta>();
			s_DictColMeta.MapValue((int)ECol_CHL_FEK.FEK_00, new TblMeta(typeof(ValInt32),   ECellFmts.EDefault));
			s_DictColMeta.MapValue((int)ECol_CHL_FEK.FEK_002, new TblMeta(typeof(ValInt32),  ECellFmts.EHeader_Desktop));
			s_DictColMeta.MapValue((int)ECol_CHL_FEK.FEK_003, new TblMeta(typeof(ValInt32),  ECellFmts.EHeader_Desktop));
			s_DictColMeta.MapValue((int)ECol_CHL_FEK.FEK_004, new TblMeta(typeof(string),    ECellFmts.EHeader_Desktop));
			;
		}


		public TCalc_ZHL_FEK() : base()
		{
			// FEK_002 is passed here although FEK_00 is also a key in the map.
			InitMeta(s_DictColMeta, ECol_CHL_FEK.FEK_002);
		}
	}
}
