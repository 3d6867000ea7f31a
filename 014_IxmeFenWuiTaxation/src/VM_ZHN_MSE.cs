/*
 * Builds one view model per person for a form-plus-table page. The form data and table data are
 * each created once with two views, and each instance uses the view at its TableIndex. Init
 * connects twelve integer items: five pull values from items on other forms, seven sum table
 * totals, and five also get reference info pointing at person-specific or partner-specific target
 * items. The instance with personIndex 1 must run Setup before the other instance, because only it
 * creates the shared data.
 */
using System.Collections.Generic;
using System.Linq;
using IxmeFen.Value;
using IxmeFen.List;
using IxmeFen.TaxDefines;
using IxmeFen.WpfTax;

namespace IxmeFen.WuiTaxation
{
	public class VM_ZHN_MSE : TaxFrmItem
	{
		private FrmView m_frmView;
		private TblView m_tblView;

		//--------------------------------------------------------------------------
		//--------------------------------------------------------------------------
		public VM_ZHN_MSE(int personIndex)
			: base(ETaxFrmDisplay.FormWithTable,
			  (EFrmZHN)(((int)EFrmZHN.DetMSE + personIndex) * -1), EFrmZHN.DetMSE)
		{
			// personIndex 1 gives TableIndex 0 and IsFormPerson true. personIndex 2 gives
			// TableIndex 1 and IsFormPartner true. Any value other than 1 is treated as a partner.
			// The form id passed to the base constructor is the negated sum, so personIndex 2
			// yields -(DetMSE + 2).
			TableIndex = personIndex - 1;
			IsFormPerson = personIndex == 1;
			IsFormPartner = !IsFormPerson;
		}

		//--------------------------------------------------------------------------
		//
		//--------------------------------------------------------------------------
		public override void InitLabels()
		{
			int taxYear = TaxData.TaxYear;

			List<string> labels = new List<string>();
			List<object> jumps = new List<object>();

			// The first label is prefixed with the person's display text, so both instances get
			// distinct headings.
			labels.Add(PersonDisplay + ": Selbständiger Erwerb (ohne Hilfsblatt)");

			// The person and partner instances differ only in the numbers of the income labels:
			// 120/122 for the person and 121/123 for the partner.
			if (IsFormPerson)
			{
				labels.Add("Haupterwerb [EDV 120]");
				labels.Add("Nebenerwerb [EDV 122]");
			}
			else
			{
				labels.Add("Haupterwerb [EDV 121]");
				labels.Add("Nebenerwerb [EDV 123]");
			}

			labels.Add("AHV/IV/EO [EDV 280]");
			labels.Add("BVG Einkauf [EDV 280]");

			labels.Add("Schuldzinsen [IKA]");
			labels.Add("Fremdkapital [IKA]");
			labels.Add("Eigenkapital [EDV 430]");

			labels.Add("Wertschriften «G»");
			labels.Add("Ertrag");
			labels.Add("Steuerwert");

			labels.Add("Liegenschaften «G»");
			labels.Add("Diff. Fibu/Wert Ste");
			labels.Add("Diff. Fibu/Wert Rep");
			labels.Add("Hypothekarzinsen");

			// Fifteen labels but only six jumps. DatEST is listed twice.
			jumps.Add(EFrmZHN.SteHFE);
			jumps.Add(EFrmZHN.SteHFA);
			jumps.Add(EFrmZHN.DatICT);
			jumps.Add(EFrmZHN.SteHFV);
			jumps.Add(EFrmZHN.DatEST);
			jumps.Add(EFrmZHN.DatEST);

			FormLabels = labels.ToArray();
			FormJumps = jumps.ToArray();

		}

