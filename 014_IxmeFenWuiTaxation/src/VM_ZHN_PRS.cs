/*
 * Backs a person-data tax form: it registers the form's person cells, wires their rules and
 * reactions, and writes them into an XML export object. Setup registers every cell in TaxData.Prs
 * with its value type and column layout. It then ties the address fields in TaxData.Adr to groups
 * of those cells and hooks the document and export update callbacks. Init, InitFocus, EvalData and
 * GetXml0119 look these cells up by the same EPrsZHN keys. Init fills choice lists, derived values
 * and change actions. GetXml0119 copies the representative, partner 1 and optional partner 2 data
 * into mainForm.
 */
using IxmeFen.Defines;
using IxmeFen.GeoData;
using IxmeFen.Localizer;
using IxmeFen.TaxDefines;
using IxmeFen.Value;
using IxmeFen.WpfControls;
using IxmeFen.WpfTax;
using IxmeFen.XamlControls;
using IxmeFen.eZH;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using static IxmeFen.TaxDefines.ETaxFrmDisplay;
using static IxmeFen.TaxDefines.EFrmZHN;

namespace IxmeFen.WuiTaxation
{
	public class VM_ZHN_PRS : TaxFrmItem
	{
		/// <summary>
		/// Marital-status cell, assigned in Init; IsShowPartner reads it, so that property relies
		/// on Init having run first.
		/// </summary>
		ITaxCell m_prsMarital;

		/// <summary>
		/// Konstruktor
		/// </summary>
		public VM_ZHN_PRS() : base( ETaxFrmDisplay.ALLEIN_P1_P2, EFrmZHN.DatPRS) { IsFormOutput = false; }

