/*
 * Builds a tax form view for the IKA data set and wires its calculations. Setup registers the form
 * items and three table views, and stores them in fields. Init links the items into calculation
 * chains that draw on this form, the HSE, HSK and STF forms, the STFEr1 form and the table totals.
 * EvalData then derives HasData and the two mode flags. Setup must run before Init and Init before
 * EvalData, because each one reads fields the previous one stored. For tax years above 2019, extra
 * items are added and linked, under the same year test in both methods.
 */
using System;
using IxmeFen;
using IxmeFen.Value;

using IxmeFen.WpfTax;
using IxmeFen.TaxDefines;

namespace IxmeFen.WuiTaxation {
	public class VM_ZHL_IKA : TaxFrmItem {
		private const int cWRK = 0;
		private const int cEST = 1;
		private const int cVAL = 2;
		/// <summary>
		/// Form view created in Setup; Init reads its items by enum key, and RunClear clears it.
		/// </summary>
		private FrmView   m_frmView = null;
		/// <summary>
		/// Table views in a fixed order: index 0 is HIW, 1 is HIE and 2 is HIA. Init takes the
		/// Weighting total from index 2, and EvalData checks all three for data.
		/// </summary>
		private TblView[] m_tblView = null;
		/// <summary>
		/// Mode item Zl2005, stored by Init. EvalData reads it, and InheritPrcCH receives it as its
		/// first cell, so EvalData fails with a null reference if Init has not run.
		/// </summary>
		private FrmItm    m_ikaMode = null;

		public VM_ZHL_IKA()
			: base(ETaxFrmDisplay.TaxForm1of1, EFrmZHL.SteIKA, EFrmZHL.SteIKA1, 4, 1) {
			PrintDuplex = true;
		}

