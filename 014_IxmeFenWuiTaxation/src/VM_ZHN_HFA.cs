using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

using IxmeFen.Defines;
using IxmeFen.Value;
using IxmeFen.List;

using IxmeFen.WpfControls;
using IxmeFen.WpfTax;
using IxmeFen.TaxDefines;
using IxmeFen.eZH;

namespace IxmeFen.WuiTaxation
{
	/// <summary>
	/// Form view model for HFA. Apart from one view reference and eight helper cells it keeps no
	/// values of its own; the form values live in the cells of TaxData's HFA data set, which Setup
	/// creates and Init wires, and the overrides below supply this form's part of each base-class
	/// hook.
	/// </summary>
	public class VM_ZHN_HFA : TaxFrmItem
	{
		#region Public properties

		/// <summary>
		/// Passes TaxData.TxtTaxTimeCalc straight through on every read; nothing is cached here, so
		/// a binding sees whatever TaxData holds at that moment.
		/// </summary>
		public string TxtTaxTimeCalc { get { return TaxData.TxtTaxTimeCalc; } }

		#endregion Public properties

		#region Private declarations

		/// <summary>
		/// Default HFA view stored by Setup and read only by InitFocus. It stays null until Setup
		/// has run, so InitFocus must not be called first.
		/// </summary>
		private FrmView m_frmView;

		/// <summary>
		/// Sums of the ten [280] sub-items per column, filled in Init: the regS/regF cells add the
		/// six regular sub-items (AvsReg P1S, P2S, P1F, P2F and BuyReg P1F, P2F), the buyS/buyF
		/// cells the four buy-in sub-items (BuyReg P1S, P2S and BuyBuy P1F, P2F). The two groups
		/// together cover each sub-item once, so regular plus buy-in equals the [280] total of that
		/// column.
		/// </summary>
		private ITaxCell m_val280regS;
		private ITaxCell m_val280buyS;
		private ITaxCell m_val280regF;
		private ITaxCell m_val280buyF;

		/// <summary>
		/// The regular [280] sums of each column run through TaxHelper.CalcYearTaxInt with the
		/// partial-year flag and tax days; the buy-in sums never do.
		/// </summary>
		private ITaxCell m_tax280regS;
		private ITaxCell m_tax280regF;

		/// <summary>
		/// Per-column yearly [280] totals: the CalcYearTaxInt result of the regular part plus the
		/// unchanged buy-in sum. TaxInsuKv refers to these instead of to DeductInsuKv, so buy-ins
		/// enter the yearly chain without going through CalcYearTaxInt.
		/// </summary>
		private ITaxCell m_tax280totS;
		private ITaxCell m_tax280totF;

		#endregion Private declarations

		#region Constructor/destructor

		/// <summary>
		/// Only base settings are made here; the form's cells do not exist until Setup and are not
		/// linked until Init.
		/// </summary>
		public VM_ZHN_HFA()
			: base(ETaxFrmDisplay.OutputText, EFrmZHN.SteHFA)
		{
			// This form produces no printed output page.
			IsFormOutput = false;
		}

		#endregion Constructor/destructor

		#region Overrides

		/// <summary>
		/// Builds one label and no jumps; since the jump list is never filled, FormJumps ends up as
		/// an empty array rather than null.
		/// </summary>
		public override void InitLabels()
		{
			// Cast to int for the arithmetic in the label: the range spans fifteen years ending in
			// the tax year, e.g. tax year 2023 gives "2009-2023".
			int year = (int)TaxData.TaxYear;
			
			List<string> frmLabels = new List<string>();
			List<object> frmJumps = new List<object>();

			// tax deduction
			frmLabels.Add(String.Format("Abzug für fremdbetreute Kinder (Jahrg. {0}-{1})", year - 14, year));

			// finalize
			FormLabels = frmLabels.ToArray();
			FormJumps = frmJumps.ToArray();
		}

		/// <summary>
		/// Declares every HFA item with its value type, cell format, optional form code and label.
		/// Init and GetXml0119 later fetch these items by the same enum keys, so an item missing
		/// here fails there. Codes usually match the bracketed number in the label ("220" and
		/// "[220]"), while sub-items such as the [280] and [284] parts have no code and carry their
		/// parent's number only in the label.
		/// </summary>
		public override void Setup()
		{
			// Read once here and used only to pick the cell formats of the patent and STAF items.
			int year = TaxData.TaxYear;

			// The HFA data must be initialised before the default view is taken and its items are
			// defined.
			TaxData.Frm.InitData(EDatZHN.HFA, 1, typeof(EFrm_ZHN_HFA));

			// setup views
			FrmView view = TaxData.Frm[EDatZHN.HFA].Default;
			// Kept for InitFocus, which addresses the first item through this stored view rather
			// than looking the view up again.
			m_frmView = view;

			// labels
			// deduction
			view.InitItm<ValInt32>(TaxForm, EFrm_ZHN_HFA.DeductJobExPers1, ECellFmts.SumP3, "220"     , "[220] Berufsauslagen P1");
			view.InitItm<ValInt32>(TaxForm, EFrm_ZHN_HFA.DeductJobExPers2, ECellFmts.SumP3, "240"     , "[240] Berufsauslagen P2");
			view.InitItm<ValInt32>(TaxForm, EFrm_ZHN_HFA.DeductAmountInt , ECellFmts.SumP3, "250"     , "[250] Schuldzinsen");
			view.InitItm<ValInt32>(TaxForm, EFrm_ZHN_HFA.DeductAmountMntd, ECellFmts.SumP3, "254"     , "[254] Unterhalt Ex-Partner");
			view.InitItm<ValInt32>(TaxForm, EFrm_ZHN_HFA.DeductAmountMntc, ECellFmts.SumP3, "255"     , "[255] Unterhalt Kinder");
			view.InitItm<ValInt32>(TaxForm, EFrm_ZHN_HFA.DeductAmount4Art, ECellFmts.SumP3, "256"     , "[256] Rentenleistungen");
			// 2561 is declared with a code but no label and with DefP3 instead of SumP3, as are
			// 262 and 263 further down; none of these three is linked in Init or read in
			// GetXml0119.
			view.InitItm<ValInt32>(TaxForm, EFrm_ZHN_HFA.DeductAmount4Rnt, ECellFmts.DefP3, "2561"    );
			view.InitItm<ValInt32>(TaxForm, EFrm_ZHN_HFA.DeductPens3aP1  , ECellFmts.SumP3, "260"     , "[260] Beiträge Säule 3a P1");
			view.InitItm<ValInt32>(TaxForm, EFrm_ZHN_HFA.DeductPens3aP2  , ECellFmts.SumP3, "261"     , "[261] Beiträge Säule 3a P2");
			view.InitItm<ValInt32>(TaxForm, EFrm_ZHN_HFA.Deduct3aP1Amount, ECellFmts.DefP3, "262"     , "[262] Beiträge Säule 3a P1");
			view.InitItm<ValInt32>(TaxForm, EFrm_ZHN_HFA.Deduct3aP2Amount, ECellFmts.DefP3, "263"     , "[263] Beiträge Säule 3a P2");
			view.InitItm<ValInt32>(TaxForm, EFrm_ZHN_HFA.DeductInsurance , ECellFmts.SumP3, "270"     , "[270] Versicherungsprämien");
			// [280] total. Init sums the ten sub-items declared next into both of its columns,
			// hands it their cells through SetEditCells, and GetXml0119 exports it as
			// furtherDeductionProvision.
			view.InitItm<ValInt32>(TaxForm, EFrm_ZHN_HFA.DeductInsuKv    , ECellFmts.SumP3, "280"     , "[280] Beiträge AHV/BVG");
			// The four items marked (G) take their canton and federal values from the HAB, HAV and
			// MSE forms of the matching person. Of the six without the mark, Init links the BuyReg
			// and BuyBuy ones to INC table totals and links no source to AvsRegP1F and AvsRegP2F.
			view.InitItm<ValInt32>(TaxForm, EFrm_ZHN_HFA.InsuAvsRegP1S   , ECellFmts.SumP1S, null     , "[280] P1 AHV-Beiträge (G)");
			view.InitItm<ValInt32>(TaxForm, EFrm_ZHN_HFA.InsuAvsRegP2S   , ECellFmts.SumP1S, null     , "[280] P2 AHV-Beiträge (G)");
			view.InitItm<ValInt32>(TaxForm, EFrm_ZHN_HFA.InsuBuyRegP1S   , ECellFmts.SumP1S, null     , "[280] P1 BVG-Einkauf (G)");
			view.InitItm<ValInt32>(TaxForm, EFrm_ZHN_HFA.InsuBuyRegP2S   , ECellFmts.SumP1S, null     , "[280] P2 BVG-Einkauf (G)");
			view.InitItm<ValInt32>(TaxForm, EFrm_ZHN_HFA.InsuAvsRegP1F   , ECellFmts.SumP1S, null     , "[280] P1 AHV-Beiträge");
			view.InitItm<ValInt32>(TaxForm, EFrm_ZHN_HFA.InsuAvsRegP2F   , ECellFmts.SumP1S, null     , "[280] P2 AHV-Beiträge");
			view.InitItm<ValInt32>(TaxForm, EFrm_ZHN_HFA.InsuBuyRegP1F   , ECellFmts.SumP1S, null     , "[280] P1 BVG-Beiträge");
			view.InitItm<ValInt32>(TaxForm, EFrm_ZHN_HFA.InsuBuyRegP2F   , ECellFmts.SumP1S, null     , "[280] P2 BVG-Beiträge");
			view.InitItm<ValInt32>(TaxForm, EFrm_ZHN_HFA.InsuBuyBuyP1F   , ECellFmts.SumP1S, null     , "[280] P1 BVG-Einkauf");
			view.InitItm<ValInt32>(TaxForm, EFrm_ZHN_HFA.InsuBuyBuyP2F   , ECellFmts.SumP1S, null     , "[280] P2 BVG-Einkauf");
			// [292] and [283] use the summing format like the other main deduction lines; the
			// ETaxAssFlatCost item declared after [283] is a choice cell without code or label,
			// given its choice list in Init.
			view.InitItm<ValInt32>(TaxForm, EFrm_ZHN_HFA.DeductEduMgmt   , ECellFmts.SumP3, "292"     , "[292] Aus-/Weiterbildung");
			view.InitItm<ValInt32>(TaxForm, EFrm_ZHN_HFA.DeductAssMgmt   , ECellFmts.SumP3, "283"     , "[283] Vermögensverwaltung");
			view.InitItm<ETaxAssFlatCost>(TaxForm, EFrm_ZHN_HFA.AssMgmtFlt, ECellFmts.WstPeFlt23, null, null);
			view.InitItm<ValInt32>(TaxForm, EFrm_ZHN_HFA.DeductHandCap   , ECellFmts.SumP3, "3160"    , "[3160] Kosten Behinderung");
			// [284] total. Its seventeen sub-items follow; Init lists them in a different order in
			// sCols284, and that array order, not the order here, decides which sub-items sit at
			// indexes 0 and 4 of the edit-cell source arrays.
			view.InitItm<ValInt32>(TaxForm, EFrm_ZHN_HFA.DeductOtherAmnt , ECellFmts.SumP3, "284"     , "[284] Abzüge Weitere");
			view.InitItm<ValInt32>(TaxForm, EFrm_ZHN_HFA.OtherP1Party    , ECellFmts.SumP1S, null     , "[284] Parteibeiträge");
			view.InitItm<ValInt32>(TaxForm, EFrm_ZHN_HFA.OtherP1Realized , ECellFmts.SumP1S, null     , "[284] P1 Liq.gewinn (Res)");
			view.InitItm<ValInt32>(TaxForm, EFrm_ZHN_HFA.OtherP2Realized , ECellFmts.SumP1S, null     , "[284] P2 Liq.gewinn (Res)");
			// The patent and STAF cells use a different cell format before 2020 than from 2020 on.
			// The later InitItm calls in the else branch replace these formats for newer years.
			if (year < 2020)
			{
				// Before 2020 the patent item uses WstP3 and the STAF items WstPeFlt23; Init also
				// leaves the canton columns of these items unlinked in those years.
				view.InitItm<ValInt32>(TaxForm, EFrm_ZHN_HFA.OtherPatents , ECellFmts.WstP3, null     , "[284] Qual. Bet. (P)");
				view.InitItm<ValInt32>(TaxForm, EFrm_ZHN_HFA.OtherP1StafAmt , ECellFmts.WstPeFlt23, null , "[284] P1 Abzug STAF");
				view.InitItm<ValInt32>(TaxForm, EFrm_ZHN_HFA.OtherP2StafAmt , ECellFmts.WstPeFlt23, null , "[284] P2 Abzug STAF");
			}
			else
			{
				// From 2020 the patent item takes SumP1S and the STAF items WstP1Cap, in the same
				// years in which Init links their canton columns to QBP and STF.
				view.InitItm<ValInt32>(TaxForm, EFrm_ZHN_HFA.OtherPatents , ECellFmts.SumP1S, null     , "[284] Qual. Bet. (P)");
				view.InitItm<ValInt32>(TaxForm, EFrm_ZHN_HFA.OtherP1StafAmt , ECellFmts.WstP1Cap, null , "[284] P1 Abzug STAF");
				view.InitItm<ValInt32>(TaxForm, EFrm_ZHN_HFA.OtherP2StafAmt , ECellFmts.WstP1Cap, null , "[284] P2 Abzug STAF");
			}
			// These items are declared the same way in every year. Init links free shares (canton
			// column, from ICT), the other amount (both columns, from FENLEVEL) and the two
			// charity items (from QBB); it links no source to the property, lottery, fire-service
			// and NBU items.
			view.InitItm<ValInt32>(TaxForm, EFrm_ZHN_HFA.OtherFreeSam   , ECellFmts.WstP1Cap, null   , "[284] Gratisaktien");
			view.InitItm<ValInt32>(TaxForm, EFrm_ZHN_HFA.OtherP1RealHid , ECellFmts.WstP1Cap, null   , "[284] P1 Teil Grundstückgew.");
			view.InitItm<ValInt32>(TaxForm, EFrm_ZHN_HFA.OtherP2RealHid , ECellFmts.WstP1Cap, null   , "[284] P2 Teil Grundstückgew.");
			view.InitItm<ValInt32>(TaxForm, EFrm_ZHN_HFA.OtherLotteryInput, ECellFmts.SumP1S, null     , "[284] Lotterie-Einsatz");
			view.InitItm<ValInt32>(TaxForm, EFrm_ZHN_HFA.OtherOtherAmount , ECellFmts.SumP1S, null     , "[284] Weitere Abzüge");
			view.InitItm<ValInt32>(TaxForm, EFrm_ZHN_HFA.OtherP1Gemeinnutz, ECellFmts.SumP1S, null     , "[284] P1 Qual. Bet. (G)");
			view.InitItm<ValInt32>(TaxForm, EFrm_ZHN_HFA.OtherP2Gemeinnutz, ECellFmts.SumP1S, null     , "[284] P2 Qual. Bet. (G)");
			view.InitItm<ValInt32>(TaxForm, EFrm_ZHN_HFA.OtherP1FireSoldEx, ECellFmts.WstP1Cap, null   , "[284] P1 Feuerwehrsold (frei)");
			view.InitItm<ValInt32>(TaxForm, EFrm_ZHN_HFA.OtherP2FireSoldEx, ECellFmts.WstP1Cap, null   , "[284] P2 Feuerwehrsold (frei)");
			view.InitItm<ValInt32>(TaxForm, EFrm_ZHN_HFA.OtherP1NbuInsure, ECellFmts.SumP1S, null      , "[284] P1 NBU-Prämien");
			view.InitItm<ValInt32>(TaxForm, EFrm_ZHN_HFA.OtherP2NbuInsure, ECellFmts.SumP1S, null      , "[284] P2 NBU-Prämien");
			// [376] comes from PGY non-parental supervision. [290] is not linked to a source form:
			// Init points it at DoubleEarnerCalc, and the ValBool flag declared after it is the
			// fourth used cell of both double-earner delegates.
			view.InitItm<ValInt32>(TaxForm, EFrm_ZHN_HFA.Deduct376      , ECellFmts.SumP3, "376"      , "[376] Abzüge Weitere");
			view.InitItm<ValInt32>(TaxForm, EFrm_ZHN_HFA.Deduct290      , ECellFmts.SumP3, "290"      , "[290] Sonderabzug Doppelerwerb");
			view.InitItm<ValBool>(TaxForm, EFrm_ZHN_HFA.DeductDoubleEarner, ECellFmts.ColCommon)           ;
			// Result items: RsltTaxableIncome is the HFE income, RsltSocAllow [299] the sum of the
			// sixteen deduction lines, RsltTaxableRes a copy of [299] that GetXml0119 exports as
			// total deduction, and RsltTaxableStat income less [299].
			view.InitItm<ValInt32>(TaxForm, EFrm_ZHN_HFA.RsltTaxableIncome, ECellFmts.SumP3ul, null) ;
			view.InitItm<ValInt32>(TaxForm, EFrm_ZHN_HFA.RsltSocAllow   , ECellFmts.SumP3ul, "299"  )  ;
			view.InitItm<ValInt32>(TaxForm, EFrm_ZHN_HFA.RsltTaxableRes , ECellFmts.SumP3ul, null  )   ;
			view.InitItm<ValInt32>(TaxForm, EFrm_ZHN_HFA.RsltTaxableStat, ECellFmts.SumP3, null)       ;
			// Charity limit, derived in Init from RsltTaxableStat times a common constant and
			// rounded by tax year.
			view.InitItm<ValInt32>(TaxForm, EFrm_ZHN_HFA.RsltCharityLimit, ECellFmts.SumP3Wst, null)   ;
			// [320] and [324] are subtracted from RsltTaxableStat to give [350], the RsltSocial
			// item declared after them.
			view.InitItm<ValInt32>(TaxForm, EFrm_ZHN_HFA.DeductSocBurden, ECellFmts.SumP3, "320", "[320] Krankheit/Unfall");
			view.InitItm<ValInt32>(TaxForm, EFrm_ZHN_HFA.DeductSocPublic, ECellFmts.SumP3, "324", "[324] Gemeinnützigkeit");
			view.InitItm<ValInt32>(TaxForm, EFrm_ZHN_HFA.RsltSocial     , ECellFmts.SumP3ul, "350",  null);
			// [370], [372] and [374] come from PGY in both columns; [365] (DeductSocAmnt) is
			// linked only in the federal column and has no source in the canton column.
			view.InitItm<ValInt32>(TaxForm, EFrm_ZHN_HFA.SocialChildInsd, ECellFmts.SumP3, "370", "[370] Kinder innerhalb");
			view.InitItm<ValInt32>(TaxForm, EFrm_ZHN_HFA.SocialChildOutsd, ECellFmts.SumP3, "372", "[372] Kinder ausserhalb");
			view.InitItm<ValInt32>(TaxForm, EFrm_ZHN_HFA.SocialPersonAux, ECellFmts.SumP3, "374", "[374] Personen unterstützt");
			view.InitItm<ValInt32>(TaxForm, EFrm_ZHN_HFA.DeductSocAmnt  , ECellFmts.SumP3Rd, "365"  );
			// SocialIncomeOverall is [350] less the social deductions; [394] and [396] are then
			// taken off to give Result396000, which Init keeps at zero or more in the canton and
			// federal columns.
			view.InitItm<ValInt32>(TaxForm, EFrm_ZHN_HFA.SocialIncomeOverall, ECellFmts.SumP3ul, null);
			view.InitItm<ValInt32>(TaxForm, EFrm_ZHN_HFA.SocialIncomeOthCt, ECellFmts.SumP3Ed, "394", "[394] Steuerbare Einkünfte andere Kantone");
			view.InitItm<ValInt32>(TaxForm, EFrm_ZHN_HFA.SocialIncomeAbroad, ECellFmts.SumP3, "396", "[396] Steuerbare Einkünfte Ausland");
			view.InitItm<ValInt32>(TaxForm, EFrm_ZHN_HFA.Result396000    , ECellFmts.SumP3ul, null)    ;
			// Per-person income and net income for the double-earner deduction. IncomeTotal P1/P2
			// copy the HFE person incomes; IncomeNet P1/P2 subtract that person's job expenses,
			// pillar 3a and five [280] sub-items, and are the second and third used cells of both
			// delegates.
			view.InitItm<ValInt32>(TaxForm, EFrm_ZHN_HFA.IncomeTotalP1   , ECellFmts.WstPeFlt23) ;
			view.InitItm<ValInt32>(TaxForm, EFrm_ZHN_HFA.IncomeTotalP2   , ECellFmts.WstPeFlt23) ;
			view.InitItm<ValInt32>(TaxForm, EFrm_ZHN_HFA.IncomeNetP1     , ECellFmts.SumP1S) ;
			view.InitItm<ValInt32>(TaxForm, EFrm_ZHN_HFA.IncomeNetP2     , ECellFmts.SumP1S) ;
			// Holds the delegate result per column; [290] refers to it.
			view.InitItm<ValInt32>(TaxForm, EFrm_ZHN_HFA.DoubleEarnerCalc, ECellFmts.SumP1S, null, "Doppelerwerbstätigkeit");
			// From here to TaxTaxable the Tax* items form the yearly chain. Each mirrors one
			// deduction or result line above, is set in Init through CalcYearTaxInt, a direct
			// reference or a sum, and is cleared in ApplyDataForwarded.
			view.InitItm<ValInt32>(TaxForm, EFrm_ZHN_HFA.TaxJobExPers1   , ECellFmts.SumP1S);
			view.InitItm<ValInt32>(TaxForm, EFrm_ZHN_HFA.TaxJobExPers2   , ECellFmts.SumP1S);
			view.InitItm<ValInt32>(TaxForm, EFrm_ZHN_HFA.TaxAmountInt    , ECellFmts.SumP1S);
			view.InitItm<ValInt32>(TaxForm, EFrm_ZHN_HFA.TaxAmountMntd   , ECellFmts.SumP1S);
			view.InitItm<ValInt32>(TaxForm, EFrm_ZHN_HFA.TaxAmountMntc   , ECellFmts.SumP1S);
			view.InitItm<ValInt32>(TaxForm, EFrm_ZHN_HFA.TaxAmount4Art   , ECellFmts.SumP1S);
			view.InitItm<ValInt32>(TaxForm, EFrm_ZHN_HFA.TaxPens3aP1     , ECellFmts.SumP1S);
			view.InitItm<ValInt32>(TaxForm, EFrm_ZHN_HFA.TaxPens3aP2     , ECellFmts.SumP1S);
			view.InitItm<ValInt32>(TaxForm, EFrm_ZHN_HFA.TaxInsurance    , ECellFmts.SumP1S);
			view.InitItm<ValInt32>(TaxForm, EFrm_ZHN_HFA.TaxInsuKv       , ECellFmts.SumP1S);
			view.InitItm<ValInt32>(TaxForm, EFrm_ZHN_HFA.TaxEduMgmt      , ECellFmts.SumP1S);
			view.InitItm<ValInt32>(TaxForm, EFrm_ZHN_HFA.TaxAssMgmt      , ECellFmts.SumP1S);
			view.InitItm<ValInt32>(TaxForm, EFrm_ZHN_HFA.TaxHandCap      , ECellFmts.SumP1S);
			view.InitItm<ValInt32>(TaxForm, EFrm_ZHN_HFA.TaxOtherAmnt    , ECellFmts.SumP1S);
			view.InitItm<ValInt32>(TaxForm, EFrm_ZHN_HFA.Tax376          , ECellFmts.SumP1S);
			view.InitItm<ValInt32>(TaxForm, EFrm_ZHN_HFA.Tax290          , ECellFmts.SumP1S);
			view.InitItm<ValInt32>(TaxForm, EFrm_ZHN_HFA.TaxDeductTotal  , ECellFmts.SumP1S);
			view.InitItm<ValInt32>(TaxForm, EFrm_ZHN_HFA.TaxIncomeTotal  , ECellFmts.SumP1S);
			view.InitItm<ValInt32>(TaxForm, EFrm_ZHN_HFA.TaxNetIncome    , ECellFmts.SumP1S);
			view.InitItm<ValInt32>(TaxForm, EFrm_ZHN_HFA.TaxSocBurden    , ECellFmts.SumP1S);
			view.InitItm<ValInt32>(TaxForm, EFrm_ZHN_HFA.TaxSocPublic    , ECellFmts.SumP1S);
			view.InitItm<ValInt32>(TaxForm, EFrm_ZHN_HFA.TaxRsltSocial   , ECellFmts.SumP1S);
			view.InitItm<ValInt32>(TaxForm, EFrm_ZHN_HFA.TaxChildInsd    , ECellFmts.SumP1S);
			view.InitItm<ValInt32>(TaxForm, EFrm_ZHN_HFA.TaxChildOutsd   , ECellFmts.SumP1S);
			view.InitItm<ValInt32>(TaxForm, EFrm_ZHN_HFA.TaxPersonAux    , ECellFmts.SumP1S);
			// TaxSocAmnt uses WstP3 instead of SumP1S, and Init sets it only in the federal
			// column.
			view.InitItm<ValInt32>(TaxForm, EFrm_ZHN_HFA.TaxSocAmnt      , ECellFmts.WstP3);
			view.InitItm<ValInt32>(TaxForm, EFrm_ZHN_HFA.TaxTaxable      , ECellFmts.SumP1S);
			// read by other forms on this view; no line of this form fills them
			view.InitItm<ValInt32>(TaxForm, EFrm_ZHN_HFA.WA_EigenP1     , ECellFmts.ColS_, null, "Differenz Liegenschaftsertrag P1");
			view.InitItm<ValInt32>(TaxForm, EFrm_ZHN_HFA.WA_EigenP2     , ECellFmts.ColS_, null, "Differenz Liegenschaftsertrag P2");
			view.InitItm<ValBool>(TaxForm, EFrm_ZHN_HFA.GenossNeben     , ECellFmts.ColC_, null, "Genossenschaft Nebenerwerb");
			view.InitItm<ValInt32>(TaxForm, EFrm_ZHN_HFA.WeSumAm_8      , ECellFmts.ColS_, null, "Summe Betrag 8");
			view.InitItm<ValInt32>(TaxForm, EFrm_ZHN_HFA.WeSumPl_8      , ECellFmts.ColS_, null, "Summe Zuschlag 8");
			view.InitItm<ValInt32>(TaxForm, EFrm_ZHN_HFA.WeSumAm_17     , ECellFmts.ColD_, null, "Summe Einkünfte 8A");
			view.InitItm<ValInt32>(TaxForm, EFrm_ZHN_HFA.WeSumPl_17     , ECellFmts.ColD_, null, "Summe Zuschlag 8A");
			view.InitItm<ValInt32>(TaxForm, EFrm_ZHN_HFA.CCalcPercentageRate, ECellFmts.ColD_, null, "Krankheitskosten Prozentsatz");
			view.InitItm<ValInt32>(TaxForm, EFrm_ZHN_HFA.CH_Tuvs24      , ECellFmts.ColS_, null, "Versicherungen/Zinsen 24");
			view.InitItm<ValInt32>(TaxForm, EFrm_ZHN_HFA.ExPartnerCounted, ECellFmts.ColD_, null, "Ex-Partner angerechnet");
			view.InitItm<ValInt32>(TaxForm, EFrm_ZHN_HFA.ExPartnerReduced, ECellFmts.ColD_, null, "Ex-Partner reduziert");
		}

