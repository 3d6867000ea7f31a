/*
 * Runs one tax form pane that pairs 22 form fields with a line table. Setup must run first: it
 * creates the form and table data, declares each field's value type and format, and stores both
 * views in fields. Init reads those views and chains calculated fields, starting from the table's
 * total column, so edits to table rows flow into the form sums. EvalData marks the pane as holding
 * data if either part has some.
 */
using System.Windows.Controls;
using IxmeFen;
using IxmeFen.Value;
using IxmeFen.TaxDefines;
using IxmeFen.WpfTax;

namespace IxmeFen.WuiTaxation
{
	public class VM_ZHL_H03 : TaxFrmItem
	{
		/// <summary>
		/// Set by Setup and read by Init; if Init runs before Setup, frmView.Itm dereferences null.
		/// </summary>
		private FrmView m_frmView;
		private TblView m_tblView;
		// ---------------
		public VM_ZHL_H03 () : base ( ETaxFrmDisplay.FormPane, EFrmZHL.SteH03, EFrmZHL.SteH031, 3, 1)  {  }
		// ---------------
		public override void Setup ()
		{
			var dtxData = this.TaxData;
			var nTaxYear = dtxData.TaxYear;
			var eTaxForm = this.TaxForm;
			// Creates the H03 form data under EDatZHL.I_020_Frm_H03, with fields laid out by
			// EFrm_CHL_H03, and keeps its Default view both locally and in m_frmView.
			var frmView = (m_frmView = dtxData.Frm.InitData ( EDatZHL.I_020_Frm_H03, 1, 
							typeof ( EFrm_CHL_H03 )).Default );
			// The generic argument of each InitItm sets the value type the field stores; only
			// Fld_07 and Fld_11 use the DCE_Dbl format.
			frmView.InitItm<string>		( eTaxForm, EFrm_CHL_H03.Fld_01, ECellFmts.General);	// I_001_1_H03
			frmView.InitItm<string>		( eTaxForm, EFrm_CHL_H03.Fld_02, ECellFmts.General);	// I_001_2_H03
			frmView.InitItm<string>		( eTaxForm, EFrm_CHL_H03.Fld_03, ECellFmts.General);	// I_001_3_H03
			frmView.InitItm<ValDateOnly>( eTaxForm, EFrm_CHL_H03.Fld_04, ECellFmts.General);	// I_004_202401_H03
			frmView.InitItm<ValDateOnly>( eTaxForm, EFrm_CHL_H03.Fld_05, ECellFmts.General);	// I_005_202401_H03
			frmView.InitItm<ValBool>	( eTaxForm, EFrm_CHL_H03.Fld_06, ECellFmts.General);	// I_006_2020_H03
			frmView.InitItm<ValInt32>	( eTaxForm, EFrm_CHL_H03.Fld_07, ECellFmts.DCE_Dbl);	// I_007_2020_H03
			frmView.InitItm<ValDblC01>	( eTaxForm, EFrm_CHL_H03.Fld_08, ECellFmts.General);	// I_008_2020_H03
			frmView.InitItm<ValDblC01>	( eTaxForm, EFrm_CHL_H03.Fld_09, ECellFmts.General);	// I_009_2020_H03
			frmView.InitItm<ValDblC01>	( eTaxForm, EFrm_CHL_H03.Fld_10, ECellFmts.General);	// I_010_2020_H03
			frmView.InitItm<ValDblC01>	( eTaxForm, EFrm_CHL_H03.Fld_11, ECellFmts.DCE_Dbl);	// I_011_2020_H03
			frmView.InitItm<ValBool>	( eTaxForm, EFrm_CHL_H03.Fld_12, ECellFmts.General);	// I_012_2020_H03
			frmView.InitItm<ValBool>	( eTaxForm, EFrm_CHL_H03.Fld_13, ECellFmts.General);	// I_013_2020_H03
			frmView.InitItm<ValDateOnly>( eTaxForm, EFrm_CHL_H03.Fld_14, ECellFmts.General);	// I_014_2020_H03
			frmView.InitItm<ValInt32>	( eTaxForm, EFrm_CHL_H03.Fld_15, ECellFmts.General);	// I_015_2020_H03
			frmView.InitItm<ValDblK1>	( eTaxForm, EFrm_CHL_H03.Fld_16, ECellFmts.General);	// I_016_2020_H03
			frmView.InitItm<ValInt32>	( eTaxForm, EFrm_CHL_H03.Fld_17, ECellFmts.General);	// I_017_2020_H03
			frmView.InitItm<ValInt32>	( eTaxForm, EFrm_CHL_H03.Fld_18, ECellFmts.General);	// I_018_2020_H03
			frmView.InitItm<ValInt32>	( eTaxForm, EFrm_CHL_H03.Fld_19, ECellFmts.General);	// I_019_2020_H03
			frmView.InitItm<ValDblK1>	( eTaxForm, EFrm_CHL_H03.Fld_20, ECellFmts.General);	// I_020_2020_H03
			frmView.InitItm<ValBool>	( eTaxForm, EFrm_CHL_H03.Fld_21, ECellFmts.General);	// I_021_2020_H03
			frmView.InitItm<ValBool>	( eTaxForm, EFrm_CHL_H03.Fld_22, ECellFmts.General);	// I_022_2020_H03

			var tblView = (m_tblView = dtxData.Tbl.InitData  ( ETblZHL.I_115_Tb_CAK, 1, 
							typeof ( ECol_CHL_H03 )).Default );
			// Attaches TCalc_ZHL_H03 as the table's calculator and passes Fld_18, the column whose
			// total Init feeds into the form.
			tblView.InitView <TCalc_ZHL_H03> ( eTaxForm, 5, null, 1, ECol_CHL_H03.Fld_18);
		}
		// ---------------
		public override void Init ()
		{
			var dtxData = this.TaxData;
			var nTaxYear = dtxData.TaxYear;
			var eTaxForm = this.TaxForm;
			var frmView = this.m_frmView;
			// The local numbers run four below the field numbers: frmCol_03 is Fld_07, frmCol_07
			// is Fld_11, and frmCol_16 is Fld_19. Keep this offset in mind when editing the
			// formulas below.
			var frmCol_03 = frmView.Itm [ EFrm_CHL_H03.Fld_07].CCol;
			var frmCol_04 = frmView.Itm [ EFrm_CHL_H03.Fld_08].CCol;
			var frmCol_05 = frmView.Itm [ EFrm_CHL_H03.Fld_09].CCol;
			var frmCol_06 = frmView.Itm [ EFrm_CHL_H03.Fld_10].CCol;
			var frmCol_07 = frmView.Itm [ EFrm_CHL_H03.Fld_11].CCol;
			var frmCol_08 = frmView.Itm [ EFrm_CHL_H03.Fld_12].CCol;
			var frmCol_09 = frmView.Itm [ EFrm_CHL_H03.Fld_13].CCol;
			var frmCol_11 = frmView.Itm [ EFrm_CHL_H03.Fld_15].CCol;
			var frmCol_13 = frmView.Itm [ EFrm_CHL_H03.Fld_17].CCol;
			var frmCol_15 = frmView.Itm [ EFrm_CHL_H03.Fld_18].CCol;
			var frmCol_16 = frmView.Itm [ EFrm_CHL_H03.Fld_19].CCol;
			var tblView = this.m_tblView;
			// The total of table column Fld_18, which is the only link from table lines to form
			// fields.
			var tblRef_1 = tblView.Tot [ ECol_CHL_H03.Fld_18];
			var myCol_J  = frmView.Itm [ EFrm_CHL_H03.Fld_21].CCol;
			var myCol_K  = frmView.Itm [ EFrm_CHL_H03.Fld_22].CCol;
			// ---------------
			frmCol_03.AddRefSum ( true, tblRef_1 );
			// Fld_08 follows Fld_07 times 0.35, so a table total of 1000 reaching Fld_07 gives 350
			// here.
			frmCol_04.SetMltVal ( true, frmCol_03, 0.35m );
			frmCol_07.AddTotSum ( frmCol_04 );
			// Fld_11 becomes Fld_08 minus Fld_09 and Fld_10; for example, 350 - 50 - 100 = 200.
			frmCol_07.SubTotSum ( frmCol_05, frmCol_06 );
			frmCol_16.AddTotSum ( frmCol_11, frmCol_13 );
			// Fld_19 is Fld_15 plus Fld_17 minus Fld_18; for example, 40 + 60 - 30 = 70.
			frmCol_16.SubTotSum ( frmCol_15 );
		}
		// ---------------
		public override void InitFocus ()
		{
			this.SetInitCell ();
		}
		// -------------------
		public override void RunClear ()
		{
			this.FrmClear ();
		}
		/// <summary>
		/// Always reports false, even though RunClear still clears the fields through FrmClear.
		/// </summary>
		public override bool CanClear { get { return false; }}
		// -------------------
		public override void EvalData ()
		{
			bool bHasData;
			bHasData  = this.TaxData.Frm [ EDatZHL.I_020_Frm_H03].HasData;
			// Because || stops at the first true, the table is checked only when the form has no
			// data.
			bHasData  = bHasData || this.m_tblView.Calc.HasData;
			this.HasData    = bHasData;		
		}
	}
}