		public override void Setup() {
			TaxData taxData = TaxData;
			// The test is true for 2020 and every later year. Init repeats the same test, so items
			// added under it here are only looked up there when they exist.
			bool isYear2020 = taxData.TaxYear > 2019;

			object formName = TaxForm;
			Type enumType = null;

			string formTag = DisplayName.Substring(2);

			// Assigns the field and the local in one step. Every InitItm call below registers one
			// item with a value type and a cell format.
			var frmView = m_frmView = taxData.Frm.InitData(EDatZHL.IKA, 1, typeof(EFrm_CHL_IKA)).Default;
			frmView.InitItm<string>(formName, EFrm_CHL_IKA.Kz2000, ECellFmts.ReadLgt_Txt);
			frmView.InitItm<string>(formName, EFrm_CHL_IKA.Kz2001, ECellFmts.ReadLgt_Txt);
			frmView.InitItm<string>(formName, EFrm_CHL_IKA.Kz2002, ECellFmts.ReadLgt_Txt);
			frmView.InitItm<string>(formName, EFrm_CHL_IKA.Kz2003, ECellFmts.ReadLgt_Txt);
			frmView.InitItm<ValDblC01>(formName, EFrm_CHL_IKA.Zl2001, ECellFmts.ReadLgt_Txt);
			frmView.InitItm<ValInt32>(formName, EFrm_CHL_IKA.Zl2002, ECellFmts.EditMon_OsS);
			frmView.InitItm<ValDblC01>(formName, EFrm_CHL_IKA.Zl2003, ECellFmts.EditMon_OsS);
			frmView.InitItm<ValInt32>(formName, EFrm_CHL_IKA.Zl2004, ECellFmts.EditMon_OsS);
			frmView.InitItm<ETaxLegModeIKA>(formName, EFrm_CHL_IKA.Zl2005, ECellFmts.EditMon_OsS);
			frmView.InitItm<string>(formName, EFrm_CHL_IKA.Kz2004, ECellFmts.ReadLgt_Txt);
			frmView.InitItm<ValDblC01>(formName, EFrm_CHL_IKA.Zl2006, ECellFmts.EditMon_OsS);
			frmView.InitItm<ValDblC01>(formName, EFrm_CHL_IKA.Zl2007, ECellFmts.EditMon_OsS);
			frmView.InitItm<ValDblC01>(formName, EFrm_CHL_IKA.Zl2008, ECellFmts.EditMon_OsS);
			frmView.InitItm<ValDblC01>(formName, EFrm_CHL_IKA.Zl2009, ECellFmts.EditMon_OsS);
			frmView.InitItm<ValDblC01>(formName, EFrm_CHL_IKA.Zl2010, ECellFmts.EditMon_OsS);
			frmView.InitItm<ValDblC01>(formName, EFrm_CHL_IKA.Zl2011, ECellFmts.EditMon_OsS);
			frmView.InitItm<ValDblC01>(formName, EFrm_CHL_IKA.Zl2012, ECellFmts.EditMon_OsS);
			frmView.InitItm<ValDblC01>(formName, EFrm_CHL_IKA.Zl2013, ECellFmts.EditMon_OsS);
			frmView.InitItm<ValInt32>(formName, EFrm_CHL_IKA.Zl2014, ECellFmts.EditMon_OsS);
			frmView.InitItm<ValDblC01>(formName, EFrm_CHL_IKA.Zl2015, ECellFmts.EditMon_OsS);
			frmView.InitItm<ValInt32>(formName, EFrm_CHL_IKA.Zl2016, ECellFmts.EditMon_OsS);
			frmView.InitItm<ValInt32>(formName, EFrm_CHL_IKA.Zl2017, ECellFmts.EditMon_OsS);
			frmView.InitItm<ValDblC01>(formName, EFrm_CHL_IKA.Zl2018, ECellFmts.EditMon_OsS);
			frmView.InitItm<ValInt32>(formName, EFrm_CHL_IKA.Zl2019, ECellFmts.EditMon_OsS);
			frmView.InitItm<ValBool>(formName, EFrm_CHL_IKA.Zl2020, ECellFmts.EditMon_OsS);
			frmView.InitItm<ValInt32>(formName, EFrm_CHL_IKA.Zl2021, ECellFmts.EditMon_OsS);
			frmView.InitItm<ValInt32>(formName, EFrm_CHL_IKA.Zl2029, ECellFmts.EditMon_OsS);
			frmView.InitItm<ValInt32>(formName, EFrm_CHL_IKA.Zl2022, ECellFmts.EditMon_OsS, null, "IKA Sektion V. d)");
			frmView.InitItm<ValDblC01>(formName, EFrm_CHL_IKA.Zl2023, ECellFmts.EditMon_OsS);
			frmView.InitItm<ValInt32>(formName, EFrm_CHL_IKA.Zl2024, ECellFmts.EditMon_OsS);
			frmView.InitItm<ValBool>(formName, EFrm_CHL_IKA.Zl2025, ECellFmts.EditMon_OsS);
			frmView.InitItm<ValInt32>(formName, EFrm_CHL_IKA.Zl2026, ECellFmts.EditMon_OsS);
			frmView.InitItm<ValInt32>(formName, EFrm_CHL_IKA.Zl2027, ECellFmts.EditMon_OsS, null, "IKA Sektion V. e)");
			frmView.InitItm<ValInt32>(formName, EFrm_CHL_IKA.Zl2028, ECellFmts.EditMon_Std);
			frmView.InitItm<ValInt32>(formName, EFrm_CHL_IKA.Zl2030, ECellFmts.EditMon_Std);
			frmView.InitItm<ValInt32>(formName, EFrm_CHL_IKA.Zl2031, ECellFmts.EditMon_Std);
			frmView.InitItm<ValInt32>(formName, EFrm_CHL_IKA.Zl2032, ECellFmts.EditMon_Std);
			frmView.InitItm<ValInt32>(formName, EFrm_CHL_IKA.Zl2033, ECellFmts.EditMon_Std);
			frmView.InitItm<ValInt32>(formName, EFrm_CHL_IKA.Zl2034, ECellFmts.EditMon_Std);
			frmView.InitItm<ValInt32>(formName, EFrm_CHL_IKA.Zl2035, ECellFmts.EditMon_Std);
			frmView.InitItm<ValInt32>(formName, EFrm_CHL_IKA.Zl2036, ECellFmts.EditMon_Std, null, "IKA VI Imm. gewinn");
			// These items exist only for years above 2019. Any code that reads SUM_ABC1 to
			// SUM_ABC5 or Zl2061 to Zl2069 must apply the same year test.
			if (isYear2020) {
				frmView.InitItm<ValInt32>(formName, EFrm_CHL_IKA.SUM_ABC1, ECellFmts.EditMon_OsS);
				frmView.InitItm<ValInt32>(formName, EFrm_CHL_IKA.SUM_ABC2, ECellFmts.EditMon_OsS);
				frmView.InitItm<ValDblC01>(formName, EFrm_CHL_IKA.SUM_ABC3, ECellFmts.EditMon_OsS);
				frmView.InitItm<ValInt32>(formName, EFrm_CHL_IKA.Zl2061, ECellFmts.EditMon_OsS);
				frmView.InitItm<ValDblC01>(formName, EFrm_CHL_IKA.Zl2062, ECellFmts.EditMon_OsS);
				frmView.InitItm<ValInt32>(formName, EFrm_CHL_IKA.Zl2063, ECellFmts.EditMon_OsS);
				frmView.InitItm<ValInt32>(formName, EFrm_CHL_IKA.Zl2064, ECellFmts.ReadLgt_Num);
				frmView.InitItm<ValInt32>(formName, EFrm_CHL_IKA.Zl2065, ECellFmts.EditMon_OsS);
				frmView.InitItm<ValInt32>(formName, EFrm_CHL_IKA.Zl2066, ECellFmts.EditMon_OsS, null, "IKA Sektion V. a)");
				frmView.InitItm<ValInt32>(formName, EFrm_CHL_IKA.Zl2067, ECellFmts.EditMon_OsS);
				frmView.InitItm<ValInt32>(formName, EFrm_CHL_IKA.SUM_ABC4, ECellFmts.EditMon_OsS);
				frmView.InitItm<ValInt32>(formName, EFrm_CHL_IKA.SUM_ABC5, ECellFmts.EditMon_OsS);
				frmView.InitItm<ValInt32>(formName, EFrm_CHL_IKA.Zl2068, ECellFmts.ReadLgt_Num, null, "IKA Sektion V. d)");
				frmView.InitItm<ValInt32>(formName, EFrm_CHL_IKA.Zl2069, ECellFmts.EditMon_OsS);
			}
			// The enumType local is reused for each table's column enum before that table's
			// InitData call.
			enumType = typeof(ECol_CHL_IKW);
			m_tblView = new TblView[3];
			m_tblView[0] = taxData.Tbl.InitData(ETblZHL.HIW, 1, enumType, ETblDepth.Undefined).Default;
			enumType = typeof(ECol_CHL_IKE);
			m_tblView[1] = taxData.Tbl.InitData(ETblZHL.HIE, 1, enumType, ETblDepth.Undefined).Default;
			enumType = typeof(ECol_CHL_IKA);
			m_tblView[2] = taxData.Tbl.InitData(ETblZHL.HIA, 1, enumType, ETblDepth.Undefined).Default;

			// Each table view gets its own calc type. The HIW and HIE tables pass their Calc
			// column, and the HIA table passes None.
			m_tblView[0].InitView<TCalc_ZHL_IKW>(formName, 4, null, 1, new object[] { ECol_CHL_IKW.Calc });
			m_tblView[1].InitView<TCalc_ZHL_IKE>(formName, 5, null, 1, new object[] { ECol_CHL_IKE.Calc });
			m_tblView[2].InitView<TCalc_ZHL_IKA>(formName, 4, null, 1, new object[] { ECol_CHL_IKA.None });
		}

