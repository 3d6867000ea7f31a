/*
 * Drives the H11 form pane: 22 typed form fields plus a line table computed by TCalc_ZHL_H11.
 * Setup creates both data sets and stores their views. Init, which depends on those stored views,
 * links the table's Fld_18 total into the form and builds two chains of sums and differences.
 * EvalData sets HasData when the form or the table holds values.
 */
using System.Windows.Controls;
using IxmeFen;
using IxmeFen.Value;
using IxmeFen.TaxDefines;
using IxmeFen.WpfTax;

namespace IxmeFen.WuiTaxation
{
	public class VM_ZHL_H11 : TaxFrmItem
	{
		/// <summary>
		/// Assigned only in Setup; Init reads it without a null check, so Setup must come first.
		/// </summary>
		private FrmView m_frmView;
		/// <summary>
		/// Also assigned only in Setup; EvalData reads its Calc, so EvalData must likewise follow
		/// Setup.
		/// </summary>
		private TblView m_tblView;
		// ---------------
		public VM_ZHL_H11 () : base ( ETaxFrmDisplay.FormPane, EFrmZHL.SteH11, EFrmZHL.SteH111, 3, 1)  {  }
		// ---------------
		public override void Setup ()
		{
			var dtxData = this.TaxData;
			var nTaxYear = dtxData.TaxYear;
			var eTaxForm = this.TaxForm;
			// Creates the H11 form data under EDatZHL.I_021_Frm_H11 and stores its Default view
			// for Init.
			var frmView = (m_frmView = dtxData.Frm.InitData ( EDatZHL.I_021_Frm_H11, 1, 
							typeof ( EFrm_CHL_H11 )).Default );
			frmView.InitItm<string>		( eTaxForm, EFrm_CHL_H11.Fld_01, ECellFmts.General);	// I_001_1_H03
			frmView.InitItm<string>		( eTaxForm, EFrm_CHL_H11.Fld_02, ECellFmts.General);	// I_001_2_H03
			frmView.InitItm<string>		( eTaxForm, EFrm_CHL_H11.Fld_03, ECellFmts.General);	// I_001_3_H03
			frmView.InitItm<ValDateOnly>( eTaxForm, EFrm_CHL_H11.Fld_04, ECellFmts.General);	// I_004_202401_H03
			frmView.InitItm<ValDateOnly>( eTaxForm, EFrm_CHL_H11.Fld_05, ECellFmts.General);	// I_005_202401_H03
			frmView.InitItm<ValBool>	( eTaxForm, EFrm_CHL_H11.Fld_06, ECellFmts.General);	// I_006_2020_H03
			frmView.InitItm<ValInt32>	( eTaxForm, EFrm_CHL_H11.Fld_07, ECellFmts.DCE_Dbl);	// I_007_2020_H03
			frmView.InitItm<ValDblC01>	( eTaxForm, EFrm_CHL_H11.Fld_08, ECellFmts.General);	// I_008_2020_H03
			frmView.InitItm<ValDblC01>	( eTaxForm, EFrm_CHL_H11.Fld_09, ECellFmts.General);	// I_009_2020_H03
			frmView.InitItm<ValDblC01>	( eTaxForm, EFrm_CHL_H11.Fld_10, ECellFmts.General);	// I_010_2020_H03
			frmView.InitItm<ValDblC01>	( eTaxForm, EFrm_CHL_H11.Fld_11, ECellFmts.DCE_Dbl);	// I_011_2020_H03
			frmView.InitItm<ValBool>	( eTaxForm, EFrm_CHL_H11.Fld_12, ECellFmts.General);	// I_012_2020_H03
			frmView.InitItm<ValBool>	( eTaxForm, EFrm_CHL_H11.Fld_13, ECellFmts.General);	// I_013_2020_H03
			frmView.InitItm<ValDateOnly>( eTaxForm, EFrm_CHL_H11.Fld_14, ECellFmts.General);	// I_014_2020_H03
			frmView.InitItm<ValInt32>	( eTaxForm, EFrm_CHL_H11.Fld_15, ECellFmts.General);	// I_015_2020_H03
			frmView.InitItm<ValDblK1>	( eTaxForm, EFrm_CHL_H11.Fld_16, ECellFmts.General);	// I_016_2020_H03
			frmView.InitItm<ValInt32>	( eTaxForm, EFrm_CHL_H11.Fld_17, ECellFmts.General);	// I_017_2020_H03
			frmView.InitItm<ValInt32>	( eTaxForm, EFrm_CHL_H11.Fld_18, ECellFmts.General);	// I_018_2020_H03
			frmView.InitItm<ValInt32>	( eTaxForm, EFrm_CHL_H11.Fld_19, ECellFmts.General);	// I_019_2020_H03
			frmView.InitItm<ValDblK1>	( eTaxForm, EFrm_CHL_H11.Fld_20, ECellFmts.General);	// I_020_2020_H03
			frmView.InitItm<ValBool>	( eTaxForm, EFrm_CHL_H11.Fld_21, ECellFmts.General);	// I_021_2020_H03
			frmView.InitItm<ValBool>	( eTaxForm, EFrm_CHL_H11.Fld_22, ECellFmts.General);	// I_022_2020_H03

			var tblView = (m_tblView = dtxData.Tbl.InitData  ( ETblZHL.I_116_Tb_CFAM, 1, 
							typeof ( ECol_CHL_H11 )).Default );
			// Fld_18 is the table column whose total Init adds into Fld_07.
			tblView.InitView <TCalc_ZHL_H11> ( eTaxForm, 5, null, 1, ECol_CHL_H11.Fld_18);
		}
		// ---------------
		public override void Init ()
		{
			var dtxData = this.TaxData;
			var nTaxYear = dtxData.TaxYear;
			var eTaxForm = this.TaxForm;
			var frmView = this.m_frmView;
			// Each local is named four below its field: frmCol_03 stands for Fld_07, and frmCol_16
			// stands for Fld_19.
			var frmCol_03 = frmView.Itm [ EFrm_CHL_H11.Fld_07].CCol;
			var frmCol_04 = frmView.Itm [ EFrm_CHL_H11.Fld_08].CCol;
			var frmCol_05 = frmView.Itm [ EFrm_CHL_H11.Fld_09].CCol;
			var frmCol_06 = frmView.Itm [ EFrm_CHL_H11.Fld_10].CCol;
			var frmCol_07 = frmView.Itm [ EFrm_CHL_H11.Fld_11].CCol;
			var frmCol_08 = frmView.Itm [ EFrm_CHL_H11.Fld_12].CCol;
			var frmCol_09 = frmView.Itm [ EFrm_CHL_H11.Fld_13].CCol;
			var frmCol_11 = frmView.Itm [ EFrm_CHL_H11.Fld_15].CCol;
			var frmCol_13 = frmView.Itm [ EFrm_CHL_H11.Fld_17].CCol;
			var frmCol_15 = frmView.Itm [ EFrm_CHL_H11.Fld_18].CCol;
			var frmCol_16 = frmView.Itm [ EFrm_CHL_H11.Fld_19].CCol;
			var tblView = this.m_tblView;
			var tblRef_1 = tblView.Tot [ ECol_CHL_H11.Fld_18];
			var myCol_J  = frmView.Itm [ EFrm_CHL_H11.Fld_21].CCol;
			var myCol_K  = frmView.Itm [ EFrm_CHL_H11.Fld_22].CCol;
			// ---------------
			frmCol_03.AddRefSum ( true, tblRef_1 );
			// Fld_08 is Fld_07 times 0.35, so 2000 gives 700.
			frmCol_04.SetMltVal ( true, frmCol_03, 0.35m );
			frmCol_07.AddTotSum ( frmCol_04 );
			// Fld_11 takes Fld_08 less Fld_09 and Fld_10; with 700, 100 and 200 the result is 400.
			frmCol_07.SubTotSum ( frmCol_05, frmCol_06 );
			frmCol_16.AddTotSum ( frmCol_11, frmCol_13 );
			// Fld_19 sums Fld_15 and Fld_17, then subtracts Fld_18; for example, 10 + 20 - 5 = 25.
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
		/// Returns false unconditionally, while RunClear still calls FrmClear.
		/// </summary>
		public override bool CanClear { get { return false; }}
		// -------------------
		public override void EvalData ()
		{
			bool bHasData;
			bHasData  = this.TaxData.Frm [ EDatZHL.I_021_Frm_H11].HasData;
			// The table's HasData is read only when the form part has none.
			bHasData  = bHasData || this.m_tblView.Calc.HasData;
			this.HasData    = bHasData;		
		}
	}
}