		/// <summary>
		/// Initialisierung der Klasse TaxData
		/// </summary>
		public override void Setup()
		{
			var data = TaxData;
			var taxYear = TaxData.TaxFormYear;

			// Drops the first two characters of the display name, e.g. "xxForm" becomes "Form",
			// and throws if DisplayName has fewer than two. The result labels the four text cells
			// registered further down.
			var frmName = DisplayName.Substring(2);
			var prs = TaxData.Prs;
			var adr = TaxData.Adr;

			// Each InitItm call fixes a cell's value type and, optionally, its column layout and
			// format. Items without a layout argument, or with EPrsCol.P0, are read later through
			// P0Col.
			prs.InitItm<ValBool>(TaxForm, EPrsZHN.C_IS_CANTON_RESIDENT);
			prs.InitItm<ValBool>(TaxForm, EPrsZHN.P2_INDEPENDENT);
			prs.InitItm<ValBool>(TaxForm, EPrsZHN.C_HAS_REPRESENTATIVE);
			prs.InitItm<ValInt32>(TaxForm, EPrsZHN.C_DEPUTY_ID, EPrsCol.P0, ECellFmts.ChoiceList);
			prs.InitItm<EPrsMarital>(TaxForm, EPrsZHN.P1_MARITAL_STATUS, EPrsCol.P0, ECellFmts.None, true);
			prs.InitItm<ValDateOnly>(TaxForm, EPrsZHN.P1_PURCHASE_DATE);
			prs.InitItm<ValBool>(TaxForm, EPrsZHN.C_HAS_TAX_FORM);
			prs.InitItm<ValBool>(TaxForm, EPrsZHN.C_IS_MARRIED);
			prs.InitItm<ValBool>(TaxForm, EPrsZHN.P1_PERMANENTLY_DISABLED, EPrsCol.P0, ECellFmts.None, true);
			prs.InitItm<ValBool>(TaxForm, EPrsZHN.P1_LONGTERM_ILL_CARE, EPrsCol.P0, ECellFmts.None, true);
			prs.InitItm<string>(TaxForm, EPrsZHN.P1_MARITAL_TEXT);
			prs.InitItm<ValBool>(TaxForm, EPrsZHN.P1_CLAIM_LUMP_SUM, EPrsCol.P0, ECellFmts.None, true);
			prs.InitItm<ValBool>(TaxForm, EPrsZHN.P2_CLAIM_LUMP_SUM, EPrsCol.P0, ECellFmts.None, true);
			prs.InitItm<ValBool>(TaxForm, EPrsZHN.C_CAN_TAX_PARENTS);

			// Items registered with EPrsCol.P1P2 are read elsewhere through P1Col and P2Col, one
			// column for each of the two persons.
			prs.InitItm<string>(TaxForm, EPrsZHN.P1_COMPANY_1, EPrsCol.P1P2, ECellFmts.None, true);
			prs.InitItm<string>(TaxForm, EPrsZHN.P1_COMPANY_2, EPrsCol.P1P2, ECellFmts.None, true);
			prs.InitItm<string>(TaxForm, EPrsZHN.P1_COMPANY_ID, EPrsCol.P1P2);

			prs.InitItm<ValDateOnly>(TaxForm, EPrsZHN.P1_BIRTH_DATE, EPrsCol.P1P2);
			prs.InitItm<EConfession>(TaxForm, EPrsZHN.P1_CH_CHURCH_TAX_CODE, EPrsCol.P1P2);
			prs.InitItm<string>(TaxForm, EPrsZHN.P1_LAST_NAME, EPrsCol.P1P2, ECellFmts.None, true);
			prs.InitItm<string>(TaxForm, EPrsZHN.P1_FIRST_NAME, EPrsCol.P1P2, ECellFmts.None, true);
			prs.InitItm<string>(TaxForm, EPrsZHN.P1_MR_MRS, EPrsCol.P1P2);
			prs.InitItm<string>(TaxForm, EPrsZHN.P1_STREET, EPrsCol.P1P2);
			prs.InitItm<string>(TaxForm, EPrsZHN.P1_STREET_NO, EPrsCol.P1P2);
			prs.InitItm<ValInt32>(TaxForm, EPrsZHN.P1_ZIP_CODE);
			prs.InitItm<ValInt32>(TaxForm, EPrsZHN.P1_MUNICIPALITY_ID, EPrsCol.P0, ECellFmts.ChoiceList);
			prs.InitItm<ValBool>(TaxForm, EPrsZHN.P1_WITHHOLDING_TAX);
			prs.InitItm<ValDateOnly>(TaxForm, EPrsZHN.P1_ARRIVAL_DATE);
			prs.InitItm<ValDateOnly>(TaxForm, EPrsZHN.P1_DEPARTURE_DATE);
			prs.InitItm<ValInt16>(TaxForm, EPrsZHN.P1_DAY_COUNT);
			prs.InitItm<ValInt32>(TaxForm, EPrsZHN.P1_HOMETOWN_MUNICIPALITY_ID, EPrsCol.P0, ECellFmts.ChoiceList);
			prs.InitItm<ValByte>(TaxForm, EPrsZHN.P1_BORDER_CLASS);
			prs.InitItm<ValBool>(TaxForm, EPrsZHN.P1_PARENT_ABROAD);
			prs.InitItm<string>(TaxForm, EPrsZHN.P1_MOBILE_PHONE, EPrsCol.P0, ECellFmts.None, true);
			prs.InitItm<string>(TaxForm, EPrsZHN.P1_EMAIL, EPrsCol.P0, ECellFmts.None, true);
			prs.InitItm<string>(TaxForm, EPrsZHN.P1_IBAN);
			prs.InitItm<ECountry>(TaxForm, EPrsZHN.P1_NATIONALITY);
			prs.InitItm<string>(TaxForm, EPrsZHN.P1_FOREIGN_HOME_ADDRESS);
			prs.InitItm<string>(TaxForm, EPrsZHN.P1_LAST_NAME_2, EPrsCol.P0, ECellFmts.None, true);
			prs.InitItm<string>(TaxForm, EPrsZHN.P1_FIRST_NAME_2, EPrsCol.P0, ECellFmts.None, true);
			prs.InitItm<string>(TaxForm, EPrsZHN.P1_MR_MRS_2, EPrsCol.P0, ECellFmts.None, true);
			prs.InitItm<string>(TaxForm, EPrsZHN.P1_STREET_2, EPrsCol.P0, ECellFmts.None, true);
			prs.InitItm<string>(TaxForm, EPrsZHN.P1_STREET_NO_2, EPrsCol.P0, ECellFmts.None, true);
			prs.InitItm<string>(TaxForm, EPrsZHN.P1_MUNICIPALITY, EPrsCol.P0, ECellFmts.None, true);
			prs.InitItm<ValBool>(TaxForm, EPrsZHN.P1_ADDRESS_2_ACTIVE, EPrsCol.P0, ECellFmts.None, true);
			prs.InitItm<string>(TaxForm, EPrsZHN.P1_ZIP_CODE_2, EPrsCol.P0, ECellFmts.None, true);

			// The four text cells are labelled with the shortened form name; Init later links each
			// one to columns of other frames through SetTxtInfo.
			prs.InitItm<string>(TaxForm, EPrsZHN.P1_TEXT_P1).P0Col.SetDescription(frmName);
			prs.InitItm<string>(TaxForm, EPrsZHN.P1_TEXT_P2).P0Col.SetDescription(frmName);
			prs.InitItm<string>(TaxForm, EPrsZHN.P1_TEXT_C1).P0Col.SetDescription(frmName);
			prs.InitItm<string>(TaxForm, EPrsZHN.P1_TEXT_C2).P0Col.SetDescription(frmName);

			prs.InitItm<string>(TaxForm, EPrsZHN.REP_LAST_NAME);
			prs.InitItm<string>(TaxForm, EPrsZHN.REP_FIRST_NAME);
			prs.InitItm<string>(TaxForm, EPrsZHN.REP_STREET);
			prs.InitItm<string>(TaxForm, EPrsZHN.REP_STREET_NO);
			prs.InitItm<string>(TaxForm, EPrsZHN.REP_ZIP_CODE);
			prs.InitItm<string>(TaxForm, EPrsZHN.REP_MUNICIPALITY);
			prs.InitItm<string>(TaxForm, EPrsZHN.REP_PHONE);
			prs.InitItm<string>(TaxForm, EPrsZHN.REP_EMAIL);
			prs.InitItm<string>(TaxForm, EPrsZHN.REP_ID);

			// Collects the cells that the address fields below depend on; some entries are single
			// P0 columns and others whole items, whose P1Col or P2Col is picked per call.
			var prsMarital = prs[EPrsZHN.P1_MARITAL_STATUS].P0Col;
			var prsCantEverWorkA = prs[EPrsZHN.P1_PERMANENTLY_DISABLED].P0Col;
			var prsCantEverWorkM = prs[EPrsZHN.P1_LONGTERM_ILL_CARE].P0Col;
			var prsP1NatCanton = prs[EPrsZHN.P1_CLAIM_LUMP_SUM].P0Col;
			var prsP2NatCanton = prs[EPrsZHN.P2_CLAIM_LUMP_SUM].P0Col;
			var prsFname = prs[EPrsZHN.P1_FIRST_NAME];
			var prsCompany2 = prs[EPrsZHN.P1_COMPANY_2];
			var prsCompany1 = prs[EPrsZHN.P1_COMPANY_1];
			var prsEmail = prs[EPrsZHN.P1_EMAIL].P0Col;
			var prsLname = prs[EPrsZHN.P1_LAST_NAME];
			var prsAdr2Active = prs[EPrsZHN.P1_ADDRESS_2_ACTIVE].P0Col;
			var prsZip2 = prs[EPrsZHN.P1_ZIP_CODE_2].P0Col;
			var prsInitals2 = prs[EPrsZHN.P1_MR_MRS_2].P0Col;
			var prsStreet2 = prs[EPrsZHN.P1_STREET_2].P0Col;
			var prsStreetNo2 = prs[EPrsZHN.P1_STREET_NO_2].P0Col;
			var prsLname2 = prs[EPrsZHN.P1_LAST_NAME_2].P0Col;
			var prsFname2 = prs[EPrsZHN.P1_FIRST_NAME_2].P0Col;

			// The P1 and P2 variants take the same cells except for the last one, which is the
			// matching person's lump-sum flag.
			adr.InitItm(ETaxAdrFld.P1_DAT_NAT, prsMarital, prsCantEverWorkA, prsCantEverWorkM, prsCompany2.P1Col, prsCompany1.P1Col, prsFname.P1Col, prsCompany2.P2Col, prsCompany1.P2Col, prsFname.P2Col, prsP1NatCanton);
			adr.InitItm(ETaxAdrFld.P2_DAT_NAT, prsMarital, prsCantEverWorkA, prsCantEverWorkM, prsCompany2.P1Col, prsCompany1.P1Col, prsFname.P1Col, prsCompany2.P2Col, prsCompany1.P2Col, prsFname.P2Col, prsP2NatCanton);
			adr.InitItm(ETaxAdrFld.P1_HP, prsCantEverWorkM, prsLname.P1Col, prsLname.P2Col);
			// Passes the same cells as the P1_HP line, but with the two last-name columns in
			// swapped order; the RFD line below does the same with the company columns.
			adr.InitItm(ETaxAdrFld.P1_RHD, prsCantEverWorkM, prsLname.P2Col, prsLname.P1Col);
			adr.InitItm(ETaxAdrFld.P1_R, prsCantEverWorkM, prsCompany1.P1Col, prsCompany1.P2Col);
			adr.InitItm(ETaxAdrFld.P1_RFD, prsCantEverWorkM, prsCompany1.P2Col, prsCompany1.P1Col);
			adr.InitItm(ETaxAdrFld.P1, prsCantEverWorkA, prsCantEverWorkM, prsCompany2.P1Col, prsCompany2.P2Col);
			adr.InitItm(ETaxAdrFld.P1_SMP, prsCantEverWorkA, prsCantEverWorkM, prsCompany2.P1Col, prsCompany2.P2Col);
			adr.InitItm(ETaxAdrFld.P1_ER, prsCantEverWorkA, prsCantEverWorkM, prsCompany1.P1Col, prsCompany1.P2Col);
			adr.InitItm(ETaxAdrFld.P2, prsCantEverWorkA, prsCantEverWorkM, prsCompany2.P1Col, prsCompany2.P2Col);
			adr.InitItm(ETaxAdrFld.P1_CPANT, prsCantEverWorkM, prsEmail, prsLname.P1Col, prsLname.P2Col);
			adr.InitItm(ETaxAdrFld.P1_CPC, prsMarital, prsCantEverWorkA, prsCantEverWorkM, prsCompany2.P1Col, prsCompany1.P1Col, prsCompany2.P2Col, prsCompany1.P2Col);
			// The second-address fields depend only on the second-address cells and their active
			// flag, not on the marital status or the main name cells.
			adr.InitItm(ETaxAdrFld.P1_CPCNB, prsAdr2Active, prsZip2, prsInitals2, prsStreet2, prsStreetNo2, prsLname2, prsFname2);
			adr.InitItm(ETaxAdrFld.P1_CPP, prsLname2, prsFname2);
			adr.InitItm(ETaxAdrFld.P1_CPACC, prsInitals2, prsStreet2, prsStreetNo2);
			adr.InitItm(ETaxAdrFld.P1_CLCD, prsFname2);
			adr.InitItm(ETaxAdrFld.P1_ANA, prsMarital, prsCantEverWorkA, prsCantEverWorkM, prsCompany2.P1Col, prsCompany1.P1Col, prsCompany2.P2Col, prsCompany1.P2Col);
			adr.InitItm(ETaxAdrFld.P1_ANAFD, prsMarital, prsCantEverWorkA, prsCantEverWorkM, prsCompany2.P1Col, prsCompany1.P1Col, prsCompany2.P2Col, prsCompany1.P2Col);

			// Registers the callbacks that refresh document page contents and export info when
			// address data changes.
			adr.InitDoc(DocViewVM.UpdatePageItemContents);
			adr.InitExp(FrmViewVM.UpdateExportInfo);
		}

