/*
 * Builds the input form and per-person table for handicap-related costs, links their computed
 * cells, and exports the result as a handicap expenses XML element. Setup registers the form
 * items, the table and its column totals. Init then links form cells to those totals, so Setup
 * must run first on the same instance: Init reads the m_frmView and m_tblView fields that Setup
 * fills. Costs come from the net table totals and allowances from the amount totals, and the
 * deduction is costs minus allowances, floored at zero. A registered trigger recalculates the
 * table totals, and GetXml0119 reads the computed cells back into the XML type.
 */
using IxmeFen.List;
using IxmeFen.TaxDefines;
using IxmeFen.Value;
using IxmeFen.WpfTax;
using IxmeFen.WuiTaxation;
using System.Collections.Generic;
using System.Threading.Tasks;

using IxmeFen.eZH;
using System;

namespace IxmeFen.WuiTaxation
{
    /// <summary>
    /// Form item for the handicap-cost sheet; the base constructor receives the step-view display
    /// mode and the sheet's form identifier.
    /// </summary>
    public class VM_ZHN_HKB : TaxFrmItem
    {
        /// <summary>
        /// Form cells registered in Setup and then read by Init, RunClear, EvalData and GetXml0119;
        /// null until Setup has run.
        /// </summary>
        private FrmView m_frmView;
        /// <summary>
        /// Per-person table whose column totals feed the form cells; also set in Setup.
        /// </summary>
        private TblView m_tblView;

