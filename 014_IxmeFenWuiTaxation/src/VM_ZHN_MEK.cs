/*
 * Combines a one-record frame of three items with a table view. The frame's two method cells are
 * linked to table column totals and to cells in the HFE and HFV forms. Init must run after Setup
 * and after those forms' data exists, because it looks them up and stores the linked items that
 * EvalData reads. EvalData sets item 001 from the table's row counts and from manual entry on the
 * linked cells.
 */
using IxmeFen.TaxDefines;
using IxmeFen.Value;
using IxmeFen.WpfTax;


namespace IxmeFen.WuiTaxation
{
	public class VM_ZHN_MEK : TaxFrmItem
	{

		FrmView m_frmView;
		TblView m_tblView;

		FrmItm m_hasTable;
		FrmItm m_hfeVal162;

		FrmItm m_hfvVal414;

		public VM_ZHN_MEK()
			: base(ETaxFrmDisplay.SubTable, EFrmZHN.DetMEK)
		{
		}


		public override void InitLabels()
		{
			var _Year = TaxData.TaxYear;

			var n_FormLabels = new string[] {
			"Einkünfte",
			"Vermögen",
			"Übertrag Steuererklärung Ziffer 5.3 [EDV 162]",
			"Übertrag Steuererklärung Ziffer 30.5 [EDV 414]" };

			var n_FormJumps = new object[] {
			EFrmZHN.SteHFE,
			EFrmZHN.SteHFV
			};

			FormLabels = n_FormLabels;
			FormJumps = n_FormJumps;
		}

		public override void TreeLabel()
		{
			FormTitle = "Unverteilte Erbschaften, Geschäfts- und Kooperationsanteile";
		}

		public override void Setup()
		{
			var _TaxData = TaxData;
			var _Year = TaxData.TaxYear;
			var _Form = TaxForm;
			var _DspNm = DisplayName.Substring(2);


			m_frmView = TaxData.Frm.InitData(EDatZHN._047_ZHN_MEK, 1, typeof(EFrm_ZHN_MEK))
				.Default;

			m_hasTable = m_frmView.InitItm<ValBool>(_Form, EFrm_ZHN_MEK._001, ECellFmts.Int32Bold);
			m_frmView.InitItm<ValInt32>(_Form, EFrm_ZHN_MEK._002, ECellFmts.Int32Bold, null, _DspNm);
			m_frmView.InitItm<ValInt32>(_Form, EFrm_ZHN_MEK._003, ECellFmts.Int32Bold, null, _DspNm);

			TaxData.Tbl.InitData(ETblZHN._052_ZHN_MEK, 1, typeof(ECol_ZHN_MEK));

			m_tblView = TaxData.Tbl[ETblZHN._052_ZHN_MEK].Default;
			m_tblView.InitView<TCalc_ZHN_MEK>(_Form, 12, null, 1,
				ECol_ZHN_MEK.Val1460, ECol_ZHN_MEK.Val1480);
			m_tblView.Calc.AddChk(ECol_ZHN_MEK.Val1460, ECol_ZHN_MEK.Val1480);
		}

		public override void Init()
		{
			var _TaxData = TaxData;
			var _Year = TaxData.TaxYear;
			var _Form = TaxForm;

			var m_Form_ZHN_MEK = _TaxData.Frm[EDatZHN._047_ZHN_MEK].Default;
			var m_Form_ZHN_HFE = _TaxData.Frm[EDatZHN._007_ZHN_HFE].Default;
			var m_Form_ZHN_HFV = _TaxData.Frm[EDatZHN._009_ZHN_HFV].Default;

			var m_IncMeth = m_Form_ZHN_MEK.Itm[EFrm_ZHN_MEK._002];
			var m_WlthMeth = m_Form_ZHN_MEK.Itm[EFrm_ZHN_MEK._003];
			var m_ValIncHFE = m_Form_ZHN_HFE.Itm[EFrm_ZHN_HFE._045];
			var m_ValWlthHFV = m_Form_ZHN_HFV.Itm[EFrm_ZHN_HFV._006];
			var m_IncTot = m_tblView.Tot[ECol_ZHN_MEK.Val1460];
			var m_WlthTot = m_tblView.Tot[ECol_ZHN_MEK.Val1480];



			m_IncMeth.CCol.AddTotSum(m_IncTot);
			m_WlthMeth.CCol.AddTotSum(m_WlthTot);

			// Income links to the HFE item's CCol but wealth to the HFV item's SCol, matching the
			// columns EvalData tests for manual entry.
			m_IncMeth.CCol.SetRefInfo(m_ValIncHFE.CCol);
			m_WlthMeth.CCol.SetRefInfo(m_ValWlthHFV.SCol);

			m_hfeVal162 = m_ValIncHFE;
			m_hfvVal414 = m_ValWlthHFV;
		}

		public override void InitFocus()
		{
			SetInitCell(m_tblView.Row[0].Col[ECol_ZHN_MEK.Num1208]);
		}

		public override void RunClear()
		{
			FrmClear(m_frmView, m_tblView);
		}

		/// <summary>
		/// One row with data is enough to allow clearing, while EvalData's HasData needs more than
		/// one such row or a leading empty row.
		/// </summary>
		public override bool CanClear => m_tblView.Calc.HasDataRowCount > 0;

		public override void EvalData()
		{
			// For example, exactly one data row and no leading empty row gives HasData false,
			// while CanClear is still true.
			bool n_HasData = m_tblView.Calc.HasDataRowCount > 1
				|| m_tblView.Calc.LeadingEmptyRow;

			HasData = n_HasData;

			// Item 001 is set true when the checked row count exceeds one, there is a leading
			// empty row, or either linked cell in HFE or HFV was entered by hand.
			bool n_HasTable = m_tblView.Calc.ChkDataRowCount > 1
				|| m_tblView.Calc.LeadingEmptyRow
				|| m_hfeVal162.CCol.IsManualEntry || m_hfvVal414.SCol.IsManualEntry;

			m_hasTable.CCol.SetObjVal(n_HasTable);
		}
	}
}