		/// <summary>
		/// Formular <see cref="PRS"/> initialisieren
		/// </summary>
		public override void Init()
		{
			var data = TaxData;
			var taxYear = TaxData.TaxFormYear;
			var taxForm = TaxForm;
			var prs = TaxData.Prs;
			var frm = TaxData.Frm;
			var dtfHA0 = frm[EDatZHN.HA0].Default;
			var dtfHFP = frm[EDatZHN.HFP].Default;
			var dtfHA0P1 = dtfHA0.Itm[EFrm_ZHN_WVT.P1];
			var dtfHA0P2 = dtfHA0.Itm[EFrm_ZHN_WVT.P2];
			var dtfHFPP1 = dtfHFP.Itm[EFrm_ZHN_DAT.P1];
			var dtfHFPP2 = dtfHFP.Itm[EFrm_ZHN_DAT.P2];
			var dtfHFPC1 = dtfHFP.Itm[EFrm_ZHN_DAT.C1];
			var dtfHFPC2 = dtfHFP.Itm[EFrm_ZHN_DAT.C2];

			var prsCHasRepresentative = prs[EPrsZHN.C_HAS_REPRESENTATIVE].P0Col;
			var prsCDeputy = prs[EPrsZHN.C_DEPUTY_ID].P0Col;
			var prsP1MaritalClassic = m_prsMarital = prs[EPrsZHN.P1_MARITAL_STATUS].P0Col;
			var detInfP2Marital = prs[EPrsZHN.C_IS_MARRIED].P0Col;
			var prsCHasTaxForm = prs[EPrsZHN.C_HAS_TAX_FORM].P0Col;
			var txtPrsMarital = prs[EPrsZHN.P1_MARITAL_TEXT].P0Col;
			var prsCCanTaxParents = prs[EPrsZHN.C_CAN_TAX_PARENTS].P0Col;
			var prsP1WithholdingTax = prs[EPrsZHN.P1_WITHHOLDING_TAX].P0Col;
			var prsP1DatOfArrived = prs[EPrsZHN.P1_ARRIVAL_DATE].P0Col;
			var prsP1DatOfDept = prs[EPrsZHN.P1_DEPARTURE_DATE].P0Col;
			var prsP1DayCount = prs[EPrsZHN.P1_DAY_COUNT].P0Col;
			// Municipality list for canton ZH in the current tax year; both the municipality and
			// hometown choice lists are built from it.
			var bfsList = TaxRateStorage.Current.GetBFSList(EAdm1CH.ZH, TaxData.TaxYear);

			// The deputy choices are a snapshot array of FrmViewVM.DeputyList taken at Init time.
			prsCDeputy.SetChoicesList(FrmViewVM.DeputyList.ToArray());

			prsP1MaritalClassic.SetChoicesList(ECellFmts.EnumAll);
			// Derives C_IS_MARRIED from the marital status: ValBool.True when its value equals the
			// integer of EPrsMarital.Married, otherwise ValBool.False.
			detInfP2Marital.SetCndVal(false, prsP1MaritalClassic, ETaxValCheck.ValueInList, EnumExt.ToInt32(EPrsMarital.Married), ValBool.True, ValBool.False);

			// UseCells lists marital status, then has-tax-form; CalcTxtMarital reads them as
			// calcCells[1] and calcCells[2], so the two calculators depend on this order.
			txtPrsMarital.SetCalcFunc(false, CalcTxtMarital).UseCells(prsP1MaritalClassic, prsCHasTaxForm);

			prsCCanTaxParents.SetCalcFunc(false, CalcCanTaxParents).UseCells(prsP1MaritalClassic, prsCHasTaxForm);

			prs[EPrsZHN.P1_CH_CHURCH_TAX_CODE].P1Col.SetChoicesList(ECellFmts.EnumAll);
			prs[EPrsZHN.P1_CH_CHURCH_TAX_CODE].P2Col.SetChoicesList(ECellFmts.EnumAll);
			prs[EPrsZHN.P1_MUNICIPALITY_ID].P0Col.SetChoicesList(bfsList);
			prs[EPrsZHN.P1_HOMETOWN_MUNICIPALITY_ID].P0Col.SetChoicesList(bfsList);
			// Border class is limited to the range 0 through 3.
			prs[EPrsZHN.P1_BORDER_CLASS].P0Col.SetMinMax(ValByte.Zero, (ValByte)3, true);
			// The nationality choices combine a no-text entry flag with the EU nation enum set.
			prs[EPrsZHN.P1_NATIONALITY].P0Col.SetChoicesList(ECellFmts.TextNone | ECellFmts.EnumNationEU);

			// The P1 and P2 text cells draw on a column from both the HA0 and the HFP default
			// views; the C1 and C2 cells draw on HFP only.
			prs[EPrsZHN.P1_TEXT_P1].P0Col.SetTxtInfo(dtfHA0P1.CCol, dtfHFPP1.CCol);
			prs[EPrsZHN.P1_TEXT_P2].P0Col.SetTxtInfo(dtfHA0P2.CCol, dtfHFPP2.CCol);
			prs[EPrsZHN.P1_TEXT_C1].P0Col.SetTxtInfo(dtfHFPC1.CCol);
			prs[EPrsZHN.P1_TEXT_C2].P0Col.SetTxtInfo(dtfHFPC2.CCol);

			// Day count is calculated from the withholding flag and the arrival and departure
			// dates, and is recalculated when any of them changes.
			prsP1DayCount.SetCalcFunc(false, TaxHelper.CalcDayCount, true).UseCells(prsP1WithholdingTax, prsP1DatOfArrived, prsP1DatOfDept);
			// A marital change runs ApplyMarital, which also refreshes the person values and the
			// partner visibility.
			prsP1MaritalClassic.SetChangeAction(ApplyMarital);
			prs[EPrsZHN.C_IS_CANTON_RESIDENT].P0Col.SetChangeAction(FrmViewVM.ApplyPersonNatValues);
			prs[EPrsZHN.P2_INDEPENDENT].P0Col.SetChangeAction(FrmViewVM.ApplyPersonNatValues);
			// These cells only refresh detail values, while the residency and P2_INDEPENDENT flags
			// above re-apply the person values.
			prsCHasRepresentative.SetChangeAction(FrmViewVM.UpdateDetailNatValues);
			prsCDeputy.SetChangeAction(FrmViewVM.UpdateDetailNatValues);
			prs[EPrsZHN.P1_PARENT_ABROAD].P0Col.SetChangeAction(FrmViewVM.UpdateDetailNatValues);
			prsP1WithholdingTax.SetChangeAction(FrmViewVM.UpdateDetailNatValues);
			prs[EPrsZHN.P1_HOMETOWN_MUNICIPALITY_ID].P0Col.SetChangeAction(FrmViewVM.UpdateDetailNatValues);
			prs[EPrsZHN.P1_BORDER_CLASS].P0Col.SetChangeAction(FrmViewVM.UpdateDetailNatValues);
			prs[EPrsZHN.P1_EMAIL].P0Col.SetChangeAction(FrmViewVM.UpdateDetailNatValues);
			prs[EPrsZHN.P1_IBAN].P0Col.SetChangeAction(FrmViewVM.UpdateDetailNatValues);
		}