		/// <summary>
		/// Wires the HFA cells to their sources. It reads the tax year and canton, fetches the
		/// views of every source data set and this form's items, creates the eight private [280]
		/// cells, gathers source cells and constants, and then links destinations in dependency
		/// order: deduction lines, per-person net income, double-earner deduction, totals, income
		/// chain, and finally the yearly Tax* chain. Setup must have run, since every own item is
		/// fetched by the enum key it declared.
		/// </summary>
		public override void Init()
		{
			#region Initialization

			TaxData taxData = TaxData;
			EAdm1CH taxCanton = taxData.TaxCanton;
			// Used both for the 2020 switch and for reading the per-year limits further down.
			int year = taxData.TaxYear;

			// Tax years from 2020 on link the STF, QBP and QBB sources into the canton column of
			// [284]. Before 2020 the STF views are null and must not be dereferenced.
			bool exemptBusiProfitP2 = year > 2019;

			// Data Sets
			PrsDict prs = taxData.Prs;
			// Single data sets are read through Default; per-person data sets mostly take View[0]
			// for P1 and View[1] for P2.
			FrmView viewFrmHfe = taxData.Frm[EDatZHN.HFE].Default;
			FrmView viewFrmHfa = taxData.Frm[EDatZHN.HFA].Default;
			FrmView viewFrmPgy = taxData.Frm[EDatZHN.PGY].Default;
			FrmView viewIncP1 = taxData.Frm[EDatZHN.INC].View[0];
			FrmView viewIncP2 = taxData.Frm[EDatZHN.INC].View[1];
			FrmView viewFrmEst = taxData.Frm[EDatZHN.EST].Default;
			FrmView viewFrmDbt = taxData.Frm[EDatZHN.DBT].Default;
			FrmView viewHbaP1 = taxData.Frm[EDatZHN.HBA].View[0];
			FrmView viewHbaP2 = taxData.Frm[EDatZHN.HBA].View[1];
			FrmView viewFrmHvp = taxData.Frm[EDatZHN.HVP].Default;
			FrmView viewFrmWbk = taxData.Frm[EDatZHN.WBK].Default;
			FrmView viewFrmHkk = taxData.Frm[EDatZHN.HKK].Default;
			FrmView viewFrmHkb = taxData.Frm[EDatZHN.HKB].Default;
			FrmView viewHabP1 = taxData.Frm[EDatZHN.HAB].View[0];
			FrmView viewHabP2 = taxData.Frm[EDatZHN.HAB].View[1];
			FrmView viewHavP1 = taxData.Frm[EDatZHN.HAV].View[0];
			FrmView viewHavP2 = taxData.Frm[EDatZHN.HAV].View[1];
			FrmView viewMseP1 = taxData.Frm[EDatZHN.MSE].View[0];
			FrmView viewMseP2 = taxData.Frm[EDatZHN.MSE].View[1];
			FrmView viewFrmArl = taxData.Frm[EDatZHN.ARL].Default;
			FrmView viewAvsP1 = taxData.Frm[EDatZHN.AVS].View[0];
			FrmView viewAvsP2 = taxData.Frm[EDatZHN.AVS].View[1];
			FrmView viewFrmAvw = taxData.Frm[EDatZHN.AVW].Default;
			FrmView viewFrmApp = taxData.Frm[EDatZHN.APP].Default;
			FrmView viewFrmAgz = taxData.Frm[EDatZHN.AGZ].Default;
			// HLG uses views 1 and 4, and QBB views 0 and 4, for P1 and P2; these indexes differ
			// from the 0/1 pattern of the other per-person data sets, so copying that pattern here
			// would read other views.
			FrmView viewHlgP1 = taxData.Frm[EDatZHN.HLG].View[1];
			FrmView viewHlgP2 = taxData.Frm[EDatZHN.HLG].View[4];
			FrmView viewFrmQbp = taxData.Frm[EDatZHN.QBP].Default;
			FrmView viewQbbP1 = taxData.Frm[EDatZHN.QBB].View[0];
			FrmView viewQbbP2 = taxData.Frm[EDatZHN.QBB].View[4];
			FrmView viewFrmFenlevel = taxData.Frm[EDatZHN.FENLEVEL].Default;
			FrmView viewFrmIct = taxData.Frm[EDatZHN.ICT].Default;
			// IKA is read only through View[0]; both [394] and [396] come from it.
			FrmView viewFrmIka = taxData.Frm[EDatZHN.IKA].View[0];
			// This is null before 2020. The canton-side STF links further down sit inside the same
			// year check and so depend on it.
			FrmView viewStfP1 = exemptBusiProfitP2 ? taxData.Frm[EDatZHN.STF].View[0] : null;
			FrmView viewStfP2 = exemptBusiProfitP2 ? taxData.Frm[EDatZHN.STF].View[1] : null;
			// Per-person INC tables, whose column totals feed the F-suffixed BVG sub-items of
			// [280].
			TblView tblIncP1 = taxData.Tbl[ETblZHN.INC].View[0];
			TblView tblIncP2 = taxData.Tbl[ETblZHN.INC].View[1];

			// person data
			ITaxCell prsMarital = prs[EPrsZHN.Marital].P0Col;
			ITaxCell prsPartialYear = prs[EPrsZHN.PartialYear].P0Col;
			ITaxCell prsTaxDays = prs[EPrsZHN.TaxDays].P0Col;

			// own items
			FrmItm itmJobExP1 = viewFrmHfa.Itm[EFrm_ZHN_HFA.DeductJobExPers1];
			FrmItm itmJobExP2 = viewFrmHfa.Itm[EFrm_ZHN_HFA.DeductJobExPers2];
			FrmItm itmInterest = viewFrmHfa.Itm[EFrm_ZHN_HFA.DeductAmountInt];
			FrmItm itmMntd = viewFrmHfa.Itm[EFrm_ZHN_HFA.DeductAmountMntd];
			FrmItm itmMntc = viewFrmHfa.Itm[EFrm_ZHN_HFA.DeductAmountMntc];
			FrmItm itmPension = viewFrmHfa.Itm[EFrm_ZHN_HFA.DeductAmount4Art];
			FrmItm itmPens3aP1 = viewFrmHfa.Itm[EFrm_ZHN_HFA.DeductPens3aP1];
			FrmItm itmPens3aP2 = viewFrmHfa.Itm[EFrm_ZHN_HFA.DeductPens3aP2];
			FrmItm itmInsurance = viewFrmHfa.Itm[EFrm_ZHN_HFA.DeductInsurance];
			FrmItm itmInsuKv = viewFrmHfa.Itm[EFrm_ZHN_HFA.DeductInsuKv];
			FrmItm itmAvsRegP1S = viewFrmHfa.Itm[EFrm_ZHN_HFA.InsuAvsRegP1S];
			FrmItm itmAvsRegP2S = viewFrmHfa.Itm[EFrm_ZHN_HFA.InsuAvsRegP2S];
			FrmItm itmBuyRegP1S = viewFrmHfa.Itm[EFrm_ZHN_HFA.InsuBuyRegP1S];
			FrmItm itmBuyRegP2S = viewFrmHfa.Itm[EFrm_ZHN_HFA.InsuBuyRegP2S];
			FrmItm itmAvsRegP1F = viewFrmHfa.Itm[EFrm_ZHN_HFA.InsuAvsRegP1F];
			FrmItm itmAvsRegP2F = viewFrmHfa.Itm[EFrm_ZHN_HFA.InsuAvsRegP2F];
			FrmItm itmBuyRegP1F = viewFrmHfa.Itm[EFrm_ZHN_HFA.InsuBuyRegP1F];
			FrmItm itmBuyRegP2F = viewFrmHfa.Itm[EFrm_ZHN_HFA.InsuBuyRegP2F];
			FrmItm itmBuyBuyP1F = viewFrmHfa.Itm[EFrm_ZHN_HFA.InsuBuyBuyP1F];
			FrmItm itmBuyBuyP2F = viewFrmHfa.Itm[EFrm_ZHN_HFA.InsuBuyBuyP2F];
			FrmItm itmEduMgmt = viewFrmHfa.Itm[EFrm_ZHN_HFA.DeductEduMgmt];
			FrmItm itmAssMgmtFlt = viewFrmHfa.Itm[EFrm_ZHN_HFA.AssMgmtFlt];
			FrmItm itmAssMgmt = viewFrmHfa.Itm[EFrm_ZHN_HFA.DeductAssMgmt];
			FrmItm itmHandCap = viewFrmHfa.Itm[EFrm_ZHN_HFA.DeductHandCap];
			FrmItm itmOtherAmnt = viewFrmHfa.Itm[EFrm_ZHN_HFA.DeductOtherAmnt];
			FrmItm itmOthParty = viewFrmHfa.Itm[EFrm_ZHN_HFA.OtherP1Party];
			FrmItm itmOthRealizedP1 = viewFrmHfa.Itm[EFrm_ZHN_HFA.OtherP1Realized];
			FrmItm itmOthRealizedP2 = viewFrmHfa.Itm[EFrm_ZHN_HFA.OtherP2Realized];
			FrmItm itmOthPatents = viewFrmHfa.Itm[EFrm_ZHN_HFA.OtherPatents];
			FrmItm itmOthStafP1 = viewFrmHfa.Itm[EFrm_ZHN_HFA.OtherP1StafAmt];
			FrmItm itmOthStafP2 = viewFrmHfa.Itm[EFrm_ZHN_HFA.OtherP2StafAmt];
			FrmItm itmOthFreeSam = viewFrmHfa.Itm[EFrm_ZHN_HFA.OtherFreeSam];
			FrmItm itmOthRealHidP1 = viewFrmHfa.Itm[EFrm_ZHN_HFA.OtherP1RealHid];
			FrmItm itmOthRealHidP2 = viewFrmHfa.Itm[EFrm_ZHN_HFA.OtherP2RealHid];
			FrmItm itmOthLottery = viewFrmHfa.Itm[EFrm_ZHN_HFA.OtherLotteryInput];
			FrmItm itmOthOther = viewFrmHfa.Itm[EFrm_ZHN_HFA.OtherOtherAmount];
			FrmItm itmOthGemeinP1 = viewFrmHfa.Itm[EFrm_ZHN_HFA.OtherP1Gemeinnutz];
			FrmItm itmOthGemeinP2 = viewFrmHfa.Itm[EFrm_ZHN_HFA.OtherP2Gemeinnutz];
			FrmItm itmOthFireP1 = viewFrmHfa.Itm[EFrm_ZHN_HFA.OtherP1FireSoldEx];
			FrmItm itmOthFireP2 = viewFrmHfa.Itm[EFrm_ZHN_HFA.OtherP2FireSoldEx];
			FrmItm itmOthNbuP1 = viewFrmHfa.Itm[EFrm_ZHN_HFA.OtherP1NbuInsure];
			FrmItm itmOthNbuP2 = viewFrmHfa.Itm[EFrm_ZHN_HFA.OtherP2NbuInsure];
			FrmItm itmDeduct376 = viewFrmHfa.Itm[EFrm_ZHN_HFA.Deduct376];
			FrmItm itmDeduct290 = viewFrmHfa.Itm[EFrm_ZHN_HFA.Deduct290];
			FrmItm itmDoubleEarner = viewFrmHfa.Itm[EFrm_ZHN_HFA.DeductDoubleEarner];
			FrmItm itmTaxableIncome = viewFrmHfa.Itm[EFrm_ZHN_HFA.RsltTaxableIncome];
			FrmItm itmSocAllow = viewFrmHfa.Itm[EFrm_ZHN_HFA.RsltSocAllow];
			FrmItm itmTaxableRes = viewFrmHfa.Itm[EFrm_ZHN_HFA.RsltTaxableRes];
			FrmItm itmTaxableStat = viewFrmHfa.Itm[EFrm_ZHN_HFA.RsltTaxableStat];
			FrmItm itmCharityLimit = viewFrmHfa.Itm[EFrm_ZHN_HFA.RsltCharityLimit];
			FrmItm itmSocBurden = viewFrmHfa.Itm[EFrm_ZHN_HFA.DeductSocBurden];
			FrmItm itmSocPublic = viewFrmHfa.Itm[EFrm_ZHN_HFA.DeductSocPublic];
			FrmItm itmRsltSocial = viewFrmHfa.Itm[EFrm_ZHN_HFA.RsltSocial];
			FrmItm itmChildInsd = viewFrmHfa.Itm[EFrm_ZHN_HFA.SocialChildInsd];
			FrmItm itmChildOutsd = viewFrmHfa.Itm[EFrm_ZHN_HFA.SocialChildOutsd];
			FrmItm itmPersonAux = viewFrmHfa.Itm[EFrm_ZHN_HFA.SocialPersonAux];
			FrmItm itmSocAmnt = viewFrmHfa.Itm[EFrm_ZHN_HFA.DeductSocAmnt];
			FrmItm itmIncomeOverall = viewFrmHfa.Itm[EFrm_ZHN_HFA.SocialIncomeOverall];
			FrmItm itmIncomeOthCt = viewFrmHfa.Itm[EFrm_ZHN_HFA.SocialIncomeOthCt];
			FrmItm itmIncomeAbroad = viewFrmHfa.Itm[EFrm_ZHN_HFA.SocialIncomeAbroad];
			FrmItm itmResult396 = viewFrmHfa.Itm[EFrm_ZHN_HFA.Result396000];
			FrmItm itmIncomeTotP1 = viewFrmHfa.Itm[EFrm_ZHN_HFA.IncomeTotalP1];
			FrmItm itmIncomeTotP2 = viewFrmHfa.Itm[EFrm_ZHN_HFA.IncomeTotalP2];
			FrmItm itmIncomeNetP1 = viewFrmHfa.Itm[EFrm_ZHN_HFA.IncomeNetP1];
			FrmItm itmIncomeNetP2 = viewFrmHfa.Itm[EFrm_ZHN_HFA.IncomeNetP2];
			FrmItm itmDoubleCalc = viewFrmHfa.Itm[EFrm_ZHN_HFA.DoubleEarnerCalc];
			FrmItm taxJobExP1 = viewFrmHfa.Itm[EFrm_ZHN_HFA.TaxJobExPers1];
			FrmItm taxJobExP2 = viewFrmHfa.Itm[EFrm_ZHN_HFA.TaxJobExPers2];
			FrmItm taxInterest = viewFrmHfa.Itm[EFrm_ZHN_HFA.TaxAmountInt];
			FrmItm taxMntd = viewFrmHfa.Itm[EFrm_ZHN_HFA.TaxAmountMntd];
			FrmItm taxMntc = viewFrmHfa.Itm[EFrm_ZHN_HFA.TaxAmountMntc];
			FrmItm taxPension = viewFrmHfa.Itm[EFrm_ZHN_HFA.TaxAmount4Art];
			FrmItm taxPens3aP1 = viewFrmHfa.Itm[EFrm_ZHN_HFA.TaxPens3aP1];
			FrmItm taxPens3aP2 = viewFrmHfa.Itm[EFrm_ZHN_HFA.TaxPens3aP2];
			FrmItm taxInsurance = viewFrmHfa.Itm[EFrm_ZHN_HFA.TaxInsurance];
			FrmItm taxInsuKv = viewFrmHfa.Itm[EFrm_ZHN_HFA.TaxInsuKv];
			FrmItm taxEduMgmt = viewFrmHfa.Itm[EFrm_ZHN_HFA.TaxEduMgmt];
			FrmItm taxAssMgmt = viewFrmHfa.Itm[EFrm_ZHN_HFA.TaxAssMgmt];
			FrmItm taxHandCap = viewFrmHfa.Itm[EFrm_ZHN_HFA.TaxHandCap];
			FrmItm taxOtherAmnt = viewFrmHfa.Itm[EFrm_ZHN_HFA.TaxOtherAmnt];
			FrmItm taxDeduct376 = viewFrmHfa.Itm[EFrm_ZHN_HFA.Tax376];
			FrmItm taxDeduct290 = viewFrmHfa.Itm[EFrm_ZHN_HFA.Tax290];
			FrmItm taxDeductTotal = viewFrmHfa.Itm[EFrm_ZHN_HFA.TaxDeductTotal];
			FrmItm taxIncomeTotal = viewFrmHfa.Itm[EFrm_ZHN_HFA.TaxIncomeTotal];
			FrmItm taxNetIncome = viewFrmHfa.Itm[EFrm_ZHN_HFA.TaxNetIncome];
			FrmItm taxSocBurden = viewFrmHfa.Itm[EFrm_ZHN_HFA.TaxSocBurden];
			FrmItm taxSocPublic = viewFrmHfa.Itm[EFrm_ZHN_HFA.TaxSocPublic];
			FrmItm taxRsltSocial = viewFrmHfa.Itm[EFrm_ZHN_HFA.TaxRsltSocial];
			FrmItm taxChildInsd = viewFrmHfa.Itm[EFrm_ZHN_HFA.TaxChildInsd];
			FrmItm taxChildOutsd = viewFrmHfa.Itm[EFrm_ZHN_HFA.TaxChildOutsd];
			FrmItm taxPersonAux = viewFrmHfa.Itm[EFrm_ZHN_HFA.TaxPersonAux];
			FrmItm taxSocAmnt = viewFrmHfa.Itm[EFrm_ZHN_HFA.TaxSocAmnt];
			FrmItm taxTaxable = viewFrmHfa.Itm[EFrm_ZHN_HFA.TaxTaxable];

			// init data
			m_val280regS = new TaxCell<ValInt32>(TaxData, true);
			// The eight private [280] cells are created anew on each Init, replacing any earlier
			// instances held in the fields; InitFrmDefaults dereferences all of them, which is why
			// Init has to run before it.
			m_val280buyS = new TaxCell<ValInt32>(TaxData, true);
			m_val280regF = new TaxCell<ValInt32>(TaxData, true);
			m_val280buyF = new TaxCell<ValInt32>(TaxData, true);
			m_tax280regS = new TaxCell<ValInt32>(TaxData, true);
			m_tax280regF = new TaxCell<ValInt32>(TaxData, true);
			m_tax280totS = new TaxCell<ValInt32>(TaxData, true);
			m_tax280totF = new TaxCell<ValInt32>(TaxData, true);

			#endregion Initialization

			#region Collect source cells

			// HFE supplies the total income for RsltTaxableIncome, the person incomes for
			// IncomeTotal P1/P2, and IncomeTaxTotal for the yearly chain's TaxIncomeTotal.
			FrmItm hfeIncomeTotal = viewFrmHfe.Itm[EFrm_ZHN_HFE.IncomeTotal];
			FrmItm hfeIncomeP1 = viewFrmHfe.Itm[EFrm_ZHN_HFE.IncomeP1];
			FrmItm hfeIncomeP2 = viewFrmHfe.Itm[EFrm_ZHN_HFE.IncomeP2];
			FrmItm hfeIncomeTax = viewFrmHfe.Itm[EFrm_ZHN_HFE.IncomeTaxTotal];
			// PGY supplies alimony [254] and [255], non-parental supervision [376], the social
			// deductions [370] to [374] and the partner amount [365]; GetXml0119 reads PGY again
			// as a table for the alimony details.
			FrmItm pgyAlimPartner = viewFrmPgy.Itm[EFrm_CHN_PGY.AlimonyPartner];
			FrmItm pgyAlimChild = viewFrmPgy.Itm[EFrm_CHN_PGY.AlimonyChildren];
			FrmItm pgyNonParental = viewFrmPgy.Itm[EFrm_CHN_PGY.NonParental];
			FrmItm pgyChildInsd = viewFrmPgy.Itm[EFrm_CHN_PGY.ChildHome];
			FrmItm pgyChildOutsd = viewFrmPgy.Itm[EFrm_CHN_PGY.ChildExternal];
			FrmItm pgyPersonAux = viewFrmPgy.Itm[EFrm_CHN_PGY.SupportedPerson];
			FrmItm pgySocPartner = viewFrmPgy.Itm[EFrm_CHN_PGY.SocialPartner];
			FrmItm incJobExP1 = viewIncP1.Itm[EFrm_CHN_INC.JobExpenses];
			FrmItm incJobExP2 = viewIncP2.Itm[EFrm_CHN_INC.JobExpenses];
			// INC table totals are plain cells, not form items, so the BVG contribution and buy-in
			// totals are passed to AddRefSum without a column accessor.
			ITaxCell incBvgRegP1 = tblIncP1.Tot[ECol_CHN_INC.BvgContrib];
			ITaxCell incBvgRegP2 = tblIncP2.Tot[ECol_CHN_INC.BvgContrib];
			ITaxCell incBvgBuyP1 = tblIncP1.Tot[ECol_CHN_INC.BvgBuyIn];
			ITaxCell incBvgBuyP2 = tblIncP2.Tot[ECol_CHN_INC.BvgBuyIn];
			// Debt interest comes from two data sets, EST and DBT, whose values are both added
			// into [250].
			FrmItm estInterest = viewFrmEst.Itm[EFrm_CHN_EST.DebtInterest];
			FrmItm dbtInterest = viewFrmDbt.Itm[EFrm_CHN_DBT.Interest];
			FrmItm hbaJobExP1 = viewHbaP1.Itm[EFrm_ZHN_HBA.JobExpTotal];
			FrmItm hbaJobExP2 = viewHbaP2.Itm[EFrm_ZHN_HBA.JobExpTotal];
			// HVP, HKK, AGZ, APP, QBP, QBB, IKA and some PGY items provide separate canton and
			// federal columns, while most other sources here provide a single CCol that Init feeds
			// into both columns alike.
			FrmItm hvpInsurance = viewFrmHvp.Itm[EFrm_ZHN_HVP.DeductTotal];
			FrmItm wbkEduCost1 = viewFrmWbk.Itm[EFrm_ZHN_WBK.DeductP1];
			FrmItm wbkEduCost2 = viewFrmWbk.Itm[EFrm_ZHN_WBK.DeductP2];
			FrmItm hkkSocBurden = viewFrmHkk.Itm[EFrm_ZHN_HKK.DeductTotal];
			// The HKB cost and flat amounts are both added into [3160].
			FrmItm hkbHandCap1 = viewFrmHkb.Itm[EFrm_ZHN_HKB.DeductCost];
			FrmItm hkbHandCap2 = viewFrmHkb.Itm[EFrm_ZHN_HKB.DeductFlat];
			FrmItm habAvsP1 = viewHabP1.Itm[EFrm_ZHN_HAB.AvsContrib];
			FrmItm habAvsP2 = viewHabP2.Itm[EFrm_ZHN_HAB.AvsContrib];
			FrmItm habBuyP1 = viewHabP1.Itm[EFrm_ZHN_HAB.BvgBuyIn];
			FrmItm habBuyP2 = viewHabP2.Itm[EFrm_ZHN_HAB.BvgBuyIn];
			FrmItm havAvsP1 = viewHavP1.Itm[EFrm_ZHN_HAV.AvsContrib];
			FrmItm havAvsP2 = viewHavP2.Itm[EFrm_ZHN_HAV.AvsContrib];
			FrmItm havBuyP1 = viewHavP1.Itm[EFrm_ZHN_HAV.BvgBuyIn];
			FrmItm havBuyP2 = viewHavP2.Itm[EFrm_ZHN_HAV.BvgBuyIn];
			FrmItm mseAvsP1 = viewMseP1.Itm[EFrm_ZHN_MSE.AvsContrib];
			FrmItm mseAvsP2 = viewMseP2.Itm[EFrm_ZHN_MSE.AvsContrib];
			FrmItm mseBuyP1 = viewMseP1.Itm[EFrm_ZHN_MSE.BvgBuyIn];
			FrmItm mseBuyP2 = viewMseP2.Itm[EFrm_ZHN_MSE.BvgBuyIn];
			// AVS per-person deductions give pillar 3a; ARL gives [256], AVW [283], APP the party
			// contributions and AGZ the charity amount [324].
			FrmItm avsPens3aP1 = viewAvsP1.Itm[EFrm_ZHN_AVS.Deduction];
			FrmItm avsPens3aP2 = viewAvsP2.Itm[EFrm_ZHN_AVS.Deduction];
			FrmItm arlPension = viewFrmArl.Itm[EFrm_ZHN_ARL.Deduction];
			FrmItm avwAssMgmt = viewFrmAvw.Itm[EFrm_ZHN_AVW.Deduction];
			FrmItm appParty = viewFrmApp.Itm[EFrm_ZHN_APP.Deduction];
			FrmItm agzCharity = viewFrmAgz.Itm[EFrm_ZHN_AGZ.Deduction];
			// HLG holds the federal and canton deductions as separate items on each person view,
			// so the realised-gain sub-items take DeductCanton for their canton column and
			// DeductFederal for their federal one, each through the item's CCol.
			FrmItm hlgRealizedP1F = viewHlgP1.Itm[ECol_ZHN_HLG.DeductFederal];
			FrmItm hlgRealizedP2F = viewHlgP2.Itm[ECol_ZHN_HLG.DeductFederal];
			FrmItm hlgRealizedP1S = viewHlgP1.Itm[ECol_ZHN_HLG.DeductCanton];
			FrmItm hlgRealizedP2S = viewHlgP2.Itm[ECol_ZHN_HLG.DeductCanton];
			FrmItm qbpPatents = viewFrmQbp.Itm[EFrm_ZHN_QBP.Deduction];
			FrmItm qbbGemeinP1 = viewQbbP1.Itm[EFrm_ZHN_QBB.Deduction];
			FrmItm qbbGemeinP2 = viewQbbP2.Itm[EFrm_ZHN_QBB.Deduction];
			FrmItm fenlevelOther = viewFrmFenlevel.Itm[EFrm_ZHN_FENLEVEL.Deduction];
			FrmItm ictFreeShares = viewFrmIct.Itm[EFrm_CHN_ICT.FreeShares];
			FrmItm ikaOthCanton = viewFrmIka.Itm[EFrm_ZHN_IKA.IncomeOthCanton];
			FrmItm ikaAbroad = viewFrmIka.Itm[EFrm_ZHN_IKA.IncomeAbroad];
			// Null before 2020 because the STF views are null then; these items are dereferenced
			// only inside the same year check in the [284] links.
			FrmItm stfDeductP1 = viewStfP1 != null ? viewStfP1.Itm[EFrm_ZHN_STF.Deduction] : null;
			FrmItm stfDeductP2 = viewStfP2 != null ? viewStfP2.Itm[EFrm_ZHN_STF.Deduction] : null;

			// Canton constants
			int cantonLimitMaxDblIn = (int)TaxConstants.GetCanton(ETaxConst.limitMaxDblIn, year, taxCanton);
			// The limits are read per tax year and cast to int. The canton passes one maximum; the
			// federal side passes a minimum and a maximum.
			int federalLimitMinDblIn = (int)TaxConstants.GetFederal(ETaxConst.limitMinDblIn, year);
			// The federal bounds go to CalcDoubleIncomeF in the order minimum, maximum, and the
			// canton maximum alone to CalcDoubleIncomeS. All three are passed as boxed ints, which
			// the delegates unbox with an int cast, so they must stay int here.
			int federalLimitMaxDblIn = (int)TaxConstants.GetFederal(ETaxConst.limitMaxDblIn, year);

			// This is the common factor used to compute the charity limit from net income.
			decimal limitDblInColumn = (decimal)TaxConstants.GetCommon(ETaxConst.limitDblInColumn, year);

			// detail sources of the other deductions
			FrmItm appEffective = viewFrmApp.Itm[EFrm_ZHN_APP.Effective];
			// Effective amounts and the first table row of APP and FENLEVEL, used only as
			// edit-cell sources for the party and other-amount sub-items of [284].
			ITaxCell appFirstRow = taxData.Tbl[ETblZHN.APP].Row[0].Col[ECol_ZHN_APP.Amount];
			FrmItm fenlevelEffective = viewFrmFenlevel.Itm[EFrm_ZHN_FENLEVEL.Effective];
			ITaxCell fenlevelFirstRow = taxData.Tbl[ETblZHN.FENLEVEL].Row[0].Col[ECol_ZHN_FENLEVEL.Amount];

			#endregion Collect source cells

			#region Link destination cells

			// job expenses
			itmJobExP1.SCol.AddRefSum(true, hbaJobExP1.SCol);
			itmJobExP1.FCol.AddRefSum(true, hbaJobExP1.FCol);
			// Each person's job expenses take the HBA total per column as amount; the INC
			// job-expense cell of the same person is attached through SetGetInfo, separately from
			// that sum.
			itmJobExP1.SCol.SetGetInfo(incJobExP1.SCol);
			itmJobExP1.FCol.SetGetInfo(incJobExP1.FCol);
			itmJobExP2.SCol.AddRefSum(true, hbaJobExP2.SCol);
			itmJobExP2.FCol.AddRefSum(true, hbaJobExP2.FCol);
			itmJobExP2.SCol.SetGetInfo(incJobExP2.SCol);
			itmJobExP2.FCol.SetGetInfo(incJobExP2.FCol);

			// interest, alimony, pension
			itmInterest.SCol.AddRefSum(true, estInterest.CCol, dbtInterest.CCol);
			// Interest, alimony and pension feed the same single-column source cells into both
			// columns, so canton and federal start from the same amount.
			itmInterest.FCol.AddRefSum(true, estInterest.CCol, dbtInterest.CCol);
			itmMntd.SCol.AddRefSum(true, pgyAlimPartner.CCol);
			itmMntd.FCol.AddRefSum(true, pgyAlimPartner.CCol);
			itmMntc.SCol.AddRefSum(true, pgyAlimChild.CCol);
			itmMntc.FCol.AddRefSum(true, pgyAlimChild.CCol);
			itmPension.SCol.AddRefSum(true, arlPension.CCol);
			itmPension.FCol.AddRefSum(true, arlPension.CCol);

			// pillar 3a, insurance
			itmPens3aP1.SCol.AddRefSum(true, avsPens3aP1.CCol);
			// Pillar 3a per person comes from the matching AVS view; insurance [270] uses HVP's
			// own canton and federal columns.
			itmPens3aP1.FCol.AddRefSum(true, avsPens3aP1.CCol);
			itmPens3aP2.SCol.AddRefSum(true, avsPens3aP2.CCol);
			itmPens3aP2.FCol.AddRefSum(true, avsPens3aP2.CCol);
			itmInsurance.SCol.AddRefSum(true, hvpInsurance.SCol);
			itmInsurance.FCol.AddRefSum(true, hvpInsurance.FCol);

			// [280] contributions AHV/BVG
			ITaxCell[] infoCells280 = new ITaxCell[10];
			// Sub-item order of the [280] arrays: AvsReg P1S, P2S, BuyReg P1S, P2S, AvsReg P1F,
			// P2F, BuyReg P1F, P2F, BuyBuy P1F, P2F; the canton and federal arrays use the same
			// order.
			ITaxCell[] sCols280 = new ITaxCell[] { itmAvsRegP1S.SCol, itmAvsRegP2S.SCol, itmBuyRegP1S.SCol, itmBuyRegP2S.SCol, itmAvsRegP1F.SCol, itmAvsRegP2F.SCol, itmBuyRegP1F.SCol, itmBuyRegP2F.SCol, itmBuyBuyP1F.SCol, itmBuyBuyP2F.SCol };
			ITaxCell[] fCols280 = new ITaxCell[] { itmAvsRegP1S.FCol, itmAvsRegP2S.FCol, itmBuyRegP1S.FCol, itmBuyRegP2S.FCol, itmAvsRegP1F.FCol, itmAvsRegP2F.FCol, itmBuyRegP1F.FCol, itmBuyRegP2F.FCol, itmBuyBuyP1F.FCol, itmBuyBuyP2F.FCol };
			// For [280] the info, source and row arrays all stay null, unlike the [284] arrays,
			// which carry sources at two indexes. The same array objects are handed to both
			// columns' SetEditCells.
			ITaxCell[] sSrcCols280 = new ITaxCell[10];
			ITaxCell[] fSrcCols280 = new ITaxCell[10];
			ITaxCell[] sRowCols280 = new ITaxCell[10];
			ITaxCell[] fRowCols280 = new ITaxCell[10];

			// The canton columns of the S sub-items add the HAB, HAV and MSE cells of each person;
			// the federal columns further down add the same three cells, so both columns match for
			// these items.
			itmAvsRegP1S.SCol.AddRefSum(true, habAvsP1.CCol, havAvsP1.CCol, mseAvsP1.CCol);
			itmAvsRegP2S.SCol.AddRefSum(true, habAvsP2.CCol, havAvsP2.CCol, mseAvsP2.CCol);
			itmBuyRegP1S.SCol.AddRefSum(true, habBuyP1.CCol, havBuyP1.CCol, mseBuyP1.CCol);
			itmBuyRegP2S.SCol.AddRefSum(true, habBuyP2.CCol, havBuyP2.CCol, mseBuyP2.CCol);
			// BuyReg P1F/P2F take the INC BvgContrib total and BuyBuy P1F/P2F the BvgBuyIn total
			// of the person's table, in both columns.
			itmBuyRegP1F.SCol.AddRefSum(true, incBvgRegP1);
			itmBuyRegP2F.SCol.AddRefSum(true, incBvgRegP2);
			itmBuyBuyP1F.SCol.AddRefSum(true, incBvgBuyP1);
			itmBuyBuyP2F.SCol.AddRefSum(true, incBvgBuyP2);
			itmAvsRegP1S.FCol.AddRefSum(true, habAvsP1.CCol, havAvsP1.CCol, mseAvsP1.CCol);
			itmAvsRegP2S.FCol.AddRefSum(true, habAvsP2.CCol, havAvsP2.CCol, mseAvsP2.CCol);
			itmBuyRegP1S.FCol.AddRefSum(true, habBuyP1.CCol, havBuyP1.CCol, mseBuyP1.CCol);
			itmBuyRegP2S.FCol.AddRefSum(true, habBuyP2.CCol, havBuyP2.CCol, mseBuyP2.CCol);
			itmBuyRegP1F.FCol.AddRefSum(true, incBvgRegP1);
			itmBuyRegP2F.FCol.AddRefSum(true, incBvgRegP2);
			itmBuyBuyP1F.FCol.AddRefSum(true, incBvgBuyP1);
			itmBuyBuyP2F.FCol.AddRefSum(true, incBvgBuyP2);

			// [280] per column is the sum of all ten sub-items, including the F-suffixed ones in
			// the canton column. E.g. sub-items 2000, 0, 5000, 0, 0, 0, 3000, 1000, 4000, 0 give
			// 15000.
			itmInsuKv.SCol.AddTotSum(sCols280);
			itmInsuKv.SCol.SetEditCells(infoCells280, sCols280, sSrcCols280, sRowCols280, fCols280, fSrcCols280, fRowCols280);
			itmInsuKv.FCol.AddTotSum(fCols280);
			itmInsuKv.FCol.SetEditCells(infoCells280, sCols280, sSrcCols280, sRowCols280, fCols280, fSrcCols280, fRowCols280);

			// education, asset management, handicap
			itmEduMgmt.SCol.AddRefSum(false, wbkEduCost1.CCol, wbkEduCost2.CCol);
			// [292] adds both persons' WBK deductions into each column. It is linked with false as
			// first argument, as are the income links further down, while most deduction links
			// here pass true.
			itmEduMgmt.FCol.AddRefSum(false, wbkEduCost1.CCol, wbkEduCost2.CCol);
			// The asset-management choice cell gets the ChoicePeFlt list.
			itmAssMgmtFlt.CCol.SetChoicesList(ECellFmts.ChoicePeFlt, null);
			itmAssMgmt.SCol.AddRefSum(true, avwAssMgmt.CCol);
			itmAssMgmt.FCol.AddRefSum(true, avwAssMgmt.CCol);
			itmHandCap.SCol.AddRefSum(true, hkbHandCap1.CCol, hkbHandCap2.CCol);
			itmHandCap.FCol.AddRefSum(true, hkbHandCap1.CCol, hkbHandCap2.CCol);

			// [284] other deductions
			ITaxCell[] infoCells284 = new ITaxCell[17];
			// Seventeen-slot arrays in the order of sCols284: index 0 is the party item and index
			// 4 the other-amount item. Reordering sCols284 or fCols284 requires moving the source
			// and row entries set next to the new indexes.
			ITaxCell[] sCols284 = new ITaxCell[] { itmOthParty.SCol, itmOthPatents.SCol, itmOthFreeSam.SCol, itmOthLottery.SCol, itmOthOther.SCol, itmOthRealizedP1.SCol, itmOthRealizedP2.SCol, itmOthGemeinP1.SCol, itmOthGemeinP2.SCol, itmOthStafP1.SCol, itmOthStafP2.SCol, itmOthRealHidP1.SCol, itmOthRealHidP2.SCol, itmOthFireP1.SCol, itmOthFireP2.SCol, itmOthNbuP1.SCol, itmOthNbuP2.SCol };
			ITaxCell[] fCols284 = new ITaxCell[] { itmOthParty.FCol, itmOthPatents.FCol, itmOthFreeSam.FCol, itmOthLottery.FCol, itmOthOther.FCol, itmOthRealizedP1.FCol, itmOthRealizedP2.FCol, itmOthGemeinP1.FCol, itmOthGemeinP2.FCol, itmOthStafP1.FCol, itmOthStafP2.FCol, itmOthRealHidP1.FCol, itmOthRealHidP2.FCol, itmOthFireP1.FCol, itmOthFireP2.FCol, itmOthNbuP1.FCol, itmOthNbuP2.FCol };
			ITaxCell[] sSrcCols284 = new ITaxCell[17];
			// Slot 0 pairs the party sub-item with APP's effective amount and slot 4 the
			// other-amount sub-item with FENLEVEL's; the same cells go into the federal arrays,
			// and all other slots stay null.
			sSrcCols284[0] = appEffective.CCol;
			sSrcCols284[4] = fenlevelEffective.CCol;
			ITaxCell[] fSrcCols284 = new ITaxCell[17];
			fSrcCols284[0] = appEffective.CCol;
			fSrcCols284[4] = fenlevelEffective.CCol;
			ITaxCell[] sRowCols284 = new ITaxCell[17];
			sRowCols284[0] = appFirstRow;
			sRowCols284[4] = fenlevelFirstRow;
			ITaxCell[] fRowCols284 = new ITaxCell[17];
			fRowCols284[0] = appFirstRow;
			fRowCols284[4] = fenlevelFirstRow;

			// Canton links for party, realised gains, free shares and other amounts exist in every
			// year; those for patents, charity and STAF follow only from 2020.
			itmOthParty.SCol.AddRefSum(true, appParty.SCol);
			itmOthRealizedP1.SCol.AddRefSum(true, hlgRealizedP1S.CCol);
			itmOthRealizedP2.SCol.AddRefSum(true, hlgRealizedP2S.CCol);
			// From 2020 on, the canton column of the patent, charity and STAF sub-items is linked
			// to its source forms. Before then these canton cells are not linked to any source.
			if (exemptBusiProfitP2)
			{
				// stfDeductP1 and stfDeductP2 are non-null exactly when this branch runs, because
				// both depend on the same flag.
				itmOthPatents.SCol.AddRefSum(true, qbpPatents.SCol);
				itmOthGemeinP1.SCol.AddRefSum(true, qbbGemeinP1.SCol);
				itmOthGemeinP2.SCol.AddRefSum(true, qbbGemeinP2.SCol);
				itmOthStafP1.SCol.AddRefSum(true, stfDeductP1.CCol);
				itmOthStafP2.SCol.AddRefSum(true, stfDeductP2.CCol);
			}
			itmOthFreeSam.SCol.AddRefSum(true, ictFreeShares.CCol);
			itmOthOther.SCol.AddRefSum(true, fenlevelOther.CCol);
			// Federal links cover party, realised gains, patents, the two charity items and other
			// amounts, with no year check; STAF and free shares get no federal source, and the
			// lottery, property, fire-service and NBU sub-items get no source in either column.
			itmOthParty.FCol.AddRefSum(true, appParty.FCol);
			itmOthRealizedP1.FCol.AddRefSum(true, hlgRealizedP1F.CCol);
			itmOthRealizedP2.FCol.AddRefSum(true, hlgRealizedP2F.CCol);
			itmOthPatents.FCol.AddRefSum(true, qbpPatents.FCol);
			itmOthGemeinP1.FCol.AddRefSum(true, qbbGemeinP1.FCol);
			itmOthGemeinP2.FCol.AddRefSum(true, qbbGemeinP2.FCol);
			itmOthOther.FCol.AddRefSum(true, fenlevelOther.CCol);

			// [284] per column is the sum of the seventeen sub-items; its edit cells include the
			// APP and FENLEVEL sources set above.
			itmOtherAmnt.SCol.AddTotSum(sCols284);
			itmOtherAmnt.SCol.SetEditCells(infoCells284, sCols284, sSrcCols284, sRowCols284, fCols284, fSrcCols284, fRowCols284);
			itmOtherAmnt.FCol.AddTotSum(fCols284);
			itmOtherAmnt.FCol.SetEditCells(infoCells284, sCols284, sSrcCols284, sRowCols284, fCols284, fSrcCols284, fRowCols284);

			// [376] non-parental supervision
			itmDeduct376.SCol.AddRefSum(true, pgyNonParental.SCol);
			// [376] uses PGY's separate canton and federal columns.
			itmDeduct376.FCol.AddRefSum(true, pgyNonParental.FCol);

			// net income per person for the double earner deduction
			itmIncomeTotP1.CCol.AddRefSum(false, hfeIncomeP1.CCol);
			// Person incomes are linked with false and fill only CCol; both columns of IncomeNet
			// start from that one cell.
			itmIncomeTotP2.CCol.AddRefSum(false, hfeIncomeP2.CCol);
			itmIncomeNetP1.SCol.AddTotSum(itmIncomeTotP1.CCol);
			// Net income per person is total income less that person's job expenses, pillar 3a and
			// all [280] contribution sub-items. It feeds the double-earner calculation.
			itmIncomeNetP1.SCol.SubTotSum(itmJobExP1.SCol, itmPens3aP1.SCol, itmAvsRegP1S.SCol, itmBuyRegP1S.SCol, itmAvsRegP1F.SCol, itmBuyRegP1F.SCol, itmBuyBuyP1F.SCol);
			// Example for one column: income 80000, job expenses 4000, pillar 3a 7000 and [280]
			// sub-items of 3000 and 2000 give 80000 - 16000 = 64000.
			itmIncomeNetP1.FCol.AddTotSum(itmIncomeTotP1.CCol);
			itmIncomeNetP1.FCol.SubTotSum(itmJobExP1.FCol, itmPens3aP1.FCol, itmAvsRegP1S.FCol, itmBuyRegP1S.FCol, itmAvsRegP1F.FCol, itmBuyRegP1F.FCol, itmBuyBuyP1F.FCol);
			itmIncomeNetP2.SCol.AddTotSum(itmIncomeTotP2.CCol);
			itmIncomeNetP2.SCol.SubTotSum(itmJobExP2.SCol, itmPens3aP2.SCol, itmAvsRegP2S.SCol, itmBuyRegP2S.SCol, itmAvsRegP2F.SCol, itmBuyRegP2F.SCol, itmBuyBuyP2F.SCol);
			itmIncomeNetP2.FCol.AddTotSum(itmIncomeTotP2.CCol);
			itmIncomeNetP2.FCol.SubTotSum(itmJobExP2.FCol, itmPens3aP2.FCol, itmAvsRegP2S.FCol, itmBuyRegP2S.FCol, itmAvsRegP2F.FCol, itmBuyRegP2F.FCol, itmBuyBuyP2F.FCol);

			// [290] double earner deduction
			itmDoubleCalc.SCol.SetCalcFunc(false, new CalcFunc<ValInt32>(CalcDoubleIncomeS), cantonLimitMaxDblIn)
				.UseCells(prsMarital, itmIncomeNetP1.SCol, itmIncomeNetP2.SCol, itmDoubleEarner.CCol, prsPartialYear, prsTaxDays);
			// Each column gets its own delegate and constants. The UseCells order must match the
			// delegates' calcCells indexes 1 to 6: marital state, net P1, net P2, the
			// DeductDoubleEarner flag, partial-year flag, tax days; reordering these arguments
			// changes which value each index reads.
			itmDoubleCalc.FCol.SetCalcFunc(false, new CalcFunc<ValInt32>(CalcDoubleIncomeF), federalLimitMinDblIn, federalLimitMaxDblIn)
				.UseCells(prsMarital, itmIncomeNetP1.FCol, itmIncomeNetP2.FCol, itmDoubleEarner.CCol, prsPartialYear, prsTaxDays);
			// [290] refers to the delegate result, so the deduction line shows the computed amount
			// per column.
			itmDeduct290.SCol.AddRefSum(true, itmDoubleCalc.SCol);
			itmDeduct290.FCol.AddRefSum(true, itmDoubleCalc.FCol);

			// total deductions
			itmSocAllow.SCol.AddTotSum(itmJobExP1.SCol, itmJobExP2.SCol, itmInterest.SCol, itmMntd.SCol, itmMntc.SCol, itmPension.SCol, itmPens3aP1.SCol, itmPens3aP2.SCol, itmInsurance.SCol, itmInsuKv.SCol, itmEduMgmt.SCol, itmAssMgmt.SCol, itmHandCap.SCol, itmOtherAmnt.SCol, itmDeduct376.SCol, itmDeduct290.SCol);
			// [299] is the sum of the sixteen deduction lines in each of five columns.
			// TaxDeductTotal sums the yearly values of the same sixteen lines in the same order,
			// so a new deduction line has to be added to both lists.
			itmSocAllow.FCol.AddTotSum(itmJobExP1.FCol, itmJobExP2.FCol, itmInterest.FCol, itmMntd.FCol, itmMntc.FCol, itmPension.FCol, itmPens3aP1.FCol, itmPens3aP2.FCol, itmInsurance.FCol, itmInsuKv.FCol, itmEduMgmt.FCol, itmAssMgmt.FCol, itmHandCap.FCol, itmOtherAmnt.FCol, itmDeduct376.FCol, itmDeduct290.FCol);
			itmSocAllow.P1Col.AddTotSum(itmJobExP1.P1Col, itmJobExP2.P1Col, itmInterest.P1Col, itmMntd.P1Col, itmMntc.P1Col, itmPension.P1Col, itmPens3aP1.P1Col, itmPens3aP2.P1Col, itmInsurance.P1Col, itmInsuKv.P1Col, itmEduMgmt.P1Col, itmAssMgmt.P1Col, itmHandCap.P1Col, itmOtherAmnt.P1Col, itmDeduct376.P1Col, itmDeduct290.P1Col);
			itmSocAllow.P2Col.AddTotSum(itmJobExP1.P2Col, itmJobExP2.P2Col, itmInterest.P2Col, itmMntd.P2Col, itmMntc.P2Col, itmPension.P2Col, itmPens3aP1.P2Col, itmPens3aP2.P2Col, itmInsurance.P2Col, itmInsuKv.P2Col, itmEduMgmt.P2Col, itmAssMgmt.P2Col, itmHandCap.P2Col, itmOtherAmnt.P2Col, itmDeduct376.P2Col, itmDeduct290.P2Col);
			itmSocAllow.P3Col.AddTotSum(itmJobExP1.P3Col, itmJobExP2.P3Col, itmInterest.P3Col, itmMntd.P3Col, itmMntc.P3Col, itmPension.P3Col, itmPens3aP1.P3Col, itmPens3aP2.P3Col, itmInsurance.P3Col, itmInsuKv.P3Col, itmEduMgmt.P3Col, itmAssMgmt.P3Col, itmHandCap.P3Col, itmOtherAmnt.P3Col, itmDeduct376.P3Col, itmDeduct290.P3Col);
			// The deduction total that is exported equals the summed deductions, in every column.
			itmTaxableRes.SCol.AddTotSum(itmSocAllow.SCol);
			itmTaxableRes.FCol.AddTotSum(itmSocAllow.FCol);
			itmTaxableRes.P1Col.AddTotSum(itmSocAllow.P1Col);
			itmTaxableRes.P2Col.AddTotSum(itmSocAllow.P2Col);
			itmTaxableRes.P3Col.AddTotSum(itmSocAllow.P3Col);

			// total income and net income
			itmTaxableIncome.SCol.AddRefSum(false, hfeIncomeTotal.CCol);
			// The HFE total's CCol feeds both canton and federal income, and P1Col to P3Col are
			// taken from the HFE columns of the same name.
			itmTaxableIncome.FCol.AddRefSum(false, hfeIncomeTotal.CCol);
			itmTaxableIncome.P1Col.AddRefSum(false, hfeIncomeTotal.P1Col);
			itmTaxableIncome.P2Col.AddRefSum(false, hfeIncomeTotal.P2Col);
			itmTaxableIncome.P3Col.AddRefSum(false, hfeIncomeTotal.P3Col);
			// Net income is income less [299] in each column, e.g. 120000 income and 35000
			// deductions give 85000. No minimum is set on these cells here, unlike Result396000
			// and the charity limit.
			itmTaxableStat.SCol.AddTotSum(itmTaxableIncome.SCol);
			itmTaxableStat.SCol.SubTotSum(itmSocAllow.SCol);
			itmTaxableStat.FCol.AddTotSum(itmTaxableIncome.FCol);
			itmTaxableStat.FCol.SubTotSum(itmSocAllow.FCol);
			itmTaxableStat.P1Col.AddTotSum(itmTaxableIncome.P1Col);
			itmTaxableStat.P1Col.SubTotSum(itmSocAllow.P1Col);
			itmTaxableStat.P2Col.AddTotSum(itmTaxableIncome.P2Col);
			itmTaxableStat.P2Col.SubTotSum(itmSocAllow.P2Col);
			itmTaxableStat.P3Col.AddTotSum(itmTaxableIncome.P3Col);
			itmTaxableStat.P3Col.SubTotSum(itmSocAllow.P3Col);

			// limit of the charity deduction
			itmCharityLimit.SCol.SetRounding(0, 0, true, 0);
			// Both charity-limit columns get the same rounding settings, before the multiplication
			// is set up.
			itmCharityLimit.FCol.SetRounding(0, 0, true, 0);
			// From tax year 2021 the charity limit is truncated toward zero, and before that
			// rounded half away from zero. The result is the net income times the common factor,
			// clamped to zero or more.
			MidpointRounding limitRounding = (year > 2020) ? MidpointRounding.ToZero : MidpointRounding.AwayFromZero;
			// Only the canton and federal columns of the charity limit are derived; its person
			// columns are not linked.
			itmCharityLimit.SCol.SetMltVal(false, itmTaxableStat.SCol, limitDblInColumn, limitRounding);
			itmCharityLimit.FCol.SetMltVal(false, itmTaxableStat.FCol, limitDblInColumn, limitRounding);
			// The clamp works on the product, so a negative net income, e.g. -4000, gives a limit
			// of 0 rather than a negative value.
			itmCharityLimit.SCol.SetMinMax(ValInt32.Zero, ValInt32.Max, true);
			itmCharityLimit.FCol.SetMinMax(ValInt32.Zero, ValInt32.Max, true);

			// [320] / [324]
			itmSocBurden.SCol.AddRefSum(true, hkkSocBurden.SCol);
			// [320] from HKK and [324] from AGZ each use their source's own canton and federal
			// column.
			itmSocBurden.FCol.AddRefSum(true, hkkSocBurden.FCol);
			itmSocPublic.SCol.AddRefSum(true, agzCharity.SCol);
			itmSocPublic.FCol.AddRefSum(true, agzCharity.FCol);

			// [350]
			itmRsltSocial.SCol.AddTotSum(itmTaxableStat.SCol);
			// [350] is net income less [320] and [324] in all five columns, e.g. 85000 - 2500 -
			// 1000 = 81500.
			itmRsltSocial.SCol.SubTotSum(itmSocBurden.SCol, itmSocPublic.SCol);
			itmRsltSocial.FCol.AddTotSum(itmTaxableStat.FCol);
			itmRsltSocial.FCol.SubTotSum(itmSocBurden.FCol, itmSocPublic.FCol);
			itmRsltSocial.P1Col.AddTotSum(itmTaxableStat.P1Col);
			itmRsltSocial.P1Col.SubTotSum(itmSocBurden.P1Col, itmSocPublic.P1Col);
			itmRsltSocial.P2Col.AddTotSum(itmTaxableStat.P2Col);
			itmRsltSocial.P2Col.SubTotSum(itmSocBurden.P2Col, itmSocPublic.P2Col);
			itmRsltSocial.P3Col.AddTotSum(itmTaxableStat.P3Col);
			itmRsltSocial.P3Col.SubTotSum(itmSocBurden.P3Col, itmSocPublic.P3Col);

			// social deductions
			itmChildInsd.SCol.AddRefSum(true, pgyChildInsd.SCol);
			itmChildInsd.FCol.AddRefSum(true, pgyChildInsd.FCol);
			itmChildOutsd.SCol.AddRefSum(true, pgyChildOutsd.SCol);
			itmChildOutsd.FCol.AddRefSum(true, pgyChildOutsd.FCol);
			itmPersonAux.SCol.AddRefSum(true, pgyPersonAux.SCol);
			itmPersonAux.FCol.AddRefSum(true, pgyPersonAux.FCol);
			// Only the federal column takes the partner social amount from PGY.
			itmSocAmnt.FCol.AddRefSum(true, pgySocPartner.FCol);

			// Canton and person columns take off the three PGY social deductions; e.g. [350] of
			// 81500 less child deductions 9000, 0 and a supported person 0 gives 72500.
			itmIncomeOverall.SCol.AddTotSum(itmRsltSocial.SCol);
			itmIncomeOverall.SCol.SubTotSum(itmChildInsd.SCol, itmChildOutsd.SCol, itmPersonAux.SCol);
			itmIncomeOverall.FCol.AddTotSum(itmRsltSocial.FCol);
			// Only the federal column subtracts the partner social deduction, because itmSocAmnt
			// is linked only on FCol.
			itmIncomeOverall.FCol.SubTotSum(itmChildInsd.FCol, itmChildOutsd.FCol, itmPersonAux.FCol, itmSocAmnt.FCol);
			itmIncomeOverall.P1Col.AddTotSum(itmRsltSocial.P1Col);
			itmIncomeOverall.P1Col.SubTotSum(itmChildInsd.P1Col, itmChildOutsd.P1Col, itmPersonAux.P1Col);
			itmIncomeOverall.P2Col.AddTotSum(itmRsltSocial.P2Col);
			itmIncomeOverall.P2Col.SubTotSum(itmChildInsd.P2Col, itmChildOutsd.P2Col, itmPersonAux.P2Col);
			itmIncomeOverall.P3Col.AddTotSum(itmRsltSocial.P3Col);
			itmIncomeOverall.P3Col.SubTotSum(itmChildInsd.P3Col, itmChildOutsd.P3Col, itmPersonAux.P3Col);

			// [394] / [396]
			itmIncomeOthCt.SCol.AddRefSum(true, ikaOthCanton.SCol);
			// [394] income from other cantons is linked only in the canton column; [396] income
			// abroad in both.
			itmIncomeAbroad.SCol.AddRefSum(true, ikaAbroad.SCol);
			itmIncomeAbroad.FCol.AddRefSum(true, ikaAbroad.FCol);

			// Example: overall income 30000 with 20000 from other cantons and 15000 abroad gives
			// -5000 in the canton column, held at 0, while the federal column gives 30000 - 15000
			// = 15000. The person columns subtract both amounts and get no minimum here.
			itmResult396.SCol.SetMinMax(ValInt32.Zero, ValInt32.Max, true);
			itmResult396.SCol.AddTotSum(itmIncomeOverall.SCol);
			// The canton column subtracts both income from other cantons and income abroad, while
			// the federal column subtracts only income abroad. Both are clamped at zero.
			itmResult396.SCol.SubTotSum(itmIncomeOthCt.SCol, itmIncomeAbroad.SCol);
			itmResult396.FCol.SetMinMax(ValInt32.Zero, ValInt32.Max, true);
			itmResult396.FCol.AddTotSum(itmIncomeOverall.FCol);
			itmResult396.FCol.SubTotSum(itmIncomeAbroad.FCol);
			itmResult396.P1Col.AddTotSum(itmIncomeOverall.P1Col);
			itmResult396.P1Col.SubTotSum(itmIncomeOthCt.P1Col, itmIncomeAbroad.P1Col);
			itmResult396.P2Col.AddTotSum(itmIncomeOverall.P2Col);
			itmResult396.P2Col.SubTotSum(itmIncomeOthCt.P2Col, itmIncomeAbroad.P2Col);
			itmResult396.P3Col.AddTotSum(itmIncomeOverall.P3Col);
			itmResult396.P3Col.SubTotSum(itmIncomeOthCt.P3Col, itmIncomeAbroad.P3Col);

			// [280] values for the yearly tax calculation
			m_val280regS.AddTotSum(itmAvsRegP1S.SCol, itmAvsRegP2S.SCol, itmAvsRegP1F.SCol, itmAvsRegP2F.SCol, itmBuyRegP1F.SCol, itmBuyRegP2F.SCol);
			// The private sums apply the same regular/buy-in split to each column, reading the S
			// columns for the canton cells and the F columns for the federal cells.
			m_val280buyS.AddTotSum(itmBuyRegP1S.SCol, itmBuyRegP2S.SCol, itmBuyBuyP1F.SCol, itmBuyBuyP2F.SCol);
			m_val280regF.AddTotSum(itmAvsRegP1S.FCol, itmAvsRegP2S.FCol, itmAvsRegP1F.FCol, itmAvsRegP2F.FCol, itmBuyRegP1F.FCol, itmBuyRegP2F.FCol);
			m_val280buyF.AddTotSum(itmBuyRegP1S.FCol, itmBuyRegP2S.FCol, itmBuyBuyP1F.FCol, itmBuyBuyP2F.FCol);
			// Only the regular sums go through CalcYearTaxInt, with the private sum as first used
			// cell and the partial-year flag and tax days after it; false is passed as first
			// argument here, true in the yearly items below.
			m_tax280regS.SetCalcFunc(false, new CalcFunc<ValInt32>(TaxHelper.CalcYearTaxInt)).UseCells(m_val280regS, prsPartialYear, prsTaxDays);
			m_tax280regF.SetCalcFunc(false, new CalcFunc<ValInt32>(TaxHelper.CalcYearTaxInt)).UseCells(m_val280regF, prsPartialYear, prsTaxDays);
			// Buy-ins are added to the yearly total as they are, without passing through
			// CalcYearTaxInt.
			m_tax280totS.AddTotSum(m_tax280regS, m_val280buyS);
			m_tax280totF.AddTotSum(m_tax280regF, m_val280buyF);

			// yearly tax values, canton column
			taxJobExP1.SCol.SetCalcFunc(true, new CalcFunc<ValInt32>(TaxHelper.CalcYearTaxInt)).UseCells(itmJobExP1.SCol, prsPartialYear, prsTaxDays);
			// Each canton yearly item passes its own deduction line plus the partial-year flag and
			// tax days to CalcYearTaxInt.
			taxJobExP2.SCol.SetCalcFunc(true, new CalcFunc<ValInt32>(TaxHelper.CalcYearTaxInt)).UseCells(itmJobExP2.SCol, prsPartialYear, prsTaxDays);
			taxInterest.SCol.SetCalcFunc(true, new CalcFunc<ValInt32>(TaxHelper.CalcYearTaxInt)).UseCells(itmInterest.SCol, prsPartialYear, prsTaxDays);
			taxMntd.SCol.SetCalcFunc(true, new CalcFunc<ValInt32>(TaxHelper.CalcYearTaxInt)).UseCells(itmMntd.SCol, prsPartialYear, prsTaxDays);
			taxMntc.SCol.SetCalcFunc(true, new CalcFunc<ValInt32>(TaxHelper.CalcYearTaxInt)).UseCells(itmMntc.SCol, prsPartialYear, prsTaxDays);
			taxPension.SCol.SetCalcFunc(true, new CalcFunc<ValInt32>(TaxHelper.CalcYearTaxInt)).UseCells(itmPension.SCol, prsPartialYear, prsTaxDays);
			// Pillar 3a, other deductions and the [320] and [324] items take their value as it
			// stands, without day proration. All other items go through CalcYearTaxInt with the
			// partial-year flag and tax days.
			taxPens3aP1.SCol.SetRefVal(true, itmPens3aP1.SCol);
			taxPens3aP2.SCol.SetRefVal(true, itmPens3aP2.SCol);
			taxInsurance.SCol.SetCalcFunc(true, new CalcFunc<ValInt32>(TaxHelper.CalcYearTaxInt)).UseCells(itmInsurance.SCol, prsPartialYear, prsTaxDays);
			// TaxInsuKv takes the private total rather than DeductInsuKv, so the regular and
			// buy-in parts of [280] are handled differently in the yearly chain.
			taxInsuKv.SCol.SetRefVal(true, m_tax280totS);
			taxEduMgmt.SCol.SetCalcFunc(true, new CalcFunc<ValInt32>(TaxHelper.CalcYearTaxInt)).UseCells(itmEduMgmt.SCol, prsPartialYear, prsTaxDays);
			taxAssMgmt.SCol.SetCalcFunc(true, new CalcFunc<ValInt32>(TaxHelper.CalcYearTaxInt)).UseCells(itmAssMgmt.SCol, prsPartialYear, prsTaxDays);
			taxHandCap.SCol.SetCalcFunc(true, new CalcFunc<ValInt32>(TaxHelper.CalcYearTaxInt)).UseCells(itmHandCap.SCol, prsPartialYear, prsTaxDays);
			taxOtherAmnt.SCol.SetRefVal(true, itmOtherAmnt.SCol);
			taxDeduct376.SCol.SetCalcFunc(true, new CalcFunc<ValInt32>(TaxHelper.CalcYearTaxInt)).UseCells(itmDeduct376.SCol, prsPartialYear, prsTaxDays);
			taxDeduct290.SCol.SetCalcFunc(true, new CalcFunc<ValInt32>(TaxHelper.CalcYearTaxInt)).UseCells(itmDeduct290.SCol, prsPartialYear, prsTaxDays);
			taxSocBurden.SCol.SetRefVal(true, itmSocBurden.SCol);
			taxSocPublic.SCol.SetRefVal(true, itmSocPublic.SCol);
			taxChildInsd.SCol.SetCalcFunc(true, new CalcFunc<ValInt32>(TaxHelper.CalcYearTaxInt)).UseCells(itmChildInsd.SCol, prsPartialYear, prsTaxDays);
			taxChildOutsd.SCol.SetCalcFunc(true, new CalcFunc<ValInt32>(TaxHelper.CalcYearTaxInt)).UseCells(itmChildOutsd.SCol, prsPartialYear, prsTaxDays);
			taxPersonAux.SCol.SetCalcFunc(true, new CalcFunc<ValInt32>(TaxHelper.CalcYearTaxInt)).UseCells(itmPersonAux.SCol, prsPartialYear, prsTaxDays);

			// yearly tax values, federal column
			taxJobExP1.FCol.SetCalcFunc(true, new CalcFunc<ValInt32>(TaxHelper.CalcYearTaxInt)).UseCells(itmJobExP1.FCol, prsPartialYear, prsTaxDays);
			// The federal yearly items mirror the canton ones one to one, plus TaxSocAmnt, which
			// has no canton counterpart because [365] is linked only federally.
			taxJobExP2.FCol.SetCalcFunc(true, new CalcFunc<ValInt32>(TaxHelper.CalcYearTaxInt)).UseCells(itmJobExP2.FCol, prsPartialYear, prsTaxDays);
			taxInterest.FCol.SetCalcFunc(true, new CalcFunc<ValInt32>(TaxHelper.CalcYearTaxInt)).UseCells(itmInterest.FCol, prsPartialYear, prsTaxDays);
			taxMntd.FCol.SetCalcFunc(true, new CalcFunc<ValInt32>(TaxHelper.CalcYearTaxInt)).UseCells(itmMntd.FCol, prsPartialYear, prsTaxDays);
			taxMntc.FCol.SetCalcFunc(true, new CalcFunc<ValInt32>(TaxHelper.CalcYearTaxInt)).UseCells(itmMntc.FCol, prsPartialYear, prsTaxDays);
			taxPension.FCol.SetCalcFunc(true, new CalcFunc<ValInt32>(TaxHelper.CalcYearTaxInt)).UseCells(itmPension.FCol, prsPartialYear, prsTaxDays);
			taxPens3aP1.FCol.SetRefVal(true, itmPens3aP1.FCol);
			taxPens3aP2.FCol.SetRefVal(true, itmPens3aP2.FCol);
			taxInsurance.FCol.SetCalcFunc(true, new CalcFunc<ValInt32>(TaxHelper.CalcYearTaxInt)).UseCells(itmInsurance.FCol, prsPartialYear, prsTaxDays);
			taxInsuKv.FCol.SetRefVal(true, m_tax280totF);
			taxEduMgmt.FCol.SetCalcFunc(true, new CalcFunc<ValInt32>(TaxHelper.CalcYearTaxInt)).UseCells(itmEduMgmt.FCol, prsPartialYear, prsTaxDays);
			taxAssMgmt.FCol.SetCalcFunc(true, new CalcFunc<ValInt32>(TaxHelper.CalcYearTaxInt)).UseCells(itmAssMgmt.FCol, prsPartialYear, prsTaxDays);
			taxHandCap.FCol.SetCalcFunc(true, new CalcFunc<ValInt32>(TaxHelper.CalcYearTaxInt)).UseCells(itmHandCap.FCol, prsPartialYear, prsTaxDays);
			taxOtherAmnt.FCol.SetRefVal(true, itmOtherAmnt.FCol);
			taxDeduct376.FCol.SetCalcFunc(true, new CalcFunc<ValInt32>(TaxHelper.CalcYearTaxInt)).UseCells(itmDeduct376.FCol, prsPartialYear, prsTaxDays);
			taxDeduct290.FCol.SetCalcFunc(true, new CalcFunc<ValInt32>(TaxHelper.CalcYearTaxInt)).UseCells(itmDeduct290.FCol, prsPartialYear, prsTaxDays);
			taxSocBurden.FCol.SetRefVal(true, itmSocBurden.FCol);
			taxSocPublic.FCol.SetRefVal(true, itmSocPublic.FCol);
			taxChildInsd.FCol.SetCalcFunc(true, new CalcFunc<ValInt32>(TaxHelper.CalcYearTaxInt)).UseCells(itmChildInsd.FCol, prsPartialYear, prsTaxDays);
			taxChildOutsd.FCol.SetCalcFunc(true, new CalcFunc<ValInt32>(TaxHelper.CalcYearTaxInt)).UseCells(itmChildOutsd.FCol, prsPartialYear, prsTaxDays);
			taxPersonAux.FCol.SetCalcFunc(true, new CalcFunc<ValInt32>(TaxHelper.CalcYearTaxInt)).UseCells(itmPersonAux.FCol, prsPartialYear, prsTaxDays);
			taxSocAmnt.FCol.SetCalcFunc(true, new CalcFunc<ValInt32>(TaxHelper.CalcYearTaxInt)).UseCells(itmSocAmnt.FCol, prsPartialYear, prsTaxDays);

			// yearly tax totals
			taxDeductTotal.SCol.AddTotSum(taxJobExP1.SCol, taxJobExP2.SCol, taxInterest.SCol, taxMntd.SCol, taxMntc.SCol, taxPension.SCol, taxPens3aP1.SCol, taxPens3aP2.SCol, taxInsurance.SCol, taxInsuKv.SCol, taxEduMgmt.SCol, taxAssMgmt.SCol, taxHandCap.SCol, taxOtherAmnt.SCol, taxDeduct376.SCol, taxDeduct290.SCol);
			// Sixteen yearly values in the same order as [299].
			taxDeductTotal.FCol.AddTotSum(taxJobExP1.FCol, taxJobExP2.FCol, taxInterest.FCol, taxMntd.FCol, taxMntc.FCol, taxPension.FCol, taxPens3aP1.FCol, taxPens3aP2.FCol, taxInsurance.FCol, taxInsuKv.FCol, taxEduMgmt.FCol, taxAssMgmt.FCol, taxHandCap.FCol, taxOtherAmnt.FCol, taxDeduct376.FCol, taxDeduct290.FCol);
			// Yearly income uses HFE's IncomeTaxTotal, not the IncomeTotal that feeds
			// RsltTaxableIncome.
			taxIncomeTotal.SCol.AddRefSum(false, hfeIncomeTax.CCol);
			taxIncomeTotal.FCol.AddRefSum(false, hfeIncomeTax.CCol);
			// The yearly chain runs: income, then less deductions, then less disease and charity,
			// then less the social deductions. Only the federal column also subtracts the partner
			// amount.
			taxNetIncome.SCol.AddTotSum(taxIncomeTotal.SCol).SubTotSum(taxDeductTotal.SCol);
			// Example canton column: income 100000, yearly deductions 30000, [320] and [324]
			// together 2000 and child deductions 9000 give TaxTaxable 100000 - 30000 - 2000 - 9000
			// = 59000; the federal column also subtracts TaxSocAmnt.
			taxNetIncome.FCol.AddTotSum(taxIncomeTotal.FCol).SubTotSum(taxDeductTotal.FCol);
			taxRsltSocial.SCol.AddTotSum(taxNetIncome.SCol).SubTotSum(taxSocBurden.SCol, taxSocPublic.SCol);
			taxRsltSocial.FCol.AddTotSum(taxNetIncome.FCol).SubTotSum(taxSocBurden.FCol, taxSocPublic.FCol);
			taxTaxable.SCol.AddTotSum(taxRsltSocial.SCol).SubTotSum(taxChildInsd.SCol, taxChildOutsd.SCol, taxPersonAux.SCol);
			taxTaxable.FCol.AddTotSum(taxRsltSocial.FCol).SubTotSum(taxChildInsd.FCol, taxChildOutsd.FCol, taxPersonAux.FCol, taxSocAmnt.FCol);

			#endregion Link destination cells
		}

