/*
 * Defines a five-column metadata map for H03 over the generic TblLine. It starts with a type
 * column holding EVatH03Type enum values, and InitMeta receives that column as its second
 * argument.
 */
using IxmeFen.List;
using IxmeFen.Value;

using IxmeFen.WpfTax;

using IxmeFen.TaxDefines;


namespace IxmeFen.WuiTaxation
{
	public class TCalc_ZHL_H03 : TblCalc<TblLine>
	{
		internal static DictIntOf<TblMeta> s_DictColMeta;


		static TCalc_ZHL_H03()
		{
			s_DictColMeta = new DictIntOf<TblMeta>();
			// The two ECellFmts flags are combined with bitwise OR, so this column carries both
			// the technical float header and the enum format.
			s_DictColMeta.MapValue((int)ECol_CHL_H03.EVD__Type, new TblMeta(typeof(EVatH03Type),   ECellFmts.EHeader_Technical_Float | ECellFmts.EEnum));
			s_DictColMeta.MapValue((int)ECol_CHL_H03.H03_002, new TblMeta(typeof(ValDblC01),       ECellFmts.EHeader_Desktop));
			s_DictColMeta.MapValue((int)ECol_CHL_H03.H03_003, new TblMeta(typeof(ValInt32),        ECellFmts.EHeader_Desktop));
			s_DictColMeta.MapValue((int)ECol_CHL_H03.H03_004, new TblMeta(typeof(ValDblK1),        ECellFmts.EHeader_Desktop));
			s_DictColMeta.MapValue((int)ECol_CHL_H03.H03_005, new TblMeta(typeof(ValInt32),        ECellFmts.EHeader_Desktop));
			;
		}


		public TCalc_ZHL_H03() : base()
		{
			InitMeta(s_DictColMeta, ECol_CHL_H03.EVD__Type);
		}
	}
}