		//--------------------------------------------------------------------------
		//--------------------------------------------------------------------------
		public override void Setup()
		{
			TaxData tax = TaxData;
			int taxYear = (int)TaxData.TaxFormYear;
			object typForm = TaxForm;

			FrmView fvw;
			TblView tvw;
			string displayName = DisplayName.Substring(2);

			// Only the first instance creates the shared form data with a count of 2. The second
			// instance reuses it, so TableIndex must be 0 or 1.
			if (TableIndex == 0)
			{
				TaxData.Frm.InitData(EDatZHN.MSE_C, 2,
					typeof(EFrm_ZHN_MSE),
					typeof(EFrm_ZHN_MSE));
			}

			// Takes this person's view by index rather than Default, so the two instances never
			// share items.
			m_frmView = fvw = TaxData.Frm[EDatZHN.MSE_C].View[TableIndex];

			// None of these twelve items is kept in a field. Init looks each one up again by key
			// from m_frmView.
			fvw.InitItm<ValInt32>(typForm, EFrm_ZHN_MSE.HFE_C, ECellFmts.Editable, null, displayName);
			fvw.InitItm<ValInt32>(typForm, EFrm_ZHN_MSE.HFA_C, ECellFmts.Editable, null, displayName);
			fvw.InitItm<ValInt32>(typForm, EFrm_ZHN_MSE.HFV_C, ECellFmts.Editable, null, displayName);
			fvw.InitItm<ValInt32>(typForm, EFrm_ZHN_MSE.ITC_C, ECellFmts.Editable, null, displayName);
			fvw.InitItm<ValInt32>(typForm, EFrm_ZHN_MSE.ITP_C, ECellFmts.Editable, null, displayName);
			fvw.InitItm<ValInt32>(typForm, EFrm_ZHN_MSE.ESC_C, ECellFmts.Editable, null, displayName);
			fvw.InitItm<ValInt32>(typForm, EFrm_ZHN_MSE.ESD_C, ECellFmts.Editable, null, displayName);
			fvw.InitItm<ValInt32>(typForm, EFrm_ZHN_MSE.ESE_C, ECellFmts.Editable, null, displayName);
			fvw.InitItm<ValInt32>(typForm, EFrm_ZHN_MSE.ESF_C, ECellFmts.Editable, null, displayName);
			fvw.InitItm<ValInt32>(typForm, EFrm_ZHN_MSE.ESG2_C, ECellFmts.Editable, null, displayName);
			fvw.InitItm<ValInt32>(typForm, EFrm_ZHN_MSE.ESH2_C, ECellFmts.Editable, null, displayName);
			fvw.InitItm<ValInt32>(typForm, EFrm_ZHN_MSE.ESI2_C, ECellFmts.Editable, null, displayName);
			// read by VM_ZHN_DAT; no line of this form fills it
			fvw.InitItm<ValInt32>(typForm, EFrm_ZHN_MSE.WeNeedAm_34, ECellFmts.ColC_, null, displayName);

			// Follows the same create-once rule as the form data: the first instance creates the
			// table, and each instance takes its own view.
			if (TableIndex == 0)
			{
				TaxData.Tbl.InitData(ETblZHN.MSE, 2, typeof(ECol_ZHN_MSE), ETblDepth.OneRow);
			}
			m_tblView = tvw = TaxData.Tbl[ETblZHN.MSE].View[TableIndex];
			// Registers seven total columns. Init reads every one of them.
			tvw.InitView<TCalc_ZHN_MSE>(typForm, 4, null, 1,
				ECol_ZHN_MSE.Retinc, ECol_ZHN_MSE.EinkNei,
				ECol_ZHN_MSE.EinkBes,
				ECol_ZHN_MSE.AufwandNorm, ECol_ZHN_MSE.BKVKosten,
				ECol_ZHN_MSE.SteurwertNetto, ECol_ZHN_MSE.SteurwertRR);
		}