		/// <summary>
		/// Focus starts on the canton column of [220], reached through m_frmView from Setup.
		/// </summary>
		public override void InitFocus()
		{
			SetInitCell(m_frmView.Itm[EFrm_ZHN_HFA.DeductJobExPers1].SCol);
		}

		/// <summary>
		/// Forwards to the base FrmClear with a null argument.
		/// </summary>
		public override void RunClear()
		{
			FrmClear(null);
		}

		public override bool CanClear
		{
			get
			{
				// Clearing is never offered for this form, even though RunClear exists.
				return false;
			}
		}

		/// <summary>
		/// Cleared cells are exactly those Init links in the yearly chain: both columns of every
		/// Tax* item, and for TaxSocAmnt only the federal column.
		/// </summary>
		public override void ApplyDataForwarded()
		{
			// All yearly tax cells are cleared before the base class forwards the data, so that
			// both columns are computed again.
			FrmView res = TaxData.Frm[IxmeFen.TaxDefines.EDatZHN.HFA].Default;
			res.Itm[EFrm_ZHN_HFA.TaxJobExPers1].SCol.ClearValue();
			res.Itm[EFrm_ZHN_HFA.TaxJobExPers2].SCol.ClearValue();
			res.Itm[EFrm_ZHN_HFA.TaxAmountInt].SCol.ClearValue();
			res.Itm[EFrm_ZHN_HFA.TaxAmountMntd].SCol.ClearValue();
			res.Itm[EFrm_ZHN_HFA.TaxAmountMntc].SCol.ClearValue();
			res.Itm[EFrm_ZHN_HFA.TaxAmount4Art].SCol.ClearValue();
			res.Itm[EFrm_ZHN_HFA.TaxPens3aP1].SCol.ClearValue();
			res.Itm[EFrm_ZHN_HFA.TaxPens3aP2].SCol.ClearValue();
			res.Itm[EFrm_ZHN_HFA.TaxInsurance].SCol.ClearValue();
			res.Itm[EFrm_ZHN_HFA.TaxInsuKv].SCol.ClearValue();
			res.Itm[EFrm_ZHN_HFA.TaxEduMgmt].SCol.ClearValue();
			res.Itm[EFrm_ZHN_HFA.TaxAssMgmt].SCol.ClearValue();
			res.Itm[EFrm_ZHN_HFA.TaxHandCap].SCol.ClearValue();
			res.Itm[EFrm_ZHN_HFA.TaxOtherAmnt].SCol.ClearValue();
			res.Itm[EFrm_ZHN_HFA.Tax376].SCol.ClearValue();
			res.Itm[EFrm_ZHN_HFA.Tax290].SCol.ClearValue();
			res.Itm[EFrm_ZHN_HFA.TaxDeductTotal].SCol.ClearValue();
			res.Itm[EFrm_ZHN_HFA.TaxIncomeTotal].SCol.ClearValue();
			res.Itm[EFrm_ZHN_HFA.TaxNetIncome].SCol.ClearValue();
			res.Itm[EFrm_ZHN_HFA.TaxSocBurden].SCol.ClearValue();
			res.Itm[EFrm_ZHN_HFA.TaxSocPublic].SCol.ClearValue();
			res.Itm[EFrm_ZHN_HFA.TaxRsltSocial].SCol.ClearValue();
			res.Itm[EFrm_ZHN_HFA.TaxChildInsd].SCol.ClearValue();
			res.Itm[EFrm_ZHN_HFA.TaxChildOutsd].SCol.ClearValue();
			res.Itm[EFrm_ZHN_HFA.TaxPersonAux].SCol.ClearValue();
			res.Itm[EFrm_ZHN_HFA.TaxTaxable].SCol.ClearValue();
			res.Itm[EFrm_ZHN_HFA.TaxJobExPers1].FCol.ClearValue();
			res.Itm[EFrm_ZHN_HFA.TaxJobExPers2].FCol.ClearValue();
			res.Itm[EFrm_ZHN_HFA.TaxAmountInt].FCol.ClearValue();
			res.Itm[EFrm_ZHN_HFA.TaxAmountMntd].FCol.ClearValue();
			res.Itm[EFrm_ZHN_HFA.TaxAmountMntc].FCol.ClearValue();
			res.Itm[EFrm_ZHN_HFA.TaxAmount4Art].FCol.ClearValue();
			res.Itm[EFrm_ZHN_HFA.TaxPens3aP1].FCol.ClearValue();
			res.Itm[EFrm_ZHN_HFA.TaxPens3aP2].FCol.ClearValue();
			res.Itm[EFrm_ZHN_HFA.TaxInsurance].FCol.ClearValue();
			res.Itm[EFrm_ZHN_HFA.TaxInsuKv].FCol.ClearValue();
			res.Itm[EFrm_ZHN_HFA.TaxEduMgmt].FCol.ClearValue();
			res.Itm[EFrm_ZHN_HFA.TaxAssMgmt].FCol.ClearValue();
			res.Itm[EFrm_ZHN_HFA.TaxHandCap].FCol.ClearValue();
			res.Itm[EFrm_ZHN_HFA.TaxOtherAmnt].FCol.ClearValue();
			res.Itm[EFrm_ZHN_HFA.Tax376].FCol.ClearValue();
			res.Itm[EFrm_ZHN_HFA.Tax290].FCol.ClearValue();
			res.Itm[EFrm_ZHN_HFA.TaxDeductTotal].FCol.ClearValue();
			res.Itm[EFrm_ZHN_HFA.TaxIncomeTotal].FCol.ClearValue();
			res.Itm[EFrm_ZHN_HFA.TaxNetIncome].FCol.ClearValue();
			res.Itm[EFrm_ZHN_HFA.TaxSocBurden].FCol.ClearValue();
			res.Itm[EFrm_ZHN_HFA.TaxSocPublic].FCol.ClearValue();
			res.Itm[EFrm_ZHN_HFA.TaxRsltSocial].FCol.ClearValue();
			res.Itm[EFrm_ZHN_HFA.TaxChildInsd].FCol.ClearValue();
			res.Itm[EFrm_ZHN_HFA.TaxChildOutsd].FCol.ClearValue();
			res.Itm[EFrm_ZHN_HFA.TaxPersonAux].FCol.ClearValue();
			// TaxSocAmnt is cleared only in the federal column, the only one Init links.
			res.Itm[EFrm_ZHN_HFA.TaxSocAmnt].FCol.ClearValue();
			res.Itm[EFrm_ZHN_HFA.TaxTaxable].FCol.ClearValue();

			// The base call runs last, after every yearly cell has been cleared.
			base.ApplyDataForwarded();
		}

