using IxmeFen.TaxDefines;
using IxmeFen.WpfTax;
using System.Collections.Generic;
using System.Text.Json.Serialization;
using static System.Collections.Specialized.BitVector32;

namespace IxmeFen.WuiTaxation {
	/// <summary>
	/// Weekly stay page per person and page, mirroring the job page layout with its own table.
	/// </summary>
	public class VM_ZHN_WEEK : TaxFrmItem {
		// View containers
		TblView m_tblView = null;

		// Cells for later reference
		ITaxCell m_setCell = null;

		/// <summary>
		/// Constructor
		/// </summary>
		public VM_ZHN_WEEK ( int personIndex, int pageIndex ) : base( ETaxFrmDisplay.FormFragment, ( EFrmZHN ) ( ( 2200 + ( personIndex - 1 ) * 50 + pageIndex ) * ( -1 ) ), (EFrmZHN) 2200 ) {
			// Person 1 maps to view 0, the partner to view 1.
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

			if ( IsFormPerson ) {
				// Person
				jumpList.Add( EFrmZHN.DatINC1 ); // Jump Back
				jumpList.Add( EFrmZHN.SteHBA1 ); // Jump Key
				labelList.Add( "Übertrag Berufsauslagen Ziffer 4 [EDV 2860]" );

				// Footer
				labelList.Add( "Übertrag Berufsauslagen Ziffer 1.1 [EDV 201]" );
				labelList.Add( "Übertrag Berufsauslagen Ziffer 1.3 [EDV 204]" );

			} else {
				// Partner

				jumpList.Add( EFrmZHN.DatINC2 ); // Jump Back
				jumpList.Add( EFrmZHN.SteHBA2 ); // Jump Key
				labelList.Add( "Übertrag Berufsauslagen Ziffer 4 [EDV 2861]" );

				// Footer
				labelList.Add( "Übertrag Berufsauslagen Ziffer 1.1 [EDV 221]" );
				labelList.Add( "Übertrag Berufsauslagen Ziffer 1.3 [EDV 224]" );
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

			// Initialize container
			if ( PageIndex == 1 ) {
				// Only page 1 sets a focus cell; other pages focus with null.
				m_setCell = taxData.Tbl[ETblZHN.HN_16_Wbk].View[TableIndex].Page[PageIndex].Row[0].Col[ECol_CHN_INC.HN_INC_val13];
			}

			// Initialize table container
			m_tblView = TaxData.Tbl[ETblZHN.HN_16_Wbk].View[TableIndex];

			return;
		}

		public override void InitFocus () {
			SetInitCell( m_setCell );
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
			// True only when data rows reach past this page's starting offset, e.g. offset 0 with
			// one row is true.
			bool hasData = m_tblView.Calc.HasDataRowCount > m_tblView.Calc.PageRowOffset[ PageIndex ];
			HasData = hasData;
		}
	}
}
