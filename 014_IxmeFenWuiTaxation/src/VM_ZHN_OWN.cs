/*
 * Builds the view model for a form with a free-text Remark and a table with one summed column.
 * Init links nothing to other forms. EvalData counts either the form or the table as data.
 * CanClear simply returns that result, so Setup and then EvalData must run before it is accurate.
 */
using IxmeFen.Value;
using IxmeFen.List;
using IxmeFen.TaxDefines;
using IxmeFen.WpfTax;

namespace IxmeFen.WuiTaxation
{
	public class VM_ZHN_OWN : TaxFrmItem
	{
		private FrmView m_frmView;
		private TblView m_tblView;

		//--------------------------------------------------------------------------
		//--------------------------------------------------------------------------
		public VM_ZHN_OWN()
			: base(ETaxFrmDisplay.FormWithTable, (EFrmZHN)EFrmZHN.DetOWN)
		{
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

			m_frmView = fvw = TaxData.Frm.InitData(
				EDatZHN.OWN_C, 1, typeof(EFrm_CHN_OWN))
				.Default;
			// A string item with no display name, unlike the integer items on the other forms.
			fvw.InitItm<string>(typForm, EFrm_CHN_OWN.Remark, ECellFmts.Editable, null, null);

			TaxData.Tbl.InitData(ETblZHN.OWN, 1, typeof(ECol_CHN_OWN), ETblDepth.OneRow);
			m_tblView = tvw = TaxData.Tbl[ETblZHN.OWN].Default;
			// PriceDifference is the only total column.
			tvw.InitView<TCalc_ZHN_OWN>(typForm, 30, null, 1,
				ECol_CHN_OWN.PriceDifference);
		}

		//--------------------------------------------------------------------------
		//--------------------------------------------------------------------------
		public override void Init()
		{
		}

		//--------------------------------------------------------------------------
		//--------------------------------------------------------------------------
		public override void InitFocus()
		{
			SetInitCell(m_tblView.Row[0].Col[ECol_CHN_OWN.Label]);
		}

		//--------------------------------------------------------------------------
		//--------------------------------------------------------------------------
		public override void RunClear()
		{
			FrmClear(m_frmView, m_tblView);
		}
		/// <summary>
		/// Returns the HasData value from the last EvalData call. This means text in Remark alone
		/// also enables clearing.
		/// </summary>
		public override bool CanClear => HasData;

		//--------------------------------------------------------------------------
		//--------------------------------------------------------------------------
		public override void EvalData()
		{
			IxmeFen.WpfTax.ITblCalc calc = m_tblView.Calc;
			bool hasData;

			// Any form data or at least one table row is enough. An empty table with an empty form
			// gives false.
			hasData = m_frmView.HasData || calc.HasDataRowCount > 0;
			HasData = hasData;
		}
	}
}