		/// <summary>
		/// The form's HasData mirrors the HFA data set's own HasData flag; nothing is computed
		/// here.
		/// </summary>
		public override void EvalData()
		{
			bool flag = TaxData.Frm[IxmeFen.TaxDefines.EDatZHN.HFA].HasData;
			HasData = flag;
		}

		/// <summary>
		/// After the base display handling, a change notice for IsFormInterim is raised so that
		/// bound UI reads that property again.
		/// </summary>
		public override void EnterFrmDisplay()
		{
			base.EnterFrmDisplay();

			RaisePropChanged("IsFormInterim");
		}

		public override void InitFrmDefaults()
		{
			// The private [280] helper cells are not part of the form view. They are recalculated
			// here so the yearly tax cells see current sums, and the order follows their
			// dependencies: sums first, then prorated values, then totals.
			m_val280regS.RecalcValue(false);
			// The private cells are assigned only in Init, so calling this method before Init
			// throws a NullReferenceException on the first RecalcValue.
			m_val280buyS.RecalcValue(false);
			m_val280regF.RecalcValue(false);
			m_val280buyF.RecalcValue(false);
			m_tax280regS.RecalcValue(false);
			m_tax280regF.RecalcValue(false);
			m_tax280totS.RecalcValue(false);
			m_tax280totF.RecalcValue(false);
		}