		public override void Init() {
			TaxData taxData = TaxData;
			bool isYear2020 = taxData.TaxYear > 2019;

			var frm = m_frmView;
			// HSE and HSK are other forms whose items feed this one: Zl4054 feeds zl2037 and
			// Zl3046 feeds zl2038.
			var frmHse = taxData.Frm[EDatZHL.HSE].Default;
			var frmHsk = taxData.Frm[EDatZHL.HSK].Default;
			FrmView frmStf = null;
			var tblIka = m_tblView[2];

			m_ikaMode = frm.Itm[EFrm_CHL_IKA.Zl2005];
			FrmItm zl2001 = frm.Itm[EFrm_CHL_IKA.Zl2001];
			FrmItm zl2002 = frm.Itm[EFrm_CHL_IKA.Zl2002];
			FrmItm zl2003 = frm.Itm[EFrm_CHL_IKA.Zl2003];
			FrmItm zl2004 = frm.Itm[EFrm_CHL_IKA.Zl2004];
			// For later years, the local names do not match the enum members. zl2061 to zl2063
			// hold SUM_ABC1 to SUM_ABC3, zl2064 to zl2071 hold Zl2061 to Zl2067, and zl2072 to
			// zl2074 hold SUM_ABC4, SUM_ABC5 and Zl2068.
			FrmItm zl2061 = null;
			FrmItm zl2062 = null;
			FrmItm zl2063 = null;
			FrmItm zl2064 = null;
			FrmItm zl2065 = null;
			FrmItm zl2066 = null;
			FrmItm zl2067 = null;
			FrmItm zl2068 = null;
			FrmItm zl2069 = null;
			FrmItm zl2070 = null;
			FrmItm zl2071 = null;
			FrmItm zl2072 = null;
			FrmItm zl2073 = null;
			FrmItm zl2074 = null;
			FrmItm zl2040 = null;
			FrmItm zl2041 = null;
			FrmItm zl2006 = frm.Itm[EFrm_CHL_IKA.Zl2006];
			FrmItm zl2007 = frm.Itm[EFrm_CHL_IKA.Zl2007];
			FrmItm zl2008 = frm.Itm[EFrm_CHL_IKA.Zl2008];
			FrmItm zl2009 = frm.Itm[EFrm_CHL_IKA.Zl2009];
			FrmItm zl2010 = frm.Itm[EFrm_CHL_IKA.Zl2010];
			FrmItm zl2011 = frm.Itm[EFrm_CHL_IKA.Zl2011];
			FrmItm zl2012 = frm.Itm[EFrm_CHL_IKA.Zl2012];
			FrmItm zl2013 = frm.Itm[EFrm_CHL_IKA.Zl2013];
			FrmItm zl2014 = frm.Itm[EFrm_CHL_IKA.Zl2014];
			FrmItm zl2015 = frm.Itm[EFrm_CHL_IKA.Zl2015];
			FrmItm zl2016 = frm.Itm[EFrm_CHL_IKA.Zl2016];
			FrmItm zl2017 = frm.Itm[EFrm_CHL_IKA.Zl2017];
			FrmItm zl2018 = frm.Itm[EFrm_CHL_IKA.Zl2018];
			FrmItm zl2019 = frm.Itm[EFrm_CHL_IKA.Zl2019];
			FrmItm zl2020 = frm.Itm[EFrm_CHL_IKA.Zl2020];
			FrmItm zl2021 = frm.Itm[EFrm_CHL_IKA.Zl2021];
			FrmItm zl2029 = frm.Itm[EFrm_CHL_IKA.Zl2029];
			FrmItm zl2022 = frm.Itm[EFrm_CHL_IKA.Zl2022];
			FrmItm zl2023 = frm.Itm[EFrm_CHL_IKA.Zl2023];
			FrmItm zl2024 = frm.Itm[EFrm_CHL_IKA.Zl2024];
			FrmItm zl2025 = frm.Itm[EFrm_CHL_IKA.Zl2025];
			FrmItm zl2026 = frm.Itm[EFrm_CHL_IKA.Zl2026];
			FrmItm zl2027 = frm.Itm[EFrm_CHL_IKA.Zl2027];
			FrmItm zl2028 = frm.Itm[EFrm_CHL_IKA.Zl2028];
			FrmItm zl2030 = frm.Itm[EFrm_CHL_IKA.Zl2030];
			FrmItm zl2031 = frm.Itm[EFrm_CHL_IKA.Zl2031];
			FrmItm zl2032 = frm.Itm[EFrm_CHL_IKA.Zl2032];
			FrmItm zl2033 = frm.Itm[EFrm_CHL_IKA.Zl2033];
			FrmItm zl2034 = frm.Itm[EFrm_CHL_IKA.Zl2034];
			FrmItm zl2035 = frm.Itm[EFrm_CHL_IKA.Zl2035];
			FrmItm zl2036 = frm.Itm[EFrm_CHL_IKA.Zl2036];
			FrmItm zl2037 = frmHse.Itm[EFrm_ZHL_HSE.Zl4054];
			FrmItm zl2038 = frmHsk.Itm[EFrm_ZHL_HSK.Zl3046];
			FrmItm zl2039 = null;
			ITaxCell col2040 = null;

			if (isYear2020) {
				frmStf = taxData.Frm[EDatZHL.STF].Default;
				// View 0 of STFEr1 supplies Zl1504, which becomes the source of SUM_ABC1.
				FrmView frmStfEr = taxData.Frm[EDatZHL.STFEr1].View[0];

				zl2061 = frm.Itm[EFrm_CHL_IKA.SUM_ABC1];
				zl2062 = frm.Itm[EFrm_CHL_IKA.SUM_ABC2];
				zl2063 = frm.Itm[EFrm_CHL_IKA.SUM_ABC3];
				zl2064 = frm.Itm[EFrm_CHL_IKA.Zl2061];
				zl2065 = frm.Itm[EFrm_CHL_IKA.Zl2062];
				zl2066 = frm.Itm[EFrm_CHL_IKA.Zl2063];
				zl2067 = frm.Itm[EFrm_CHL_IKA.Zl2064];
				zl2039 = frmHsk.Itm[EFrm_ZHL_HSK.Zl3047];
				zl2068 = frmStfEr.Itm[EFrm_ZHL_STFE.Zl1504];
				// Total of the HIA table's Weighting column, which is subtracted from SUM_ABC1 to
				// give SUM_ABC2.
				col2040 = tblIka.Tot[ECol_CHL_IKA.Weighting];
				zl2069 = frm.Itm[EFrm_CHL_IKA.Zl2065];
				zl2070 = frm.Itm[EFrm_CHL_IKA.Zl2066];
				zl2071 = frm.Itm[EFrm_CHL_IKA.Zl2067];
				zl2072 = frm.Itm[EFrm_CHL_IKA.SUM_ABC4];
				zl2073 = frm.Itm[EFrm_CHL_IKA.SUM_ABC5];
				zl2074 = frm.Itm[EFrm_CHL_IKA.Zl2068];
				_ = frm.Itm[EFrm_CHL_IKA.Zl2069];
				zl2040 = frmStf.Itm[EFrm_ZHL_STF.Zl1015];
				zl2041 = frmStf.Itm[EFrm_ZHL_STF.Zl1016];
			}

			// Gives the mode cell a choice list, so its value can be one of the ETaxLegModeIKA
			// entries that InheritPrcCH and EvalData test.
			m_ikaMode.CCol.SetChoicesList(ECellFmts.EditLgt_Chs, null);
			if (isYear2020) {
				// SUM_ABC1 takes the STFEr1 value, and SUM_ABC2 is SUM_ABC1 minus the HIA
				// Weighting total.
				zl2061.CCol.SetRefVal(true, zl2068.CCol);
				zl2062.CCol.AddRefSum(true, zl2061.CCol).SubRefSum(true, col2040);
			}
			zl2002.CCol.SetRefVal(true, zl2038.SCol);
			zl2003.CCol.SetRefVal(true, zl2001.CCol);
			// The product of Zl2003 and Zl2002 is scaled by 0.01. For example, 30 and 50000 give
			// 15000.
			zl2004.CCol.SetMltVal(true, zl2003.CCol, zl2002.CCol, 0.01M);
			if (isYear2020) {
				zl2064.CCol.SetRefVal(true, zl2039.SCol);
				zl2065.CCol.SetRefVal(true, zl2063.CCol);
				zl2066.CCol.SetMltVal(true, zl2065.CCol, zl2064.CCol, 0.01M);
				// Zl2064 is bounded between zero and ValInt32.Max. Its source, Zl2004 minus
				// Zl2063, can therefore not go below zero: 15000 minus 18000 yields 0, not -3000.
				zl2067.CCol.SetMinMax(ValInt32.Zero, ValInt32.Max, true);
				zl2067.CCol.AddRefSum(true, zl2004.CCol).SubRefSum(true, zl2066.CCol);
			}

			// Zl2009 and Zl2013 are column sums of their three items. They are the inputs that
			// InheritPrcCH chooses between for Zl2023.
			zl2009.CCol.AddTotSum(zl2006.CCol, zl2007.CCol, zl2008.CCol);
			zl2013.CCol.AddTotSum(zl2010.CCol, zl2011.CCol, zl2012.CCol);
			zl2014.CCol.SetRefVal(true, zl2037.SCol);
			if (isYear2020) {
				zl2069.CCol.SetRefVal(true, zl2040.CCol);
				// Zl2067 is Zl4054 from HSE plus STF Zl1015 (via Zl2065) minus Zl2066. For later
				// years it replaces Zl4054 as the base of Zl2017.
				zl2071.CCol.AddTotSum(zl2014.CCol, zl2069.CCol).SubTotSum(zl2070.CCol);
			}
			zl2016.CCol.SetMltVal(true, zl2015.CCol, zl2014.CCol, 0.01M);
			if (isYear2020) {
				zl2017.CCol.AddTotSum(zl2071.CCol);
				zl2029.CCol.AddRefSum(true, zl2028.SCol);
			} else {
				zl2017.CCol.AddTotSum(zl2014.CCol);
			}
			// In either year branch, Zl2017 ends up as its base minus Zl2016.
			zl2017.CCol.SubTotSum(zl2016.CCol);
			// Zl2018 is Zl2006 when the mode is Income, Zl2010 when it is Revenue, and zero
			// otherwise.
			zl2018.CCol.SetCalcFunc(true, InheritPrcCH).UseCells(m_ikaMode.CCol, zl2006.CCol, zl2010.CCol);
			zl2019.CCol.SetMltVal(true, zl2018.CCol, zl2017.CCol, 0.01M);

			// Zl2021 depends on the flag Zl2020 being checked for equality with zero, as
			// ValBool.False. One outcome takes Zl2016 and the other null. Zl2026 below follows the
			// same pattern with Zl2025.
			zl2021.CCol.SetCndVal(false, zl2020.CCol, ETaxValCheck.EqZero, ValBool.False.Int32Val, zl2016.CCol, null);
			// Zl2022 is Zl2019 plus Zl2021 minus Zl2029. For later years Zl2029 also carries the
			// Zl2028 sum linked above.
			zl2022.CCol.AddTotSum(zl2019.CCol, zl2021.CCol).SubTotSum(zl2029.CCol);
			if (isYear2020) {
				// SUM_ABC4 is the smaller of STF Zl1015 and Zl1016. It becomes the third cell of
				// CalcPos5d6.
				zl2072.CCol.SetCmpMin(true, zl2040.CCol, zl2041.CCol);
				zl2074.CCol.SetCalcFunc(true, CalcPos5d6).UseCells(zl2019.CCol, zl2022.CCol, zl2072.CCol, zl2073.CCol);
			}
			zl2023.CCol.SetCalcFunc(true, InheritPrcCH).UseCells(m_ikaMode.CCol, zl2009.CCol, zl2013.CCol);
			zl2024.CCol.SetMltVal(true, zl2023.CCol, zl2017.CCol, 0.01M);

			zl2026.CCol.SetCndVal(false, zl2025.CCol, ETaxValCheck.EqZero, ValBool.False.Int32Val, zl2016.CCol, null);

			if (isYear2020) {
				// For later years Zl2027 adds Zl2016 directly, so Zl2026 and its flag Zl2025 no
				// longer reach it.
				zl2027.CCol.AddTotSum(zl2024.CCol, zl2016.CCol);
			} else {
				zl2027.CCol.AddTotSum(zl2024.CCol, zl2026.CCol);
			}
			// Zl2036 is Zl2028 minus Zl2030 through Zl2035. The same chain is built separately on
			// SCol and on FCol.
			zl2036.SCol.AddTotSum(zl2028.SCol);
			zl2036.SCol.SubTotSum(zl2030.SCol, zl2031.SCol, zl2032.SCol, zl2033.SCol, zl2034.SCol, zl2035.SCol);
			zl2036.FCol.AddTotSum(zl2028.FCol);
			zl2036.FCol.SubTotSum(zl2030.FCol, zl2031.FCol, zl2032.FCol, zl2033.FCol, zl2034.FCol, zl2035.FCol);
		}