        public VM_ZHN_HKB() : base(ETaxFrmDisplay.StpView, EFrmZHN.SteHKB)
        {
        }
        /// <summary>
        /// Alle Felder+Views fuer die Initialiserung bestimmen.
        /// </summary>
        public override void Setup()
        {
            //
            //  Frm-View Positionen 
            //
            var taxData = TaxData;
            var iTaxYear = taxData.TaxYear;
            var iTaxForm = this.TaxForm;
            // Drops the first two characters of the display name and uses the rest as reference
            // text on the two deduction cells; DisplayName must be at least two characters long or
            // Substring throws ArgumentOutOfRangeException.
            var iDspName = DisplayName.Substring(2);

            // Sets up the form data for this sheet with one entry and the field layout of
            // EFrm_ZHN_HKB, and keeps its Default view; every item looked up later by enum key
            // must be registered below.
            m_frmView = taxData.Frm.InitData(EDatZHN.ZHKTRHKB, 1, typeof(EFrm_ZHN_HKB)).Default;
            // Most positions come as a pair: a text cell in form format, then an integer amount
            // cell.
            m_frmView.InitItm<string>(iTaxForm, EFrm_ZHN_HKB.StrPerson1, ECellFmts.Form, null, null);
            m_frmView.InitItm<ValInt32>(iTaxForm, EFrm_ZHN_HKB.BetInsuAb1_1, ECellFmts.Ganzzahl, null, null);

            m_frmView.InitItm<string>(iTaxForm, EFrm_ZHN_HKB.StrPerson2, ECellFmts.Form, null, null);
            m_frmView.InitItm<ValInt32>(iTaxForm, EFrm_ZHN_HKB.BetInsuAb1_2, ECellFmts.Ganzzahl, null, null);

            m_frmView.InitItm<string>(iTaxForm, EFrm_ZHN_HKB.StrPerson3, ECellFmts.Form, null, null);
            m_frmView.InitItm<ValInt32>(iTaxForm, EFrm_ZHN_HKB.BetInsuAb1_3, ECellFmts.Ganzzahl, null, null);

            // The two cost totals; Init fills the first from the three person amounts and copies
            // it into the second.
            m_frmView.InitItm<ValInt32>(iTaxForm, EFrm_ZHN_HKB.SumAltAbHap_1, ECellFmts.Ganzzahl, null, null);
            m_frmView.InitItm<ValInt32>(iTaxForm, EFrm_ZHN_HKB.SumAltAbHap_2, ECellFmts.Ganzzahl, null, null);

            // gebuendelte Berrechnung Versicherung+Haftpflicht+Aufenthalt
            m_frmView.InitItm<string>(iTaxForm, EFrm_ZHN_HKB.StrInsu1_4, ECellFmts.Form, null, null);
            m_frmView.InitItm<ValInt32>(iTaxForm, EFrm_ZHN_HKB.BetInsu1_4, ECellFmts.Ganzzahl, null, null);


            m_frmView.InitItm<string>(iTaxForm, EFrm_ZHN_HKB.StrHaft1_5, ECellFmts.Form, null, null);
            m_frmView.InitItm<ValInt32>(iTaxForm, EFrm_ZHN_HKB.BetHaft1_5, ECellFmts.Ganzzahl, null, null);

            m_frmView.InitItm<string>(iTaxForm, EFrm_ZHN_HKB.StrAufenthKost1_6, ECellFmts.Form, null, null);
            m_frmView.InitItm<ValInt32>(iTaxForm, EFrm_ZHN_HKB.BetAufenthKost1_6, ECellFmts.Ganzzahl, null, null);

            //
            // Anderer Betrag
            m_frmView.InitItm<string>(iTaxForm, EFrm_ZHN_HKB.StrAnderPosi1_9, ECellFmts.Ganzzahl, null, null);
            m_frmView.InitItm<ValInt32>(iTaxForm, EFrm_ZHN_HKB.BetAnderPosi1_9, ECellFmts.Ganzzahl, null, null);

            m_frmView.InitItm<string>(iTaxForm, EFrm_ZHN_HKB.StrAnderPosi3_12, ECellFmts.Ganzzahl, null, null);
            // ZHSum_3 receives the sum of the four allowance amounts in Init, and ZHSum_4 repeats
            // that sum.
            m_frmView.InitItm<ValInt32>(iTaxForm, EFrm_ZHN_HKB.ZHSum_3, ECellFmts.Ganzzahl, null, null);

            m_frmView.InitItm<ValInt32>(iTaxForm, EFrm_ZHN_HKB.ZHSum_4, ECellFmts.Ganzzahl, null, null);

            // The two deduction cells carry the Reference flag and the shortened display name;
            // Init links both to the deduction field of the HFA form.
            m_frmView.InitItm<ValInt32>(iTaxForm, EFrm_ZHN_HKB.IstAbzugHkba_5, ECellFmts.Ganzzahl | ECellFmts.Reference, null, iDspName);
            m_frmView.InitItm<string>(iTaxForm, EFrm_ZHN_HKB.SumNetto_5, ECellFmts.Form, null, null);
            m_frmView.InitItm<ValInt32>(iTaxForm, EFrm_ZHN_HKB.IstAbzugHkbb_6, ECellFmts.Ganzzahl | ECellFmts.Reference, null, iDspName);



            //
            // Tbl-View Positionen 
            //
            m_tblView = TaxData.Tbl.InitData(ETblZHN.ZHKTRHKB, 1, typeof(ECol_ZHN_HKB), ETblDepth.Person).Default;

            // Table view computed by TCalc_ZHN_HKB at person depth; the returned calculator takes
            // the summation rules below.
            var tblCalc = m_tblView.InitView<TCalc_ZHN_HKB>(iTaxForm, 4, null);

            // Summierungsanweisungen
            // Summe Personen
            tblCalc.AddTot(ENatZHsumHKB.Netto1, ECol_ZHN_HKB.Netto1, TLine_ZHN_HKB.NotFlatRate);
            tblCalc.AddTot(ENatZHsumHKB.Netto2, ECol_ZHN_HKB.Netto2, TLine_ZHN_HKB.NotFlatRate);
            tblCalc.AddTot(ENatZHsumHKB.Netto3, ECol_ZHN_HKB.Netto3, TLine_ZHN_HKB.NotFlatRate);

            tblCalc.AddTot(ENatZHsumHKB.Betrag1, ECol_ZHN_HKB.Betrag1, TLine_ZHN_HKB.NotFlatRate);
            tblCalc.AddTot(ENatZHsumHKB.Betrag2, ECol_ZHN_HKB.Betrag2, TLine_ZHN_HKB.NotFlatRate);
            tblCalc.AddTot(ENatZHsumHKB.Betrag3, ECol_ZHN_HKB.Betrag3, TLine_ZHN_HKB.NotFlatRate);
            tblCalc.AddTot(ENatZHsumHKB.Betrag4, ECol_ZHN_HKB.Betrag4, TLine_ZHN_HKB.NotFlatRate);


            // Gesamtsummen
            tblCalc.AddTot(ECol_ZHN_HKB.Total);


        }
        /// <summary>
        /// Eingabefelder+Views mit fruehestens in 'TaxData.InitTax39D' freigegebenen Daten initialisieren.
        /// </summary>
        public override void Init()
        {
            var taxData = TaxData;
            var iTaxYear = taxData.TaxYear;
            var iTaxForm = this.TaxForm;

            // Abhaengigkeiten holen
            var iFrmView = m_frmView;
            // Default view of the HFA form; its data must already be set up when Init runs,
            // because the deduction cells reference one of its items.
            var taxHFAData = taxData.Frm[EDatZHN.ZHHctHFA].Default;
            var itmStpCnt = iFrmView.Itm[EFrm_ZHN_HKB.BetInsuAb1_1];
            var itmStpCnt1 = iFrmView.Itm[EFrm_ZHN_HKB.BetInsuAb1_2];
            var itmStpCnt2 = iFrmView.Itm[EFrm_ZHN_HKB.BetInsuAb1_3];

            var itmJointCnt = iFrmView.Itm[EFrm_ZHN_HKB.SumAltAbHap_1];
            var itmSumJointCnt = iFrmView.Itm[EFrm_ZHN_HKB.SumAltAbHap_2];

            var itmInsuranVal = iFrmView.Itm[EFrm_ZHN_HKB.BetInsu1_4];
            var itmHaftpflichtVal = iFrmView.Itm[EFrm_ZHN_HKB.BetHaft1_5];
            var itmHomeCareAnfrageVal = iFrmView.Itm[EFrm_ZHN_HKB.BetAufenthKost1_6];
            var itmSonstigeDec1 = iFrmView.Itm[EFrm_ZHN_HKB.BetAnderPosi1_9];

            var itmSumSonstigeDec = iFrmView.Itm[EFrm_ZHN_HKB.ZHSum_3];
            var itmMaxFreistellung4 = iFrmView.Itm[EFrm_ZHN_HKB.ZHSum_4];

            var itmSumAbzugJointCntA = iFrmView.Itm[EFrm_ZHN_HKB.IstAbzugHkba_5];
            var itmSumAbzugJointCntB = iFrmView.Itm[EFrm_ZHN_HKB.IstAbzugHkbb_6];

            var itmImportHFA = taxHFAData.Itm[EFrm_ZHN_HFA.SumAbzugHkbA_26];

            // Tabellensummen
            var totNetto1 = m_tblView.Tot[ENatZHsumHKB.Netto1];
            var totNetto2 = m_tblView.Tot[ENatZHsumHKB.Netto2];
            var totNetto3 = m_tblView.Tot[ENatZHsumHKB.Netto3];
            var totBetrag1 = m_tblView.Tot[ENatZHsumHKB.Betrag1];
            var totBetrag2 = m_tblView.Tot[ENatZHsumHKB.Betrag2];
            var totBetrag3 = m_tblView.Tot[ENatZHsumHKB.Betrag3];
            var totBetrag4 = m_tblView.Tot[ENatZHsumHKB.Betrag4];
            var totTotal = m_tblView.Tot[ECol_ZHN_HKB.Total];

            // Kosten aus den Personen-Zeilen
            itmStpCnt.CCol.AddTotSum(totNetto1);
            itmStpCnt1.CCol.AddTotSum(totNetto2);
            itmStpCnt2.CCol.AddTotSum(totNetto3);
            itmJointCnt.CCol.AddTotSum(itmStpCnt.CCol, itmStpCnt1.CCol, itmStpCnt2.CCol);
            itmSumJointCnt.CCol.AddTotSum(itmJointCnt.CCol);

            // Versicherung, Haftpflicht, Aufenthalt und andere Betraege
            itmInsuranVal.CCol.AddTotSum(totBetrag1);
            itmHaftpflichtVal.CCol.AddTotSum(totBetrag2);
            itmHomeCareAnfrageVal.CCol.AddTotSum(totBetrag3);
            itmSonstigeDec1.CCol.AddTotSum(totBetrag4);
            itmSumSonstigeDec.CCol.AddTotSum(itmInsuranVal.CCol, itmHaftpflichtVal.CCol, itmHomeCareAnfrageVal.CCol, itmSonstigeDec1.CCol);
            itmMaxFreistellung4.CCol.AddTotSum(itmSumSonstigeDec.CCol);

            // Abzug = Kosten - Leistungen, nicht negativ
            itmSumAbzugJointCntA.CCol.SetMinMax(ValInt32.Zero, ValInt32.Max, true);
            itmSumAbzugJointCntA.CCol.AddTotSum(itmJointCnt.CCol);
            itmSumAbzugJointCntA.CCol.SubTotSum(itmSumSonstigeDec.CCol);
            // Both the S and F columns of the HFA deduction item are registered as reference info
            // on this cell, which ties it to the deduction shown on that form.
            itmSumAbzugJointCntA.CCol.SetRefInfo(itmImportHFA.SCol);
            itmSumAbzugJointCntA.CCol.SetRefInfo(itmImportHFA.FCol);

            // The flat-rate deduction takes the unfiltered grand total directly, with no floor
            // set, and gets the same two HFA references.
            itmSumAbzugJointCntB.CCol.AddTotSum(totTotal);
            itmSumAbzugJointCntB.CCol.SetRefInfo(itmImportHFA.SCol);
            itmSumAbzugJointCntB.CCol.SetRefInfo(itmImportHFA.FCol);

            // View neu berechnen
            m_tblView.Calc.AddTrigger(250, ViewCalcHkbTrigger);
        }
        /// <summary>
        /// Eingabefeld-Fokus fuer 'Focus' uebergeben oder 'null'.
        /// </summary>
        public override void InitFocus()
        {
            this.SetInitCell();
        }
        /// <summary>
        /// Eingabefelder / TblView / LiqView zurücksetzen.
        /// </summary>
        public override void RunClear()
        {
            // Clears the form cells and the table together.
            FrmClear(m_frmView, m_tblView);
        }
        /// <summary>
        /// Eingabefelder / TblView / LiqView zurücksetzen.
        /// </summary>
        public override Boolean CanClear
        {
            get
            {
                // Clearing is offered only when the last EvalData call found data.
                return (HasData);
            }
        }