		#endregion Overrides

		#region Delegates

		/// <summary>
		/// Calculation delegate for the canton double-earner deduction. calcCells follows the order
		/// given to UseCells in Init: [1] marital state, [2] and [3] net incomes P1 and P2, [4]
		/// deduction flag, [5] partial-year flag, [6] tax days. calcParams[0] is the canton
		/// maximum.
		/// </summary>
		public ValInt32 CalcDoubleIncomeS(ValInt32 curValue, object[] calcParams, ITaxCell[] calcCells)
		{
			// Starts at zero, which stays the result for any marital state other than CivilPart,
			// for a combined income of zero or less and for a zero reduction base.
			ValInt32 resultIncome = ValInt32.Zero;

			// apply double income reduction
			EPrsMarital whichPer = calcCells[1].GetEnumVal<EPrsMarital>();
			// The deduction is computed only for the marital state CivilPart; every other state
			// returns zero.
			if (whichPer == EPrsMarital.CivilPart)
			{
				int civilPartnersIncome = calcCells[2].Int32Val; // net income P1
				int singlePersonIncome = calcCells[3].Int32Val; // net income P2
				bool splitIncome = calcCells[4].BooleanVal;
				bool mergeBonus = calcCells[5].BooleanVal;
				int partialTax = calcCells[6].Int32Val;

				// Unboxes the canton maximum passed in Init; it arrives as a boxed int, and an
				// unboxing cast to int fails for any other boxed type.
				int limitMaxDblIn = (int)calcParams[0];

				// The limit is prorated only when the flag in calcCells[5] is set and the day
				// count is a true part year (1 to 359 days), on a 360-day year; e.g. a limit of
				// 5900 over 180 days gives 5900 * 180 / 360 = 2950. A non-positive limit is left
				// as it is.
				if (mergeBonus && ((partialTax > 0 && (partialTax < 360))) && (limitMaxDblIn > 0))
				{
					// Integer division truncates: a limit of 5900 over 100 days gives 590000 / 360
					// = 1638.
					limitMaxDblIn = limitMaxDblIn * partialTax / 360;
				}

				// Example: net incomes 70000 and 30000 give persComb 100000; without the flag the
				// base is the lower income, 30000, with it the whole 100000. Incomes 50000 and
				// -8000 give a base of 0 without the flag, so the result stays zero.
				int persComb = civilPartnersIncome + singlePersonIncome;
				// With calcCells[4] set, the reduction base is the combined income of both
				// persons; otherwise it is the lower of the two net incomes, never below zero.
				int maxIncReduc = (splitIncome) ? persComb : Math.Max(0, Math.Min(civilPartnersIncome, singlePersonIncome));
				// Both guards must hold; e.g. incomes 40000 and 0 give a base of 0 without the
				// flag, so no deduction is computed.
				if ((persComb > 0) && (maxIncReduc > 0))
				{
					// The result is the base capped at the limit; e.g. base 12000 and limit 5900
					// give 5900, while base 4000 gives 4000.
					if (maxIncReduc >= limitMaxDblIn)
					{
						// With a limit of zero or below this branch is taken for any positive base
						// and returns the limit itself; a limit of 0 gives 0.
						resultIncome = (ValInt32)(Math.Min(maxIncReduc, limitMaxDblIn));
					}
					else
					{
						resultIncome = (ValInt32)maxIncReduc;
					}
				}
			}

			return resultIncome;
		}


