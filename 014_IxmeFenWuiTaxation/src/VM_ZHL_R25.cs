/*
 * Runs a form pane with 17 fields, mostly text plus some integers and decimal values, backed by
 * its own line table. Setup creates the form and table data and must run before Init, which reads
 * m_tblView. Init switches three integer fields to the Q_Int format and feeds the table's Fld_17
 * total into Fld_13, from which Fld_14 and Fld_16 are derived. EvalData sets HasData if either the
 * form or the table holds data.
 */
using System.Windows.Controls;
using IxmeFen;
using IxmeFen.Value;
using IxmeFen.TaxDefines;
using IxmeFen.WpfTax;

namespace IxmeFen.WuiTaxation
{
	public class VM_ZHL_R25 : TaxFrmItem
	{
		private FrmView m_frmView;
		private TblView m_tblView;
		// ---------------
		public VM_ZHL_R25 () : base ( ETaxFrmDisplay.FormPane, EFrmZHL.SteR25) { }
		// ---------------
		public override void Setup ()
		{
			var dtxData = this.TaxData;
			var nTaxYear = dtxData.TaxFormYear;
			var eTaxForm = this.TaxForm;
			// Creates the R25 form data under EDatZHL.I_022_Frm_R25 and keeps its Default view in
			// m_frmView.
			var frmView = (m_frmView = dtxData.Frm.InitData ( EDatZHL.I_022_Frm_R25, 1, typeof ( EFrm_CHL_R25 )).Default );
			frmView.InitItm<string>		( eTaxForm, EFrm_CHL_R25.Fld_01, ECellFmts.General);	// I_001_1_R25
			frmView.InitItm<ValInt32>	( eTaxForm, EFrm_CHL_R25.Fld_02, ECellFmts.General);	// I_002_2024_R25
			frmView.InitItm<ValInt32>	( eTaxForm, EFrm_CHL_R25.Fld_03, ECellFmts.General);	// I_003_2024_R25
			frmView.InitItm<ValInt32>	( eTaxForm, EFrm_CHL_R25.Fld_04, ECellFmts.General);	// I_004_2024_R25
			frmView.InitItm<string>		( eTaxForm, EFrm_CHL_R25.Fld_05, ECellFmts.General);	// I_005_2024_R25
			frmView.InitItm<string>		( eTaxForm, EFrm_CHL_R25.Fld_06, ECellFmts.General);	// I_006_2024_R25
			frmView.InitItm<string>		( eTaxForm, EFrm_CHL_R25.Fld_07, ECellFmts.General);	// I_007_2024_R25
			frmView.InitItm<string>		( eTaxForm, EFrm_CHL_R25.Fld_08, ECellFmts.General);	// I_008_2024_R25
			frmView.InitItm<string>		( eTaxForm, EFrm_CHL_R25.Fld_09, ECellFmts.General);	// I_009_2024_R25
			frmView.InitItm<string>		( eTaxForm, EFrm_CHL_R25.Fld_10, ECellFmts.General);	// I_010_2024_R25
			frmView.InitItm<string>		( eTaxForm, EFrm_CHL_R25.Fld_11, ECellFmts.General);	// I_011_2024_R25
			frmView.InitItm<string>		( eTaxForm, EFrm_CHL_R25.Fld_12, ECellFmts.General);	// I_012_2024_R25
			frmView.InitItm<ValDblC01>	( eTaxForm, EFrm_CHL_R25.Fld_13, ECellFmts.General);	// I_013_2024_R25
			// Fld_14 alone uses ValDblC05; the other decimal fields use ValDblC01.
			frmView.InitItm<ValDblC05>	( eTaxForm, EFrm_CHL_R25.Fld_14, ECellFmts.General);	// I_014_2024_R25
			frmView.InitItm<ValDblC01>	( eTaxForm, EFrm_CHL_R25.Fld_15, ECellFmts.General);	// I_015_2024_R25
			frmView.InitItm<ValDblC01>	( eTaxForm, EFrm_CHL_R25.Fld_16, ECellFmts.General);	// I_016_2024_R25
			frmView.InitItm<string>		( eTaxForm, EFrm_CHL_R25.Fld_17, ECellFmts.General);	// I_017_2024_R25
			var tblView = (m_tblView = dtxData.Tbl.InitData  ( ETblZHL.I_117_Tb_CANL, 1, 
							typeof ( ECol_CHL_R25 )).Default );

			// Fld_17 is the table column whose total Init adds into Fld_13.
			tblView.InitView <TCalc_ZHL_R25> ( eTaxForm, 10, null, 1, ECol_CHL_R25.Fld_17);
		}
		// ---------------
		public override void Init ()
		{
			var dtxData = this.TaxData;
			var nTaxYear = dtxData.TaxFormYear;
			var eTaxForm = this.TaxForm;
			// Looks the view up again by the same EDatZHL key that Setup used, so the form data
			// must already exist.
			var frmView  = dtxData.Frm [ EDatZHL.I_022_Frm_R25].Default;
			var frmCol_02= frmView.Itm [ EFrm_CHL_R25.Fld_02].CCol;
			var frmCol_03= frmView.Itm [ EFrm_CHL_R25.Fld_03].CCol;
			var frmCol_04= frmView.Itm [ EFrm_CHL_R25.Fld_04].CCol;
			var tblView  = this.m_tblView;
			var frmCol_13= frmView.Itm [ EFrm_CHL_R25.Fld_13].CCol;
			var frmCol_14= frmView.Itm [ EFrm_CHL_R25.Fld_14].CCol;
			var frmCol_15= frmView.Itm [ EFrm_CHL_R25.Fld_15].CCol;
			var frmCol_16= frmView.Itm [ EFrm_CHL_R25.Fld_16].CCol;
			var tblRef_1 = tblView.Tot [ ECol_CHL_R25.Fld_17];
			// ---------------
			frmCol_02.TaxValFormat = EValFormat.Q_Int;
			frmCol_03.TaxValFormat = EValFormat.Q_Int;
			frmCol_04.TaxValFormat = EValFormat.Q_Int;
			frmCol_13.AddRefSum ( true, tblRef_1 );
			// Fld_14 follows Fld_13 times 0.35, so a table total of 2000 gives 700.
			frmCol_14.SetMltVal ( true, frmCol_13, 0.35m );
			frmCol_16.AddTotSum ( frmCol_14 );
			// Fld_16 is Fld_14 less Fld_15; for example, 700 - 150 = 550.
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
		/// Always false, regardless of the form's state.
		/// </summary>
		public override bool CanClear { get { return false; }}
		// -------------------
		public override void EvalData ()
		{
			bool bHasData;
			bHasData  = this.TaxData.Frm [ EDatZHL.I_022_Frm_R25].HasData;
			// Short-circuit evaluation skips the table check once the form reports data.
			bHasData  = bHasData || this.m_tblView.Calc.HasData;
			this.HasData    = bHasData;		
		}
	}
}