		/// <summary>
		/// Fokus initial auf das EZivState-Steuerelement im Formular setzen.
		/// </summary>
		public override void InitFocus()
		{
			// The form opens with the marital-status cell focused.
			SetInitCell(TaxData.Prs[EPrsZHN.P1_MARITAL_STATUS].P0Col);
		}

		public override void RunClear()
		{
			// Delegates to FrmClear; CanClear below reports false.
			FrmClear();
		}
		public override bool CanClear => false;

		public override void ApplyDataForwarded()
		{
			var prs = TaxData.Prs;

			// Withholding flag, arrival and departure dates and the day count derived from them
			// are cleared before the base forwarding runs.
			prs[EPrsZHN.P1_WITHHOLDING_TAX].P0Col.ClearValue();
			prs[EPrsZHN.P1_ARRIVAL_DATE].P0Col.ClearValue();
			prs[EPrsZHN.P1_DEPARTURE_DATE].P0Col.ClearValue();
			prs[EPrsZHN.P1_DAY_COUNT].P0Col.ClearValue();

			base.ApplyDataForwarded();
		}

		/// <summary>
		/// Initialisierung der Frm-Defaultwerte
		/// </summary>
		public override void InitFrmDefaults()
		{
			var prs = TaxData.Prs;

			// Sets the permanently-disabled flag to True when the person is married and P2's
			// second company column is empty. It only ever sets the flag and never clears it, so
			// an existing True is left as is.
			if (prs[EPrsZHN.C_IS_MARRIED].P0Col.BooleanVal && prs[EPrsZHN.P1_COMPANY_2].P2Col.IsEmpty && !prs[EPrsZHN.P1_PERMANENTLY_DISABLED].P0Col.BooleanVal)
			{
				prs[EPrsZHN.P1_PERMANENTLY_DISABLED].P0Col.SetTaxVal(ValBool.True);
			}

		}

