/*
 * Builds the view model for a form-plus-table page. Setup registers a form with a boolean HasTable
 * item and three integer items, plus a table whose three columns are summed. Init connects each
 * integer item to one table total and to a target item on another form, and keeps those targets in
 * fields. EvalData reads the table's row counts and the targets' manual-entry flags, then sets
 * HasData and the HasTable item. Setup must run before every other override, and Init must run
 * before EvalData, because they read fields assigned there.
 */
using System.Collections.Generic;
using System.Linq;
using IxmeFen.Value;
using IxmeFen.List;
using IxmeFen.TaxDefines;
using IxmeFen.WpfTax;

namespace IxmeFen.WuiTaxation
{
	public class VM_ZHN_FENLEVEL : TaxFrmItem
	{
		private FrmView m_frmView;
		private TblView m_tblView;

		/// <summary>
		/// Assigned in Setup. EvalData writes the computed table flag into this item's CCol.
		/// </summary>
		private FrmItm m_hasTable;
		/// <summary>
		/// These three fields hold the target items that Init reads from other forms. They stay
		/// null until Init runs, so EvalData throws a NullReferenceException if it is called first.
		/// </summary>
		private FrmItm m_hfeVal163;
		private FrmItm m_hfaVal284;
		private FrmItm m_hfvVal416;

		//--------------------------------------------------------------------------
		//--------------------------------------------------------------------------
		public VM_ZHN_FENLEVEL()
			: base(ETaxFrmDisplay.FormWithTable, (EFrmZHN)EFrmZHN.DetFENLEVEL)
		{

		}

		//--------------------------------------------------------------------------
		//
		//--------------------------------------------------------------------------
		public override void InitLabels()
		{
			int taxYear = TaxData.TaxYear;

			List<string> labels = new List<string>();
			List<object> jumps = new List<object>();

			labels.Add("Einkünfte");
			labels.Add("Kosten");
			labels.Add("Vermögen");

			labels.Add("Positionen");

			labels.Add("Übertrag Steuererklärung Ziffer 5.4 [EDV 163]");
			labels.Add("Übertrag Steuererklärung Ziffer 16.5 [EDV 284]");
			labels.Add("Übertrag Steuererklärung Ziffer 30.6 [EDV 416]");

			jumps.Add(EFrmZHN.SteHFE);
			jumps.Add(EFrmZHN.SteHFA);
			jumps.Add(EFrmZHN.SteHFV);

			// Each call builds new arrays, so labels are replaced rather than added. FormLabels
			// gets seven entries and FormJumps three.
			FormLabels = labels.ToArray();
			FormJumps = jumps.ToArray();

		}

		//--------------------------------------------------------------------------
		//
		//--------------------------------------------------------------------------
		public override void TreeLabel()
		{
			FormTitle = "Weitere Einkünfte/Abzüge/Vermögen";
		}

		//--------------------------------------------------------------------------
		//--------------------------------------------------------------------------
		public override void Setup()
		{
			TaxData tax = TaxData;
			int taxYear = TaxData.TaxYear;
			object typForm = TaxForm;

			FrmView fvw;
			TblView tvw;
			// Drops the first two characters. Substring throws ArgumentOutOfRangeException if
			// DisplayName is shorter than two characters.
			string displayName = DisplayName.Substring(2);

			m_frmView = fvw = TaxData.Frm.InitData(
				EDatZHN.FENLEVEL_C, 1, typeof(EFrm_ZHN_FENLEVEL))
				.Default;
			// Only this item is kept in a field. Init fetches the three integer items again by
			// key.
			m_hasTable = fvw.InitItm<ValBool>(typForm, EFrm_ZHN_FENLEVEL.HasTable,
				ECellFmts.Editable, null, null);
			fvw.InitItm<ValInt32>(typForm, EFrm_ZHN_FENLEVEL.HFE_C, ECellFmts.Editable, null, displayName);
			fvw.InitItm<ValInt32>(typForm, EFrm_ZHN_FENLEVEL.HFA_C, ECellFmts.Editable, null, displayName);
			fvw.InitItm<ValInt32>(typForm, EFrm_ZHN_FENLEVEL.HFV_C, ECellFmts.Editable, null, displayName);

			// The table data must exist before the indexer on the next line can return its view.
			TaxData.Tbl.InitData(ETblZHN.FENLEVEL, 1, typeof(ECol_ZHN_FENLEVEL), ETblDepth.OneRow);
			m_tblView = tvw = TaxData.Tbl[ETblZHN.FENLEVEL].Default;
			// The three column keys passed here are the same three whose totals Init reads and
			// AddChk registers.
			tvw.InitView<TCalc_ZHN_FENLEVEL>(typForm, 24, null, 1,
				ECol_ZHN_FENLEVEL.RefNum, ECol_ZHN_FENLEVEL.CalExp, ECol_ZHN_FENLEVEL.CalExpTax);
			// EvalData's ChkDataRowCount comes from this same Calc object.
			tvw.Calc.AddChk(ECol_ZHN_FENLEVEL.RefNum, ECol_ZHN_FENLEVEL.CalExp, ECol_ZHN_FENLEVEL.CalExpTax);
		}

