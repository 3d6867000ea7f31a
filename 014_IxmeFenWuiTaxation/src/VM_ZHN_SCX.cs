using IxmeFen.TaxDefines;
using IxmeFen.WpfTax;
using System.Collections.Generic;
using System.Text.Json.Serialization;
using static System.Collections.Specialized.BitVector32;

namespace IxmeFen.WuiTaxation {
	/// <summary>
	/// Same layout as the other education cost page, bound to its own tables and effective flag.
	/// </summary>
	public class VM_ZHN_SCX : TaxFrmItem {
		const int cINC = 0;
		const int cCost = 1;

		ETblZHN m_costTable = ETblZHN.TABREFNULL;

		// cells
		ITaxCell m_cellEffective = null;

		/// <summary>
		/// Can be null when the income table has no line at TableRow, which leaves the line number
		/// empty in the tree label.
		/// </summary>
		public ITblLine TblDatLine { get { return m_tblView[cINC].Calc.GetAbsLine( TableRow ); } }
		public int TblDatRow { get { return TblDatLine?.TblRow ?? -1; } }

		// View containers
		TblView[] m_tblView = new TblView[ 2 ];

		/// <summary>
		/// Constructor
		/// </summary>
		public VM_ZHN_SCX ( int personIndex, int formIndex ) : base( ETaxFrmDisplay.FormFragment, (EFrmZHN) ( ( 2500 + ( personIndex - 1 ) * 50 + formIndex ) * ( -1 ) ), (EFrmZHN) 2500 ) {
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
				labelList.Add( "Übertrag Berufsauslagen Ziffer 6 [EDV 217]" );

			} else {
				jumpList.Add( EFrmZHN.DatINC2 ); // Jump Back
				jumpList.Add( EFrmZHN.SteHBA2 ); // Jump Key
				labelList.Add( "Übertrag Berufsauslagen Ziffer 6 [EDV 217]" );
			}

			FormLabels = labelList.ToArray(); // CHN
			FormJumps = jumpList.ToArray(); // CHN
		}

		/// <summary>
		/// V2.4.4: Virtual forms needs to control tree label
		/// </summary>
		public override void TreeLabel () {
			base.DisplayName = "≈ NE Kosten " + TblDatLine?.LineNumber + " " + PersonDisplay;
			// Substring(2) relies on the two-character prefix of the display name.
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
			int varyear = taxData.TaxYear;
			object iForm = TaxForm;

			// Initialize container
			FrmView frmView = taxData.Frm[EDatZHN.EasyTaxDat].View[IsFormPerson ? 0 : 1];

			m_tblView[cINC] = TaxData.Tbl[ETblZHN.HN_10_Ausbik].View[IsFormPerson ? 0 : 1];
			// Person and partner use separate cost tables, chosen here and exposed through
			// ResolveTblData.
			m_costTable = IsFormPerson ? ETblZHN.HN_13_AusbilN : ETblZHN.HN_14_AusbiaN;
			m_tblView[cCost] = TaxData.Tbl[m_costTable].View[TableRow];

			m_cellEffective = frmView.Itm[EFrm_CHN_INC.HN_INC_val17].CCol;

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
			// The effective flag and a total in cost row 0 must both hold before the page reports
			// data.
			hasData = hasData || m_cellEffective.BooleanVal;
			hasData = hasData && ( m_tblView[ cCost ]?.Calc.GetHasTotal( 0 ) ?? false );
			HasData = hasData;
		}

		/// <summary>
		/// Alias data
		/// </summary>
		public override object ResolveTblData ( string tblData ) {
			// Only this exact key maps to the cost table.
			if ( tblData == "TblKeySCost@" ) return m_costTable;
			return null;
		}
	}
}
