/*
 * Declares a one-record sub-table form of nine text items and ties whether it counts as having
 * data to the tax year. Setup stores the view in m_frmView itself, and Init adds no rules.
 */
using IxmeFen.TaxDefines;
using IxmeFen.WpfTax;

namespace IxmeFen.WuiTaxation
{
	public class VM_ZHN_INF : TaxFrmItem
	{
		FrmView m_frmView;

		public VM_ZHN_INF()
			: base(ETaxFrmDisplay.SubTable, EFrmZHN.DetINF)
		{
		}

		public override void Setup()
		{
			var _TaxData = TaxData;
			var _Year = TaxData.TaxYear;
			var _Form = TaxForm;

			m_frmView = TaxData.Frm.InitData(EDatZHN._055_ZHN_INF,
				1, typeof(EFrm_CHN_INF)).Default;

			// 001 holds text and uses the String format, like the other text cells.
			m_frmView.InitItm<string>(_Form, EFrm_CHN_INF._001, ECellFmts.String);

			m_frmView.InitItm<string>(_Form, EFrm_CHN_INF._002, ECellFmts.String);

			m_frmView.InitItm<string>(_Form, EFrm_CHN_INF._003, ECellFmts.String);

			m_frmView.InitItm<string>(_Form, EFrm_CHN_INF._004, ECellFmts.String);

			m_frmView.InitItm<string>(_Form, EFrm_CHN_INF._005, ECellFmts.String);

			m_frmView.InitItm<string>(_Form, EFrm_CHN_INF._006, ECellFmts.String);

			m_frmView.InitItm<string>(_Form, EFrm_CHN_INF._007, ECellFmts.String);

			m_frmView.InitItm<string>(_Form, EFrm_CHN_INF._008, ECellFmts.String);

			m_frmView.InitItm<string>(_Form, EFrm_CHN_INF._009, ECellFmts.String);
		}

		public override void Init()
		{
		}

		public override void InitFocus()
		{
			// Focus starts on item 001, which needs Setup to have stored m_frmView.
			SetInitCell(m_frmView.Itm[EFrm_CHN_INF._001].CCol);
		}

		public override void RunClear()
		{
			FrmClear(m_frmView, null);
		}

		/// <summary>
		/// Clearing is offered only while HasData is true.
		/// </summary>
		public override bool CanClear => HasData;

		public override void ApplyDataForwarded()
		{
			//auto print Inf if this is HS2021 DataForward in TaxList
			if (TaxData.TaxYear == 2021 && m_frmView.HasData)
				IsPrintAnyway = true;
		}

		public override void EvalData()
		{
			// Data counts only for years before 2021. With data present, 2020 gives true but 2021
			// gives false, which also leaves CanClear false from 2021 on.
			bool n_Has2020InfChn = (TaxData.TaxYear < 2021 && m_frmView.HasData);

			HasData = n_Has2020InfChn;
		}
	}
}