		//--------------------------------------------------------------------------
		//--------------------------------------------------------------------------
		public override void Init()
		{
			TaxData tax = TaxData;

			// This is the same Default view that Setup stored in m_frmView. The HFE, HFA and HFV
			// forms must already have data when Init runs.
			FrmView fvwFENLEVEL = tax.Frm[EDatZHN.FENLEVEL_C].Default;
			FrmView fvwHFE = tax.Frm[EDatZHN.HFE_C].Default;
			FrmView fvwHFA = tax.Frm[EDatZHN.HFA_C].Default;
			FrmView fvwHFV = tax.Frm[EDatZHN.HFV_C].Default;

			FrmItm fitHFE_C = fvwFENLEVEL.Itm[EFrm_ZHN_FENLEVEL.HFE_C];
			FrmItm fitHFA_C = fvwFENLEVEL.Itm[EFrm_ZHN_FENLEVEL.HFA_C];
			FrmItm fitHFV_C = fvwFENLEVEL.Itm[EFrm_ZHN_FENLEVEL.HFV_C];

			FrmItm fitHFE46 = fvwHFE.Itm[EFrm_ZHN_HFE.CalTax];
			FrmItm fitHFA31 = fvwHFA.Itm[EFrm_ZHN_HFA.CalTax];
			FrmItm fitHFV8 = fvwHFV.Itm[EFrm_ZHN_HFV.CalTax];

			ITaxCell celRetinc = m_tblView.Tot[ECol_ZHN_FENLEVEL.RefNum];
			ITaxCell celExp = m_tblView.Tot[ECol_ZHN_FENLEVEL.CalExp];
			ITaxCell celExpTax = m_tblView.Tot[ECol_ZHN_FENLEVEL.CalExpTax];

			// Each item sums one table total: RefNum feeds HFE_C, CalExp feeds HFA_C, and
			// CalExpTax feeds HFV_C.
			fitHFE_C.CCol.AddTotSum(celRetinc);
			fitHFA_C.CCol.AddTotSum(celExp);
			fitHFV_C.CCol.AddTotSum(celExpTax);

			// The target columns differ per form: CCol for HFE, SCol and FCol for HFA, and SCol
			// for HFV. EvalData tests manual entry on exactly these columns.
			fitHFE_C.CCol.SetRefInfo(fitHFE46.CCol);
			fitHFA_C.CCol.SetRefInfo(fitHFA31.SCol, fitHFA31.FCol);
			fitHFV_C.CCol.SetRefInfo(fitHFV8.SCol);

			m_hfeVal163 = fitHFE46;
			m_hfaVal284 = fitHFA31;
			m_hfvVal416 = fitHFV8;
		}

		//--------------------------------------------------------------------------
		//--------------------------------------------------------------------------
		public override void InitFocus()
		{
			SetInitCell(m_tblView.Row[0].Col[ECol_ZHN_FENLEVEL.Label]);
		}

		//--------------------------------------------------------------------------
		//--------------------------------------------------------------------------
		public override void RunClear()
		{
			FrmClear(m_frmView, m_tblView);
		}
		/// <summary>
		/// Clearing is allowed as soon as one row has data, a lower threshold than the HasData test
		/// in EvalData.
		/// </summary>
		public override bool CanClear => m_tblView.Calc.HasDataRowCount > 0;

		//--------------------------------------------------------------------------
		//--------------------------------------------------------------------------
		public override void EvalData()
		{
			ITblCalc calc = m_tblView.Calc;
			bool hasData, hasTable;

			// A single data row gives false unless the table has a leading empty row. For example,
			// HasDataRowCount 1 with LeadingEmptyRow false gives false, while a count of 2 gives
			// true.
			hasData = calc.HasDataRowCount > 1 || calc.LeadingEmptyRow;
			HasData = hasData;

			// Besides the row tests, a manual entry in any of the four referenced target cells
			// makes hasTable true, even if the table is empty.
			hasTable = calc.ChkDataRowCount > 1 || calc.LeadingEmptyRow
				|| m_hfeVal163.CCol.IsManualEntry
				|| m_hfaVal284.SCol.IsManualEntry || m_hfaVal284.FCol.IsManualEntry
				|| m_hfvVal416.SCol.IsManualEntry;
			m_hasTable.CCol.SetObjVal(hasTable);
		}
	}
}