		/// <summary>
		/// Flag wird gesetzt sobald ein Feld im Formular ungleich Null besetzt ist.
		/// </summary>
		public override void EvalData()
		{
			// The form counts as filled when any person cell or the FA0 frame holds data.
			bool hasData = TaxData.Prs.HasData || TaxData.Frm[EDatZHN.FA0].HasData;
			HasData = hasData;
		}

		/// <summary>
		/// Text für den Zivilstand
		/// </summary>
		public string CalcTxtMarital(string curValue, object[] calcParams, ITaxCell[] calcCells)
		{
			// Returns a fixed partnership wording only when the has-tax-form flag is set and the
			// status is Married, Divorced or Annulled; every other combination gets the localized
			// enum text. E.g. Married with the flag set gives "in eingetragener Partnerschaft",
			// while Married without it gives the localized text for Married.
			string result = null;
			var maritalEnum = calcCells[1].GetEnumVal<EPrsMarital>();
			if (calcCells[2].BooleanVal && maritalEnum.IsAnyOf(EPrsMarital.Married, EPrsMarital.Divorced, EPrsMarital.Annulled))
			{
				switch (maritalEnum)
				{
					case EPrsMarital.Married:
						result = "in eingetragener Partnerschaft";
						break;
					case EPrsMarital.Divorced:
						result = "aufgelöste Partnerschaft";
						break;
					case EPrsMarital.Annulled:
						result = "annulierte Partnerschaft";
						break;
				}
			}
			else
			{
				result = ResText.Current.GetTxtEnum(maritalEnum);
			}
			return result;
		}

