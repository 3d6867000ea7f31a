using IxmeFen.TaxDefines;
using IxmeFen.WpfTax;
using System.Collections.Generic;
using System.Text.Json.Serialization;
using static System.Collections.Specialized.BitVector32;

namespace IxmeFen.WuiTaxation {
	/// <summary>
	/// Virtual cost page for one education entry; formIndex is 1 based and becomes the 0 based
	/// TableRow that selects the cost table view.
	/// </summary>
	public class VM_ZHN_MCX : TaxFrmItem {
		const int cINC = 0;
		const int cCost = 1;

		ETblZHN m_costTable = ETblZHN.TABREFNULL;

		// cells
		ITaxCell m_cellEffective = null;

		/// <summary>
		/// Resolves the income line for this entry through the calc layer, so it can be null when
		/// no line exists at that position.
		/// </summary>
		public ITblLine TblDatLine { get { return m_tblView[cINC].Calc.GetAbsLine( TableRow ); } }
		public int TblDatRow { get { return TblDatLine?.TblRow ?? -1; } }

		// View containers
		TblView[] m_tblView = new TblView[ 2 ];

		/// <summary>
		/// Constructor
		/// </summary>
		public VM_ZHN_MCX ( int personIndex, int formIndex ) : base( ETaxFrmDisplay.FormFragment, (EFrmZHN) ( ( 2400 + ( personIndex - 1 ) * 50 + formIndex ) * ( -1 ) ) , (EFrmZHN) 2400 ) {
			TableIndex = personIndex - 1;
			TableRow = formIndex - 1;
			PageIndex = 0;	// 0 based

			// Make sure form config extended
			IsFormPerson = ( personIndex == 1 );
			IsFormPartner = !IsFormPerson;

			IsFormVirtual = true;
		}

		/// <summary>
		/// V2.4.4: Setup labels to make sense...
		/// </summary>
		public override void InitLabels () {
			int yr = TaxData.TaxYear;

			List<string> labelList = new List<string>();
			List<object> jumpList = new List<object>();

			if ( IsFormPerson ) {
				jumpList.Add( EFrmZHN.DatINC1 ); // Jump Back
				jumpList.Add( EFrmZHN.SteHBA1 ); // Jump Key
				labelList.Add( "Übertrag Berufsauslagen Ziffer 3 [EDV 213]" );

			} else {
				jumpList.Add( EFrmZHN.DatINC2 ); // Jump Back
				jumpList.Add( EFrmZHN.SteHBA2 ); // Jump Key
				labelList.Add( "Übertrag Berufsauslagen Ziffer 3 [EDV 213]" );
			}

			FormLabels = labelList.ToArray(); // CHN
			FormJumps = jumpList.ToArray(); // CHN
		}

		/// <summary>
		/// V2.4.4: Virtual forms needs to control tree label
		/// </summary>
		public override void TreeLabel () {
			// The title drops the first two characters of the display name, the marker and its
			// space, so the prefix must keep that length.
			base.DisplayName = "≈ HE Kosten " + TblDatLine?.LineNumber + " " +PersonDisplay;
			base.FormTitle = DisplayName.Substring( 2 );
		}

		/// <summary>
		/// Connection of data model to UI
		/// </summary>
		public override void Setup () {

			return;
		}

		/// <summary>
		/// Get data containers and initialize form
		/// </summary>
		public override void Init () {
			TaxData taxData = TaxData;
			int varyear = (int)taxData.TaxFormYear;
			object iForm = TaxForm;

			// Initialize container
			FrmView frmView = taxData.Frm[EDatZHN.EasyTaxDat].View[IsFormPerson ? 0 : 1];

			// Income view is picked by person flag while the cost view is picked by TableRow, one
			// cost view per entry.
			m_tblView[cINC] = TaxData.Tbl[ETblZHN.HN_10_Ausbik].View[IsFormPerson ? 0 : 1];
			// Person and partner keep costs in separate tables; ResolveTblData hands back the
			// chosen one.
			m_costTable = IsFormPerson ? ETblZHN.HN_11_Ausbil : ETblZHN.HN_12_Ausbia;
			m_tblView[cCost] = TaxData.Tbl[m_costTable].View[TableRow];

			m_cellEffective = frmView.Itm[EFrm_CHN_INC.HN_INC_val10].CCol;

			return;
		}

		public override void InitFocus () {
			SetInitCell( m_tblView[cCost].Row[0].Col[ECol_CHN_INCcost.INCcost_cost1] );
		}

		/// <summary>
		/// Clear form cells and level
		/// </summary>
		public override void RunClear () {
			FrmClear( null );
		}

		/// <summary>
		/// CanClear
		/// </summary>
		public override bool CanClear { get { return false; } }

		/// <summary>
		/// Eval data
		/// </summary>
		public override void EvalData () {
			bool hasData = false;
			// Data needs both the effective flag set and a total in the first cost row; hasData
			// starts false, so the OR only copies the flag.
			hasData = hasData || m_cellEffective.BooleanVal;
			hasData = hasData && ( m_tblView[ cCost ]?.Calc.GetHasTotal( 0 ) ?? false );
			HasData = hasData;
		}

		/// <summary>
		/// Alias data
		/// </summary>
		public override object ResolveTblData ( string tblData ) {
			// Alias key resolved to this page's cost table; any other key yields null.
			if ( tblData == "TblKeyMCost@" ) return m_costTable;
			return null;
		}
	}
}
