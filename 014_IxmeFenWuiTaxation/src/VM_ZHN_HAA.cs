using IxmeFen.TaxDefines;
using IxmeFen.Value;
using IxmeFen.WpfTax;
using System;
using System.Linq;
using System.Text.Json.Serialization;
using static System.Collections.Specialized.BitVector32;

namespace IxmeFen.WuiTaxation {
	/// <summary>
	/// VM for amortization form
	/// </summary>
	public class VM_ZHN_HAA : TaxFrmItem {

		// View containers
		FrmView m_frmView = null;
		/// <summary>
		/// Table of asset lines; set in Setup, so EvalData and RunClear need Setup to have run
		/// first.
		/// </summary>
		TblView m_tblView = null;

		public IxmeFen.Mvvm.VMCommand AmortForwardCmd { get; private set; }

		/// <summary>
		/// Constructor
		/// </summary>
		public VM_ZHN_HAA ( int personIndex ) : base( ETaxFrmDisplay.FormFragment, (EFrmZHN) ( -162 - personIndex ), (EFrmZHN) 161 ) {
			// Form ids come from -162 minus personIndex, giving -163 and -164.
			TableIndex = personIndex - 1;

			IsFormPerson = personIndex == 1;
			IsFormPartner = !IsFormPerson;

			AmortForwardCmd = new IxmeFen.Mvvm.VMCommand( ExeAmortForwardCmd, CanAmortForwardCmd );
		}

		/// <summary>
		/// Connection of data model to UI
		/// </summary>
		public override void Setup () {
			TaxData taxData = TaxData;
			int varYear = taxData.TaxYear;
			object iForm = TaxForm;

			// Initialize frame container for asset items
			FrmView frmView = null;
			TblView tblView = null;

			// Frame data covering both persons is built once, by the person instance, with 2
			// views; the partner instance relies on it already existing.
			if ( TableIndex == 0 ) {
				taxData.Frm.InitData( EDatZHN.EasyTaxAab, 2, typeof( EFrm_CHN_AAB ), typeof( EFrm_CHN_AAB ) );
			}

			m_frmView = frmView = taxData.Frm[ EDatZHN.EasyTaxAab ].View[ TableIndex ];
			frmView.InitItm<ValDateOnly>( iForm, EFrm_CHN_AAB.HN_AAB_buyin, ECellFmts.sInput | ECellFmts.sLabl130 );
			frmView.InitItm<ValDateOnly>( iForm, EFrm_CHN_AAB.HN_AAB_buyout, ECellFmts.sInput | ECellFmts.sLabl130 );

			m_tblView = tblView = taxData.Tbl[ETblZHN.HN_54_AAB].View[ TableIndex ];

			// Defs: pretty table should have 8 data lines, accum on line 9, struck accums on 10, end state on 11
			tblView.InitView<TCalc_ZHN_AAB>( iForm, 8, null, initCount: 1, TCalc_ZHN_AAB.amort_fwd, TCalc_ZHN_AAB.amort_wdo, TCalc_ZHN_AAB.amort_now );
		}

		public override void Init () {
			return;
		}

		public override void InitFocus () {
			SetInitCell( null );
		}

		/// <summary>
		/// Clear form cells and level
		/// </summary>
		public override void RunClear () {
			// Clears both the date cells and the table, unlike the other pages which pass null.
			FrmClear( m_frmView, m_tblView );
		}

		/// <summary>
		/// CanClear
		/// </summary>
		public override bool CanClear { get { return HasData; } }

		/// <summary>
		/// Eval data
		/// </summary>
		public override void EvalData () {
			bool hasData = m_tblView.Calc.HasData;
			HasData = hasData;
			return;
		}

		/// <summary>
		/// Apply forwarded as current year data
		/// </summary>
		public override void ApplyDataForwarded () {
			FrmView frmView = m_frmView;
			FrmItm buyFrm = frmView.Itm[ EFrm_CHN_AAB.HN_AAB_buyin ];
			FrmItm expFrm = frmView.Itm[ EFrm_CHN_AAB.HN_AAB_buyout ];
			int purYear = TaxData.TaxYear - 1;

			// Non-zero expiration date is get moved up
			if ( expFrm.CCol.IsUsed ) {
				// The expiry date rolls forward one year only if it ends in the prior year, e.g.
				// 2023-12-31 becomes 2024-12-31 for tax year 2024.
				if ( expFrm.CCol.DateOnlyVal.Year == purYear ) {
					expFrm.CCol.SetTaxVal( (ValDateOnly) expFrm.CCol.DateOnlyVal.AddYears( 1 ) );
					// Clearing the forwarded flag marks the moved date as a current-year value.
					expFrm.CCol.IsForwarded = false;

					// Forwarded date based on new value
					if ( buyFrm.CCol.IsUsed ) {
						// The purchase date moves forward only alongside the expiry date, and only
						// when it falls in or before the prior year.
						if ( buyFrm.CCol.DateOnlyVal.Year <= purYear ) {
							buyFrm.CCol.SetTaxVal( (ValDateOnly) buyFrm.CCol.DateOnlyVal.AddYears( 1 ) );
							buyFrm.CCol.IsForwarded = false;
						}
					}
				}
			}

			// The base call runs after the dates are adjusted, so it sees the rolled values.
			base.ApplyDataForwarded();
		}

		/// <summary>
		/// Set other init default values
		/// </summary>
		/// <see cref="TaxFrmItem.InitFrmDefaults"/>
		public override void InitFrmDefaults () {
			TaxData taxData = TaxData;
			FrmView frmView = m_frmView;
			FrmItm buyFrm = frmView.Itm[ EFrm_CHN_AAB.HN_AAB_buyin ];
			FrmItm expFrm = frmView.Itm[ EFrm_CHN_AAB.HN_AAB_buyout ];

			// V2.0.4: Force refresh when showing UI so user sees what he's got
			if ( !taxData.IsImporting ) {
				buyFrm.CCol.NotifyUI();
				expFrm.CCol.NotifyUI();
			}

			// Default forward to beginning/end of year
			if ( buyFrm.CCol.IsEmpty ) { // Only if nothing was forwarded
				buyFrm.CCol.SetTaxVal( (ValDateOnly) new DateOnly( taxData.TaxYear, 1, 1 ) );
			}

			if ( expFrm.CCol.IsEmpty ) { // Only if nothing was forwarded
				expFrm.CCol.SetTaxVal( (ValDateOnly) new DateOnly( taxData.TaxYear, 12, 31 ) );
			}
		}

		/// <summary>
		/// Forward from prior year?
		/// </summary>
		public void ExeAmortForwardCmd ( object param ) {
			if(IxmeFen.XamlControls.DxDialog.AskConfirmation("Alle Eingangswerte auf Vorjahreswert setzen?", "Abschreibungen" )) {
				// The lines are copied to an array first so forwarding can alter the line
				// collection without breaking the loop.
				foreach(ITblLine line in m_tblView.Calc.TblLines.ToArray()) {
					if ( line.IsActive ) {
						// The cast assumes every active line is a TLine_CHN_AAB; any other type
						// would give null here.
						TLine_CHN_AAB aabLine = line as TLine_CHN_AAB;
						aabLine.Forward( false );
					}
				}
			}
		}

		public bool CanAmortForwardCmd ( object param ) {
			return true;
		}

	}
}