		public ValBool CalcCanTaxParents(ValBool curValue, object[] calcParams, ITaxCell[] calcCells)
		{
			// Yields True only for Married or ForeignMarried; every other status, including
			// RegpartActive and Cohabiting, gives False.
			var result = ValBool.False;
			var maritalEnum = calcCells[1].GetEnumVal<EPrsMarital>();
			var prsCHasTaxForm = calcCells[2].BooleanVal;
			if (maritalEnum.IsAnyOf(EPrsMarital.Married, EPrsMarital.ForeignMarried))
			{
				result = ValBool.True;
			}
			return result;
		}

		private void ApplyMarital()
		{
			// The hint dialog is shown only when TaxData is accessible and the PGY form has one of
			// its two sibling flags set. The person values are re-applied in every case.
			if (TaxData.IsAccessible)
			{
				var formC = FrmViewVM.GetTaxFrmItem<VM_ZHN_PGY>(EFrmZHN.DatPGY);
				if (formC.m_pgyCHasSibInh.BooleanVal || formC.m_pgyCHasSibOut.BooleanVal)
				{
					DxDialog.ShowInformation("Der Wechsel des Zivilstands hat bei Kindern Auswirkungen auf die Grundeinstellungen\nUnbedingt die Einstellungen Kinder überprüfen.");
				}
			}
			FrmViewVM.ApplyPersonNatValues();
			// Notifies bindings that IsShowPartner may have changed, since the property is
			// computed from the marital cell and has no setter that would raise this.
			RaisePropChanged(nameof(IsShowPartner));
		}

