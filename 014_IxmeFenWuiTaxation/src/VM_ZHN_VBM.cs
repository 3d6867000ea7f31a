/*
 * Builds the view model for a form-plus-table page, following the same pattern as the three-link
 * form but with a single link. Setup registers a HasTable item, one integer item and a table with
 * one summed column. Init ties the integer item to the table total and to one target item, and
 * keeps that target in a field. EvalData then derives HasData and the HasTable item from the row
 * counts and that target's manual-entry flag. Setup must run before Init, and Init must run before
 * EvalData.
 */
using System.Collections.Generic;
using System.Linq;
using IxmeFen.Value;
using IxmeFen.List;
using IxmeFen.TaxDefines;
using IxmeFen.WpfTax;

namespace IxmeFen.WuiTaxation
{
	public class VM_ZHN_VBM : TaxFrmItem
	{
		private FrmView m_frmView;
		private TblView m_tblView;

		private FrmItm m_hasTable;
		/// <summary>
		/// Assigned in Init and read by EvalData. It stays null until Init runs.
		/// </summary>
		private FrmItm m_hfvVal404;

		//--------------------------------------------------------------------------
		//--------------------------------------------------------------------------
		public VM_ZHN_VBM()
			: base(ETaxFrmDisplay.FormWithTable, (EFrmZHN)EFrmZHN.DetVBM)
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

			// Two labels and one jump.
			labels.Add("Werte");
			labels.Add("Übertrag Steuererklärung Ziffer 30.2 [EDV 404] ZH");

			jumps.Add(EFrmZHN.SteHFV);

			FormLabels = labels.ToArray();
			FormJumps = jumps.ToArray();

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
			string displayName = DisplayName.Substring(2);

			m_frmView = fvw = TaxData.Frm.InitData(
				EDatZHN.VBM_C, 1, typeof(EFrm_ZHN_VBM))
				.Default;
			// Kept in a field so that EvalData can write the computed flag into it.
			m_hasTable = fvw.InitItm<ValBool>(typForm, EFrm_ZHN_VBM.HasTable,
				ECellFmts.Editable, null, null);
			fvw.InitItm<ValInt32>(typForm, EFrm_ZHN_VBM.HFV_C, ECellFmts.Editable, null, displayName);

			TaxData.Tbl.InitData(ETblZHN.VBM, 1, typeof(ECol_ZHN_VBM), ETblDepth.OneRow);
			m_tblView = tvw = TaxData.Tbl[ETblZHN.VBM].Default;
			// RefNum is both the summed column and, on the next line, the checked column that
			// feeds ChkDataRowCount.
			tvw.InitView<TCalc_ZHN_VBM>(typForm, 24, null, 1, ECol_ZHN_VBM.RefNum);
			tvw.Calc.AddChk(ECol_ZHN_VBM.RefNum);
		}

		//--------------------------------------------------------------------------
		//--------------------------------------------------------------------------
		public override void Init()
		{
			TaxData tax = TaxData;

			// Despite the local variable's name, this is this form's own view from Setup.
			FrmView fvwVZM = m_frmView;
			FrmView fvwHFV = tax.Frm[EDatZHN.HFV_C].Default;

			FrmItm fitHFV_C = fvwVZM.Itm[EFrm_ZHN_VBM.HFV_C];
			FrmItm fitHFV3 = fvwHFV.Itm[EFrm_ZHN_HFV.VBMCalTax];

			ITaxCell celRefNum = m_tblView.Tot[ECol_ZHN_VBM.RefNum];

			// HFV_C sums the RefNum table total.
			fitHFV_C.CCol.AddTotSum(celRefNum);

			// Reference info points at the target item's SCol. That same column is tested for
			// manual entry in EvalData.
			fitHFV_C.CCol.SetRefInfo(fitHFV3.SCol);

			m_hfvVal404 = fitHFV3;
		}

		//--------------------------------------------------------------------------
		//--------------------------------------------------------------------------
		public override void InitFocus()
		{
			SetInitCell(m_tblView.Row[0].Col[ECol_ZHN_VBM.Label]);
		}

		//--------------------------------------------------------------------------
		//--------------------------------------------------------------------------
		public override void RunClear()
		{
			FrmClear(m_frmView, m_tblView);
		}
		public override bool CanClear => m_tblView.Calc.HasDataRowCount > 0;

		//--------------------------------------------------------------------------
		//--------------------------------------------------------------------------
		public override void EvalData()
		{
			ITblCalc calc = m_tblView.Calc;
			bool hasData, hasTable;

			// Two or more data rows, or a leading empty row, are needed. For example, a count of 1
			// with no leading empty row gives false.
			hasData = calc.HasDataRowCount > 1 || calc.LeadingEmptyRow;
			HasData = hasData;

			// A manual entry in the target SCol sets hasTable true even when the table is empty.
			hasTable = calc.ChkDataRowCount > 1 || calc.LeadingEmptyRow
				|| m_hfvVal404.SCol.IsManualEntry;
			m_hasTable.CCol.SetObjVal(hasTable);
		}
	}
}