		public override void InitFocus() {
			SetInitCell(null);
		}

		public override void RunClear() {
			FrmClear(m_frmView, m_tblView);
		}
		public override bool CanClear { get { return HasData; } }

		public override ETaxFormCode GetYearCode(string formName) {
			ETaxFormCode taxCode = ETaxFormCode.NULL;

			// Years above 2019, with the last character of the form name read as an integer and
			// tested by IsWithin against 2 and 3, give AK. Every other case gives AA, including
			// any year up to 2019.
			if (TaxData.TaxYear > 2019 && IntegerExt.IsWithin(IntegerExt.ToInteger(formName.Right(1)), 2, 3))
				taxCode = ETaxFormCode.AK;
			else
				taxCode = ETaxFormCode.AA;
			return taxCode;
		}

		public override void EvalData() {
			// HasData is true if the form or any of the three tables' Calc views has data.
			// CanClear returns this value, so clearing is offered only after EvalData has found
			// data.
			bool hasData = TaxData.Frm[EDatZHL.IKA].HasData;

			hasData = hasData || m_tblView[0].Calc.HasData;
			hasData = hasData || m_tblView[1].Calc.HasData;
			hasData = hasData || m_tblView[2].Calc.HasData;
			HasData = hasData;
			// Only one flag can be true. A mode that is neither Income nor Revenue leaves both
			// flags false.
			ETaxLegModeIKA ikaMode = m_ikaMode.CCol.GetEnumVal<ETaxLegModeIKA>();
			IsModeIncome  = ikaMode == ETaxLegModeIKA.Income;
			IsModeRevenue = ikaMode == ETaxLegModeIKA.Revenue;
		}