		//--------------------------------------------------------------------------
		//--------------------------------------------------------------------------
		public override void Init()
		{
			TaxData tax = TaxData;
			int taxYear= TaxData.TaxYear;
			object typForm = TaxForm;

			// Uses this person's own view. The other forms are read through their Default view.
			FrmView fvwMSE = m_frmView;

			FrmView fvwHFE = tax.Frm[EDatZHN.HFE_C].Default;
			FrmView fvwHFA = tax.Frm[EDatZHN.HFA_C].Default;
			FrmView fvwHFV = tax.Frm[EDatZHN.HFV_C].Default;
			FrmView fvwITC = tax.Frm[EDatZHN.ITC_C].Default;
			FrmView fvwEST = tax.Frm[EDatZHN.EST_C].Default;

			FrmItm fitHFE_C = fvwMSE.Itm[EFrm_ZHN_MSE.HFE_C];
			FrmItm fitHFA_C = fvwMSE.Itm[EFrm_ZHN_MSE.HFA_C];
			FrmItm fitHFV_C = fvwMSE.Itm[EFrm_ZHN_MSE.HFV_C];
			FrmItm fitITC_C = fvwMSE.Itm[EFrm_ZHN_MSE.ITC_C];
			FrmItm fitITP_C = fvwMSE.Itm[EFrm_ZHN_MSE.ITP_C];
			FrmItm fitESC_C = fvwMSE.Itm[EFrm_ZHN_MSE.ESC_C];
			FrmItm fitESD_C = fvwMSE.Itm[EFrm_ZHN_MSE.ESD_C];
			FrmItm fitESE_C = fvwMSE.Itm[EFrm_ZHN_MSE.ESE_C];
			FrmItm fitESF_C = fvwMSE.Itm[EFrm_ZHN_MSE.ESF_C];
			FrmItm fitESG2_C = fvwMSE.Itm[EFrm_ZHN_MSE.ESG2_C];
			FrmItm fitESH2_C = fvwMSE.Itm[EFrm_ZHN_MSE.ESH2_C];
			FrmItm fitESI2_C = fvwMSE.Itm[EFrm_ZHN_MSE.ESI2_C];

			ITaxCell celRetinc = m_tblView.Tot[ECol_ZHN_MSE.Retinc];
			ITaxCell celEinkNei = m_tblView.Tot[ECol_ZHN_MSE.EinkNei];
			ITaxCell celEinkBes = m_tblView.Tot[ECol_ZHN_MSE.EinkBes];
			ITaxCell celAufwandNorm = m_tblView.Tot[ECol_ZHN_MSE.AufwandNorm];
			ITaxCell celBKVKoosten = m_tblView.Tot[ECol_ZHN_MSE.BKVKosten];
			ITaxCell celSteuerwert = m_tblView.Tot[ECol_ZHN_MSE.SteurwertNetto];
			ITaxCell celSteuerwertRR = m_tblView.Tot[ECol_ZHN_MSE.SteurwertRR];

			// Each target is chosen by IsFormPerson. For example, the partner instance links HFE_C
			// to PartSelfMain instead of SelfMain.
			FrmItm fitHFE120 = fvwHFE.Itm[IsFormPerson
				? EFrm_ZHN_HFE.SelfMain
				: EFrm_ZHN_HFE.PartSelfMain];
			FrmItm fitHFE122 = fvwHFE.Itm[IsFormPerson
				? EFrm_ZHN_HFE.SelfSide
				: EFrm_ZHN_HFE.PartSelfSide];
			FrmItm fitHFA280 = fvwHFA.Itm[IsFormPerson
				? EFrm_ZHN_HFA.SelfAhv
				: EFrm_ZHN_HFA.PartSelfAhv];
			FrmItm fitHFA280Bvg = fvwHFA.Itm[IsFormPerson
				? EFrm_ZHN_HFA.SelfBvg
				: EFrm_ZHN_HFA.PartSelfBvg];
			FrmItm fitHFV430 = fvwHFV.Itm[EFrm_ZHN_HFV.SelfEquity];

			FrmItm fitITC34 = fvwITC.Itm[IsFormPerson
				? EFrm_CHN_ICT.E1
				: EFrm_CHN_ICT.E2];
			FrmItm fitITC35 = fvwITC.Itm[IsFormPerson
				? EFrm_CHN_ICT.E1Interest
				: EFrm_CHN_ICT.E2Interest];

			FrmItm fitEST53 = fvwEST.Itm[IsFormPerson
				? EFrm_CHN_EST.E1
				: EFrm_CHN_EST.E2];
			FrmItm fitEST54 = fvwEST.Itm[IsFormPerson
				? EFrm_CHN_EST.E1Interest
				: EFrm_CHN_EST.E2Interest];
			FrmItm fitEST55 = fvwEST.Itm[IsFormPerson
				? EFrm_CHN_EST.E1Taxation
				: EFrm_CHN_EST.E2Taxation];

			// These five items take their values from items on the ITC and EST forms rather than
			// from this table.
			fitESE_C.CCol.AddRefSum(true, fitITC34.CCol);
			fitESF_C.CCol.AddRefSum(true, fitITC35.CCol);
			fitESG2_C.CCol.AddRefSum(true, fitEST53.CCol);
			fitESH2_C.CCol.AddRefSum(true, fitEST54.CCol);
			fitESI2_C.CCol.AddRefSum(true, fitEST55.CCol);

			// The pairing does not follow column order: ITP_C sums SteurwertRR, ESC_C sums
			// BKVKosten, and ESD_C sums SteurwertNetto.
			fitHFE_C.CCol.AddTotSum(celRetinc);
			fitHFA_C.CCol.AddTotSum(celEinkNei);
			fitHFV_C.CCol.AddTotSum(celEinkBes);
			fitITC_C.CCol.AddTotSum(celAufwandNorm);
			fitITP_C.CCol.AddTotSum(celSteuerwertRR);
			fitESC_C.CCol.AddTotSum(celBKVKoosten);
			fitESD_C.CCol.AddTotSum(celSteuerwert);

			// Five items get reference info. HFA_C points at an HFE item, HFV_C and ITC_C at HFA
			// items, and ESD_C at an HFV item. ITP_C, ESC_C and the five AddRefSum items get none.
			fitHFE_C.CCol.SetRefInfo(fitHFE120.CCol);
			fitHFA_C.CCol.SetRefInfo(fitHFE122.CCol);
			fitHFV_C.CCol.SetRefInfo(fitHFA280.SCol, fitHFA280.FCol);
			fitITC_C.CCol.SetRefInfo(fitHFA280Bvg.SCol, fitHFA280Bvg.FCol);
			fitESD_C.CCol.SetRefInfo(fitHFV430.SCol);
		}

		//--------------------------------------------------------------------------
		//--------------------------------------------------------------------------
		public override void InitFocus()
		{
			SetInitCell(m_tblView.Row[0].Col[ECol_ZHN_MSE.Label]);
		}

		//--------------------------------------------------------------------------
		//--------------------------------------------------------------------------
		public override void RunClear()
		{
			FrmClear(m_frmView, m_tblView);
		}
		/// <summary>
		/// Clearing is allowed as soon as one table row has data.
		/// </summary>
		public override bool CanClear => m_tblView.Calc.HasDataRowCount > 0;

		//--------------------------------------------------------------------------
		//--------------------------------------------------------------------------
		public override void EvalData()
		{
			ITblCalc calc = m_tblView.Calc;
			bool hasData;

			// One data row is enough here; there is no leading-empty-row test. This form also has
			// no HasTable item to update.
			hasData = calc.HasDataRowCount > 0;
			HasData = hasData;
		}
	}
}
