/*
 * Defines a per-person form view model holding two dates and two tables, one instance for the
 * person and one for the partner, each reading its own view of shared data. Setup builds the
 * shared form and table data only in the first-person instance (TableIndex 0) and then binds the
 * instance's view, so that instance must run Setup before the partner's does. ApplyDataForwarded
 * moves last year's dates into the current tax year. InitFrmDefaults fills empty dates with the
 * bounds of the tax year.
 */
using System;
using IxmeFen.Value;
using IxmeFen.TaxDefines;
using IxmeFen.WpfTax;

namespace IxmeFen.WuiTaxation;

public class VM_ZHN_HAR : TaxFrmItem
{
	private const int cARA = 0;

	private const int cARP = 1;

	private FrmView m_frmView;

	private TblView[] m_tblView;

	/// <summary>
	/// Maps personIndex 1 to TableIndex 0 as the person and any other index to the partner;
	/// personIndex 2 gives form id -169 and TableIndex 1.
	/// </summary>
	public VM_ZHN_HAR(int personIndex)
		: base(ETaxFrmDisplay.View, (EFrmZHN)(-167 - personIndex), (EFrmZHN)166)
	{
		TableIndex = personIndex - 1;
		IsFormPerson = personIndex == 1;
		IsFormPartner = !IsFormPerson;
	}

	public override void Setup()
	{
		TaxData taxData = TaxData;
		int taxYear = TaxData.TaxYear;
		object wuiForm = TaxForm;
		FrmView frmView = null;
		TblView tblView = null;
		if (TableIndex == 0)
		{
			// Creates two views, one per person, so the partner instance must not create them
			// again.
			taxData.Frm.InitData(EDatZHN.RSST20h0, 2, typeof(EFrm_CHN_ARB), typeof(EFrm_CHN_ARB));
		}
		m_frmView = (frmView = taxData.Frm[EDatZHN.RSST20h0].View[TableIndex]);
		frmView.InitItm<IxmeFen.Value.ValDateOnly>(wuiForm, EFrm_CHN_ARB.RSST99h1, ECellFmts.DateOnly, null, null);
		frmView.InitItm<IxmeFen.Value.ValDateOnly>(wuiForm, EFrm_CHN_ARB.RSST99h2, ECellFmts.DateOnly, null, null);
		m_tblView = new TblView[2];
		if (TableIndex == 0)
		{
			taxData.Tbl.InitData(ETblZHN.RSST85h0, 2, typeof(ECol_CHN_ARA), ETblDepth.ASrc);
			taxData.Tbl.InitData(ETblZHN.RSST86h0, 2, typeof(ECol_CHN_ARP), ETblDepth.ASrc);
		}
		m_tblView[0] = (tblView = taxData.Tbl[ETblZHN.RSST85h0].View[TableIndex]);
		tblView.InitView<TCalc_ZHN_ARA>(wuiForm, 4, null, 1, ECol_CHN_ARA.RIST99E);
		m_tblView[1] = (tblView = taxData.Tbl[ETblZHN.RSST86h0].View[TableIndex]);
		tblView.InitView<TCalc_ZHN_ARP>(wuiForm, 8, null, 1, ECol_CHN_ARP.RIST99B);
	}

	public override void Init()
	{
	}

	public override void InitFocus()
	{
		SetInitCell();
	}

	public override void RunClear()
	{
		FrmClear(m_frmView, m_tblView);
	}

	public override bool CanClear => HasData;

	public override void EvalData()
	{
		// Only the two tables count toward HasData; the two date items do not.
		bool hasData = m_tblView[0].Calc.HasData || m_tblView[1].Calc.HasData;
		HasData = hasData;
	}

	public override void ApplyDataForwarded()
	{
		FrmView frmView = m_frmView;
		FrmItm frmItm = frmView.Itm[EFrm_CHN_ARB.RSST99h1];
		FrmItm frmItm2 = frmView.Itm[EFrm_CHN_ARB.RSST99h2];
		// num is the previous tax year: with tax year Y, a forwarded end date in year Y-1 is moved
		// to Y.
		int num = TaxData.TaxYear - 1;
		if (frmItm2.CCol.IsUsed && frmItm2.CCol.DateOnlyVal.Year == num)
		{
			frmItm2.CCol.SetTaxVal((ValDateOnly)frmItm2.CCol.DateOnlyVal.AddYears(1));
			// Clearing IsForwarded marks the shifted value as belonging to the current year.
			frmItm2.CCol.IsForwarded = false;
			// The start date is shifted only when the end date was shifted, and also when it lies
			// in an earlier year than num; it still moves by just one year.
			if (frmItm.CCol.IsUsed && frmItm.CCol.DateOnlyVal.Year <= num)
			{
				frmItm.CCol.SetTaxVal((ValDateOnly)frmItm.CCol.DateOnlyVal.AddYears(1));
				frmItm.CCol.IsForwarded = false;
			}
		}
		base.ApplyDataForwarded();
	}

	public override void InitFrmDefaults()
	{
		TaxData taxData = TaxData;
		int taxYear = TaxData.TaxYear;
		FrmView frmView = m_frmView;
		FrmItm frmItm = frmView.Itm[EFrm_CHN_ARB.RSST99h1];
		FrmItm frmItm2 = frmView.Itm[EFrm_CHN_ARB.RSST99h2];
		if (!taxData.IsImporting)
		{
			frmItm.CCol.NotifyUI();
			frmItm2.CCol.NotifyUI();
		}
		if (frmItm.CCol.IsEmpty)
		{
			// Empty dates default to the first and last day of the tax year.
			frmItm.CCol.SetTaxVal((ValDateOnly)new DateOnly(taxYear, 1, 1));
		}
		if (frmItm2.CCol.IsEmpty)
		{
			frmItm2.CCol.SetTaxVal((ValDateOnly)new DateOnly(taxYear, 12, 31));
		}
	}
}
