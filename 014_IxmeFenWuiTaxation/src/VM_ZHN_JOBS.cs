using IxmeFen.TaxDefines;
using IxmeFen.WpfTax;
using System.Collections.Generic;
using System.Text.Json.Serialization;
using static System.Collections.Specialized.BitVector32;

namespace IxmeFen.WuiTaxation {
	/// <summary>
	/// Virtual form page for one person's job-expense table, one instance per person and page; the
	/// form id is negative so each instance is distinct while sharing base form 2100.
	/// </summary>
	public class VM_ZHN_JOBS : TaxFrmItem {
		// View containers
		TblView m_tblView = null;

		// Cells for later reference
		ITaxCell m_setCell = null;

		/// <summary>
		/// Constructor
		/// </summary>
		public VM_ZHN_JOBS ( int personIndex, int pageIndex ) : base( ETaxFrmDisplay.FormFragment, (EFrmZHN) ( ( 2100 + ( personIndex - 1 ) * 50 + pageIndex ) * ( -1 ) ), (EFrmZHN) 2100 ) {
			// Table views are 0 based, so person 1 uses view 0 and the partner view 1.
			TableIndex = personIndex - 1;
			PageIndex = pageIndex;	// 0 based

			// Make sure form config extended
			IsFormPerson = personIndex == 1;
			IsFormPartner = !IsFormPerson;

			IsFormVirtual = true;
		}

		/// <summary>
		/// Initialize label list
		/// </summary>
		public override void InitLabels () {
			int yr = TaxData.TaxYear;

			List<string> labelList = new List<string>();
			List<object> jumpList = new List<object>();

			// Labels and jump targets line up by position, so adding or removing one on either
			// branch shifts every later pairing.
			if ( IsFormPerson ) {
				// Person
				jumpList.Add( EFrmZHN.DatINC1 ); // Jump Back
				jumpList.Add( EFrmZHN.SteHBA1 ); // Jump Key
				jumpList.Add( EFrmZHN.SteHFE ); // Jump Key
				labelList.Add( "Übertrag Berufsauslagen Ziffer 1.1 [EDV 201]" );
				labelList.Add( "Übertrag Steuererklärung Ziffer 1.1 [EDV 100]" );

				// Footer
				labelList.Add( "Übertrag Berufsauslagen Ziffer 1.1 [EDV 204]" );
				labelList.Add( "Übertrag Berufsauslagen Ziffer FABI [EDV 104]" );
				labelList.Add( "Übertrag Berufsauslagen Ziffer 2.1 [EDV 206]" );
				labelList.Add( "Übertrag Berufsauslagen Ziffer 2.1 [EDV 208]" );
				labelList.Add( "Übertrag Berufsauslagen Ziffer 2.1 [EDV 210]" );

			} else {
				// Partner
				jumpList.Add( EFrmZHN.DatINC2 ); // Jump Back
				jumpList.Add( EFrmZHN.SteHBA2 ); // Jump Key
				jumpList.Add( EFrmZHN.SteHFE ); // Jump Key
				labelList.Add( "Übertrag Berufsauslagen Ziffer 1.1 [EDV 221]" );
				labelList.Add( "Übertrag Steuererklärung Ziffer 1.1 [EDV 101]" );

				// Footer
				labelList.Add( "Übertrag Berufsauslagen Ziffer 1.1 [EDV 224]" );
				labelList.Add( "Übertrag Berufsauslagen Ziffer FABI [EDV 105]" );
				labelList.Add( "Übertrag Berufsauslagen Ziffer 2.1 [EDV 226]" );
				labelList.Add( "Übertrag Berufsauslagen Ziffer 2.1 [EDV 228]" );
				labelList.Add( "Übertrag Berufsauslagen Ziffer 2.1 [EDV 230]" );
			}

			FormLabels = labelList.ToArray(); // CHN
			FormJumps = jumpList.ToArray(); // CHN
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
			if ( PageIndex == 1 ) {
				// Only page 1 gets a focus cell; on other pages m_setCell stays null and InitFocus
				// passes null on.
				m_setCell = taxData.Tbl[ETblZHN.HN_15_AusbiP].View[TableIndex].Page[PageIndex].Row[0].Col[ECol_CHN_INC.HN_INC_val13];
			}

			// Initialize table container
			m_tblView = TaxData.Tbl[ETblZHN.HN_15_AusbiP].View[TableIndex];

			return;
		}

		public override void InitFocus () {
			SetInitCell(m_setCell);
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
			// A page counts as holding data only when the table has more data rows than the rows
			// before this page, e.g. offset 8 with 9 rows gives true.
			bool hasData = m_tblView.Calc.HasDataRowCount > m_tblView.Calc.PageRowOffset[ PageIndex ];
			HasData = hasData;
		}
	}
}