		/// <summary>
		/// Calculation delegate for the federal double-earner deduction. It uses the same cell
		/// order as CalcDoubleIncomeS. calcParams[0] is the federal minimum and calcParams[1] the
		/// federal maximum.
		/// </summary>
		public ValInt32 CalcDoubleIncomeF(ValInt32 curValue, object[] calcParams, ITaxCell[] calcCells)
		{
			// Starts at zero, which stays the result for other marital states and whenever the
			// guards below fail.
			ValInt32 resultIncome = ValInt32.Zero;

			// From tax year 2021 halves are rounded toward positive infinity, and before that away
			// from zero. This choice affects the income split and the halved base.
			MidpointRounding useRounding = (calcCells[0].TaxYear > 2020) ? MidpointRounding.ToPositiveInfinity : MidpointRounding.AwayFromZero; // 2021 ZH changing rounding

			// apply double income reduction
			EPrsMarital whichPer = calcCells[1].GetEnumVal<EPrsMarital>();
			if (whichPer == EPrsMarital.CivilPart)
			{
				int civilPartnersIncome = calcCells[2].Int32Val; // net income P1
				int singlePersonIncome = calcCells[3].Int32Val; // net income P2
				bool splitIncome = calcCells[4].BooleanVal;
				bool mergeBonus = calcCells[5].BooleanVal;
				int partialTax = calcCells[6].Int32Val;

				// Unboxes the federal bounds passed in Init: limitMaxDblIn receives calcParams[0],
				// the minimum, and limitMaxDblSe calcParams[1], the maximum. Both arrive as boxed
				// ints, which is what these casts require.
				int limitMaxDblIn = (int)calcParams[0];
				int limitMaxDblSe = (int)calcParams[1];

				// Both federal bounds are prorated on a 360-day year when the day count is a true
				// part year; e.g. with 90 days a bound of 13600 becomes 3400. A non-positive bound
				// is not scaled.
				if (mergeBonus && ((partialTax > 0) && (partialTax < 360)))
				{
					// Each bound is checked separately, so one of zero or less stays as it is
					// while the other is still scaled; e.g. 90 days turn a minimum of 8100 into
					// 2025.
					if (limitMaxDblIn > 0)
					{
						limitMaxDblIn = limitMaxDblIn * partialTax / 360;
					}
					if (limitMaxDblSe > 0)
					{
						limitMaxDblSe = limitMaxDblSe * partialTax / 360;
					}
				}

				// With calcCells[4] set, the combined income is split into two halves, and the
				// remainder goes to P2; e.g. 100001 gives P1 50001 and P2 50000 under both
				// roundings.
				if (splitIncome)
				{
					// Example with the flag: 70000 and 30000 become 50000 and 50000, so the lower
					// income used below is 50000 instead of 30000.
					int perComb = civilPartnersIncome + singlePersonIncome;
					civilPartnersIncome = (int)Math.Round((perComb * 0.5m), useRounding);
					singlePersonIncome = perComb - civilPartnersIncome;
				}
				// After the optional split, the base is the lower of the two incomes, never below
				// zero.
				int persComb = civilPartnersIncome + singlePersonIncome;
				int maxIncReduc = Math.Max(0, Math.Min(civilPartnersIncome, singlePersonIncome));
				// A combined income of zero or less, or a lower income of zero, keeps the result
				// at zero.
				if ((persComb > 0) && (maxIncReduc > 0))
				{
					// When the lower income reaches the minimum, half of it applies, clamped
					// between the minimum and the maximum. E.g. a minimum of 8100, a maximum of
					// 13600 and a lower income of 60000 give half = 30000, so the result is 13600;
					// a lower income of 10000 gives half = 5000, so the result is 8100. Below the
					// minimum, the lower income itself is the deduction.
					if (maxIncReduc >= limitMaxDblIn)
					{
						// Example between the bounds: a lower income of 20001 gives 10000.5,
						// rounded to 10001 under both modes, which lies between 8100 and 13600 and
						// is returned as is.
						decimal maxIncRed2 = Math.Round((maxIncReduc * 0.5m), useRounding);
						// The decimal result is cast to int. If the minimum were above the
						// maximum, Math.Max would return at least the minimum and Math.Min would
						// then return the maximum.
						resultIncome = (ValInt32)((int)Math.Min(limitMaxDblSe, Math.Max(limitMaxDblIn, maxIncRed2)));
					}
					else
					{
						// Example below the minimum: a lower income of 6000 with a minimum of 8100
						// returns the full 6000.
						resultIncome = (ValInt32)maxIncReduc;
					}
				}
			}

			return resultIncome;
		}

		#endregion Delegates

		#region XML

