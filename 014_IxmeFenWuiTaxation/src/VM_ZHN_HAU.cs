/*
 * Drives a per-person cost table whose column totals feed two form items that also reference the
 * totals of a second form (RSST21h0). Setup creates the shared data in the first-person instance
 * only and binds the table and items for this person. Init must run after Setup, because it uses
 * m_tblView. It also reads RSST21h0, which therefore must already be initialized. EvalData then
 * derives HasData and the m_hasTable checkbox from the table's row counts and the manual-entry
 * state of the two referenced totals.
 */
using System.Collections.Generic;
using IxmeFen.TaxDefines;
using IxmeFen.WpfTax;

namespace IxmeFen.WuiTaxation;

public class VM_ZHN_HAU : TaxFrmItem
{
	private FrmView m_frmView;

	private TblView m_tblView;

	private FrmItm m_hasTable;

	private FrmItm m_havTotCost;

	private FrmItm m_havTotSelf;

	/// <summary>
	/// personIndex 1 gives form id -2661 and TableIndex 0; personIndex 2 gives -2662 and TableIndex
	/// 1.
	/// </summary>
	public VM_ZHN_HAU(int personIndex)
		: base(ETaxFrmDisplay.View, (EFrmZHN)((2660 + personIndex) * -1), (EFrmZHN)2660)
	{
		TableIndex = personIndex - 1;
		IsFormPerson = personIndex == 1;
		IsFormPartner = !IsFormPerson;
	}

	public override void InitLabels()
	{
		int taxYear = TaxData.TaxYear;
		List<string> list = new List<string>();
		List<object> list2 = new List<object>();
		// Two labels are built but only one jump; its target depends on whether this is the
		// person's or the partner's form.
		list.Add(PersonDisplay + ": Kosten");
		list.Add("Übertrag Hilfsblatt A (vereinfacht) Ziffer 9.8");
		list2.Add(IsFormPerson ? EFrmZHN.SteAV1 : EFrmZHN.SteAV2);
		FormLabels = list.ToArray();
		FormJumps = list2.ToArray();
	}

	public override void TreeLabel()
	{
		FormTitle = "Geschäftsunkosten " + PersonDisplay;
	}

	public override void Setup()
	{
		TaxData taxData = TaxData;
		int taxYear = TaxData.TaxYear;
		object wuiForm = TaxForm;
		FrmView frmView = null;
		TblView tblView = null;
		// Substring(2) throws when DisplayName has fewer than two characters; with exactly two it
		// yields an empty string.
		string btn = DisplayName.Substring(2);
		if (TableIndex == 0)
		{
			taxData.Frm.InitData(EDatZHN.RSST22h0, 2, typeof(EFrm_ZHN_HAU), typeof(EFrm_ZHN_HAU));
		}
		m_frmView = (frmView = taxData.Frm[EDatZHN.RSST22h0].View[TableIndex]);
		m_hasTable = frmView.InitItm<IxmeFen.Value.ValBool>(wuiForm, EFrm_ZHN_HAU.RSST99h1, ECellFmts.CheckBox);
		frmView.InitItm<IxmeFen.Value.ValInt32>(wuiForm, EFrm_ZHN_HAU.RSST99h2, ECellFmts.CheckBox, null, btn);
		frmView.InitItm<IxmeFen.Value.ValInt32>(wuiForm, EFrm_ZHN_HAU.RSST99h3, ECellFmts.CheckBox, null, btn);
		if (TableIndex == 0)
		{
			taxData.Tbl.InitData(ETblZHN.RSST88h0, 2, typeof(ECol_ZHN_HAU), ETblDepth.ASrc);
		}
		m_tblView = (tblView = taxData.Tbl[ETblZHN.RSST88h0].View[TableIndex]);
		tblView.InitView<TCalc_ZHN_HAU>(wuiForm, 24, null, 1, ECol_ZHN_HAU.RGST99F, ECol_ZHN_HAU.RGST99D);
		// Registers the same two columns whose totals Init links into the form items.
		tblView.Calc.AddChk(ECol_ZHN_HAU.RGST99F, ECol_ZHN_HAU.RGST99D);
	}

	public override void Init()
	{
		TaxData taxData = TaxData;
		int num = (int)TaxData.TaxFormYear;
		object wuiForm = TaxForm;
		FrmView frmView = taxData.Frm[EDatZHN.RSST22h0].View[TableIndex];
		FrmView frmView2 = taxData.Frm[EDatZHN.RSST21h0].View[TableIndex];
		FrmItm frmItm = frmView.Itm[EFrm_ZHN_HAU.RSST99h2];
		FrmItm frmItm2 = frmView.Itm[EFrm_ZHN_HAU.RSST99h3];
		FrmItm frmItm3 = frmView2.Itm[EFrm_ZHN_HAV.RSSF99h1];
		FrmItm frmItm4 = frmView2.Itm[EFrm_ZHN_HAV.RSSF99h2];
		ITaxCell itaxCell = m_tblView.Tot[ECol_ZHN_HAU.RGST99F];
		ITaxCell iTaxCell = m_tblView.Tot[ECol_ZHN_HAU.RGST99D];
		// Each form item is summed from one table total column and gets, as reference info, the
		// matching item of the RSST21h0 form.
		frmItm.CCol.AddTotSum(itaxCell);
		frmItm.CCol.SetRefInfo(frmItm3.CCol);
		frmItm2.CCol.AddTotSum(iTaxCell);
		frmItm2.CCol.SetRefInfo(frmItm4.CCol);
		// Kept so that EvalData can check whether those referenced totals were entered by hand.
		m_havTotCost = frmItm3;
		m_havTotSelf = frmItm4;
	}

	public override void InitFocus()
	{
		SetInitCell(m_tblView.Row[0].Col[ECol_ZHN_HAU.RGST99B]);
	}

	public override void RunClear()
	{
		FrmClear(m_frmView, m_tblView);
	}

	/// <summary>
	/// Clearing is offered from one data row on, while HasData in EvalData needs more than one.
	/// </summary>
	public override bool CanClear => m_tblView.Calc.HasDataRowCount > 0;

	public override void EvalData()
	{
		bool hasData = m_tblView.Calc.HasDataRowCount > 1;
		HasData = hasData;
		// The checkbox is set when more than one row is checked, when there is a leading empty
		// row, or when either referenced total was entered manually.
		bool objVal = m_tblView.Calc.ChkDataRowCount > 1 || m_tblView.Calc.LeadingEmptyRow || m_havTotCost.CCol.IsManualEntry || m_havTotSelf.CCol.IsManualEntry;
		m_hasTable.CCol.SetObjVal(objVal);
	}
}