		public ValDblC01 InheritPrcCH(ValDblC01 curValue, object[] calcParams, ITaxCell[] calcCells) {
			ValDblC01 value = ValDblC01.Zero;
			// Indices 1 to 3 hold the three cells passed to UseCells, in order: the mode, the
			// Income-side percentage and the Revenue-side percentage.
			ETaxLegModeIKA inhItem = calcCells[1].GetEnumVal<ETaxLegModeIKA>();
			ValDblC01 prcCH_2009 = (calcCells[2] as ITaxCell<ValDblC01>).GetValue();
			ValDblC01 prcCH_2010 = (calcCells[3] as ITaxCell<ValDblC01>).GetValue();

			// Any mode other than Income or Revenue keeps the zero result.
			switch (inhItem) {
				case ETaxLegModeIKA.Income: value = prcCH_2009; break;
				case ETaxLegModeIKA.Revenue: value = prcCH_2010; break;
			}
			return value;
		}

		public bool IsModeIncome { get; set; }

		public bool IsModeRevenue { get; set; }

		public ValInt32 CalcPos5d6(ValInt32 curValue, object[] calcParams, ITaxCell[] calcCells) {
			ValInt32 value = ValInt32.Zero;
			// The calculation runs only when Zl2019 (cell 1) is nonzero, and otherwise the result
			// is zero. The cells are Zl2022, SUM_ABC4 and SUM_ABC5. For example, with values 8000,
			// 3000 and 500 the result is 8000 - 3000 + 500 = 5500.
			if (calcCells[1].Int32Val != 0) {
				int amntMin = calcCells[2].Int32Val;
				int amntMax = calcCells[3].Int32Val;
				int revenue = calcCells[4].Int32Val;

				value = (ValInt32)(amntMin - amntMax + revenue);
			}
			return value;
		}
	}
}