		/// <summary>
		/// Fills the deduction and revenueCalculation parts of the canton XML from the linked
		/// cells. Problems are appended to errResult rather than thrown, and each canton extension
		/// is attached only when a detail was filled.
		/// </summary>
		public void GetXml0119(ref List<string> errResult, ref mainFormType mainForm)
		{
			// hasSubData records whether anything was written into the current extension object;
			// it is reset before the revenue part, so each extension is judged on its own.
			bool hasSubData = false;
			TaxData data = TaxData;

			// Views and tables are looked up afresh from TaxData by the same keys Init uses rather
			// than through Init's locals.
			FrmView frmHfe = data.Frm[EDatZHN.HFE].Default;
			FrmView frmHfa = data.Frm[EDatZHN.HFA].Default;
			FrmView frmFenlevel = data.Frm[EDatZHN.FENLEVEL].Default;

			TblView tblPgy = data.Tbl[EDatZHN.PGY].Default;
			TblView tblArl = data.Tbl[ETblZHN.ARL].Default;
			TblView tblAvsP1 = data.Tbl[ETblZHN.AVS].View[0];
			TblView tblAvsP2 = data.Tbl[ETblZHN.AVS].View[1];
			TblView tblApp = data.Tbl[ETblZHN.APP].Default;
			TblView tblFenlevel = data.Tbl[ETblZHN.FENLEVEL].Default;
			TblView tblAvw = data.Tbl[ETblZHN.AVW].Default;
			TblView tblAgz = data.Tbl[ETblZHN.AGZ].Default;

			// HFE employment and self-employment items per person are read only for their HasData
			// flag, to choose the AHV detail type.
			FrmItm hfeEmplP1 = frmHfe.Itm[EFrm_ZHN_HFE.EmplIncomeP1];
			FrmItm hfeEmplP2 = frmHfe.Itm[EFrm_ZHN_HFE.EmplIncomeP2];
			FrmItm hfeSelfP1 = frmHfe.Itm[EFrm_ZHN_HFE.SelfIncomeP1];
			FrmItm hfeSelfP2 = frmHfe.Itm[EFrm_ZHN_HFE.SelfIncomeP2];

			FrmItm itmJobExP1 = frmHfa.Itm[EFrm_ZHN_HFA.DeductJobExPers1];
			FrmItm itmJobExP2 = frmHfa.Itm[EFrm_ZHN_HFA.DeductJobExPers2];
			FrmItm itmInterest = frmHfa.Itm[EFrm_ZHN_HFA.DeductAmountInt];
			FrmItm itmMntd = frmHfa.Itm[EFrm_ZHN_HFA.DeductAmountMntd];
			FrmItm itmMntc = frmHfa.Itm[EFrm_ZHN_HFA.DeductAmountMntc];
			FrmItm itmPension = frmHfa.Itm[EFrm_ZHN_HFA.DeductAmount4Art];
			FrmItm itmPens3aP1 = frmHfa.Itm[EFrm_ZHN_HFA.DeductPens3aP1];
			FrmItm itmPens3aP2 = frmHfa.Itm[EFrm_ZHN_HFA.DeductPens3aP2];
			FrmItm itmInsurance = frmHfa.Itm[EFrm_ZHN_HFA.DeductInsurance];
			FrmItm itmInsuKv = frmHfa.Itm[EFrm_ZHN_HFA.DeductInsuKv];
			FrmItm itmAvsRegP1S = frmHfa.Itm[EFrm_ZHN_HFA.InsuAvsRegP1S];
			FrmItm itmAvsRegP2S = frmHfa.Itm[EFrm_ZHN_HFA.InsuAvsRegP2S];
			FrmItm itmBuyRegP1S = frmHfa.Itm[EFrm_ZHN_HFA.InsuBuyRegP1S];
			FrmItm itmBuyRegP2S = frmHfa.Itm[EFrm_ZHN_HFA.InsuBuyRegP2S];
			FrmItm itmAvsRegP1F = frmHfa.Itm[EFrm_ZHN_HFA.InsuAvsRegP1F];
			FrmItm itmAvsRegP2F = frmHfa.Itm[EFrm_ZHN_HFA.InsuAvsRegP2F];
			FrmItm itmBuyRegP1F = frmHfa.Itm[EFrm_ZHN_HFA.InsuBuyRegP1F];
			FrmItm itmBuyRegP2F = frmHfa.Itm[EFrm_ZHN_HFA.InsuBuyRegP2F];
			FrmItm itmBuyBuyP1F = frmHfa.Itm[EFrm_ZHN_HFA.InsuBuyBuyP1F];
			FrmItm itmBuyBuyP2F = frmHfa.Itm[EFrm_ZHN_HFA.InsuBuyBuyP2F];
			FrmItm itmEduMgmt = frmHfa.Itm[EFrm_ZHN_HFA.DeductEduMgmt];
			FrmItm itmAssMgmt = frmHfa.Itm[EFrm_ZHN_HFA.DeductAssMgmt];
			FrmItm itmHandCap = frmHfa.Itm[EFrm_ZHN_HFA.DeductHandCap];
			FrmItm itmOtherAmnt = frmHfa.Itm[EFrm_ZHN_HFA.DeductOtherAmnt];
			FrmItm itmOthParty = frmHfa.Itm[EFrm_ZHN_HFA.OtherP1Party];
			FrmItm itmOthRealizedP1 = frmHfa.Itm[EFrm_ZHN_HFA.OtherP1Realized];
			FrmItm itmOthRealizedP2 = frmHfa.Itm[EFrm_ZHN_HFA.OtherP2Realized];
			FrmItm itmOthPatents = frmHfa.Itm[EFrm_ZHN_HFA.OtherPatents];
			FrmItm itmOthStafP1 = frmHfa.Itm[EFrm_ZHN_HFA.OtherP1StafAmt];
			FrmItm itmOthStafP2 = frmHfa.Itm[EFrm_ZHN_HFA.OtherP2StafAmt];
			FrmItm itmOthRealHidP1 = frmHfa.Itm[EFrm_ZHN_HFA.OtherP1RealHid];
			FrmItm itmOthRealHidP2 = frmHfa.Itm[EFrm_ZHN_HFA.OtherP2RealHid];
			FrmItm itmOthLottery = frmHfa.Itm[EFrm_ZHN_HFA.OtherLotteryInput];
			FrmItm itmOthOther = frmHfa.Itm[EFrm_ZHN_HFA.OtherOtherAmount];
			FrmItm itmOthFireP1 = frmHfa.Itm[EFrm_ZHN_HFA.OtherP1FireSoldEx];
			FrmItm itmOthFireP2 = frmHfa.Itm[EFrm_ZHN_HFA.OtherP2FireSoldEx];
			FrmItm itmOthNbuP1 = frmHfa.Itm[EFrm_ZHN_HFA.OtherP1NbuInsure];
			FrmItm itmOthNbuP2 = frmHfa.Itm[EFrm_ZHN_HFA.OtherP2NbuInsure];
			FrmItm itmDeduct376 = frmHfa.Itm[EFrm_ZHN_HFA.Deduct376];
			FrmItm itmDeduct290 = frmHfa.Itm[EFrm_ZHN_HFA.Deduct290];
			FrmItm itmTaxableIncome = frmHfa.Itm[EFrm_ZHN_HFA.RsltTaxableIncome];
			FrmItm itmSocAllow = frmHfa.Itm[EFrm_ZHN_HFA.RsltSocAllow];
			FrmItm itmTaxableRes = frmHfa.Itm[EFrm_ZHN_HFA.RsltTaxableRes];
			FrmItm itmTaxableStat = frmHfa.Itm[EFrm_ZHN_HFA.RsltTaxableStat];
			FrmItm itmSocBurden = frmHfa.Itm[EFrm_ZHN_HFA.DeductSocBurden];
			FrmItm itmSocPublic = frmHfa.Itm[EFrm_ZHN_HFA.DeductSocPublic];
			FrmItm itmRsltSocial = frmHfa.Itm[EFrm_ZHN_HFA.RsltSocial];
			FrmItm itmChildInsd = frmHfa.Itm[EFrm_ZHN_HFA.SocialChildInsd];
			FrmItm itmChildOutsd = frmHfa.Itm[EFrm_ZHN_HFA.SocialChildOutsd];
			FrmItm itmPersonAux = frmHfa.Itm[EFrm_ZHN_HFA.SocialPersonAux];
			FrmItm itmSocAmnt = frmHfa.Itm[EFrm_ZHN_HFA.DeductSocAmnt];
			FrmItm itmIncomeOverall = frmHfa.Itm[EFrm_ZHN_HFA.SocialIncomeOverall];
			FrmItm itmIncomeOthCt = frmHfa.Itm[EFrm_ZHN_HFA.SocialIncomeOthCt];
			FrmItm itmIncomeAbroad = frmHfa.Itm[EFrm_ZHN_HFA.SocialIncomeAbroad];
			FrmItm itmResult396 = frmHfa.Itm[EFrm_ZHN_HFA.Result396000];

			// The deduction object is created here and assigned straight into mainForm, so every
			// later field is written onto the exported form.
			deductionType deduction = mainForm.deduction = new deductionType();
			deductionExtensionType extDeduction = new deductionExtensionType();
			// stepIdent holds the text prefix that the person and address helpers receive for
			// their error messages; it is rebuilt for each PGY row.
			string stepIdent = null;
			hasSubData = false;

			#region professional expenses
			// Each top-level amount is built by taxAmountType.Create from its form item; the
			// alimony block below depends on whether that call returned null for [254].
			deduction.jobExpensesPartner1 = taxAmountType.Create(itmJobExP1, false);
			deduction.jobExpensesPartner2 = taxAmountType.Create(itmJobExP2, false);
			#endregion professional expenses
			deduction.amountLiabilitiesInterest = taxAmountType.Create(itmInterest, false);

			// root level
			deduction.paymentAlimony = taxAmountType.Create(itmMntd, false);

			#region alimony details
			// Alimony details are gathered only when the [254] amount is exported. Each active
			// ex-partner line with a positive amount adds its detail lines, or adds one total line
			// when it has no active details.
			if (deduction.paymentAlimony != null)
			{
				List<paymentAlimonyDetailType> alimDetails = new List<paymentAlimonyDetailType>();
				List<personIdentificationType> alimPersons = new List<personIdentificationType>();
				List<addressType> alimAddresses = new List<addressType>();
				TLine_CHN_PGY pgyLine = null;
				// Every PGY row is visited; only active ex-partner rows with a positive alimony
				// amount contribute details, a person and an address.
				for (int row = 0; row < tblPgy.Calc.RowCount; row++)
				{
					pgyLine = (TLine_CHN_PGY)tblPgy.Calc.TblLines[row];
					stepIdent = "- [Personen] Zeile " + pgyLine.LineNumber + ": Alimente an,";
					if (pgyLine.IsActive && pgyLine.IsTypeExPartner)
					{
						// The null-conditional read turns a missing amount cell into 0, which the
						// next check treats like no alimony.
						int alimAmount = pgyLine.GetColCell(ECol_CHN_PGY.AlimonyAmount, false)?.Int32Val ?? 0;
						if (alimAmount > 0)
						{
							// The alimony table view is chosen by the person row index, so that
							// view index must follow the PGY row order.
							ITblLine[] alimLines = TaxData.Tbl[ETblZHN.ALM].View[row].Calc.TblLines.ToArray();
							int detailCount = 0;
							// Only active lines are passed to CreateAlimony, and a null result is
							// dropped without being counted.
							for (int i = 0; i < alimLines.Length; i++)
							{
								if (alimLines[i].IsActive)
								{
									paymentAlimonyDetailType alimDetail = paymentAlimonyDetailType.CreateAlimony(alimLines[i]);
									if (alimDetail != null)
									{
										alimDetails.Add(alimDetail);
										detailCount++;
									}
								}
							}
							// When no active detail line yields an entry, the table amount is
							// exported as one total line.
							if (detailCount == 0)
							{
								paymentAlimonyDetailType alimTotal = new paymentAlimonyDetailType();
								alimTotal.amount = alimAmount.ToString();
								alimDetails.Add(alimTotal);
								detailCount++;
							}
							if (detailCount > 0)
							{
								// Last name and first name fill the first two slots; the remaining
								// two are passed as null.
								ITaxCell[] nameCells = new ITaxCell[] { pgyLine.CellLastname, pgyLine.CellFirstname, null, null };
								// Problems in creating the person go into errResult with stepIdent
								// as context; a null person is simply not listed.
								personIdentificationType alimPerson = personIdentificationType.CreatePgyPrs(ref errResult, stepIdent, nameCells, true);
								if (alimPerson != null)
								{
									alimPersons.Add(alimPerson);
								}
								// The address is read from a single-line address string on the PGY
								// line. If the formatter gives nothing, no address is added for
								// that person.
								AdrFormatter adrFormatter = new AdrFormatter(ETxAdrFormat.SingleLine);
								adrFormatter.SetAdrString(pgyLine.GetColCell(ECol_CHN_PGY.Address, false)?.StringVal);
								addressType alimAddress = addressType.CreateMail(ref errResult, stepIdent, adrFormatter);
								if (alimAddress != null)
								{
									alimAddresses.Add(alimAddress);
								}
							}
						}
					}
				}
				// Person and address arrays are set only together with the detail array and only
				// if non-empty, so they can be null even when details exist, which the checks
				// below report.
				if (alimDetails.IsUsed())
				{
					hasSubData = true;
					extDeduction.paymentAlimonyDetail = alimDetails.ToArray();
					extDeduction.identificationPersonAlimony = alimPersons.IsUsed() ? alimPersons.ToArray() : null;
					extDeduction.identificationAddressAlimony = alimAddresses.IsUsed() ? alimAddresses.ToArray() : null;
				}
				// Missing details, person or address each add their own error, and they do not
				// stop the export.
				if (extDeduction.paymentAlimonyDetail == null)
				{
					// Example: a [254] amount with no ex-partner row above zero leaves all three
					// extension fields null and adds all three messages.
					errResult.Add("[254]  Unterhalt an den geschiedenen/getrennten Ehegatten/Partner: Details fehlen");
				}
				if (extDeduction.identificationPersonAlimony == null)
				{
					errResult.Add("[254]  Unterhalt an den geschiedenen/getrennten Ehegatten/Partner: Angaben Person fehlt");
				}
				if (extDeduction.identificationAddressAlimony == null)
				{
					errResult.Add("[254]  Unterhalt an den geschiedenen/getrennten Ehegatten/Partner: Adresse fehlt");
				}
			}
			#endregion alimony details

			deduction.paymentAlimonyChild = taxAmountType.Create(itmMntc, false);
			// The pension total is the ARL table's Amount total as an XML integer string, exported
			// next to the [256] deduction.
			deduction.paymentPensionTotal = tblArl.Tot[ECol_ZHN_ARL.Amount].GetXmlIntString(false);
			deduction.paymentPensionDeduction = taxAmountType.Create(itmPension, false);
			// Effective pillar 3a amounts come from the AVS table totals per person, next to the
			// deductible [260] and [261] amounts.
			deduction.provision3aPartner1Effective = tblAvsP1.Tot[ECol_ZHN_AVS.Amount].GetXmlIntString(false);
			deduction.provision3aPartner1Deduction = taxAmountType.Create(itmPens3aP1, false);
			deduction.provision3aPartner2Effective = tblAvsP2.Tot[ECol_ZHN_AVS.Amount].GetXmlIntString(false);
			deduction.provision3aPartner2Deduction = taxAmountType.Create(itmPens3aP2, false);
			deduction.insuranceAndInterest = taxAmountType.Create(itmInsurance, false);
			// [280] is exported as furtherDeductionProvision; its sub-items follow below as detail
			// entries and extension fields.
			deduction.furtherDeductionProvision = taxAmountType.Create(itmInsuKv, false);
			deduction.furtherDeductionJobOrientedFurtherEducationCost = taxAmountType.Create(itmEduMgmt, false);
			deduction.furtherDeductionFinancialManagement = taxAmountType.Create(itmAssMgmt, false);
			deduction.furtherDeductionHandicap = taxAmountType.Create(itmHandCap, false);
			deduction.furtherDeductionFreeTextAmount = taxAmountType.Create(itmOtherAmnt, false);
			deduction.furtherDeductionNonparentalSuperVision = taxAmountType.Create(itmDeduct376, false);
			deduction.employmentBothPartner = taxAmountType.Create(itmDeduct290, false);
			// The deduction total is [299]; the revenue part later exports the same figure through
			// RsltTaxableRes.
			deduction.totalAmountDeduction = taxAmountType.Create(itmSocAllow, false);

			#region provision details
			// A sub-item counts as used if either of its columns is used; furDtl is reused for
			// every entry added to furPrv.
			List<furtherDeductionProvisionDetailType> furPrv = new List<furtherDeductionProvisionDetailType>();
			furtherDeductionProvisionDetailType furDtl = null;
			// Each used provision sub-item sets hasSubData. It also adds a typed detail entry,
			// except for the P1S and P2S AHV items, which only fill their own extension fields.
			if (itmAvsRegP1S.SCol.IsUsed || itmAvsRegP1S.FCol.IsUsed)
			{
				hasSubData = true;
				extDeduction.furtherDeductionProvisionP1AHVIVSelfemployed = taxAmountType.Create(itmAvsRegP1S, false);
			}
			if (itmAvsRegP2S.SCol.IsUsed || itmAvsRegP2S.FCol.IsUsed)
			{
				hasSubData = true;
				extDeduction.furtherDeductionProvisionP2AHVIVSelfemployed = taxAmountType.Create(itmAvsRegP2S, false);
			}
			// Canton buy-ins (BuyReg P1S and P2S) get detail type 2 and their own self-employed
			// extension fields.
			if (itmBuyRegP1S.SCol.IsUsed || itmBuyRegP1S.FCol.IsUsed)
			{
				furDtl = furtherDeductionProvisionDetailType.Create(itmBuyRegP1S, 2, furtherDeductionProvisionDetailTypePerson.PersonId1);
				furPrv.Add(furDtl);
				hasSubData = true;
				extDeduction.furtherDeductionProvisionP1buyin2columnSelfemployed = taxAmountType.Create(itmBuyRegP1S, false);
			}
			if (itmBuyRegP2S.SCol.IsUsed || itmBuyRegP2S.FCol.IsUsed)
			{
				furDtl = furtherDeductionProvisionDetailType.Create(itmBuyRegP2S, 2, furtherDeductionProvisionDetailTypePerson.PersonId2);
				furPrv.Add(furDtl);
				hasSubData = true;
				extDeduction.furtherDeductionProvisionP2buyin2columnSelfemployed = taxAmountType.Create(itmBuyRegP2S, false);
			}
			if (itmAvsRegP1F.SCol.IsUsed || itmAvsRegP1F.FCol.IsUsed)
			{
				// AHV for a person with employment or self-employment income is reported as
				// employed (type 3), and otherwise as unemployed (type 4).
				if (hfeEmplP1.HasData || hfeSelfP1.HasData)
				{
					furDtl = furtherDeductionProvisionDetailType.Create(itmAvsRegP1F, 3, furtherDeductionProvisionDetailTypePerson.PersonId1);
					extDeduction.furtherDeductionProvisionP1AHVIVEmployed = taxAmountType.Create(itmAvsRegP1F, false);
				}
				else
				{
					furDtl = furtherDeductionProvisionDetailType.Create(itmAvsRegP1F, 4, furtherDeductionProvisionDetailTypePerson.PersonId1);
					extDeduction.furtherDeductionProvisionP1AHVIVUnemployed = taxAmountType.Create(itmAvsRegP1F, false);
				}
				// hasSubData is set and the detail added after the branch, whichever type was
				// chosen.
				hasSubData = true;
				furPrv.Add(furDtl);
			}
			if (itmAvsRegP2F.SCol.IsUsed || itmAvsRegP2F.FCol.IsUsed)
			{
				if (hfeEmplP2.HasData || hfeSelfP2.HasData)
				{
					furDtl = furtherDeductionProvisionDetailType.Create(itmAvsRegP2F, 3, furtherDeductionProvisionDetailTypePerson.PersonId2);
					extDeduction.furtherDeductionProvisionP2AHVIVEmployed = taxAmountType.Create(itmAvsRegP2F, false);
				}
				else
				{
					furDtl = furtherDeductionProvisionDetailType.Create(itmAvsRegP2F, 4, furtherDeductionProvisionDetailTypePerson.PersonId2);
					extDeduction.furtherDeductionProvisionP2AHVIVUnemployed = taxAmountType.Create(itmAvsRegP2F, false);
				}
				hasSubData = true;
				furPrv.Add(furDtl);
			}
			if (itmBuyRegP1F.SCol.IsUsed || itmBuyRegP1F.FCol.IsUsed)
			{
				// Regular BVG contributions are type 1, and all buy-ins are type 2.
				furDtl = furtherDeductionProvisionDetailType.Create(itmBuyRegP1F, 1, furtherDeductionProvisionDetailTypePerson.PersonId1);
				furPrv.Add(furDtl);
				hasSubData = true;
				extDeduction.furtherDeductionProvisionP1regular2column = taxAmountType.Create(itmBuyRegP1F, false);
			}
			if (itmBuyRegP2F.SCol.IsUsed || itmBuyRegP2F.FCol.IsUsed)
			{
				furDtl = furtherDeductionProvisionDetailType.Create(itmBuyRegP2F, 1, furtherDeductionProvisionDetailTypePerson.PersonId2);
				furPrv.Add(furDtl);
				hasSubData = true;
				extDeduction.furtherDeductionProvisionP2regular2column = taxAmountType.Create(itmBuyRegP2F, false);
			}
			if (itmBuyBuyP1F.SCol.IsUsed || itmBuyBuyP1F.FCol.IsUsed)
			{
				furDtl = furtherDeductionProvisionDetailType.Create(itmBuyBuyP1F, 2, furtherDeductionProvisionDetailTypePerson.PersonId1);
				furPrv.Add(furDtl);
				hasSubData = true;
				extDeduction.furtherDeductionProvisionP1buyin2column = taxAmountType.Create(itmBuyBuyP1F, false);
			}
			if (itmBuyBuyP2F.SCol.IsUsed || itmBuyBuyP2F.FCol.IsUsed)
			{
				furDtl = furtherDeductionProvisionDetailType.Create(itmBuyBuyP2F, 2, furtherDeductionProvisionDetailTypePerson.PersonId2);
				furPrv.Add(furDtl);
				hasSubData = true;
				extDeduction.furtherDeductionProvisionP2buyin2column = taxAmountType.Create(itmBuyBuyP2F, false);
			}
			// The detail array is set only when at least one entry was added; otherwise
			// furtherDeductionProvisionDetail stays unset.
			if (furPrv.Count > 0)
			{
				hasSubData = true;
				extDeduction.furtherDeductionProvisionDetail = furPrv.ToArray();
			}
			#endregion provision details

			#region political parties
			// The party table lines are exported only when neither column was entered by hand. A
			// manual value is exported as one detail line holding that amount.
			if (tblApp.Calc.HasData && !itmOthParty.SCol.IsManualEntry && !itmOthParty.FCol.IsManualEntry)
			{
				// Active party lines go through the detail factory; a null result is skipped.
				NotifyUICollection<ITblLine> parties = tblApp.Calc.TblLines;
				List<furtherDeductionPoliticalPartyDetailType> detailTemp = new List<furtherDeductionPoliticalPartyDetailType>();
				for (int i = 0; i < parties.Count; i++)
				{
					if (parties[i].IsActive)
					{
						furtherDeductionPoliticalPartyDetailType temp = furtherDeductionPoliticalPartyDetailType.Create(parties[i]);
						if (temp != null)
						{
							detailTemp.Add(temp);
						}
					}
				}
				// If no line yields a detail, nothing about parties is exported, although the
				// table has data; the manual branch is not tried because it is an else-if.
				if (detailTemp.IsUsed())
				{
					hasSubData = true;
					extDeduction.furtherDeductionPoliticalPartyDetail = detailTemp.ToArray();
					extDeduction.furtherDeductionPoliticalPartyEffectiveAmount = tblApp.Tot[ECol_ZHN_APP.Amount].GetXmlIntString(false);
					extDeduction.furtherDeductionPoliticalPartyDeductibleAmount = taxAmountType.Create(itmOthParty, false);
				}
			}
			else if (itmOthParty.SCol.IsUsed || itmOthParty.FCol.IsUsed)
			{
				// The manual branch reports the canton value as effective amount and both columns
				// as the amount of the single detail.
				furtherDeductionPoliticalPartyDetailType extP0c = new furtherDeductionPoliticalPartyDetailType();
				extP0c.amount = taxAmountType.Create(itmOthParty.SCol, itmOthParty.FCol, false);
				hasSubData = true;
				extDeduction.furtherDeductionPoliticalPartyDetail = new furtherDeductionPoliticalPartyDetailType[] { extP0c };
				extDeduction.furtherDeductionPoliticalPartyEffectiveAmount = itmOthParty.SCol.GetXmlIntString(false);
				extDeduction.furtherDeductionPoliticalPartyDeductibleAmount = taxAmountType.Create(itmOthParty, false);
			}
			#endregion political parties

			// Freie Abzuege
			int sumFurDdcFreeT = 0;
			int sumFurDdcFreeF = 0;
			int otherF549raF = 0;
			int otherF549raS = 0;

			List<furtherDeductionFreeTextDetailType> furDetFree = new List<furtherDeductionFreeTextDetailType>();
			furtherDeductionFreeTextDetailType fndfFree = null;

			// Each free-text sub-item passes its own code to the detail factory; realised hidden
			// assets count when either column is used.
			if (itmOthRealizedP1.SCol.IsUsed || itmOthRealizedP1.FCol.IsUsed)
			{
				fndfFree = furtherDeductionFreeTextDetailType.Create(itmOthRealizedP1, 7);
				furDetFree.Add(fndfFree);
				hasSubData = true;
				extDeduction.furtherDeductionFreeTextP1RealizedHiddenAssets = taxAmountType.Create(itmOthRealizedP1, false);
				// A null column reads as 0 through the null-conditional access, so a missing cell
				// adds nothing to the subtotal.
				sumFurDdcFreeT += itmOthRealizedP1.SCol?.Int32Val ?? 0;
				sumFurDdcFreeF += itmOthRealizedP1.FCol?.Int32Val ?? 0;
			}
			if (itmOthRealizedP2.SCol.IsUsed || itmOthRealizedP2.FCol.IsUsed)
			{
				fndfFree = furtherDeductionFreeTextDetailType.Create(itmOthRealizedP2, 8);
				furDetFree.Add(fndfFree);
				hasSubData = true;
				extDeduction.furtherDeductionFreeTextP2RealizedHiddenAssets = taxAmountType.Create(itmOthRealizedP2, false);
				sumFurDdcFreeT += itmOthRealizedP2.SCol?.Int32Val ?? 0;
				sumFurDdcFreeF += itmOthRealizedP2.FCol?.Int32Val ?? 0;
			}
			// Patent amounts go into the detail list and into the furtherDeductionFreeTextOther
			// sum, not into the free-text subtotal.
			if (itmOthPatents.SCol.IsUsed || itmOthPatents.FCol.IsUsed)
			{
				// No hasSubData here: the detail added to furDetFree, and a positive patent sum,
				// set it further down.
				fndfFree = furtherDeductionFreeTextDetailType.Create(itmOthPatents, 1);
				furDetFree.Add(fndfFree);
				otherF549raS += itmOthPatents.SCol?.Int32Val ?? 0;
				otherF549raF += itmOthPatents.FCol?.Int32Val ?? 0;
			}
			// The STAF and some other items are exported only when the canton column is used, and
			// the federal value is added to the subtotal alongside.
			if (itmOthStafP1.SCol.IsUsed)
			{
				fndfFree = furtherDeductionFreeTextDetailType.Create(itmOthStafP1, 12);
				furDetFree.Add(fndfFree);
				hasSubData = true;
				extDeduction.furtherDeductionFreeTextP1PatentResearchDevelopment = taxAmountType.Create(itmOthStafP1, false);
				sumFurDdcFreeT += itmOthStafP1.SCol?.Int32Val ?? 0;
				sumFurDdcFreeF += itmOthStafP1.FCol?.Int32Val ?? 0;
			}
			if (itmOthStafP2.SCol.IsUsed)
			{
				fndfFree = furtherDeductionFreeTextDetailType.Create(itmOthStafP2, 13);
				furDetFree.Add(fndfFree);
				hasSubData = true;
				extDeduction.furtherDeductionFreeTextP2PatentResearchDevelopment = taxAmountType.Create(itmOthStafP2, false);
				sumFurDdcFreeT += itmOthStafP2.SCol?.Int32Val ?? 0;
				sumFurDdcFreeF += itmOthStafP2.FCol?.Int32Val ?? 0;
			}
			// Lottery stakes have no source link in Init but are exported like the linked items
			// when either column is used.
			if (itmOthLottery.SCol.IsUsed || itmOthLottery.FCol.IsUsed)
			{
				fndfFree = furtherDeductionFreeTextDetailType.Create(itmOthLottery, 9);
				furDetFree.Add(fndfFree);
				hasSubData = true;
				extDeduction.furtherDeductionFreeTextTotalLotteryWinningsCosts = taxAmountType.Create(itmOthLottery, false);
				sumFurDdcFreeT += itmOthLottery.SCol?.Int32Val ?? 0;
				sumFurDdcFreeF += itmOthLottery.FCol?.Int32Val ?? 0;
			}
			if (itmOthOther.SCol.IsUsed || itmOthOther.FCol.IsUsed)
			{
				// The FENLEVEL table lines are listed only when no manual entry overrides them.
				// Otherwise one detail line carries the cell amount.
				if (frmFenlevel.HasData && !itmOthOther.SCol.IsManualEntry && !itmOthOther.FCol.IsManualEntry)
				{
					NotifyUICollection<ITblLine> otherDeduction = tblFenlevel.Calc.TblLines;
					for (int i = 0; i < otherDeduction.Count; i++)
					{
						if (otherDeduction[i].IsActive)
						{
							// This overload builds a detail from a table line rather than from a
							// form item; a null result is dropped.
							fndfFree = furtherDeductionFreeTextDetailType.Create(otherDeduction[i]);
							if (fndfFree != null)
							{
								furDetFree.Add(fndfFree);
							}
						}
					}
				}
				else
				{
					// Uses the same code 1 as the patent detail.
					fndfFree = furtherDeductionFreeTextDetailType.Create(itmOthOther, 1);
					furDetFree.Add(fndfFree);
				}

				// The other-amount values enter the subtotal in both branches, even if no table
				// line produced a detail.
				sumFurDdcFreeT += itmOthOther.SCol?.Int32Val ?? 0;
				sumFurDdcFreeF += itmOthOther.FCol?.Int32Val ?? 0;
			}
			// Property-earnings and fire-service items check only the canton column and export
			// only its value as a string, yet their federal values still enter the F subtotal.
			if (itmOthRealHidP1.SCol.IsUsed)
			{
				fndfFree = furtherDeductionFreeTextDetailType.Create(itmOthRealHidP1, 5);
				furDetFree.Add(fndfFree);
				hasSubData = true;
				extDeduction.furtherDeductionFreeTextP1PropertyEarning = itmOthRealHidP1.SCol.GetXmlIntString(false);
				sumFurDdcFreeT += itmOthRealHidP1.SCol?.Int32Val ?? 0;
				sumFurDdcFreeF += itmOthRealHidP1.FCol?.Int32Val ?? 0;
			}
			if (itmOthRealHidP2.SCol.IsUsed)
			{
				fndfFree = furtherDeductionFreeTextDetailType.Create(itmOthRealHidP2, 6);
				furDetFree.Add(fndfFree);
				hasSubData = true;
				extDeduction.furtherDeductionFreeTextP2PropertyEarning = itmOthRealHidP2.SCol.GetXmlIntString(false);
				sumFurDdcFreeT += itmOthRealHidP2.SCol?.Int32Val ?? 0;
				sumFurDdcFreeF += itmOthRealHidP2.FCol?.Int32Val ?? 0;
			}
			if (itmOthFireP1.SCol.IsUsed)
			{
				fndfFree = furtherDeductionFreeTextDetailType.Create(itmOthFireP1, 10);
				furDetFree.Add(fndfFree);
				hasSubData = true;
				extDeduction.furtherDeductionFreeTextP1FireDepartmentPay = itmOthFireP1.SCol.GetXmlIntString(false);
				sumFurDdcFreeT += itmOthFireP1.SCol?.Int32Val ?? 0;
				sumFurDdcFreeF += itmOthFireP1.FCol?.Int32Val ?? 0;
			}
			if (itmOthFireP2.SCol.IsUsed)
			{
				fndfFree = furtherDeductionFreeTextDetailType.Create(itmOthFireP2, 11);
				furDetFree.Add(fndfFree);
				hasSubData = true;
				extDeduction.furtherDeductionFreeTextP2FireDepartmentPay = itmOthFireP2.SCol.GetXmlIntString(false);
				sumFurDdcFreeT += itmOthFireP2.SCol?.Int32Val ?? 0;
				sumFurDdcFreeF += itmOthFireP2.FCol?.Int32Val ?? 0;
			}
			// NBU items check either column and export both columns through taxAmountType.
			if (itmOthNbuP1.SCol.IsUsed || itmOthNbuP1.FCol.IsUsed)
			{
				fndfFree = furtherDeductionFreeTextDetailType.Create(itmOthNbuP1, 3);
				furDetFree.Add(fndfFree);
				hasSubData = true;
				extDeduction.furtherDeductionFreeTextP1NBU = taxAmountType.Create(itmOthNbuP1, false);
				sumFurDdcFreeT += itmOthNbuP1.SCol?.Int32Val ?? 0;
				sumFurDdcFreeF += itmOthNbuP1.FCol?.Int32Val ?? 0;
			}
			if (itmOthNbuP2.SCol.IsUsed || itmOthNbuP2.FCol.IsUsed)
			{
				fndfFree = furtherDeductionFreeTextDetailType.Create(itmOthNbuP2, 4);
				furDetFree.Add(fndfFree);
				hasSubData = true;
				extDeduction.furtherDeductionFreeTextP2NBU = taxAmountType.Create(itmOthNbuP2, false);
				sumFurDdcFreeT += itmOthNbuP2.SCol?.Int32Val ?? 0;
				sumFurDdcFreeF += itmOthNbuP2.FCol?.Int32Val ?? 0;
			}
			// The subtotal is always set, even when both sums are zero.
			extDeduction.furtherDeductionFreeTextSubtotal = taxAmountType.Create(sumFurDdcFreeT, sumFurDdcFreeF, false);

			// The subtotal set above reaches the export only if hasSubData ends up true, since the
			// whole extension is left off otherwise. Patent amounts go into
			// furtherDeductionFreeTextOther only if one column sum is positive; zero or negative
			// sums leave it unset while the patent detail still exists.
			if ((otherF549raS > 0 || otherF549raF > 0))
			{
				hasSubData = true;
				extDeduction.furtherDeductionFreeTextOther = taxAmountType.Create(otherF549raS, otherF549raF, false);
			}
			// Any detail sets hasSubData, including patent and FENLEVEL details that did not set
			// it themselves.
			if (furDetFree.Count > 0)
			{
				hasSubData = true;
				extDeduction.furtherDeductionFreeTextDetail = furDetFree.ToArray();
			}

			#region financial management
			// If the table has data but no line produces a detail, one detail line with the cell
			// amounts is added instead, so the export never leaves the detail list empty here.
			if (tblAvw.Calc.HasData && !itmAssMgmt.SCol.IsManualEntry && !itmAssMgmt.FCol.IsManualEntry)
			{
				// Same rule as for parties: a manual entry in either column skips the table and
				// leads to the single-line branch.
				NotifyUICollection<ITblLine> otherDeduction = tblAvw.Calc.TblLines;
				List<furtherDeductionFinancialManagementCostDetailType> detailTemp = new List<furtherDeductionFinancialManagementCostDetailType>();
				for (int i = 0; i < otherDeduction.Count; i++)
				{
					if (otherDeduction[i].IsActive)
					{
						furtherDeductionFinancialManagementCostDetailType temp = furtherDeductionFinancialManagementCostDetailType.Create(otherDeduction[i]);
						if (temp != null)
						{
							detailTemp.Add(temp);
						}
					}
				}
				// This empty-list fallback makes sure a table with data but no usable lines still
				// exports one amount.
				if (detailTemp.IsEmpty())
				{
					furtherDeductionFinancialManagementCostDetailType fmD1 = new furtherDeductionFinancialManagementCostDetailType();
					fmD1.amount = taxAmountType.Create(itmAssMgmt.SCol, itmAssMgmt.FCol, false);
					detailTemp.Add(fmD1);
				}
				if (detailTemp.IsUsed())
				{
					hasSubData = true;
					extDeduction.furtherDeductionFinancialManagementCostDetail = detailTemp.ToArray();
				}
			}
			else if (itmAssMgmt.SCol.IsUsed || itmAssMgmt.FCol.IsUsed)
			{
				// Without table lines, both columns of [283] become the amount of one detail line.
				furtherDeductionFinancialManagementCostDetailType fmD1 = new furtherDeductionFinancialManagementCostDetailType();
				fmD1.amount = taxAmountType.Create(itmAssMgmt.SCol, itmAssMgmt.FCol, false);
				hasSubData = true;
				extDeduction.furtherDeductionFinancialManagementCostDetail = new furtherDeductionFinancialManagementCostDetailType[] { fmD1 };
			}
			#endregion financial management

			// The extension is attached only when some detail was filled. hasSubData is then reset
			// for the revenue part.
			deduction.cantonExtension = hasSubData ? XmlHelper.GetZHExtension(extDeduction) : null;

			// The revenue object is assigned into mainForm at once, like the deduction object.
			revenueCalculationType taxInc = mainForm.revenueCalculation = new revenueCalculationType();
			revenueCalculationExtensionType extTaxInc = new revenueCalculationExtensionType();
			hasSubData = false;

			// root level
			taxInc.totalAmountRevenue = taxAmountType.Create(itmTaxableIncome, false);
			// Root amounts follow the income chain built in Init: income, [299] through
			// RsltTaxableRes, net income, [320], [324], [350], the social deductions, [365], the
			// overall income, [394], [396] and the final result.
			taxInc.totalAmountDeduction = taxAmountType.Create(itmTaxableRes, false);
			taxInc.netIncome = taxAmountType.Create(itmTaxableStat, false);
			taxInc.deductionDiseaseAndAccident = taxAmountType.Create(itmSocBurden, false);
			taxInc.deductionCharity = taxAmountType.Create(itmSocPublic, false);
			taxInc.adjustedNetIncome = taxAmountType.Create(itmRsltSocial, false);
			taxInc.socialDeductionHomeChild = taxAmountType.Create(itmChildInsd, false);
			taxInc.socialDeductionExternalChild = taxAmountType.Create(itmChildOutsd, false);
			// The supported-person amount is flagged from its own use, while the totals at [394]
			// and [396] are always flagged.
			taxInc.socialDeductionSupportedPerson = taxAmountType.Create(itmPersonAux, itmPersonAux.SCol.IsUsed || itmPersonAux.FCol.IsUsed);
			// [365] is exported as partner deduction; its canton column has no source link in
			// Init.
			taxInc.socialDeductionPartner = taxAmountType.Create(itmSocAmnt, false);
			taxInc.totalAmountFiscalRevenue = taxAmountType.Create(itmIncomeOverall, true);
			taxInc.fiscalRevenueOtherCanton = taxAmountType.Create(itmIncomeOthCt, false);
			taxInc.fiscalRevenueAbroad = taxAmountType.Create(itmIncomeAbroad, false);
			taxInc.resultingFiscalRevenue = taxAmountType.Create(itmResult396, true);

			#region charity details
			// The charity table details follow the same rule as the other tables: a manual entry
			// in either column exports a single amount line instead.
			if (tblAgz.Calc.HasData && !itmSocPublic.SCol.IsManualEntry && !itmSocPublic.FCol.IsManualEntry)
			{
				// Each charity line's detail factory receives errResult by reference, so a line
				// can add its own messages.
				NotifyUICollection<ITblLine> charityLines = tblAgz.Calc.TblLines;
				List<deductionCharityDetailType> textbCharity = new List<deductionCharityDetailType>();
				for (int i = 0; i < charityLines.Count; i++)
				{
					if (charityLines[i].IsActive)
					{
						deductionCharityDetailType temp = deductionCharityDetailType.Create(ref errResult, charityLines[i]);
						if (temp != null)
						{
							textbCharity.Add(temp);
						}
					}
				}
				// Unlike the financial-management block there is no fallback: a table with data
				// but no usable line leaves the charity details unset.
				if (textbCharity.IsUsed())
				{
					hasSubData = true;
					extTaxInc.deductionCharityDetail = textbCharity.ToArray();
				}
			}
			else if (itmSocPublic.SCol.IsUsed || itmSocPublic.FCol.IsUsed)
			{
				deductionCharityDetailType cndt = new deductionCharityDetailType();
				cndt.amount = taxAmountType.Create(itmSocPublic.SCol, itmSocPublic.FCol, false);
				hasSubData = true;
				extTaxInc.deductionCharityDetail = new deductionCharityDetailType[] { cndt };
			}
			#endregion charity details

			// The revenue extension depends only on the charity details, because hasSubData was
			// reset before this part.
			taxInc.cantonExtension = hasSubData ? XmlHelper.GetZHExtension(extTaxInc) : null;
		}

		#endregion XML	
	}
}
