/*
 * Defines a five-column metadata map for H11 over the generic TblLine. Its layout matches H03, but
 * the type column holds EVatH11Type. Each instance passes the map to InitMeta with that type
 * column.
 */
using IxmeFen.List;
using IxmeFen.Value;

using IxmeFen.WpfTax;

using IxmeFen.TaxDefines;


namespace IxmeFen.WuiTaxation
{
	public class TCalc_ZHL_H11 : TblCalc<TblLine>
	{
		internal static DictIntOf<TblMeta> s_DictColMeta;


		static TCalc_ZHL_H11()
		{
			s_DictColMeta = new DictIntOf<TblMeta>();
			// ORing EHeader_Technical_Float with EEnum gives this column both formats; its type is
			// the EVatH11Type enum, not a Val wrapper.
			s_DictColMeta.MapValue((int)ECol_CHL_H11.EVD__Type, new TblMeta(typeof(EVatH11Type),  ECellFmts.EHeader_Technical_Float | ECellFmts.EEnum));
			s_DictColMeta.MapValue((int)ECol_CHL_H11.H11_002, new TblMeta(typeof(ValDblC01),       ECellFmts.EHeader_Desktop));
			s_DictColMeta.MapValue((int)ECol_CHL_H11.H11_003, new TblMeta(typeof(ValInt32),        ECellFmts.EHeader_Desktop));
			s_DictColMeta.MapValue((int)ECol_CHL_H11.H11_004, new TblMeta(typeof(ValDblK1),        ECellFmts.EHeader_Desktop));
			s_DictColMeta.MapValue((int)ECol_CHL_H11.H11_005, new TblMeta(typeof(ValInt32),        ECellFmts.EHeader_Desktop));
			;
		}


		public TCalc_ZHL_H11() : base()
		{
			InitMeta(s_DictColMeta, ECol_CHL_H11.EVD__Type);
		}
	}
}
