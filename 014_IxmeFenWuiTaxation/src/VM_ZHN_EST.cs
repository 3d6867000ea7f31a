/*
 * Builds the input form and tables for a list of estates, links their cells to totals and to cells
 * on other forms, and recomputes derived values in the background whenever their calcs fire. Setup
 * must run before Init, because Init reads m_frmView and m_tblView, which only Setup assigns. Each
 * estate row of the main table (EST0) selects, by its DatRow, one of cEstMax views in each of the
 * per-estate tables EST1, EST2 and EST3. ViewCalcMorgTrigger gathers the EST3 mortgage lines into
 * one collection table (EST). ViewCalcTrigger adds up the EST0 lines per business form into form
 * cells. GetXml0119 turns the same data into the export types.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Threading.Tasks;

using IxmeFen;
using IxmeFen.Async;
using IxmeFen.Config;
using IxmeFen.Value;
using IxmeFen.WpfTax;
		
using eZH=IxmeFen.eZH;
		
using IxmeFen.TaxDefines;
using IxmeFen.List;

namespace IxmeFen.WuiTaxation
{
	// Hint: ViewModel für die ebene der Grundstücke in Immobilienverzeichnis
	public class VM_ZHN_EST : TaxFrmItem
	{
		/// <summary>
		/// Number of per-estate views created in EST1, EST2 and EST3, the value passed to InitView
		/// for EST0, and the loop bound in Setup, Init and RunClear, so one change here resizes all
		/// of them; every DatRow used to index those views must stay below it.
		/// </summary>
		private const int cEstMax = 31;

		/// <summary>
		/// Passes the display kind and form id to the base class and turns off form output for this
		/// item.
		/// </summary>
		public VM_ZHN_EST() :
			base(ETaxFrmDisplay.GrundstückswertDaten, EFrmZHN.DatEST)
		{
		   IsFormOutput = false;
		}

		/// <summary>
		/// Default view of the EST form data; assigned in Setup, then read by Init, RunClear and
		/// (through TaxData) ViewCalcTrigger.
		/// </summary>
		private FrmView m_frmView;
		/// <summary>
		/// Default view of EST0, the main estate list, whose calc holds the totals read in Init.
		/// </summary>
		private TblView m_tblView;
		/// <summary>
		/// Default view of the EST collection table, rebuilt by ViewCalcMorgTrigger from the
		/// per-estate mortgage tables.
		/// </summary>
		private TblView m_tblMorg;
		/// <summary>
		/// Backing field for EstLineCurrent; null until a line is selected or SetJumpInfo picks the
		/// first row.
		/// </summary>
		private TLine_CHN_EST m_estLineCurrent;

		// Hint: Hier wird die Dialogform für das Formblatt und die Tabelle definiert
		// Hint: Here we define the dialog form for the form sheet and the table
		public override void Setup()
		{
			var cTaxData = this.TaxData;
			int cYear = (int)cTaxData.TaxFormYear;
			object cTaxForm = this.TaxForm;

			// Drops the first two characters of DisplayName to get the label used on most items;
			// for example "abLabel" becomes "Label", and a name shorter than two characters throws
			// ArgumentOutOfRangeException.
			string cLabel = this.DisplayName.Substring(2);

			// The chained assignment stores the same default view in the field and in the local
			// used for the InitItm calls below.
			FrmView loc_frmView = m_frmView
				= cTaxData.Frm.InitData(EDatZHN.EST, 1
					, typeof(EFrm_CHN_EST)).Default;

			// These eight items are the cells Init binds to EST0 totals; z7 and z8 get a fixed
			// label instead of cLabel.
			loc_frmView.InitItm<ValInt32>(cTaxForm, EFrm_CHN_EST.x8_n, ECellFmts.Numeric_Int, null, cLabel);
			loc_frmView.InitItm<ValInt32>(cTaxForm, EFrm_CHN_EST.z2_n, ECellFmts.Numeric_Int, null, cLabel);
			loc_frmView.InitItm<ValInt32>(cTaxForm, EFrm_CHN_EST.z3_n, ECellFmts.Numeric_Int, null, cLabel);
			loc_frmView.InitItm<ValInt32>(cTaxForm, EFrm_CHN_EST.z4_n, ECellFmts.Numeric_Int, null, cLabel);
			loc_frmView.InitItm<ValInt32>(cTaxForm, EFrm_CHN_EST.z5_n, ECellFmts.Numeric_Int, null, cLabel);
			loc_frmView.InitItm<ValInt32>(cTaxForm, EFrm_CHN_EST.z6_n, ECellFmts.Numeric_Int, null, cLabel);
			loc_frmView.InitItm<ValInt32>(cTaxForm, EFrm_CHN_EST.z7_n, ECellFmts.Numeric_Int, null, "Lsch (Hypotheken)");
			loc_frmView.InitItm<ValInt32>(cTaxForm, EFrm_CHN_EST.z8_n, ECellFmts.Numeric_Int, null, "Lsch (Hypotheken)");

			// The x1 block receives the KMV sums from ViewCalcTrigger; l7 is declared ValDblK1
			// because it receives the ratio held in a double array, while the other cells receive
			// ints.
			loc_frmView.InitItm<ValInt32>(cTaxForm, EFrm_CHN_EST.x1l2_i, ECellFmts.Numeric_Int, null, null);
			loc_frmView.InitItm<ValInt32>(cTaxForm, EFrm_CHN_EST.x1l3_i, ECellFmts.Numeric_Int, null, null);
			loc_frmView.InitItm<ValInt32>(cTaxForm, EFrm_CHN_EST.x1l4_i, ECellFmts.Numeric_Int, null, null);
			loc_frmView.InitItm<ValInt32>(cTaxForm, EFrm_CHN_EST.x1l5_i, ECellFmts.Numeric_Int, null, null);
			loc_frmView.InitItm<ValInt32>(cTaxForm, EFrm_CHN_EST.x1l6_i, ECellFmts.Numeric_Int, null, null);
			loc_frmView.InitItm<ValDblK1>(cTaxForm, EFrm_CHN_EST.x1l7_i, ECellFmts.Numeric_Int, null, null);
			loc_frmView.InitItm<ValInt32>(cTaxForm, EFrm_CHN_EST.x1l8_i, ECellFmts.Numeric_Int, null, null);
			loc_frmView.InitItm<ValInt32>(cTaxForm, EFrm_CHN_EST.x1l9_i, ECellFmts.Numeric_Int, null, cLabel);
			loc_frmView.InitItm<ValInt32>(cTaxForm, EFrm_CHN_EST.x1l10_i, ECellFmts.Numeric_Int, null, cLabel);
			loc_frmView.InitItm<ValInt32>(cTaxForm, EFrm_CHN_EST.x1l11_i, ECellFmts.Numeric_Int, null, cLabel);

			// The x2 block receives the BuHa sums in the same layout as x1.
			loc_frmView.InitItm<ValInt32>(cTaxForm, EFrm_CHN_EST.x2l2_i, ECellFmts.Numeric_Int, null, null);
			loc_frmView.InitItm<ValInt32>(cTaxForm, EFrm_CHN_EST.x2l3_i, ECellFmts.Numeric_Int, null, null);
			loc_frmView.InitItm<ValInt32>(cTaxForm, EFrm_CHN_EST.x2l4_i, ECellFmts.Numeric_Int, null, null);
			loc_frmView.InitItm<ValInt32>(cTaxForm, EFrm_CHN_EST.x2l5_i, ECellFmts.Numeric_Int, null, null);
			loc_frmView.InitItm<ValInt32>(cTaxForm, EFrm_CHN_EST.x2l6_i, ECellFmts.Numeric_Int, null, null);
			loc_frmView.InitItm<ValDblK1>(cTaxForm, EFrm_CHN_EST.x2l7_i, ECellFmts.Numeric_Int, null, null);
			loc_frmView.InitItm<ValInt32>(cTaxForm, EFrm_CHN_EST.x2l8_i, ECellFmts.Numeric_Int, null, null);
			loc_frmView.InitItm<ValInt32>(cTaxForm, EFrm_CHN_EST.x2l9_i, ECellFmts.Numeric_Int, null, cLabel);
			loc_frmView.InitItm<ValInt32>(cTaxForm, EFrm_CHN_EST.x2l10_i, ECellFmts.Numeric_Int, null, cLabel);
			loc_frmView.InitItm<ValInt32>(cTaxForm, EFrm_CHN_EST.x2l11_i, ECellFmts.Numeric_Int, null, cLabel);

			// The x3 block receives the GEN sums and, unlike x1 and x2, has an l12 item for the
			// summed EstValueCorrectTotSum column.
			loc_frmView.InitItm<ValInt32>(cTaxForm, EFrm_CHN_EST.x3l2_i, ECellFmts.Numeric_Int, null, null);
			loc_frmView.InitItm<ValInt32>(cTaxForm, EFrm_CHN_EST.x3l3_i, ECellFmts.Numeric_Int, null, null);
			loc_frmView.InitItm<ValInt32>(cTaxForm, EFrm_CHN_EST.x3l4_i, ECellFmts.Numeric_Int, null, null);
			loc_frmView.InitItm<ValInt32>(cTaxForm, EFrm_CHN_EST.x3l5_i, ECellFmts.Numeric_Int, null, null);
			loc_frmView.InitItm<ValInt32>(cTaxForm, EFrm_CHN_EST.x3l6_i, ECellFmts.Numeric_Int, null, null);
			loc_frmView.InitItm<ValDblK1>(cTaxForm, EFrm_CHN_EST.x3l7_i, ECellFmts.Numeric_Int, null, null);
			loc_frmView.InitItm<ValInt32>(cTaxForm, EFrm_CHN_EST.x3l8_i, ECellFmts.Numeric_Int, null, null);
			loc_frmView.InitItm<ValInt32>(cTaxForm, EFrm_CHN_EST.x3l9_i, ECellFmts.Numeric_Int, null, cLabel);
			loc_frmView.InitItm<ValInt32>(cTaxForm, EFrm_CHN_EST.x3l10_i, ECellFmts.Numeric_Int, null, cLabel);
			loc_frmView.InitItm<ValInt32>(cTaxForm, EFrm_CHN_EST.x3l11_i, ECellFmts.Numeric_Int, null, cLabel);
			loc_frmView.InitItm<ValInt32>(cTaxForm, EFrm_CHN_EST.x3l12_i, ECellFmts.Numeric_Int, null, cLabel);

			// The x4 block receives the GE sums, again including l12.
			loc_frmView.InitItm<ValInt32>(cTaxForm, EFrm_CHN_EST.x4l2_i, ECellFmts.Numeric_Int, null, null);
			loc_frmView.InitItm<ValInt32>(cTaxForm, EFrm_CHN_EST.x4l3_i, ECellFmts.Numeric_Int, null, null);
			loc_frmView.InitItm<ValInt32>(cTaxForm, EFrm_CHN_EST.x4l4_i, ECellFmts.Numeric_Int, null, null);
			loc_frmView.InitItm<ValInt32>(cTaxForm, EFrm_CHN_EST.x4l5_i, ECellFmts.Numeric_Int, null, null);
			loc_frmView.InitItm<ValInt32>(cTaxForm, EFrm_CHN_EST.x4l6_i, ECellFmts.Numeric_Int, null, null);
			loc_frmView.InitItm<ValDblK1>(cTaxForm, EFrm_CHN_EST.x4l7_i, ECellFmts.Numeric_Int, null, null);
			loc_frmView.InitItm<ValInt32>(cTaxForm, EFrm_CHN_EST.x4l8_i, ECellFmts.Numeric_Int, null, null);
			loc_frmView.InitItm<ValInt32>(cTaxForm, EFrm_CHN_EST.x4l9_i, ECellFmts.Numeric_Int, null, cLabel);
			loc_frmView.InitItm<ValInt32>(cTaxForm, EFrm_CHN_EST.x4l10_i, ECellFmts.Numeric_Int, null, cLabel);
			loc_frmView.InitItm<ValInt32>(cTaxForm, EFrm_CHN_EST.x4l11_i, ECellFmts.Numeric_Int, null, cLabel);
			loc_frmView.InitItm<ValInt32>(cTaxForm, EFrm_CHN_EST.x4l12_i, ECellFmts.Numeric_Int, null, cLabel);

			loc_frmView.InitItm<ValInt32>(cTaxForm, EFrm_CHN_EST.x5l9_i, ECellFmts.Numeric_Int, null, null);
			loc_frmView.InitItm<ValInt32>(cTaxForm, EFrm_CHN_EST.x5l10_i, ECellFmts.Numeric_Int, null, null);
			loc_frmView.InitItm<ValInt32>(cTaxForm, EFrm_CHN_EST.x5l11_i, ECellFmts.Numeric_Int, null, null);
			loc_frmView.InitItm<ValInt32>(cTaxForm, EFrm_CHN_EST.x5l12_i, ECellFmts.Numeric_Int, null, null);
			loc_frmView.InitItm<ValInt32>(cTaxForm, EFrm_CHN_EST.x6l9_i, ECellFmts.Numeric_Int, null, null);
			loc_frmView.InitItm<ValInt32>(cTaxForm, EFrm_CHN_EST.x6l10_i, ECellFmts.Numeric_Int, null, null);
			loc_frmView.InitItm<ValInt32>(cTaxForm, EFrm_CHN_EST.x6l11_i, ECellFmts.Numeric_Int, null, null);
			loc_frmView.InitItm<ValInt32>(cTaxForm, EFrm_CHN_EST.x6l12_i, ECellFmts.Numeric_Int, null, null);

			//****************************************************************** //
			cTaxData.Tbl.InitData(ETblZHN.EST, 1,
				typeof(ECol_CHN_DBT), ETblDepth.Top5Row);

			// The EST table has a single view typed by the ECol_CHN_DBT columns; its default view
			// becomes the mortgage collection table, with the two amount columns passed to
			// InitView.
			m_tblMorg = cTaxData.Tbl[ETblZHN.EST].Default;
			m_tblMorg.InitView<TCalc_ZHN_DBT>(cTaxForm, 150, null, 0
				, ECol_CHN_DBT.Betrag_Hypothek_Grudstueck
				, ECol_CHN_DBT.Betrag_Zinsen_Hypothek);
			// When this calc fires, ViewCalcMorgTrigger runs and refills the view from the calcs
			// that Init attaches with AddTriggerRef.
			m_tblMorg.Calc.AddTrigger(1500, ViewCalcMorgTrigger);

			// EST1, EST2 and EST3 each get cEstMax views, one per estate; ResolveTblView and
			// GetXml0119 choose among them by the DatRow of an EST0 line.
			cTaxData.Tbl.InitData(ETblZHN.EST1
				, cEstMax
				, typeof(ECol_CHN_ESTrent), ETblDepth.View);

			cTaxData.Tbl.InitData(ETblZHN.EST2
				, cEstMax
				, typeof(ECol_CHN_ESTcost), ETblDepth.View);

			cTaxData.Tbl.InitData(ETblZHN.EST3
				, cEstMax
				, typeof(ECol_CHN_DBT), ETblDepth.View);

			// Hint: Init die Tabellenblätter für die diversen Kosten der Immobilien
			for(int i = 0; i < cEstMax; i++)
			{
				// Every estate view gets its own calc: rent lines in EST1, cost lines in EST2 and
				// mortgage lines in EST3, which uses the same columns as the collection table.
				cTaxData.Tbl[ETblZHN.EST1].View[i].InitView<TCalc_ZHN_ESTrent>(cTaxForm, 25, null, 1
					, ECol_CHN_ESTrent.y8_n
					, ECol_CHN_ESTrent.z2_n
					, ECol_CHN_ESTrent.z3_n);

				//********************************************************************************** //
				cTaxData.Tbl[ETblZHN.EST2].View[i].InitView<TCalc_ZHN_ESTcost>(cTaxForm, 40, new[] { 20, 20 }, 1
					, ECol_CHN_ESTcost.y8_n
					, ECol_CHN_ESTcost.z2_n
					, ECol_CHN_ESTcost.z3_n);

				//********************************************************************************** //
				cTaxData.Tbl[ETblZHN.EST3].View[i].InitView<TCalc_ZHN_ESTmorg>(cTaxForm, 15, null, 1
					, ECol_CHN_DBT.Betrag_Hypothek_Grudstueck
					, ECol_CHN_DBT.Betrag_Zinsen_Hypothek);
			}

			//********************************************************************** //
			cTaxData.Tbl.InitData(ETblZHN.EST0, 1, typeof(ECol_CHN_EST)
				, ETblDepth.Top100Row);

			// EST0 is the main estate list; the ITblCalc returned by InitView is kept to register
			// totals and the trigger.
			m_tblView = cTaxData.Tbl[ETblZHN.EST0].Default;
			ITblCalc curCalc = m_tblView.InitView<TCalc_ZHN_EST>(cTaxForm, cEstMax, new int[] { 1, 10, 10, 10 }, 1, null);

			// Named totals ALL and KMV are filtered by TLine_CHN_EST.CheckEstIsSkip; Init reads
			// them per page as cTotAll and cTotKmv.
			curCalc.AddTot(ENatZHsumEST.ALL, ECol_CHN_EST.w8_n, TLine_CHN_EST.CheckEstIsSkip
				, ECol_CHN_EST.x8_n);

			curCalc.AddTot(ENatZHsumEST.KMV, ECol_CHN_EST.x2_n, TLine_CHN_EST.CheckEstIsSkip
				, ECol_CHN_EST.x8_n);

			// Plain column totals; Init reads l9_4_n, z9_10_n and z9_11_n from them.
			curCalc.AddTot(ECol_CHN_EST.l9_n);
			curCalc.AddTot(ECol_CHN_EST.l9_4_n);
			curCalc.AddTot(ECol_CHN_EST.l9_5_n);
			curCalc.AddTot(ECol_CHN_EST.l9_7_n);
			curCalc.AddTot(ECol_CHN_EST.l9_10_n);
			curCalc.AddTot(ECol_CHN_EST.l9_11_n);
			curCalc.AddTot(ECol_CHN_EST.z9_10_n);
			curCalc.AddTot(ECol_CHN_EST.z9_11_n);
			curCalc.AddTot(ECol_CHN_EST.x7_n);

			// Any change in EST0 runs ViewCalcTrigger, which refills the x1 to x6 form cells.
			curCalc.AddTrigger(1500, ViewCalcTrigger);
		}

		// Hint: Hier wird die Verlinkung Formular- zu Datenfeld für den Tabellen(?)block definiert
		// Hint: Here we define the form-to-data field link fot the table block
		public override void Init()
		{
			// Must run after Setup, because cFrmView3 and tblView come from fields assigned there.
			var cTaxData = this.TaxData;
			int cYear = (int)cTaxData.TaxFormYear;
			object cTaxForm = this.TaxForm;

			var cFrmView3 = this.m_frmView;

			// Views of other forms whose cells are linked below as reference info for the cells of
			// this form.
			FrmView
				fwstZHdBsF = cTaxData.Frm[EDatZHN.HFE].Default,
				fwstZHdBsA = cTaxData.Frm[EDatZHN.HFA].Default,
				fwstZHdBsV = cTaxData.Frm[EDatZHN.HFV].Default,
				fwstZHdTab0BS = cTaxData.Frm[EDatZHN.HAB].View[0],
				fwstZHdTab1BS = cTaxData.Frm[EDatZHN.HAB].View[1];

			FrmItm
				f3x1s1 = cFrmView3.Itm[EFrm_CHN_EST.x8_n],
				f3x2s1 = cFrmView3.Itm[EFrm_CHN_EST.z2_n],
				f3x3s1 = cFrmView3.Itm[EFrm_CHN_EST.z3_n],
				f3x4s1 = cFrmView3.Itm[EFrm_CHN_EST.z4_n],
				f3x5s1 = cFrmView3.Itm[EFrm_CHN_EST.z5_n],
				f3x6s1 = cFrmView3.Itm[EFrm_CHN_EST.z6_n],
				f3x7s1 = cFrmView3.Itm[EFrm_CHN_EST.z7_n],
				f3x8s1 = cFrmView3.Itm[EFrm_CHN_EST.z8_n],
				f3x40s1 = cFrmView3.Itm[EFrm_CHN_EST.x3l12_i],
				f3x51s1 = cFrmView3.Itm[EFrm_CHN_EST.x4l12_i];

			FrmItm
				f2x9_34s1 = fwstZHdBsF.Itm[EFrm_ZHN_HFE.k0240_n],
				f2x9_34s2 = fwstZHdBsF.Itm[EFrm_ZHN_HFE.k0241_n];

			FrmItm
				fHfaRent = fwstZHdBsA.Itm[EFrm_ZHN_HFA.kRentTotal_n],
				fHfvGrund = fwstZHdBsV.Itm[EFrm_ZHN_HFV.kGrundsteuerEinheiten_n],
				fHfvKmv = fwstZHdBsV.Itm[EFrm_ZHN_HFV.kmv_n],
				fHfvWert = fwstZHdBsV.Itm[EFrm_ZHN_HFV.Berechneter_Wert_fuer_Immobilientyp],
				fHfvMiet = fwstZHdBsV.Itm[EFrm_ZHN_HFV.Grundsteuer_Einheiten_nach_Mieteinnahmen],
				fHabMorg = fwstZHdTab0BS.Itm[EFrm_ZHN_HAB.ImmNo_x],
				fHabCost = fwstZHdTab1BS.Itm[EFrm_ZHN_HAB.ImmNo_x];

			// tblMorg is the same default view that Setup stored in m_tblMorg.
			TblView
			  tblMorg = cTaxData.Tbl[ETblZHN.EST].Default, tblView = m_tblView;

			// Hint: Die Hypothekentabellen aller Immobilien lösen die Sammeltabelle aus
			for(int i = 0; i < cEstMax; i++)
			{
				// Attaches each estate's EST3 calc to the collection calc; ViewCalcMorgTrigger
				// walks the ListTableRefs of the calc it is given to collect their lines.
				tblMorg.Calc.AddTriggerRef(cTaxData.Tbl[ETblZHN.EST3].View[i].Calc);
			}

			// Hint: Verlinkung der Datenfelder mit den Formularfeldern
			ITaxCell
				cTotRent0 = tblView.Page[0].Tot[ECol_CHN_EST.l9_4_n],
				cTotRent1 = tblView.Page[1].Tot[ECol_CHN_EST.l9_4_n],
				cTotAll0 = tblView.Page[0].Tot[ENatZHsumEST.ALL],
				cTotAll1 = tblView.Page[1].Tot[ENatZHsumEST.ALL],
				cTotKmv0 = tblView.Page[0].Tot[ENatZHsumEST.KMV],
				cTotKmv1 = tblView.Page[1].Tot[ENatZHsumEST.KMV],
				cTotZ10 = tblView.Page[0].Tot[ECol_CHN_EST.z9_10_n],
				cTotZ11 = tblView.Page[0].Tot[ECol_CHN_EST.z9_11_n];

			// x8 gets the rent total of page 1, and z2 gets page 0 minus page 1; for example,
			// totals of 5000 and 1200 give x8 = 1200 and z2 = 3800.
			f3x1s1.CCol.AddTotSum(cTotRent1);
			f3x2s1.CCol.AddTotSum(cTotRent0);
			f3x2s1.CCol.SubTotSum(cTotRent1);
			f3x1s1.CCol.SetRefInfo(f2x9_34s1.CCol);
			f3x2s1.CCol.SetRefInfo(f2x9_34s2.CCol);

			// z4 adds the page 1 ALL and KMV totals, z5 and z6 take page 0 minus page 1 of KMV and
			// ALL, and z7 and z8 take the z9_11 and z9_10 totals of page 0.
			f3x4s1.CCol.AddTotSum(cTotAll1, cTotKmv1);
			f3x5s1.CCol.AddTotSum(cTotKmv0);
			f3x5s1.CCol.SubTotSum(cTotKmv1);
			f3x6s1.CCol.AddTotSum(cTotAll0);
			f3x6s1.CCol.SubTotSum(cTotAll1);
			f3x7s1.CCol.AddTotSum(cTotZ11);
			f3x8s1.CCol.AddTotSum(cTotZ10);
			// Only reference info is set here, linking each cell to its matching cell on the HFV,
			// HFA or HAB forms; it does not change the sums set above.
			f3x4s1.CCol.SetRefInfo(fHfvGrund.SCol);
			f3x5s1.CCol.SetRefInfo(fHfvKmv.SCol);
			f3x6s1.CCol.SetRefInfo(fHfvWert.SCol);
			f3x7s1.CCol.SetRefInfo(fHfaRent.SCol);
			f3x7s1.CCol.SetRefInfo(fHfaRent.FCol);
			f3x8s1.CCol.SetRefInfo(fHfvMiet.SCol);
			f3x40s1.CCol.SetRefInfo(fHabMorg.CCol);
			f3x51s1.CCol.SetRefInfo(fHabCost.CCol);
		}

		// Hint: Hier wird der Anfangscursor für den Tabellen(?)block definiert
		// Hint: Here we define the starting cursor for the table block
		public override void InitFocus()
		{
			// Starts the cursor on column l2_n of the first row on page 0 of the main table.
			this.SetInitCell
				(m_tblView.Page[0].Row[0].Col[ECol_CHN_EST.l2_n]);
		}

		public override void RunClear()
		{
			// Empties every per-estate rent, cost and mortgage view first, then clears the form
			// and the main table through FrmClear.
			for(int curIdx = 0; curIdx < cEstMax; curIdx++)
			{
				TaxData.Tbl[ETblZHN.EST1].View[curIdx].ClearValues();
				TaxData.Tbl[ETblZHN.EST2].View[curIdx].ClearValues();
				TaxData.Tbl[ETblZHN.EST3].View[curIdx].ClearValues();
			}

			this.FrmClear(m_frmView, m_tblView);
		}

		// Hint: Hier wird gesteuert wann der erase Button aktiv wird; bitte ohne base aufruf
		// Hint: Calc for erase button; without base call
		public override bool CanClear
		{
			get
			{
				// Only the data rows of the main table count, so data left in EST1 to EST3 alone
				// does not enable the button.
				return m_tblView.Calc.HasDataRowCount > 0;
			}
		}

		public override Task OnDataLoaded()
		{
			// Both trigger queues are stopped, then both handlers are called directly, and the
			// returned task waits on the two of them.
			m_tblMorg.Calc.TriggerQueue.Stop();
			m_tblView.Calc.TriggerQueue.Stop();

			return TaskList.Until(ViewCalcMorgTrigger(m_tblMorg.Calc)
				, ViewCalcTrigger(m_tblView.Calc));
		}

		// Hint: Hier wird die aktuelle Immobilie oder Grundstück gesetzt
		public TLine_CHN_EST EstLineCurrent
		{
		   get
		   {
		  return m_estLineCurrent;
		   }
		   set
			{
				// SetPropChanged updates the field and raises the change for "EstLineCurrent"; the
				// callback copies the line into TaxData.CurrentEstate so code reading the tax data
				// sees the same selection.
				SetPropChanged(ref m_estLineCurrent, value, () =>
				{
					this.TaxData.CurrentEstate = value;
				}, "EstLineCurrent");
			}
		}

		/// <summary>
		/// Read once from the application settings when the object is created; the setter below
		/// writes changes back to those settings.
		/// </summary>
		private bool m_isShowEstTwoLines = CfgAppCustom.Current.TaxIsEstCostTwoLines;

		public bool IsShowEstTwoLines
		{
		   get
		   {
		  return m_isShowEstTwoLines;
		   }
		   set
			{
				SetPropChanged(ref m_isShowEstTwoLines, value, () =>
				{
					CfgAppCustom.Current.TaxIsEstCostTwoLines = value;
				}, "IsShowEstTwoLines");
			}
		}

		public override void EvalData()
		{
		   // Both trigger handlers call this on every form after they recompute, so HasData
		   // follows the row count of the main table.
		   bool hasData = (m_tblView.Calc.HasDataRowCount > 0);

		   HasData = hasData;
		}


		// Hint: dialog calc
		public override int ResolveTblView(object tblData)
		{
		   // Stays -1 for any argument that is not an ETblZHN or is a table outside the switch.
		   int estIndex = -1;

		   if(tblData is ETblZHN)
		   {
		  ETblZHN tableType = (ETblZHN)tblData;

		  switch(tableType)
		  {
		  // All per-estate tables use the current line's DatRow as the view index; for example,
		  // EST2 with DatRow 3 returns 3, the fourth view, and EstLineCurrent must not be null
		  // here.
		  case ETblZHN.EST1:
		  case ETblZHN.EST2:
		  case ETblZHN.EST3:
			 estIndex = this.EstLineCurrent.DatRow;
			 break;

		  case ETblZHN.EST4:
			 estIndex = this.EstLineCurrent.DatRow;
			 break;
		  }
		   }

		   return estIndex;
		}


		// Hint: Aktivierung der Merker für SetJumpInfo
		public override int[] GetJumpInfo(ITblLine curLine)
		{
		   // Hint: Merken der Positionsmerker pro Zeile 
		   int estLine = this.EstLineCurrent?.DatRow ?? -1;
		   // Returns {row, column, input}, with -1 for any part that is unknown; all three are -1
		   // while EstLineCurrent is null.
		   int estCol = -1;
		   int estInput = (int?)this.EstLineCurrent?.EstateInput ?? -1;

		   // Hint: Ändern der Positionsmerker nach Tabellen
		   if(curLine?.Calc.KeyData is ETblZHN tableType && tableType != ETblZHN.EST0)
		   {
		  // The column is kept only when the line belongs to a table other than EST0, and it is
		  // taken from the current estate line's calc, not from curLine; for example, DatRow 2,
		  // input 1 and column 4 in EST1 give {2, 4, 1}.
		  estCol = (int)(this.EstLineCurrent?.Calc.FocusedColumn ?? -1);
		   }

		   int[] jumpKeys = new int[] { estLine, estCol, estInput };

		   return jumpKeys;
		}


		// Hint: Aktivierung der Merker nach SetJumpInfo
		public override void SetJumpInfo(int[] jumpKeys)
		{
		   // Hint: Einsetzen der Positionsmerker pro Zeile
		   int estLine = jumpKeys[0];
		   // Expects the three-element layout built by GetJumpInfo.
		   int estCol = jumpKeys[1];
		   int estItem = jumpKeys[2];

		   // With no current line, the first row of page 0 becomes current, so the code below
		   // always has a line to work with.
		   if(this.EstLineCurrent == null)
			  this.EstLineCurrent = (TLine_CHN_EST)m_tblView.Page[0].Row[0];

		   var estLine0 = this.EstLineCurrent;
		   var estLine_n = estLine0;

		   // A -1 input or column is filled from the line that is current before the jump.
		   if(estItem == -1)
		  estItem = (int)estLine0.EstateInput;

		   // Hint: Einsetzen der Positionsmerker nach Tabellenspalte
		   if(estCol == -1)
			  estCol = (int)(estLine0.Calc?.FocusedColumn ?? estLine0.Calc.HomeColumn);

		   // Hint: Einsetzen der Positionsmerker nach Immobilien-Grundstückszeile und Spalte
		   if(estLine != -1)
		   {
		  // The old line loses its marker before GetTableRow turns the stored data row into the
		  // row position of the main table; for example, {5, -1, -1} moves to the line for data
		  // row 5 and keeps the old input and column.
		  estLine0.IsCurrent = false;
		  int estLine_n2 = m_tblView.Calc.GetTableRow(estLine);
		  this.EstLineCurrent = estLine_n = (TLine_CHN_EST)m_tblView.Page[0].Row[estLine_n2]; 
		   }

		   // Immobilienart/Grundstücksinformationen
		   estLine_n.IsCurrent = true;
		   // Marks the target line and restores its input kind from the stored int.
		   estLine_n.EstateInput = estItem.ToEnum<ETaxEstateInput>();

		   ITaxCell taxCell = estLine_n.GetColValCell(estCol);

		   // Nothing gets focus if the line has no cell for that column.
		   taxCell?.RequestCellFocus();
		}


		private async Task ViewCalcMorgTrigger(ITblCalc taxTable)
		{
		   // Does nothing while the tax data is suspended.
		   if(this.TaxData.IsSuspended)
			  return;
		   
			await Task
				.Run(() =>
				{
					this.TaxData.CheckTaxLock();

					// The collection table is rebuilt only while the DBT lock is held; if it
					// cannot be taken, the debugger break below is the only action.
					if(this.TaxData.EnterDbtLock())
					{
						var blckView = this.m_tblMorg.Calc;
						int viewIndex = 0;
						bool hasValues = false;

						// viewIndex is passed by reference so AttachViewLine can move it on;
						// counting restarts at 0 on each run.
						blckView.BeginUpdate(false);

						for(int i = 0; i < taxTable.ListTableRefs.Count; i++)
						{
							// Inactive lines and lines without data are skipped; an estate whose
							// mortgage table has no such line adds nothing.
							hasValues = false;

							// Hint: Filter zur Ermittlung der richten Zeilen
							foreach(var aktLine in taxTable.ListTableRefs[i].TblLines)
							{
								if(!aktLine.IsActive) continue;
								if(!aktLine.HasData) continue;

								hasValues = true;

								blckView.AttachViewLine(ref viewIndex, aktLine);
							}

							if(hasValues)
							{
								// Hint: Lücke einfügen nach jeder Immobilie
								TLine_CHN_DBT skippLine = new TLine_CHN_DBT();
								// After each estate that added lines, an empty DBT line marked
								// SkipSum is appended as a gap; for example, 2 lines for estate A,
								// none for B and 1 for C give A1, A2, gap, C1, gap.
								skippLine.SkipSum = true;

								blckView.AttachViewLine(ref viewIndex, skippLine);
							}
						}

						// Rows from the last attach position onward are cleaned up, so a shorter
						// list leaves no stale lines, and the totals are recomputed before
						// EndUpdate.
						blckView.CleanUpViewRows(viewIndex);
						blckView.ManualRecalcTots(null);

						blckView.EndUpdate();

						// The lock is released before EvalData runs on every form.
						this.TaxData.ExitDbtLock();


						foreach(var zhnTax in this.TaxData.DictTaxFrm.ValueList)
							((TaxFrmItem)zhnTax).EvalData();
					}
					else
					{
						System.Diagnostics.Debugger.Break();
					}
				});
		}

		private async Task ViewCalcTrigger(ITblCalc taxTable)
		{
		   if(this.TaxData.IsSuspended)
			  return;
		   
			await Task
				.Run(() =>
				{
					this.TaxData.CheckTaxLock();

					// Runs on a background task; the sums are held in arrays indexed by the int
					// value of EBizForm_ZHN_EST, so every value counted must lie from 1 to imax -
					// 1.
					var x = this.TaxData;
					var fW = x.Frm[EDatZHN.EST].Default;
					var fWHF = x.Frm[EDatZHN.VZR].View[0];
					var fWBuHa = x.Frm[EDatZHN.VZR].View[1];

					ITaxCell curTaxCellMS = null, curTaxCellPS = null, curTaxCellGEZ = null, curTaxCellNuA = null;
					ITaxCell curTaxCellZfGE = null, curTaxCellStatEW = null, curTaxCellFLW = null;
					ITaxCell curTaxCellFLWsSF = null, curTaxCellGwz = null;

					int imax = 7;
					int curEBIdx = 0;
					int[] curCntMS = new int[imax], curCntPS = new int[imax], wCntGEZ = new int[imax];
					int[] wCntNuA = new int[imax], curCntZfGE = new int[imax];
					double[] curCntGE = new double[imax];

					int[] wCntStatEW = new int[imax], curCntFLW = new int[imax], wCntFLWsSF = new int[imax];
					int[] wCntFLW = new int[imax], wCntGEZprG = new int[imax], wCntGwz = new int[imax];


					foreach(var curLine in taxTable.TblLines)
					{
						if(!curLine.IsActive)
							continue;

						// Only active lines whose AreaMoreHalf value is ImmoLand are counted.
						var cAr50 = curLine.GetColCell(ECol_CHN_EST.AreaMoreHalf, false) as ITaxCell<EOwnType_ZHN_EST>;

						if(cAr50?.GetValue() != EOwnType_ZHN_EST.ImmoLand)
							continue;

						var cBizForm = (curLine.GetColCell(ECol_CHN_EST.TableEntStatusEnumEst, false) as ITaxCell<EBizForm_ZHN_EST>)?.GetValue();

						// Value assumes the line has a TableEntStatusEnumEst cell, since a null
						// result throws; values of 0 or less are skipped below.
						curEBIdx = (int)cBizForm.Value;

						if(curEBIdx <= 0)
							continue;

						curTaxCellMS = curLine.GetColCell(ECol_CHN_EST.EntManageType, false);
						curTaxCellPS = curLine.GetColCell(ECol_CHN_EST.EntgPersons, false);
						curTaxCellGEZ = curLine.GetColCell(ECol_CHN_EST.EntTaxableRentalUnits, false);
						curTaxCellNuA = curLine.GetColCell(ECol_CHN_EST.EntDesirableAreaValue, false);
						curTaxCellZfGE = curLine.GetColCell(ECol_CHN_EST.EntTotHouseAndGround, false);
						curTaxCellStatEW = curLine.GetColCell(ECol_CHN_EST.StatEstateValue, false);
						curTaxCellFLW = curLine.GetColCell(ECol_CHN_EST.EstValueCorrectAreaSum, false);
						curTaxCellFLWsSF = curLine.GetColCell(ECol_CHN_EST.l9_7_n, false);
						curTaxCellGwz = curLine.GetColCell(ECol_CHN_EST.EstValueCorrectTotSum, false);

						// Missing cells count as 0, so each array slot is the sum over all counted
						// lines of that business form.
						curCntMS[curEBIdx] += (curTaxCellMS?.Int32Val ?? 0);
						curCntPS[curEBIdx] += (curTaxCellPS?.Int32Val ?? 0);
						wCntGEZ[curEBIdx] += (curTaxCellGEZ?.Int32Val ?? 0);
						wCntNuA[curEBIdx] += (curTaxCellNuA?.Int32Val ?? 0);
						curCntZfGE[curEBIdx] += (curTaxCellZfGE?.Int32Val ?? 0);
						wCntStatEW[curEBIdx] += (curTaxCellStatEW?.Int32Val ?? 0);
						curCntFLW[curEBIdx] += (curTaxCellFLW?.Int32Val ?? 0);
						wCntFLWsSF[curEBIdx] += (curTaxCellFLWsSF?.Int32Val ?? 0);
						wCntGwz[curEBIdx] += (curTaxCellGwz?.Int32Val ?? 0);
					}

					curEBIdx = EnumExt.ToInt32(EBizForm_ZHN_EST.KMV);

					// The ratio is ZfGE times 100 divided by NuA, only when both are positive,
					// otherwise 0; for example, 30 and 120 give 25.0.
					if(curCntZfGE[curEBIdx] > 0 && wCntNuA[curEBIdx] > 0)
					{
						curCntGE[curEBIdx] = curCntZfGE[curEBIdx] * 100.0 / wCntNuA[curEBIdx];
					}

					// The two differences are computed only when StatEW is positive, and each is 0
					// unless its own sum is positive; for example, StatEW 400, FLW 650 and FLWsSF
					// 0 give 250 and 0.
					if(wCntStatEW[curEBIdx] > 0)
					{
						wCntFLW[curEBIdx] = curCntFLW[curEBIdx] > 0 ? curCntFLW[curEBIdx] - wCntStatEW[curEBIdx] : 0;
						wCntGEZprG[curEBIdx] = wCntFLWsSF[curEBIdx] > 0 ? wCntFLWsSF[curEBIdx] - wCntStatEW[curEBIdx] : 0;
					}

					// The KMV sums go to the x1 cells; the same steps are repeated below for BuHa,
					// GEN and GE, and only GEN and GE also write the Gwz sum to l12.
					fW.Itm[EFrm_CHN_EST.x1l2_i].CCol.SetTaxVal(new ValInt32(curCntMS[curEBIdx]));
					fW.Itm[EFrm_CHN_EST.x1l3_i].CCol.SetTaxVal(new ValInt32(curCntPS[curEBIdx]));
					fW.Itm[EFrm_CHN_EST.x1l4_i].CCol.SetTaxVal(new ValInt32(wCntGEZ[curEBIdx]));
					fW.Itm[EFrm_CHN_EST.x1l5_i].CCol.SetTaxVal(new ValInt32(wCntNuA[curEBIdx]));
					fW.Itm[EFrm_CHN_EST.x1l6_i].CCol.SetTaxVal(new ValInt32(curCntZfGE[curEBIdx]));
					fW.Itm[EFrm_CHN_EST.x1l7_i].CCol.SetTaxVal(new ValDblK1(curCntGE[curEBIdx]));
					fW.Itm[EFrm_CHN_EST.x1l8_i].CCol.SetTaxVal(new ValInt32(wCntStatEW[curEBIdx]));
					fW.Itm[EFrm_CHN_EST.x1l9_i].CCol.SetTaxVal(new ValInt32(wCntFLWsSF[curEBIdx]));
					fW.Itm[EFrm_CHN_EST.x1l10_i].CCol.SetTaxVal(new ValInt32(wCntFLW[curEBIdx]));
					fW.Itm[EFrm_CHN_EST.x1l11_i].CCol.SetTaxVal(new ValInt32(wCntGEZprG[curEBIdx]));

					curEBIdx = EnumExt.ToInt32(EBizForm_ZHN_EST.BuHa);

					if(curCntZfGE[curEBIdx] > 0 && wCntNuA[curEBIdx] > 0)
					{
						curCntGE[curEBIdx] = curCntZfGE[curEBIdx] * 100.0 / wCntNuA[curEBIdx];
					}

					if(wCntStatEW[curEBIdx] > 0)
					{
						wCntFLW[curEBIdx] = curCntFLW[curEBIdx] > 0 ? curCntFLW[curEBIdx] - wCntStatEW[curEBIdx] : 0;
						wCntGEZprG[curEBIdx] = wCntFLWsSF[curEBIdx] > 0 ? wCntFLWsSF[curEBIdx] - wCntStatEW[curEBIdx] : 0;
					}

					fW.Itm[EFrm_CHN_EST.x2l2_i].CCol.SetTaxVal(new ValInt32(curCntMS[curEBIdx]));
					fW.Itm[EFrm_CHN_EST.x2l3_i].CCol.SetTaxVal(new ValInt32(curCntPS[curEBIdx]));
					fW.Itm[EFrm_CHN_EST.x2l4_i].CCol.SetTaxVal(new ValInt32(wCntGEZ[curEBIdx]));
					fW.Itm[EFrm_CHN_EST.x2l5_i].CCol.SetTaxVal(new ValInt32(wCntNuA[curEBIdx]));
					fW.Itm[EFrm_CHN_EST.x2l6_i].CCol.SetTaxVal(new ValInt32(curCntZfGE[curEBIdx]));
					fW.Itm[EFrm_CHN_EST.x2l7_i].CCol.SetTaxVal(new ValDblK1(curCntGE[curEBIdx]));
					fW.Itm[EFrm_CHN_EST.x2l8_i].CCol.SetTaxVal(new ValInt32(wCntStatEW[curEBIdx]));
					fW.Itm[EFrm_CHN_EST.x2l9_i].CCol.SetTaxVal(new ValInt32(wCntFLWsSF[curEBIdx]));
					fW.Itm[EFrm_CHN_EST.x2l10_i].CCol.SetTaxVal(new ValInt32(wCntFLW[curEBIdx]));
					fW.Itm[EFrm_CHN_EST.x2l11_i].CCol.SetTaxVal(new ValInt32(wCntGEZprG[curEBIdx]));

					curEBIdx = EnumExt.ToInt32(EBizForm_ZHN_EST.GEN);

					if(curCntZfGE[curEBIdx] > 0 && wCntNuA[curEBIdx] > 0)
					{
						curCntGE[curEBIdx] = curCntZfGE[curEBIdx] * 100.0 / wCntNuA[curEBIdx];
					}

					if(wCntStatEW[curEBIdx] > 0)
					{
						wCntFLW[curEBIdx] = curCntFLW[curEBIdx] > 0 ? curCntFLW[curEBIdx] - wCntStatEW[curEBIdx] : 0;
						wCntGEZprG[curEBIdx] = wCntFLWsSF[curEBIdx] > 0 ? wCntFLWsSF[curEBIdx] - wCntStatEW[curEBIdx] : 0;
					}

					fW.Itm[EFrm_CHN_EST.x3l2_i].CCol.SetTaxVal(new ValInt32(curCntMS[curEBIdx]));
					fW.Itm[EFrm_CHN_EST.x3l3_i].CCol.SetTaxVal(new ValInt32(curCntPS[curEBIdx]));
					fW.Itm[EFrm_CHN_EST.x3l4_i].CCol.SetTaxVal(new ValInt32(wCntGEZ[curEBIdx]));
					fW.Itm[EFrm_CHN_EST.x3l5_i].CCol.SetTaxVal(new ValInt32(wCntNuA[curEBIdx]));
					fW.Itm[EFrm_CHN_EST.x3l6_i].CCol.SetTaxVal(new ValInt32(curCntZfGE[curEBIdx]));
					fW.Itm[EFrm_CHN_EST.x3l7_i].CCol.SetTaxVal(new ValDblK1(curCntGE[curEBIdx]));
					fW.Itm[EFrm_CHN_EST.x3l8_i].CCol.SetTaxVal(new ValInt32(wCntStatEW[curEBIdx]));
					fW.Itm[EFrm_CHN_EST.x3l9_i].CCol.SetTaxVal(new ValInt32(wCntFLWsSF[curEBIdx]));
					fW.Itm[EFrm_CHN_EST.x3l10_i].CCol.SetTaxVal(new ValInt32(wCntFLW[curEBIdx]));
					fW.Itm[EFrm_CHN_EST.x3l11_i].CCol.SetTaxVal(new ValInt32(wCntGEZprG[curEBIdx]));
					fW.Itm[EFrm_CHN_EST.x3l12_i].CCol.SetTaxVal(new ValInt32(wCntGwz[curEBIdx]));

					curEBIdx = EnumExt.ToInt32(EBizForm_ZHN_EST.GE);

					if(curCntZfGE[curEBIdx] > 0 && wCntNuA[curEBIdx] > 0)
					{
						curCntGE[curEBIdx] = curCntZfGE[curEBIdx] * 100.0 / wCntNuA[curEBIdx];
					}

					if(wCntStatEW[curEBIdx] > 0)
					{
						wCntFLW[curEBIdx] = curCntFLW[curEBIdx] > 0 ? curCntFLW[curEBIdx] - wCntStatEW[curEBIdx] : 0;
						wCntGEZprG[curEBIdx] = wCntFLWsSF[curEBIdx] > 0 ? wCntFLWsSF[curEBIdx] - wCntStatEW[curEBIdx] : 0;
					}

					fW.Itm[EFrm_CHN_EST.x4l2_i].CCol.SetTaxVal(new ValInt32(curCntMS[curEBIdx]));
					fW.Itm[EFrm_CHN_EST.x4l3_i].CCol.SetTaxVal(new ValInt32(curCntPS[curEBIdx]));
					fW.Itm[EFrm_CHN_EST.x4l4_i].CCol.SetTaxVal(new ValInt32(wCntGEZ[curEBIdx]));
					fW.Itm[EFrm_CHN_EST.x4l5_i].CCol.SetTaxVal(new ValInt32(wCntNuA[curEBIdx]));
					fW.Itm[EFrm_CHN_EST.x4l6_i].CCol.SetTaxVal(new ValInt32(curCntZfGE[curEBIdx]));
					fW.Itm[EFrm_CHN_EST.x4l7_i].CCol.SetTaxVal(new ValDblK1(curCntGE[curEBIdx]));
					fW.Itm[EFrm_CHN_EST.x4l8_i].CCol.SetTaxVal(new ValInt32(wCntStatEW[curEBIdx]));
					fW.Itm[EFrm_CHN_EST.x4l9_i].CCol.SetTaxVal(new ValInt32(wCntFLWsSF[curEBIdx]));
					fW.Itm[EFrm_CHN_EST.x4l10_i].CCol.SetTaxVal(new ValInt32(wCntFLW[curEBIdx]));
					fW.Itm[EFrm_CHN_EST.x4l11_i].CCol.SetTaxVal(new ValInt32(wCntGEZprG[curEBIdx]));
					fW.Itm[EFrm_CHN_EST.x4l12_i].CCol.SetTaxVal(new ValInt32(wCntGwz[curEBIdx]));

					curEBIdx = EnumExt.ToInt32(EBizForm_ZHN_EST.ZFH_G);

					if(curCntZfGE[curEBIdx] > 0 && wCntNuA[curEBIdx] > 0)
					{
						curCntGE[curEBIdx] = curCntZfGE[curEBIdx] * 100.0 / wCntNuA[curEBIdx];
					}

					// For ZFH_G and ZFH_Z the differences have no guard and can be negative; for
					// example, FLW 0 and StatEW 400 give -400. The ratio computed above is not
					// written for these two.
					wCntFLW[curEBIdx] = curCntFLW[curEBIdx] - wCntStatEW[curEBIdx];
					wCntGEZprG[curEBIdx] = wCntFLWsSF[curEBIdx] - wCntStatEW[curEBIdx];

					fW.Itm[EFrm_CHN_EST.x5l9_i].CCol.SetTaxVal(new ValInt32(wCntFLWsSF[curEBIdx]));
					fW.Itm[EFrm_CHN_EST.x5l10_i].CCol.SetTaxVal(new ValInt32(wCntFLW[curEBIdx]));
					fW.Itm[EFrm_CHN_EST.x5l11_i].CCol.SetTaxVal(new ValInt32(wCntGEZprG[curEBIdx]));
					fW.Itm[EFrm_CHN_EST.x5l12_i].CCol.SetTaxVal(new ValInt32(wCntGwz[curEBIdx]));

					curEBIdx = EnumExt.ToInt32(EBizForm_ZHN_EST.ZFH_Z);

					if(curCntZfGE[curEBIdx] > 0 && wCntNuA[curEBIdx] > 0)
					{
						curCntGE[curEBIdx] = curCntZfGE[curEBIdx] * 100.0 / wCntNuA[curEBIdx];
					}

					wCntFLW[curEBIdx] = curCntFLW[curEBIdx] - wCntStatEW[curEBIdx];
					wCntGEZprG[curEBIdx] = wCntFLWsSF[curEBIdx] - wCntStatEW[curEBIdx];

					fW.Itm[EFrm_CHN_EST.x6l9_i].CCol.SetTaxVal(new ValInt32(wCntFLWsSF[curEBIdx]));
					fW.Itm[EFrm_CHN_EST.x6l10_i].CCol.SetTaxVal(new ValInt32(wCntFLW[curEBIdx]));
					fW.Itm[EFrm_CHN_EST.x6l11_i].CCol.SetTaxVal(new ValInt32(wCntGEZprG[curEBIdx]));
					fW.Itm[EFrm_CHN_EST.x6l12_i].CCol.SetTaxVal(new ValInt32(wCntGwz[curEBIdx]));

					// After all form cells are written, every form re-evaluates its HasData.
					foreach(var zhnTax in x.DictTaxFrm.ValueList)
					{
						((TaxFrmItem)zhnTax).EvalData();
					}
				});
		}

		public void GetXml0119(ref List<string> errResult
			, ref eZH.mainFormType mainForm, ref eZH.contentExtensionType extContent)
		{
		   // Adds a listOfProperties to extContent only when the main table has data; otherwise
		   // extContent is left unchanged even if the HFE or HFV cells are used.
		   var x = this.TaxData;
		   var y = this.m_tblView;

		   var f2_gBKG = x.Frm[EDatZHN.HFE].Default;
		   var fHFL3 = x.Frm[EDatZHN.HFV].Default;

		   var f2x9_34 = f2_gBKG.Itm[EFrm_ZHN_HFE.k0241_n];

		   var f3x1s2 = fHFL3.Itm[EFrm_ZHN_HFV.Betrag_Immobilientyp_Wohnung_Haus];
		   var f3x2s2 = fHFL3.Itm[EFrm_ZHN_HFV.kGrundsteuerEinheiten_n];
		   var f3x3s2 = fHFL3.Itm[EFrm_ZHN_HFV.kmv_n];
		   var f3x4s2 = fHFL3.Itm[EFrm_ZHN_HFV.Berechneter_Wert_fuer_Immobilientyp];

		   if(y.Calc.HasData)
		   {
			  var cLines = y.Calc.TblLines;
			  var cEst1 = new List<eZH.propertyType>();
			  ITblLine estLine = null;

			  int curEst = 0;
			  TblView curTbl0 = null, curTbl1 = null;

			  // Starts at index 0, so every line of TblLines is considered for export.
			  for(int j = 0; j < cLines.Count; j++)
			  {
				 estLine = cLines[j];

				 if(estLine.IsActive)
				 {
					 // DatRow of the active line selects its EST1 rent view and EST2 cost view.
					 curEst = estLine.DatRow;

					 curTbl0 = x.Tbl[ETblZHN.EST1].View[curEst];
					 curTbl1 = x.Tbl[ETblZHN.EST2].View[curEst];
				 }

				 if(cLines[j].IsActive)
				 {
					// Create gets the line and its two views and may add messages to errResult; a
					// null result is left out of the list.
					var cEst = eZH.propertyType.Create(
						ref errResult, cLines[j], curTbl0, curTbl1);

					if(cEst != null)
					   cEst1.Add(cEst);
				 }
			  }

			  // The list is created if there is at least one property or if any of the four HFE
			  // and HFV source cells is used.
			  if(cEst1.IsUsed()
				 || f2x9_34.CCol.IsUsed
				 || f3x2s2.SCol.IsUsed
				 || f3x3s2.SCol.IsUsed
				 || f3x4s2.SCol.IsUsed)
			  {
				 var list = extContent.listOfProperties = new eZH.listOfPropertiesType();

				 if(cEst1.IsUsed())
					list.property = cEst1.ToArray();

				 // The sum is exported only when positive; for example, 300000 and 0 give
				 // "300000", and 0 leaves commercialValueTotal null.
				 int vsTotal = f3x2s2.SCol.Int32Val + f3x3s2.SCol.Int32Val;

				 list.commercialValueTotal = vsTotal > 0 ? vsTotal.ToString() : null;
				 list.capitalizedValueTotal = f3x4s2.SCol.GetXmlIntString(false);

				 list.earningsOtherPropertiesTotal = f2x9_34.CCol.GetXmlIntString(false);
			  }
		   }
		}
	}
}
