using IxmeFen.TaxDefines;
using IxmeFen.WpfTax;
using System.Collections.Generic;
using System.Text.Json.Serialization;
using static System.Collections.Specialized.BitVector32;

namespace IxmeFen.WuiTaxation {
	/// <summary>
	/// Side income page, one per person; no page index, so the form id only adds personIndex to the
	/// base.
	/// </summary>
	public class VM_ZHN_SIDE : TaxFrmItem {
		// View containers
		TblView m_tblView = null;

		/// <summary>
		/// Constructor
		/// </summary>
		public VM_ZHN_SIDE ( int personIndex ) : base( ETaxFrmDisplay.FormFragment, (EFrmZHN) ( ( 2300 + personIndex ) * ( -1 ) ), (EFrmZHN) 2300 ) {
			TableIndex = personIndex - 1;

			// Make sure form config extended
			IsFormPerson = ( personIndex == 1 );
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
				jumpList.Add( EFrmZHN.SteHFE ); // Jump Key
				labelList.Add( "Übertrag Steuererklärung Ziffer 1.1 [EDV 100]" );

			} else {
				// Partner
				jumpList.Add( EFrmZHN.DatINC2 ); // Jump Back
				// Both person and partner jump to the same key, unlike the other pages.
				jumpList.Add( EFrmZHN.SteHFE ); // Jump Key
				labelList.Add( "Übertrag Steuererklärung Ziffer 1.1 [EDV 101]" );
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
			// Initialize table container
			m_tblView = TaxData.Tbl[ETblZHN.HN_19_Werb].View[TableIndex];

			return;
		}

		public override void InitFocus () {
			// Focus always goes to the first row, so the view must be set by Init before this
			// runs.
			SetInitCell( m_tblView.Row[0].Col[ECol_CHN_INC.HN_INC_val13] );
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
			// Any data row at all counts, since this page has no page offset.
			bool hasData = m_tblView.Calc.HasDataRowCount > 0;
			HasData = hasData;
		}
	}
}