		/// <summary>
		/// Active Partner
		/// </summary>
		public bool IsShowPartner => m_prsMarital.GetEnumVal<EPrsMarital>().IsAnyOf(EPrsMarital.Married, EPrsMarital.RegpartActive, EPrsMarital.Cohabiting);

		/// <summary>
		/// XML erstellen: Personendaten (Hauptformular).
		/// </summary>
		public void GetXml0119(ref List<string> errResult, ref mainFormType mainForm)
		{
			var taxData = TaxData;
			var taxYear = TaxData.TaxYear;
			var prs = TaxData.Prs;
			// Views 0 and 1 of the FA0 frame hold the form columns for person 1 and person 2
			// respectively.
			var fmP1 = taxData.Frm[EDatZHN.FA0].View[0];
			var fmP2 = taxData.Frm[EDatZHN.FA0].View[1];
			var prsCHasRepresentative = prs[EPrsZHN.C_HAS_REPRESENTATIVE].P0Col.BooleanVal;
			var repLname = prs[EPrsZHN.REP_LAST_NAME].P0Col;
			var repFname = prs[EPrsZHN.REP_FIRST_NAME].P0Col;
			var repStreet = prs[EPrsZHN.REP_STREET].P0Col;
			var repStreetNo = prs[EPrsZHN.REP_STREET_NO].P0Col;
			var repZip = prs[EPrsZHN.REP_ZIP_CODE].P0Col;
			var repVillage = prs[EPrsZHN.REP_MUNICIPALITY].P0Col;
			var repPhone = prs[EPrsZHN.REP_PHONE].P0Col;
			var repEmail = prs[EPrsZHN.REP_EMAIL].P0Col;
			var repId = prs[EPrsZHN.REP_ID].P0Col;
			var prsP1Company2 = prs[EPrsZHN.P1_COMPANY_2].P1Col;
			var prsP1Company1 = prs[EPrsZHN.P1_COMPANY_1].P1Col;
			var prsP1DatBirth = prs[EPrsZHN.P1_BIRTH_DATE].P1Col;
			var prsP1Lname = prs[EPrsZHN.P1_LAST_NAME].P1Col;
			var prsP1Confess = prs[EPrsZHN.P1_CH_CHURCH_TAX_CODE].P1Col;
			var prsP1Street = prs[EPrsZHN.P1_STREET].P1Col;
			var prsP1Gender = prs[EPrsZHN.P1_MR_MRS].P1Col;
			var prsP1StreetNo = prs[EPrsZHN.P1_STREET_NO].P1Col;
			var prsP2Company2 = prs[EPrsZHN.P1_COMPANY_2].P2Col;
			var prsP2Company1 = prs[EPrsZHN.P1_COMPANY_1].P2Col;
			var prsP2DatBirth = prs[EPrsZHN.P1_BIRTH_DATE].P2Col;
			var prsP2Lname = prs[EPrsZHN.P1_LAST_NAME].P2Col;
			var prsP2Confess = prs[EPrsZHN.P1_CH_CHURCH_TAX_CODE].P2Col;
			var prsP2Street = prs[EPrsZHN.P1_STREET].P2Col;
			var prsP2Gender = prs[EPrsZHN.P1_MR_MRS].P2Col;
			var prsP2StreetNo = prs[EPrsZHN.P1_STREET_NO].P2Col;
			var prsP1Lname2 = prs[EPrsZHN.P1_LAST_NAME_2].P0Col;
			var prsP1Fname2 = prs[EPrsZHN.P1_FIRST_NAME_2].P0Col;
			var prsP1Initals2 = prs[EPrsZHN.P1_MR_MRS_2].P0Col;
			var prsP1Street2 = prs[EPrsZHN.P1_STREET_2].P0Col;
			var prsP1StreetNo2 = prs[EPrsZHN.P1_STREET_NO_2].P0Col;
			var prsP1Zip2 = prs[EPrsZHN.P1_ZIP_CODE_2].P0Col;
			var prsCHasTaxForm = prs[EPrsZHN.C_HAS_TAX_FORM].P0Col;
			var prsP1Email = prs[EPrsZHN.P1_EMAIL].P0Col;
			var prsP1Homecommunity = prs[EPrsZHN.P1_HOMETOWN_MUNICIPALITY_ID].P0Col;
			var prsP1MaritalClassic = prs[EPrsZHN.P1_MARITAL_STATUS].P0Col;
			var topLastDeclaration = prs[EPrsZHN.P1_MUNICIPALITY_ID].P0Col;
			var isMaritalOrPartnerOrCohabit = prsP1MaritalClassic.GetEnumVal<EPrsMarital>().IsAnyOf(EPrsMarital.Married, EPrsMarital.RegpartActive, EPrsMarital.Cohabiting);
			var taxP1Gender = fmP1.Itm[EFrm_ZHN_HFP.WColGender].CCol;
			var taxP1Confess = fmP1.Itm[EFrm_ZHN_HFP.WColCongregation].CCol;
			var taxP1Ethnic = fmP1.Itm[EFrm_ZHN_HFP.WColEthnProfession].CCol;
			var taxP1Nlj = fmP1.Itm[EFrm_ZHN_HFP.WColLegalName].CCol;
			var taxP2Gender = fmP2.Itm[EFrm_ZHN_HFP.WColGender].CCol;
			var taxP2Confess = fmP2.Itm[EFrm_ZHN_HFP.WColCongregation].CCol;
			var taxP2Ethnic = fmP2.Itm[EFrm_ZHN_HFP.WColEthnProfession].CCol;
			var taxP2Nlj = fmP2.Itm[EFrm_ZHN_HFP.WColLegalName].CCol;
			ITaxCell[] calcNode = null;
			ITaxCell[] calcNodes = null;
			ITaxCell[] calcNodes3 = null;
			string node = null;
			// The representative block is written only when the representative flag is set;
			// otherwise mainForm.representativePerson is left untouched.
			if (prsCHasRepresentative)
			{
				calcNode = new[] { repLname, repFname, repPhone, repEmail, repId };
				// The null entries keep the zip code and municipality at the positions that
				// follow, so the array's slot layout must not shift.
				calcNodes = new[] { repStreet, repStreetNo, null, null, null, null, repZip, repVillage };
				mainForm.representativePerson = representativePersonType.Create(ref errResult, node, calcNode, calcNodes);
			}
			// Person 1 is always exported, and errors from each Create call are added to errResult
			// under the given node label.
			node = "- [Personalien] P1";
			calcNode = new[] { prsP1Company2, prsP1Company1, prsP1DatBirth, prsP1Lname, prsP1Email, prsP1Homecommunity };
			calcNodes = new[] { prsP1Initals2, prsP1Street2, prsP1StreetNo2, prsP1Zip2, null, null, prsP1Lname2, prsP1Fname2 };
			calcNodes3 = new[] { prsP1MaritalClassic, prsCHasTaxForm, prsP1Confess, taxP1Gender, taxP1Confess, taxP1Ethnic, prsP1Street, prsP1Gender, taxP1Nlj, prsP1Homecommunity, prsP1StreetNo };
			mainForm.personDataPartner1 = personDataPartner1Type.Create(ref errResult, node, calcNode, calcNodes, calcNodes3, false);
			if (isMaritalOrPartnerOrCohabit)
			{
				node = "- [Personalien] P2";
				// When P2's second company column is empty, the first slot falls back to person
				// 1's value. E.g. P1 "A" with P2 empty exports "A" for partner 2 as well.
				if (prsP2Company2.IsEmpty)
				{
					calcNode = new[] { prsP1Company2, prsP2Company1, prsP2DatBirth, prsP2Lname };
				}
				else
				{
					calcNode = new[] { prsP2Company2, prsP2Company1, prsP2DatBirth, prsP2Lname };
				}
				// Partner 2 gets no second-address array; the Create call for it takes only the
				// main and the third cell set.
				calcNodes3 = new[] { prsP2Confess, taxP2Gender, taxP2Confess, taxP2Ethnic, prsP2Street, prsP2Gender, taxP2Nlj, prsP2StreetNo };
				mainForm.personDataPartner2 = personDataPartner2Type.Create(ref errResult, node, calcNode, calcNodes3, false);
			}
			// A municipality id of 0 means none is selected, and no last-declaration entry is
			// written then.
			if (topLastDeclaration.Int32Val != 0)
			{
				mainForm.lastTaxDeclaration = swissMunicipalityType2.Create(topLastDeclaration);
			}
		}
	}
}