        /// <summary>
        /// aktualisiert die Eigenschaft 'HasData'.
        /// </summary>
        public override void EvalData()
        {
            // Eingaben kontrollieren und HasData belegen
            Boolean iStpHas = m_frmView.HasData;

            HasData = iStpHas;
        }

        /// <summary>
        /// aktualisiert die Eingaben: ganzes Calc einmal berechnen
        /// </summary>

        private async Task ViewCalcHkbTrigger(ITblCalc taxTable)
        {
            // Skips recalculation while the tax data is suspended; the returned task then
            // completes at once.
            if (TaxData.IsSuspended) return;

            // Runs the total recalculation on a thread-pool thread and awaits it, so the calling
            // thread is not blocked; BeginUpdate and EndUpdate bracket ManualRecalcTots.
            await Task.Run(new Action(() =>
            {
                m_tblView.Calc.BeginUpdate();
                m_tblView.Calc.ManualRecalcTots();
                m_tblView.Calc.EndUpdate();
            }));
        }

        /// <summary>
        /// generieren Class <handicapExpensesType/> für ZH-Xml Beilage 35
        /// </summary>
        public eZH.handicapExpensesType GetXml0119(ref List<String> errResult)
        {
            // Stays null when IsFrmData is false, so callers get no element for an empty form.
            handicapExpensesType retXml = null;
            // Prefix for every error message this method appends to errResult.
            String fehlerTeil = "- [Kosten Behinderung] ";
            var taxData = TaxData;
            var iTaxYear = taxData.TaxYear;
            //------------------------------------------------------------
            var iFrmView = m_frmView;

            var itmSumInsu = iFrmView.Itm[EFrm_ZHN_HKB.BetInsuAb1_1];
            var itmSumInsu1 = iFrmView.Itm[EFrm_ZHN_HKB.BetInsuAb1_2];
            var itmSumInsu2 = iFrmView.Itm[EFrm_ZHN_HKB.BetInsuAb1_3];
            var itmSumTable = iFrmView.Itm[EFrm_ZHN_HKB.SumAltAbHap_1];
            var itmSumTable2 = iFrmView.Itm[EFrm_ZHN_HKB.SumAltAbHap_2];
            var itmInsuranVal = iFrmView.Itm[EFrm_ZHN_HKB.BetInsu1_4];
            var itmHaftpflichtVal = iFrmView.Itm[EFrm_ZHN_HKB.BetHaft1_5];
            var itmHomeCareAnfrageVal = iFrmView.Itm[EFrm_ZHN_HKB.BetAufenthKost1_6];
            var itmSonstigeDec1 = iFrmView.Itm[EFrm_ZHN_HKB.BetAnderPosi1_9];
            var itmSumSonstigeDec = iFrmView.Itm[EFrm_ZHN_HKB.ZHSum_3];
            var itmMaxFreistellung4 = iFrmView.Itm[EFrm_ZHN_HKB.ZHSum_4];
            var itmSumAbzugA = iFrmView.Itm[EFrm_ZHN_HKB.IstAbzugHkba_5];
            var itmSumAbzugB = iFrmView.Itm[EFrm_ZHN_HKB.IstAbzugHkbb_6];
            var itmStrExpense = iFrmView.Itm[EFrm_ZHN_HKB.StrPerson3];
            var itmStrAllowance = iFrmView.Itm[EFrm_ZHN_HKB.StrAnderPosi1_9];
            var itmStrFlatrate = iFrmView.Itm[EFrm_ZHN_HKB.SumNetto_5];


            if (IsFrmData == true)
            {
                //Table Personen
                var ViT = m_tblView.Calc.TblLines;
                ITblLine vT = null;
                var filterConcernedPersonHandicap = new List<handicapConcernedPersonHandicapType>();
                // Each active table line becomes one concerned-person entry built from that line;
                // inactive lines are skipped.
                for (int i = 0; i < ViT.Count; i++)
                {
                    vT = ViT[i];
                    if (vT.IsActive == false) continue;
                    handicapConcernedPersonHandicapType fC = handicapConcernedPersonHandicapType.Create(vT);
                    filterConcernedPersonHandicap.Add(fC);

                }
                retXml = new handicapExpensesType();
                // The person array is assigned only when at least one active line exists;
                // otherwise it stays null, which the missing-name check below relies on.
                if (filterConcernedPersonHandicap.Count > 0)
                {
                    retXml.concernedPersonHandicap = filterConcernedPersonHandicap.ToArray();
                }
                //------------------------------------------------------------
                // Kosten
                retXml.expenseIVAllowances = itmSumInsu.CCol.GetXmlIntString();
                retXml.expenseReliefStay = itmSumInsu1.CCol.GetXmlIntString();
                retXml.expenseFreeText = itmStrExpense.CCol.StringVal;
                retXml.expenseFreeTextAmount = itmSumInsu2.CCol.GetXmlIntString();
                retXml.expenseTotalAmount1 = itmSumTable.CCol.GetXmlIntString();
                // Leistungen
                retXml.allowanceInsurance = itmInsuranVal.CCol.GetXmlIntString();
                retXml.allowanceHelplessCompensation = itmHaftpflichtVal.CCol.GetXmlIntString();
                retXml.allowanceCostOfLiving = itmHomeCareAnfrageVal.CCol.GetXmlIntString();
                retXml.allowanceFreeText = itmStrAllowance.CCol.StringVal;
                retXml.allowanceFreeTextAmount = itmSonstigeDec1.CCol.GetXmlIntString();
                retXml.allowanceTotalAmount1 = itmSumSonstigeDec.CCol.GetXmlIntString();
                // Abzug
                retXml.expenseTotalAmount2 = itmSumTable2.CCol.GetXmlIntString();
                retXml.allowanceTotalAmount2 = itmMaxFreistellung4.CCol.GetXmlIntString();
                retXml.totalAmountDeduction = itmSumAbzugA.CCol.GetXmlIntString();
                retXml.totalAmountDeductionFlatrate = itmSumAbzugB.CCol.GetXmlIntString();
                retXml.totalAmountDeductionFlatrateDescription = itmStrFlatrate.CCol.StringVal;
                //------------------------------------------------------------
                if ((retXml.totalAmountDeduction != null) || (retXml.totalAmountDeductionFlatrate != null))
                    if (retXml.concernedPersonHandicap == null)
                        errResult.Add(fehlerTeil + " Angabe Person: Name fehlt");
                //------------------------------------------------------------
            }
            //---
            return (retXml);
        }
    }
}
