/*
 * Runs the income dialog for one of two persons in a tax return. The constructor picks the person
 * or partner slot. Setup creates or attaches to shared two-slot forms and tables: the TableIndex 0
 * instance creates them and both instances take their own view, so the person's Setup must run
 * before the partner's. Init wires formulas that turn table totals and tax-year constants into
 * deduction amounts, and binds the cells that ViewCalcJobsTrigger reads and writes, so Init must
 * run before the first trigger. The trigger recalculates the day counts of each income line,
 * rebuilds five summary lists, sets vehicle flags and texts, and re-evaluates every form.
 * IncLineCurrent holds the navigation position, which GetJumpInfo and SetJumpInfo save and restore
 * as three integers.
 */
using IxmeFen;
using IxmeFen.Defines;
using IxmeFen.List;
using IxmeFen.Mvvm;
using IxmeFen.TaxDefines;
using IxmeFen.Value;
using IxmeFen.WpfControls;
using IxmeFen.WpfFunc;
using IxmeFen.WpfTax;
using IxmeFen.XamlControls;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Controls;
using System.Windows.Input;

namespace IxmeFen.WuiTaxation
{
    /// <summary>
    /// Dialog view model for one person's income. One instance serves the person (TableIndex 0) and
    /// another the partner (TableIndex 1), and they share two-slot data in TaxData.
    /// </summary>
    public class VM_ZHN_INC : TaxFrmItem
    {
        /// <summary>
        /// Count of views in each cost table, one per income line and selected by DatRow in
        /// ResolveTblView. It is also the size argument given to the income views in Setup.
        /// </summary>
        internal const int cIncMax = 12;

        /// <summary>
        /// This person's view of the shared INC_Main form. It is taken in Setup and used by Init
        /// and RunClear.
        /// </summary>
        private FrmView m_frmView;
        /// <summary>
        /// This person's view of the INC_Tips table holding the income lines. Its totals feed the
        /// formulas wired in Init, and its trigger queue runs ViewCalcJobsTrigger.
        /// </summary>
        private TblView m_tblView;

        /// <summary>
        /// Summary lists rebuilt on every trigger run. Each one collects the active income lines of
        /// one kind (main, week, moto, fabi, side) through AttachViewLine.
        /// </summary>
        private TblView m_lstViewIncMain;
        private TblView m_lstViewIncWeek;
        private TblView m_lstViewIncMoto;
        private TblView m_lstViewIncFabi;
        private TblView m_lstViewIncSide;

        /// <summary>
        /// Form items created in Setup and written at the end of ViewCalcJobsTrigger with the
        /// profession, employer and workplace text gathered from the income lines.
        /// </summary>
        private FrmItm m_prsProfession;
        private FrmItm m_prsEmployer;
        private FrmItm m_prsWorkPlace;

        /// <summary>
        /// Cells of this person's INC_Tips form view, bound in Init and written only by
        /// ViewCalcJobsTrigger: a day count and flags about the vehicles on the attached lines.
        /// </summary>
        private ITaxCell m_hbaCDaysShift;
        private ITaxCell m_hbaMotoIsAuto;
        private ITaxCell m_hbaMotoIsBike;
        private ITaxCell m_hbaMotoIsLease;
        private ITaxCell m_hbaMotoIsMany;
        private ITaxCell m_hbaFabiIsAuto;
        private ITaxCell m_hbaFabiIsBike;
        private ITaxCell m_hbaFabiIsMany;

        /// <summary>
        /// Person-level cells from TaxData.Prs, bound in Init. ViewCalcJobsTrigger reads them to
        /// decide whether days are prorated over a partial period, so Init must bind them before
        /// the first trigger run.
        /// </summary>
        private ITaxCell m_taxInterim;
        private ITaxCell m_taxTime1;
        private ITaxCell m_taxTime2;
        private ITaxCell m_taxTimeDays;

        /// <summary>
        /// formIndex 1 gives TableIndex 0 and the person form; formIndex 2 gives TableIndex 1 and
        /// the partner form. The id passed to the base is EFrmZHN.DatINC minus formIndex, so each
        /// index gets its own id.
        /// </summary>
        public VM_ZHN_INC(int formIndex) : base(ETaxFrmDisplay.Dialog, EFrmZHN.DatINC - formIndex)
        {
            this.TableIndex = formIndex - 1;
            this.IsFormPerson = (formIndex == 1);
            this.IsFormPartner = (! this.IsFormPerson);
            this.IsFormOutput = false;

            this.ReadESalaryCmd = new VMCommand(this.ExeReadESalaryCmd, this.CanReadESalaryCmd);
        }

        public VMCommand ReadESalaryCmd { get; private set; }

        /// <summary>
        /// Builds this form's labels from the constants of the tax year. Percentage constants are
        /// shown as whole percent: 0.03 times 100 truncates to 3.
        /// </summary>
        public override void InitLabels()
        {
            int taxYear = this.TaxData.TaxYear;

            double eweMain = TaxConstants.GetCommon((ETaxConst)ETaxEwe.MainActivity, taxYear);
            int cMaxCost = (int)TaxConstants.GetCommon((ETaxConst)ETaxCost.MaxCost, taxYear);

            int z1Dist = (int)TaxConstants.GetCanton((ETaxConst)ETaxDistance.Distance1, taxYear, EAdm1CH.ZH);
            int t1Dist = (int)TaxConstants.GetFederal((ETaxConst)ETaxDistance.Distance1, taxYear);

            // Both meal limits are multiplied by the main-activity factor before the cast to int
            // truncates them.
            int meals1 = (int)((TaxConstants.GetCommon((ETaxConst)ETaxCost.MealsSelf, taxYear)) * eweMain);
            int meals2 = (int)((TaxConstants.GetCommon((ETaxConst)ETaxCost.MealsOther, taxYear)) * eweMain);

            int motoPrc = (int)(TaxConstants.GetCommon((ETaxConst)ETaxFlat.CostLocationP, taxYear) * 100.0);
            int costMin = (int)TaxConstants.GetCommon((ETaxConst)ETaxFlat.CostLocationMin, taxYear);
            int costMax = (int)TaxConstants.GetCommon((ETaxConst)ETaxFlat.CostLocationMax, taxYear);

            int educCost = (int)TaxConstants.GetCommon((ETaxConst)ETaxFlat.EducationCostMax, taxYear);

            int hourPrc = (int)(TaxConstants.GetCommon((ETaxConst)ETaxFlat.OtherCostP, taxYear) * 100.0);
            int otherMin = (int)TaxConstants.GetCommon((ETaxConst)ETaxFlat.OtherCostMin, taxYear);
            int otherMax = (int)TaxConstants.GetCommon((ETaxConst)ETaxFlat.OtherCostMax, taxYear);

            // frmLines gets nine entries: a person-specific title followed by eight labels.
            // frmValues gets a single jump target.
            var frmLines = new List<string>();
            var frmValues = new List<object>();

            frmLines.Add(this.TableIndex == 0 ? "Einkommen P1" : "Einkommen P2");
            frmLines.Add($"Fahrrad/Kleinmotorrad P={cMaxCost}");
            frmLines.Add($"Zwischentotal (ZH ≤ {z1Dist} : CH ≤ {t1Dist})");
            frmLines.Add($"Verpflegung verbilligt (≤ {meals2})");
            frmLines.Add($"Verpflegung z.L. Arbeitnehmer (≤ {meals1})");
            frmLines.Add($"Verpflegung Schichttage (≤ {meals1})");
            frmLines.Add($"Berufskosten P={motoPrc}% (≥ {costMin} ≤ {costMax})");
            frmLines.Add($"Aus- und Weiterbildungskosten P={educCost}");
            frmLines.Add($"Auslagen Nebenerwerb P={hourPrc}% (≥ {otherMin} ≤ {otherMax})");

            // The jump target matches the slot: DatINC1 for the person, DatINC2 for the partner.
            frmValues.Add((this.IsFormPerson) ? EFrmZHN.DatINC1 : EFrmZHN.DatINC2);
            this.FormLabels = frmLines.ToArray(); 
            this.FormJumps = frmValues.ToArray(); 
        }

        /// <summary>
        /// The TableIndex 0 instance creates each shared two-slot form or table, and both instances
        /// then take the view at their own TableIndex. If the partner's Setup ran first, it would
        /// index data that was never created.
        /// </summary>
        public override void Setup()
        {
            TaxData taxData = this.TaxData;
            object taxForm = this.TaxForm;
            // DisplayName without its first two characters becomes the short text passed to some
            // of the items.
            string shortText = this.DisplayName.Substring(2);

            FrmView taxView;

            if (this.TableIndex == 0)
            {
                // Two views of the same item type, one per person.
                taxData.Frm.InitData(EDatZHN.INC_Main, 2, new[] { typeof(EFrm_CHN_INC), typeof(EFrm_CHN_INC) });
            }
            this.m_frmView = taxView = taxData.Frm[EDatZHN.INC_Main].View[this.TableIndex];
            // Registers, with value type and cell format, each form item that Init later reads
            // through Itm[...].
            taxView.InitItm<ValInt32>(taxForm, EFrm_CHN_INC.INC_Stalarie, ECellFmts.Blocked, null, shortText);
            taxView.InitItm<ValInt32>(taxForm, EFrm_CHN_INC.INC_Control, ECellFmts.Blocked, null, shortText);
            taxView.InitItm<ValInt32>(taxForm, EFrm_CHN_INC.INC_Sum3, ECellFmts.IntNormal, null);
            taxView.InitItm<ValInt32>(taxForm, EFrm_CHN_INC.INC_Sum4, ECellFmts.IntNormal, null);
            taxView.InitItm<ValInt32>(taxForm, EFrm_CHN_INC.INC_Sum5, ECellFmts.IntNormal, null);
            taxView.InitItm<ValInt32>(taxForm, EFrm_CHN_INC.INC_Sum6, ECellFmts.IntNormal, null);
            taxView.InitItm<ValInt32>(taxForm, EFrm_CHN_INC.INC_Sum7, ECellFmts.IntNormal, null);
            taxView.InitItm<ValInt32>(taxForm, EFrm_CHN_INC.INC_Sum8, ECellFmts.IntNormal, null);
            taxView.InitItm<ValInt32>(taxForm, EFrm_CHN_INC.INC_Sum9, ECellFmts.IntNormal, null);
            taxView.InitItm<ValBool>(taxForm, EFrm_CHN_INC.INC_Cost, ECellFmts.CheckBoxXEnd, null);
            taxView.InitItm<ValInt32>(taxForm, EFrm_CHN_INC.INC_CostC1, ECellFmts.Blocked, null);
            taxView.InitItm<ValInt32>(taxForm, EFrm_CHN_INC.INC_CostC2, ECellFmts.Blocked, null);
            taxView.InitItm<ValInt32>(taxForm, EFrm_CHN_INC.INC_CostC3, ECellFmts.IntNormal, null);
            taxView.InitItm<ValInt32>(taxForm, EFrm_CHN_INC.INC_CostC4, ECellFmts.IntNormal, null);
            taxView.InitItm<ValInt32>(taxForm, EFrm_CHN_INC.INC_CostC5, ECellFmts.IntNormal, null);
            taxView.InitItm<ValInt32>(taxForm, EFrm_CHN_INC.INC_CostC6, ECellFmts.IntNormal, null);
            taxView.InitItm<ValBool>(taxForm, EFrm_CHN_INC.INC_Venturing, ECellFmts.CheckBoxXEnd, null);
            taxView.InitItm<ValInt32>(taxForm, EFrm_CHN_INC.INC_VenturingI1, ECellFmts.Blocked, null);
            taxView.InitItm<ValInt32>(taxForm, EFrm_CHN_INC.INC_VenturingI2, ECellFmts.Blocked, null);
            taxView.InitItm<ValInt32>(taxForm, EFrm_CHN_INC.INC_Exchange1, ECellFmts.IntNormal, null);
            taxView.InitItm<ValInt32>(taxForm, EFrm_CHN_INC.INC_Exchange2, ECellFmts.IntNormal, null);
            taxView.InitItm<ValInt32>(taxForm, EFrm_CHN_INC.INC_Exchange3, ECellFmts.IntNormal, null, shortText);
            taxView.InitItm<ValInt32>(taxForm, EFrm_CHN_INC.INC_Exchange4, ECellFmts.Blocked, null, shortText);
            // The three text items are kept in fields because ViewCalcJobsTrigger writes into
            // them.
            this.m_prsProfession = taxView.InitItm<string>(taxForm, EFrm_CHN_INC.INC_ExchangeInfo1, ECellFmts.Blocked, null, shortText);
            this.m_prsEmployer = taxView.InitItm<string>(taxForm, EFrm_CHN_INC.INC_ExchangeInfo2, ECellFmts.Blocked, null, shortText);
            this.m_prsWorkPlace = taxView.InitItm<string>(taxForm, EFrm_CHN_INC.INC_ExchangeInfo3, ECellFmts.Blocked, null, shortText);

            if (this.TableIndex == 0)
            {
                // Person and partner get separate cost tables (INC_ versus INC2_), each with
                // cIncMax views. ResolveTblData maps the generic keys to the right pair, and
                // ResolveTblView picks the view by the current line's DatRow.
                taxData.Tbl.InitData(ETblZHN.INC_MainCost, cIncMax, typeof(ECol_CHN_INCcost), ETblDepth.Sub1);
                taxData.Tbl.InitData(ETblZHN.INC_WeekCost, cIncMax, typeof(ECol_CHN_INCcost), ETblDepth.Sub1);

                for (int vindex = 0; vindex < cIncMax; vindex++)
                {
                    // Main-cost and week-cost views use different calc classes but the same
                    // arguments.
                    taxData.Tbl[ETblZHN.INC_MainCost].View[vindex].InitView<TCalc_ZHN_INCmCost>(taxForm, 24, null, 1, ECol_CHN_INCcost._Todo01);
                    taxData.Tbl[ETblZHN.INC_WeekCost].View[vindex].InitView<TCalc_ZHN_INCsCost>(taxForm, 24, null, 1, ECol_CHN_INCcost._Todo01);
                }
            }

            if (this.TableIndex == 1)
            {
                taxData.Tbl.InitData(ETblZHN.INC2_MainCost, cIncMax, typeof(ECol_CHN_INCcost), ETblDepth.Sub1);
                taxData.Tbl.InitData(ETblZHN.INC2_WeekCost, cIncMax, typeof(ECol_CHN_INCcost), ETblDepth.Sub1);

                for (int vindex = 0; vindex < cIncMax; vindex++)
                {
                    taxData.Tbl[ETblZHN.INC2_MainCost].View[vindex].InitView<TCalc_ZHN_INCmCost>(taxForm, 24, null, 1, ECol_CHN_INCcost._Todo01);
                    taxData.Tbl[ETblZHN.INC2_WeekCost].View[vindex].InitView<TCalc_ZHN_INCsCost>(taxForm, 24, null, 1, ECol_CHN_INCcost._Todo01);
                }
            }

            if (this.TableIndex == 0)
            {
                // The tips table holds two views, one per person, so each person's income lines
                // live in their own view.
                taxData.Tbl.InitData(ETblZHN.INC_Tips, 2, typeof(ECol_CHN_INC), ETblDepth.Sub0);
            }
            this.m_tblView = taxData.Tbl[ETblZHN.INC_Tips].View[this.TableIndex];
            // Each AddTot registers a column total on this view. Init reads these totals through
            // Tot[...] to wire form formulas, and the trigger reads the BVGcontri total.
            var taxLineCalcC = this.m_tblView.InitView<TCalc_ZHN_INC>(taxForm, cIncMax, null, 1);
            taxLineCalcC.AddTot(ECol_CHN_INC._Todo07);
            taxLineCalcC.AddTot(ECol_CHN_INC._Todo08);
            taxLineCalcC.AddTot(ECol_CHN_INC.IncVenturingI1);
            taxLineCalcC.AddTot(ECol_CHN_INC.IncVenturingI2);
            taxLineCalcC.AddTot(ECol_CHN_INC.IncMoto);
            taxLineCalcC.AddTot(ECol_CHN_INC.IncFabi);
            taxLineCalcC.AddTot(ECol_CHN_INC.IncCompensationFabi);
            taxLineCalcC.AddTot(ECol_CHN_INC.IncCompensationMoto);
            taxLineCalcC.AddTot(ECol_CHN_INC.IncCompensationOther);
            taxLineCalcC.AddTot(ECol_CHN_INC.BVGcontri);
            taxLineCalcC.AddTot(ECol_CHN_INC.BVGpurcha);
            taxLineCalcC.AddTot(ECol_CHN_INC.ncPension1);
            taxLineCalcC.AddTot(ECol_CHN_INC._Todo06);
            taxLineCalcC.AddTot(ECol_CHN_INC.ncPension2);
            taxLineCalcC.AddTot(ECol_CHN_INC._Todo09);
            taxLineCalcC.AddTot(ECol_CHN_INC._Todo10);
            taxLineCalcC.AddTot(ECol_CHN_INC._Todo11);
            taxLineCalcC.AddTot(ECol_CHN_INC._Todo12);
            taxLineCalcC.AddTot(ECol_CHN_INC.ncPension3);
            taxLineCalcC.AddTot(ECol_CHN_INC.ncPension4);

            if (this.TableIndex == 0)
            {
                // The five summary tables also hold one view per person and are created only by
                // the TableIndex 0 instance.
                taxData.Tbl.InitData(ETblZHN.INC1_LstIncome, 2, typeof(ECol_CHN_INC), ETblDepth.Sub2);
                taxData.Tbl.InitData(ETblZHN.INC1_LstIncomeWeek, 2, typeof(ECol_CHN_INC), ETblDepth.Sub2);
                taxData.Tbl.InitData(ETblZHN.INC1_LstIncomeMoto, 2, typeof(ECol_CHN_INC), ETblDepth.Sub2);
                taxData.Tbl.InitData(ETblZHN.INC1_LstIncomeFabi, 2, typeof(ECol_CHN_INC), ETblDepth.Sub2);
                taxData.Tbl.InitData(ETblZHN.INC1_LstIncomeSide, 2, typeof(ECol_CHN_INC), ETblDepth.Sub2);
            }

            // The partner instance uses the same INC1_ tables, at view 1.
            this.m_lstViewIncMain = taxData.Tbl[ETblZHN.INC1_LstIncome].View[this.TableIndex];
            this.m_lstViewIncWeek = taxData.Tbl[ETblZHN.INC1_LstIncomeWeek].View[this.TableIndex];
            this.m_lstViewIncMoto = taxData.Tbl[ETblZHN.INC1_LstIncomeMoto].View[this.TableIndex];
            this.m_lstViewIncFabi = taxData.Tbl[ETblZHN.INC1_LstIncomeFabi].View[this.TableIndex];
            this.m_lstViewIncSide = taxData.Tbl[ETblZHN.INC1_LstIncomeSide].View[this.TableIndex];

            this.m_lstViewIncMain.InitView<TCalc_ZHN_INC>(taxForm, cIncMax, new[] { 6, 6 }, 0);
            this.m_lstViewIncWeek.InitView<TCalc_ZHN_INC>(taxForm, cIncMax, new[] { 6, 6 }, 0);
            this.m_lstViewIncMoto.InitView<TCalc_ZHN_INC>(taxForm, cIncMax, null, 0);
            this.m_lstViewIncFabi.InitView<TCalc_ZHN_INC>(taxForm, cIncMax, null, 0, ECol_CHN_INC.IncFabi);
            this.m_lstViewIncSide.InitView<TCalc_ZHN_INC>(taxForm, cIncMax, null, 0, ECol_CHN_INC._Todo08);

            // Totals registered on the main and week lists; the other three lists register none
            // here.
            this.m_lstViewIncMain.Calc.AddTot(ECol_CHN_INC._Todo07);
            this.m_lstViewIncMain.Calc.AddTot(ECol_CHN_INC.IncVenturingI1);
            this.m_lstViewIncMain.Calc.AddTot(ECol_CHN_INC.IncVenturingI2);
            this.m_lstViewIncMain.Calc.AddTot(ECol_CHN_INC.IncMoto);
            this.m_lstViewIncMain.Calc.AddTot(ECol_CHN_INC.IncFabi);
            this.m_lstViewIncMain.Calc.AddTot(ECol_CHN_INC.IncCompensationMoto);
            this.m_lstViewIncMain.Calc.AddTot(ECol_CHN_INC.IncCompensationOther);
            this.m_lstViewIncMain.Calc.AddTot(ECol_CHN_INC.BVGcontri);

            this.m_lstViewIncWeek.Calc.AddTot(ECol_CHN_INC._Todo07);
            this.m_lstViewIncWeek.Calc.AddTot(ECol_CHN_INC.BVGpurcha);
            this.m_lstViewIncWeek.Calc.AddTot(ECol_CHN_INC.ncPension1);
            this.m_lstViewIncWeek.Calc.AddTot(ECol_CHN_INC._Todo06);
            this.m_lstViewIncWeek.Calc.AddTot(ECol_CHN_INC._Todo09);
            this.m_lstViewIncWeek.Calc.AddTot(ECol_CHN_INC._Todo10);
        }

        /// <summary>
        /// Wires formulas between cells. Form items sum table totals, pick one of two amounts
        /// through checkbox conditions, or compute amounts through the Calc* methods with tax-year
        /// constants as parameters. The cells listed in each UseCells call reach the function as
        /// calcCells starting at index 1, in the same order.
        /// </summary>
        public override void Init()
        {
            TaxData taxData = this.TaxData;
            int taxYear = taxData.TaxYear;
            var taxPrs = taxData.Prs;

            // Stored in fields for ViewCalcJobsTrigger, which runs outside Init.
            m_taxInterim = taxPrs[EPrsZHN.TaxInterim].P0Col;
            m_taxTime1 = taxPrs[EPrsZHN.TaxTime1].P0Col;
            m_taxTime2 = taxPrs[EPrsZHN.TaxTime2].P0Col;
            m_taxTimeDays = taxPrs[EPrsZHN.TaxTimeDays].P0Col;

            FrmView taxViewP = this.m_frmView;
            // This person's INC_Tips form view supplies the cells the trigger writes and the
            // per-column sources read by the travel formulas.
            FrmView taxViewL = taxData.Frm[EDatZHN.INC_Tips].View[this.TableIndex];
            // Default views of two other forms; their cells serve here only as formula inputs or
            // reference info.
            FrmView taxViewP4 = taxData.Frm[EDatZHN.HFP_4].Default;
            FrmView taxViewP5 = taxData.Frm[EDatZHN.WBK_6].Default;

            var frmItmMain = taxViewP.Itm[EFrm_CHN_INC.INC_Stalarie];
            var frmItmMeal = taxViewP.Itm[EFrm_CHN_INC.INC_Control];
            var frmItmMoto = taxViewP.Itm[EFrm_CHN_INC.INC_Sum3];
            var frmItmFabi = taxViewP.Itm[EFrm_CHN_INC.INC_Sum4];
            var frmItmComp = taxViewP.Itm[EFrm_CHN_INC.INC_Sum5];
            var frmItmFood = taxViewP.Itm[EFrm_CHN_INC.INC_Sum6];
            var frmItmOthA = taxViewP.Itm[EFrm_CHN_INC.INC_Sum7];
            var frmItmOthB = taxViewP.Itm[EFrm_CHN_INC.INC_Sum8];
            var frmItmOthH = taxViewP.Itm[EFrm_CHN_INC.INC_Sum9];
            var frmItmCost = taxViewP.Itm[EFrm_CHN_INC.INC_Cost];
            var frmItmCostC = taxViewP.Itm[EFrm_CHN_INC.INC_CostC1];
            var frmItmCostD = taxViewP.Itm[EFrm_CHN_INC.INC_CostC2];
            var frmItmCostE = taxViewP.Itm[EFrm_CHN_INC.INC_CostC3];
            var frmItmCostF = taxViewP.Itm[EFrm_CHN_INC.INC_CostC4];
            var frmItmCostG = taxViewP.Itm[EFrm_CHN_INC.INC_CostC5];
            var frmItmCostH = taxViewP.Itm[EFrm_CHN_INC.INC_CostC6];
            var frmItmVenture = taxViewP.Itm[EFrm_CHN_INC.INC_Venturing];
            var frmItmVentureA = taxViewP.Itm[EFrm_CHN_INC.INC_VenturingI1];
            var frmItmVentureB = taxViewP.Itm[EFrm_CHN_INC.INC_VenturingI2];
            var frmItmExchange1 = taxViewP.Itm[EFrm_CHN_INC.INC_Exchange1];
            var frmItmExchange2 = taxViewP.Itm[EFrm_CHN_INC.INC_Exchange2];
            var frmItmExchange3 = taxViewP.Itm[EFrm_CHN_INC.INC_Exchange3];
            var frmItmExchange4 = taxViewP.Itm[EFrm_CHN_INC.INC_Exchange4];

            // Column totals registered on m_tblView in Setup. ncPension3 and ncPension4 are read
            // only to relabel them further down.
            var lineRentWorkDays = m_tblView.Tot[ECol_CHN_INC._Todo07];
            var lineRentWorkHours = m_tblView.Tot[ECol_CHN_INC._Todo08];
            var lineLiableIncome = m_tblView.Tot[ECol_CHN_INC.ncPension3];
            var lineLiableComp3 = m_tblView.Tot[ECol_CHN_INC.ncPension4];
            var lineTravelVenture1 = m_tblView.Tot[ECol_CHN_INC.IncVenturingI1];
            var lineTravelVenture2 = m_tblView.Tot[ECol_CHN_INC.IncVenturingI2];
            var lineTravelMoto = m_tblView.Tot[ECol_CHN_INC.IncMoto];
            var lineTravelFabi = m_tblView.Tot[ECol_CHN_INC.IncFabi];
            var lineMealsTotal = m_tblView.Tot[ECol_CHN_INC.IncCompensationOther];
            var lineCompMoto = m_tblView.Tot[ECol_CHN_INC.IncCompensationMoto];
            var lineBVGContri = m_tblView.Tot[ECol_CHN_INC.BVGcontri];
            var lineTravelComp = m_tblView.Tot[ECol_CHN_INC._Todo06];
            var lineTipsHBA = m_tblView.Tot[ECol_CHN_INC._Todo09];
            var lineTipsFLA = m_tblView.Tot[ECol_CHN_INC._Todo10];
            var lineCostMain = m_tblView.Tot[ECol_CHN_INC._Todo11];
            var lineCostSide = m_tblView.Tot[ECol_CHN_INC._Todo12];

            var itmFsdHBA1Auto = taxViewL.Itm[EFrm_ZHN_HBA.HBA1_Auto];
            var itmFsdHBA2Auto = taxViewL.Itm[EFrm_ZHN_HBA.HBA2_Auto];
            var itmFsdHBA3Auto = taxViewL.Itm[EFrm_ZHN_HBA.FLA1_Auto];

            // Kept in fields and overwritten on every trigger run.
            this.m_hbaCDaysShift = taxViewL.Itm[EFrm_ZHN_HBA.MAX2av_HBA].CCol;
            this.m_hbaMotoIsAuto = taxViewL.Itm[EFrm_ZHN_HBA.MAX19c3_HBA].CCol;
            this.m_hbaMotoIsBike = taxViewL.Itm[EFrm_ZHN_HBA.MAX19c4_HBA].CCol;
            this.m_hbaMotoIsLease = taxViewL.Itm[EFrm_ZHN_HBA.MAX19c5_HBA].CCol;
            this.m_hbaMotoIsMany = taxViewL.Itm[EFrm_ZHN_HBA.MAX19c6_HBA].CCol;
            this.m_hbaFabiIsAuto = taxViewL.Itm[EFrm_ZHN_HBA.MAX19c7_HBA].CCol;
            this.m_hbaFabiIsBike = taxViewL.Itm[EFrm_ZHN_HBA.MAX19c8_HBA].CCol;
            this.m_hbaFabiIsMany = taxViewL.Itm[EFrm_ZHN_HBA.MAX19c9_HBA].CCol;

            // Cells of the HFP_4 and WBK_6 forms. Which of each person-specific pair is used
            // depends on TableIndex in the switches below.
            var cellTravelHBA1Cost = taxViewP4.Itm[EFrm_ZHN_HFE.MAX19b1_HBA1].CCol;
            var cellTravelHBA2Cost = taxViewP4.Itm[EFrm_ZHN_HFE.MAX19b2_HBA2].CCol;
            var cellTravelMoto19H1 = taxViewP4.Itm[EFrm_ZHN_HFE.MAX19d1_Moto1].CCol;
            var cellTravelMoto19H2 = taxViewP4.Itm[EFrm_ZHN_HFE.MAX19d2_Moto2].CCol;
            var cellTravelMoto19H3 = taxViewP4.Itm[EFrm_ZHN_HFE.MAX19d3_MotoB].CCol;
            var cellTravelMoto19H4 = taxViewP4.Itm[EFrm_ZHN_HFE.MAX19d4_MotoC].CCol;
            var cellTravelFabi19B1 = taxViewP4.Itm[EFrm_ZHN_HFE.MAX19Eb1_Fabi1].CCol;
            var cellBvgContri = taxViewP5.Itm[EFrm_ZHN_WBK.ncPension1].CCol;
            var cellBvgPurcha = taxViewP5.Itm[EFrm_ZHN_WBK.ncPension2].CCol;

            var cellTaxInterim = taxPrs[EPrsZHN.TaxInterim].P0Col;
            var cellTimeDays = taxPrs[EPrsZHN.TaxTimeDays].P0Col;

            // Constants are read once here for the tax year and boxed into the formula parameters.
            int cCostEwePartner = (int)TaxConstants.GetCanton((ETaxConst)ETaxDistance.Distance1, taxYear, EAdm1CH.ZH);
            int cCostEweFederal = (int)TaxConstants.GetFederal((ETaxConst)ETaxDistance.Distance1, taxYear);
            int cCostPartnerMax = (int)TaxConstants.GetCommon((ETaxConst)ETaxFlat.EducationCostMax, taxYear);
            int cCostFlatMin = (int)TaxConstants.GetCommon((ETaxConst)ETaxFlat.CostLocationMin, taxYear);
            int cCostFlatMax = (int)TaxConstants.GetCommon((ETaxConst)ETaxFlat.CostLocationMax, taxYear);
            decimal cCostFlatPrc = (decimal)TaxConstants.GetCommon((ETaxConst)ETaxFlat.CostLocationP, taxYear);
            int cCostOtherMin = (int)TaxConstants.GetCommon((ETaxConst)ETaxFlat.OtherCostMin, taxYear);
            int cCostOtherMax = (int)TaxConstants.GetCommon((ETaxConst)ETaxFlat.OtherCostMax, taxYear);
            decimal cCostOtherPrc = (decimal)TaxConstants.GetCommon((ETaxConst)ETaxFlat.OtherCostP, taxYear);
            int cMealsMain = (int)TaxConstants.GetCommon((ETaxConst)ETaxCost.MealsMainCost, taxYear);
            int cMealsHour = (int)TaxConstants.GetCommon((ETaxConst)ETaxCost.MealsHourCost, taxYear);

            #region make formula

#pragma warning disable IDE0001, IDE0004, IDE0050

            // Each of these two items takes one table total in its C column.
            frmItmMain.CCol.AddTotSum(lineRentWorkDays);
            frmItmMeal.CCol.AddTotSum(lineRentWorkHours);

            // S and F columns get the same sum; the S/F pairs below follow this pattern unless
            // noted.
            frmItmMoto.SCol.AddTotSum(lineTravelVenture1, lineTipsHBA);
            frmItmMoto.FCol.AddTotSum(lineTravelVenture1, lineTipsHBA);

            frmItmFabi.SCol.AddTotSum(lineTravelVenture2);
            frmItmFabi.FCol.AddTotSum(lineTravelVenture2);

            // From tax year 2022 on, lineTravelFabi drops out of this sum. For earlier years it
            // also feeds Exchange4 further down.
            if (taxYear < 2022)
            {
                frmItmComp.SCol.AddTotSum(lineTravelMoto, lineTravelFabi, lineTipsFLA);
                frmItmComp.FCol.AddTotSum(lineTravelMoto, lineTravelFabi, lineTipsFLA);
            }
            else
            {
                frmItmComp.SCol.AddTotSum(lineTravelMoto, lineTipsFLA);
                frmItmComp.FCol.AddTotSum(lineTravelMoto, lineTipsFLA);
            }

            // Result is the smaller of the distance constant (cantonal for S, federal for F,
            // prorated in an interim period) and the sum of the three itmFsd items of the same
            // column.
            frmItmFood.SCol.SetCalcFunc(false, this.CalcTravelTotal, cCostEwePartner).
                UseCells(itmFsdHBA1Auto.SCol, itmFsdHBA2Auto.SCol, itmFsdHBA3Auto.SCol, cellTaxInterim, cellTimeDays);

            frmItmFood.FCol.SetCalcFunc(false, this.CalcTravelTotal, cCostEweFederal).
                UseCells(itmFsdHBA1Auto.FCol, itmFsdHBA2Auto.FCol, itmFsdHBA3Auto.FCol, cellTaxInterim, cellTimeDays);

            // Meal items: each is its total line capped at a meal constant, prorated in an interim
            // period, and zero when the line is not positive. OthA uses cMealsHour; OthB and OthH
            // use cMealsMain.
            frmItmOthA.SCol.SetCalcFunc(false, this.CalcFoodTotal, cMealsHour).
                UseCells(cellTaxInterim, cellTimeDays, lineMealsTotal);

            frmItmOthA.FCol.SetCalcFunc(false, this.CalcFoodTotal, cMealsHour).
                UseCells(cellTaxInterim, cellTimeDays, lineMealsTotal);

            frmItmOthB.SCol.SetCalcFunc(true, this.CalcFoodTotal, cMealsMain).
                UseCells(cellTaxInterim, cellTimeDays, lineCompMoto);

            frmItmOthB.FCol.SetCalcFunc(true, this.CalcFoodTotal, cMealsMain).
                UseCells(cellTaxInterim, cellTimeDays, lineCompMoto);

            frmItmOthH.SCol.SetCalcFunc(false, this.CalcFoodTotal, cMealsMain).
                UseCells(cellTaxInterim, cellTimeDays, lineBVGContri);

            frmItmOthH.FCol.SetCalcFunc(false, this.CalcFoodTotal, cMealsMain).
                UseCells(cellTaxInterim, cellTimeDays, lineBVGContri);

            // CostD takes the lineCostMain total; CostC is computed per person in the switch
            // below.
            frmItmCostD.CCol.AddTotSum(lineCostMain);

            // The INC_Cost checkbox decides which amount passes on. CostE receives CostC when the
            // box is unchecked, and CostF receives CostD when it is checked; both then enter the
            // Exchange3 sum.
            frmItmCostE.SCol.SetCndVal(false, frmItmCost.CCol, ETaxValCheck.Equal, ValBool.False.Int32Val, frmItmCostC.CCol);
            // The F column copies the S column.
            frmItmCostE.FCol.AddTotSum(frmItmCostE.SCol);

            frmItmCostF.SCol.SetCndVal(false, frmItmCost.CCol, ETaxValCheck.Equal, ValBool.True.Int32Val, frmItmCostD.CCol);
            frmItmCostF.FCol.AddTotSum(frmItmCostF.SCol);

            frmItmCostG.SCol.AddTotSum(lineTravelComp);
            frmItmCostG.FCol.AddTotSum(lineTravelComp);

            // Person and partner read different cells from the other forms (H3 with H1 versus H4
            // with H2, and cellBvgContri versus cellBvgPurcha); otherwise the formulas are the
            // same.
            switch (this.TableIndex)
            {
                case 0:
                    // Flat costs from the sum of this form's main item and the moto cell, bounded
                    // by the minimum, maximum and percentage constants; see CalcExpensesFlat.
                    frmItmCostC.CCol.SetCalcFunc(false, this.CalcExpensesFlat, cCostFlatMin, cCostFlatMax, cCostFlatPrc).
                        UseCells(cellTaxInterim, cellTimeDays, frmItmMain.CCol, cellTravelMoto19H3);
                    // Grants the education constant only when the BVG cell is zero and one of the
                    // other two cells is positive; see CalcEducationFlat.
                    frmItmCostH.SCol.SetCalcFunc(false, this.CalcEducationFlat, cCostPartnerMax).
                        UseCells(cellTaxInterim, cellTimeDays, cellBvgContri, frmItmMain.CCol, cellTravelMoto19H3);
                    frmItmCostH.FCol.SetCalcFunc(false, this.CalcEducationFlat, cCostPartnerMax).
                        UseCells(cellTaxInterim, cellTimeDays, cellBvgContri, frmItmMain.CCol, cellTravelMoto19H3);
                    // Only three cells are passed here, so CalcExpensesFlat sees a calcCells
                    // length of 4 and uses a single income cell.
                    frmItmVentureA.CCol.SetCalcFunc(false, this.CalcExpensesFlat, cCostOtherMin, cCostOtherMax, cCostOtherPrc).
                        UseCells(cellTaxInterim, cellTimeDays, cellTravelMoto19H1);
                    break;

                case 1:
                    frmItmCostC.CCol.SetCalcFunc(false, this.CalcExpensesFlat, cCostFlatMin, cCostFlatMax, cCostFlatPrc).
                        UseCells(cellTaxInterim, cellTimeDays, frmItmMain.CCol, cellTravelMoto19H4);
                    frmItmCostH.SCol.SetCalcFunc(false, this.CalcEducationFlat, cCostPartnerMax).
                        UseCells(cellTaxInterim, cellTimeDays, cellBvgPurcha, frmItmMain.CCol, cellTravelMoto19H4);
                    frmItmCostH.FCol.SetCalcFunc(false, this.CalcEducationFlat, cCostPartnerMax).
                        UseCells(cellTaxInterim, cellTimeDays, cellBvgPurcha, frmItmMain.CCol, cellTravelMoto19H4);
                    frmItmVentureA.CCol.SetCalcFunc(false, this.CalcExpensesFlat, cCostOtherMin, cCostOtherMax, cCostOtherPrc).
                        UseCells(cellTaxInterim, cellTimeDays, cellTravelMoto19H2);
                    break;
            }

            // VentureB takes the lineCostSide total.
            frmItmVentureB.CCol.AddTotSum(lineCostSide);

            // Same toggle as the cost pair. The INC_Venturing checkbox routes the computed
            // VentureA into Exchange1 when unchecked, and VentureB into Exchange2 when checked.
            frmItmExchange1.SCol.SetCndVal(false, frmItmVenture.CCol, ETaxValCheck.Equal, ValBool.False.Int32Val, frmItmVentureA.CCol);
            frmItmExchange1.FCol.AddTotSum(frmItmExchange1.SCol);

            frmItmExchange2.SCol.SetCndVal(false, frmItmVenture.CCol, ETaxValCheck.Equal, ValBool.True.Int32Val, frmItmVentureB.CCol);
            frmItmExchange2.FCol.AddTotSum(frmItmExchange2.SCol);

            if (taxYear < 2022)
            {
                frmItmExchange4.CCol.AddTotSum(lineTravelFabi);
            }

            // Exchange3 totals the ten deduction items of each column, giving this form's result
            // in S and F.
            frmItmExchange3.SCol.AddTotSum(frmItmFood.SCol, frmItmOthA.SCol, frmItmOthB.SCol, frmItmOthH.SCol, frmItmCostE.SCol,
                frmItmCostF.SCol, frmItmCostG.SCol, frmItmCostH.SCol, frmItmExchange1.SCol, frmItmExchange2.SCol);

            frmItmExchange3.FCol.AddTotSum(frmItmFood.FCol, frmItmOthA.FCol, frmItmOthB.FCol, frmItmOthH.FCol, frmItmCostE.FCol,
                frmItmCostF.FCol, frmItmCostG.FCol, frmItmCostH.FCol, frmItmExchange1.FCol, frmItmExchange2.FCol);

            // Reference info links each person's main and meal items to that person's cells on the
            // HFP_4 form.
            switch (this.TableIndex)
            {
                case 0:
                    frmItmMain.CCol.SetRefInfo(cellTravelHBA1Cost);
                    frmItmMeal.CCol.SetRefInfo(cellTravelMoto19H1);
                    break;

                case 1:
                    frmItmMain.CCol.SetRefInfo(cellTravelHBA2Cost);
                    frmItmMeal.CCol.SetRefInfo(cellTravelMoto19H2);
                    break;
            }

            // The two totals are relabelled with the person number, e.g. "P2" for the partner.
            lineLiableIncome.SetDescription($"BVG Beiträge LA P{this.TableIndex + 1}");
            lineLiableComp3.SetDescription($"BVG Einkäufe LA P{this.TableIndex + 1}");

            frmItmExchange4.CCol.SetRefInfo(cellTravelFabi19B1);
            frmItmExchange3.SCol.SetRefInfo(taxViewL.Itm[EFrm_ZHN_HBA.EWE1A_HFP].SCol);
            frmItmExchange3.FCol.SetRefInfo(taxViewL.Itm[EFrm_ZHN_HBA.EWE1A_HFP].FCol);

            // ViewCalcJobsTrigger is registered on the tips table's trigger queue with the
            // argument 750 as given. OnDataLoaded and ExitFrmDisplay stop that queue and call the
            // trigger directly.
            m_tblView.Calc.AddTrigger(750, this.ViewCalcJobsTrigger);

#pragma warning restore IDE0001, IDE0004, IDE0050

            #endregion
        }

        /// <summary>
        /// Puts the initial focus on the INC_Control column of the first income line in this
        /// person's view.
        /// </summary>
        public override void InitFocus()
        {
            this.SetInitCell(this.TaxData.Tbl[ETblZHN.INC_Tips].View[this.TableIndex].Row[0].Col[ECol_CHN_INC.INC_Control]);
        }

        /// <summary>
        /// Clears only this person's cost tables (INC_ or INC2_ by TableIndex), all cIncMax views
        /// of each. FrmClear then clears the form and the income table.
        /// </summary>
        public override void RunClear()
        {
            ETblZHN vtType1 = (this.TableIndex == 0) ? ETblZHN.INC_MainCost : ETblZHN.INC2_MainCost;
            ETblZHN vtType2 = (this.TableIndex == 0) ? ETblZHN.INC_WeekCost : ETblZHN.INC2_WeekCost;

            for (int vindex = 0; vindex < cIncMax; vindex++)
            {
                this.TaxData.Tbl[vtType1].View[vindex].ClearValues();
                this.TaxData.Tbl[vtType2].View[vindex].ClearValues();
            }

            this.FrmClear(this.m_frmView, this.m_tblView);
        }

        /// <summary>
        /// Clearing is offered only when the income table has at least one row with data.
        /// </summary>
        public override bool CanClear { get { return m_tblView.Calc.HasDataRowCount > 0; } }

        /// <summary>
        /// Two slots indexed by TableIndex; each instance reads and writes only the slot of its own
        /// TableIndex.
        /// </summary>
        private TLine_CHN_INC[] m_incLineCurrent = new TLine_CHN_INC[2];
        public TLine_CHN_INC IncLineCurrent
        {
            get { return this.m_incLineCurrent[this.TableIndex]; }

            // Setting the current line also passes a callback that sets TaxData.CurrentIncome to
            // the new line.
            set { SetPropChanged(ref m_incLineCurrent[this.TableIndex], value, () => this.TaxData.CurrentIncome = value); }
        }

        /// <summary>
        /// Stops queued trigger runs and recalculates at once, awaiting the run so the loaded data
        /// is evaluated before this returns.
        /// </summary>
        public override async Task OnDataLoaded()
        {
            m_tblView.Calc.TriggerQueue.Stop();
            await ViewCalcJobsTrigger(m_tblView.Calc);
        }

        public override void EvalData()
        {
            // The form counts as having data if its INC_Main view has data or the income table has
            // a total on this page.
            bool hasData = this.TaxData.Frm[EDatZHN.INC_Main].View[TableIndex].HasData;
            hasData = hasData || this.m_tblView.Calc.GetHasTotal(this.PageIndex);
            this.HasData = hasData;
        }

        /// <summary>
        /// Maps the placeholder keys to this person's cost tables; any other key gives null.
        /// </summary>
        public override object ResolveTblData(string tblData)
        {
            switch (tblData)
            {
                case "TblKeyMCost@": return (TableIndex == 0) ? ETblZHN.INC_MainCost : ETblZHN.INC2_MainCost;
                case "TblKeySCost@": return (TableIndex == 0) ? ETblZHN.INC_WeekCost : ETblZHN.INC2_WeekCost;
                default: return null;
            }
        }

        /// <summary>
        /// Returns -1 for anything not handled. The cost tables hold one view per income line, so
        /// their view is the current line's DatRow. This needs IncLineCurrent to be set, which
        /// EnterFrmDisplay does when it is empty.
        /// </summary>
        public override int ResolveTblView(object tblData)
        {
            int viewIndex = -1;
            if (tblData is ETblZHN)
            {
                switch ((ETblZHN)tblData)
                {
                    case ETblZHN.INC_Tips:
                        viewIndex = this.TableIndex;
                        break;

                    case ETblZHN.INC_MainCost:
                    case ETblZHN.INC2_MainCost:
                    case ETblZHN.INC_WeekCost:
                    case ETblZHN.INC2_WeekCost:
                        viewIndex = this.IncLineCurrent.DatRow;
                        break;
                }
            }

            return viewIndex;
        }

        /// <summary>
        /// INC_Main is rejected with NotSupportedException. HFP_3 and INC_Tips map to slot 0 or 1
        /// by person, and anything else returns -1.
        /// </summary>
        public override int ResolveFrmView(object frmData)
        {
            int viewIndex = -1;
            if (frmData is EDatZHN)
            {
                switch ((EDatZHN)frmData)
                {
                    case EDatZHN.INC_Main:
                        throw new NotSupportedException("ResolveFrmView");

                    case EDatZHN.HFP_3:
                    case EDatZHN.INC_Tips:
                        viewIndex = IsFormPartner ? 1 : 0;
                        break;
                }
            }

            return viewIndex;
        }

        /// <summary>
        /// Packs the position into three ints: the current line's DatRow, the focused column of
        /// that line's calc, and its IncomeInput. A -1 row or column tells SetJumpInfo to keep its
        /// current value.
        /// </summary>
        public override int[] GetJumpInfo(ITblLine curLine)
        {
            int[] result = new int[3]; // calcRow, calcCol, incomeInput

            result[0] = this.IncLineCurrent?.DatRow ?? -1;
            result[1] = -1;
            // Without a current line the income input is -1, which SetJumpInfo reads as "keep".
            result[2] = (this.IncLineCurrent != null) ? (int)this.IncLineCurrent.IncomeInput : -1;

            // The column is kept only when the caller's line belongs to an ETblZHN table other
            // than INC_Tips. For INC_Tips or any other key it stays -1.
            object calcData = curLine?.Calc.KeyData;
            if (calcData is ETblZHN)
            {
                switch ((ETblZHN)calcData)
                {
                    case ETblZHN.INC_Tips:
                        break; // no column

                    default:
                        result[1] = (int)(this.IncLineCurrent?.Calc.FocusedColumn ?? -1);
                        break;
                }
            }

            return result; 
        }

        /// <summary>
        /// Restores a position saved by GetJumpInfo. If no line is current, row 0 becomes current
        /// first, and each -1 part falls back to that line's own value.
        /// </summary>
        public override void SetJumpInfo(int[] jumpKeys)
        {
            int viewRow = jumpKeys[0];
            int calcCol = jumpKeys[1];
            int incInput = jumpKeys[2];

            var curLine = this.IncLineCurrent ?? (this.IncLineCurrent = (TLine_CHN_INC)m_tblView.Row[0]);
            var newLine = curLine;

            if (incInput == -1)
            {
                incInput = (int)(curLine.IncomeInput);
            }

            if (calcCol == -1)
            {
                // Uses the focused column if known, otherwise the calc's home column.
                calcCol = (int)(curLine.Calc?.FocusedColumn ?? curLine.Calc.HomeColumn);
            }

            // A saved DatRow is turned into a row position through GetTableRow before Row is
            // indexed; the previous line loses its current mark.
            if (viewRow != -1)
            {
                curLine.IsCurrent = false;

                var inmatchRow = m_tblView.Calc.GetTableRow(viewRow);

                newLine = this.IncLineCurrent = (TLine_CHN_INC)m_tblView.Row[inmatchRow];
            }

            newLine.IsCurrent = true;
            // The int is converted back to ETaxIncomeInput. Focus goes to the chosen column's cell
            // only when that cell exists.
            newLine.IncomeInput = EnumExt.ToEnum<ETaxIncomeInput>(incInput);
            newLine.GetColValCell(calcCol)?.RequestCellFocus();
        }

        /// <summary>
        /// Makes sure a current line exists on entry, defaulting to the first row.
        /// </summary>
        public override void EnterFrmDisplay()
        {
            if (this.IncLineCurrent == null)
            {
                this.IncLineCurrent = (TLine_CHN_INC)m_tblView.Row[0];
            }
        }

        /// <summary>
        /// Stops queued runs and starts a recalculation without awaiting it, so leaving the dialog
        /// does not wait for the calculation.
        /// </summary>
        public override void ExitFrmDisplay()
        {
            m_tblView.Calc.TriggerQueue.Stop();
            ViewCalcJobsTrigger(m_tblView.Calc).FireForget();
        }

        /// <summary>
        /// calcCells[1..3] are the three items summed, [4] is the interim flag and [5] its day
        /// count; the parameter is the cap. Example: cap 3000 with interim over 90 days gives 3000
        /// × 90 / 360 = 750, and items 400 + 200 + 300 = 900 then yield 750.
        /// </summary>
        public ValInt32 CalcTravelTotal(ValInt32 curValue, object[] calcParams, ITaxCell[] calcCells)
        {
            int calcLine1 = calcCells[1].Int32Val;
            int calcLine2 = calcCells[2].Int32Val;
            int calcLine3 = calcCells[3].Int32Val;
            bool prorateInput = calcCells[4].BooleanVal;
            int prorateDays = calcCells[5].Int32Val;
            int calcCost = (int)calcParams[0];

            // Proration applies only with a positive cap, the interim flag set, and 1 to 359 days;
            // 360 or more keeps the full cap. Integer division truncates, so 3000 × 100 / 360
            // gives 833.
            if (calcCost > 0 && prorateInput && prorateDays > 0 && prorateDays < 360)
            {
                calcCost = (calcCost * prorateDays) / 360;
            }

            return (ValInt32)(Math.Min(calcCost, calcLine1 + calcLine2 + calcLine3));
        }

        /// <summary>
        /// Zero unless the total in calcCells[3] is positive; otherwise the smaller of that total
        /// and the meal cap, prorated in an interim period. Example: cap 3200 over 180 days gives
        /// 1600, and a total of 2000 yields 1600.
        /// </summary>
        public ValInt32 CalcFoodTotal(ValInt32 curValue, object[] calcParams, ITaxCell[] calcCells)
        {
            ValInt32 calcResult = ValInt32.Zero;
            bool prorateInput = calcCells[1].BooleanVal;
            int prorateDays = calcCells[2].Int32Val;
            int calcLine3 = calcCells[3].Int32Val;
            int calcCost = (int)calcParams[0];

            if (calcLine3 > 0)
            {
                if (calcCost > 0 && prorateInput && prorateDays > 0 && prorateDays < 360)
                {
                    calcCost = (calcCost * prorateDays) / 360;
                }

                calcResult = (ValInt32)(Math.Min(calcLine3, calcCost));
            }

            return calcResult;
        }

        /// <summary>
        /// Percentage flat with floor and ceiling. Income is calcCells[3] plus calcCells[4] when
        /// present. Income above the minimum yields income times the percentage, rounded through
        /// RoundHalf for the year of calcCells[0] and clamped to [min, max]. Positive income up to
        /// the minimum yields itself, truncated, and zero or negative income yields 0.
        /// </summary>
        public ValInt32 CalcExpensesFlat(ValInt32 curValue, object[] calcParams, ITaxCell[] calcCells)
        {
            ValInt32 calcResult = ValInt32.Zero;
            bool prorateInput = calcCells[1].BooleanVal;
            int prorateDays = calcCells[2].Int32Val;

            decimal calcLine = (decimal)calcCells[3].DecimalVal;
            decimal calcLine2 = 0;

            // Three UseCells cells give a calcCells length of 4, so the second income stays 0.
            if (calcCells.Length > 4)
            {
                calcLine2 = (decimal)calcCells[4].DecimalVal;
            }

            decimal calcSumIncome = calcLine + calcLine2;
            int costMin = (int)calcParams[0];
            int costMax = (int)calcParams[1];
            decimal costPrc = (decimal)calcParams[2];

            // Both bounds are prorated with integer division, e.g. a minimum of 2000 over 180 days
            // becomes 1000.
            if (prorateInput && prorateDays > 0 && prorateDays < 360)
            {
                if (costMin > 0)
                {
                    costMin = (costMin * prorateDays) / 360;
                }

                if (costMax > 0)
                {
                    costMax = (costMax * prorateDays) / 360;
                }
            }

            // Example with min 2000, max 4000 and 3%: income 100000 gives 3000; income 200000
            // gives 6000, capped to 4000; income 50000 gives 1500, raised to 2000. Income 1500 is
            // not above the minimum and yields 1500 itself.
            if (calcSumIncome > costMin)
            {
                calcResult = (ValInt32)(Math.Max(costMin, Math.Min(costMax, (int)TaxHelper.RoundHalf(calcSumIncome * costPrc, calcCells[0].TaxYear))));
            }
            else if (calcSumIncome > 0)
            {
                calcResult = (ValInt32)((int)calcSumIncome);
            }

            return calcResult;
        }

        /// <summary>
        /// The education constant is granted only when calcCells[3] is zero and calcCells[4] or
        /// calcCells[5] is positive. It is then prorated like in the other functions; otherwise the
        /// result is 0.
        /// </summary>
        public ValInt32 CalcEducationFlat(ValInt32 curValue, object[] calcParams, ITaxCell[] calcCells)
        {
            ValInt32 calcResult = ValInt32.Zero;
            bool prorateInput = calcCells[1].BooleanVal;
            int prorateDays = calcCells[2].Int32Val;
            int calcLine3 = calcCells[3].Int32Val;
            int calcBVG1 = calcCells[4].Int32Val;
            int calcBVG2 = calcCells[5].Int32Val;

            int cCostEducation = (int)calcParams[0];

            if (calcLine3 == 0)
            {
                if (calcBVG1 > 0 || calcBVG2 > 0)
                {
                    if (cCostEducation > 0 && prorateInput && prorateDays > 0 && prorateDays < 360)
                    {
                        cCostEducation = (cCostEducation * prorateDays) / 360;
                    }

                    calcResult = (ValInt32)cCostEducation;
                }
            }

            return calcResult;
        }

        /// <summary>
        /// Recalculates the day counts of all income lines, rebuilds the five summary lists, sets
        /// the vehicle flags and texts, then re-evaluates HasData on every form. It does nothing
        /// while TaxData is suspended, and runs the work on the thread pool after CheckTaxLock.
        /// </summary>
        private async Task ViewCalcJobsTrigger(ITblCalc taxTable)
        {
            if (this.TaxData.IsSuspended)
            {
                return;
            }

            await Task.Run(() =>
            {
                this.TaxData.CheckTaxLock();

                int taxYear = this.FormYear;
                int lineCount = taxTable.TblLines.Count;

                decimal cDaysMax = (decimal)TaxConstants.GetCommon((ETaxConst)ETaxJobs.MaxDays, taxYear);
                decimal cTaxDaysWorkMax = (decimal)TaxConstants.GetCommon((ETaxConst)ETaxJobs.MaxWorkDays, taxYear);
                // Slightly below the work-day maximum, e.g. 220 becomes 219.99978. For tax years
                // after 2020 this value also replaces the maximum itself.
                decimal cTaxDaysCalcMax = cTaxDaysWorkMax * 99.9999M / 100.0M;

                if (taxYear > 2020)
                {
                    cTaxDaysWorkMax = cTaxDaysCalcMax;
                }

                double cTravelP = (double)TaxConstants.GetCommon((ETaxConst)ETaxJobs.TravelSelfPrc, taxYear);

                // Arrays with one entry per table line; lines that are inactive or not main salary
                // keep 0. expectDays1/2 hold moto work days, liableDays1/2 food days and
                // liableDays3/4 week days. Each liableSum array holds three totals: computed days,
                // work values and calc values.
                var expectDays1 = new decimal[lineCount];
                var expectDays2 = new decimal[lineCount];

                var liableDays1 = new decimal[lineCount];
                var liableDays2 = new decimal[lineCount];
                var liableDays3 = new decimal[lineCount];
                var liableDays4 = new decimal[lineCount];

                // These stay null when no line is both active and main salary; the recalculation
                // maxima then fall back to the work-day maximum.
                decimal[] motoDays = null;
                decimal[] foodDays = null;
                decimal[] weekDays = null;

                var liableSum12 = new decimal[3];
                var liableHas12 = false;

                var liableSum22 = new decimal[3];
                var liableHas22 = false;

                var liableSum32 = new decimal[3];
                var liableHas32 = false;

                decimal mealPrice = 0;

                TLine_CHN_INC currLine1 = null;
                bool travelMoto = false, travelCVhby = false, travelSBlpc = false, travelMoto2 = false;
                bool travelFabi = false, travelCV1 = false, travelFabi2 = false;

                string lineProfession = null;
                string lineEmployer = null;
                string lineWorkplace = null;

                // In an interim period, a missing start or end date defaults to the first or last
                // day of the tax year.
                bool dataInterim = m_taxInterim.BooleanVal;
                DateOnly dataTimeFrom = default;
                DateOnly dataTimeTo = default;
                int dataTimeDays = m_taxTimeDays.Int32Val;

                if (dataInterim)
                {
                    dataTimeFrom = m_taxTime1.DateOnlyVal;
                    dataTimeTo = m_taxTime2.DateOnlyVal;

                    if (dataTimeFrom == DateOnly.MinValue) { dataTimeFrom = new DateOnly(taxYear, 1, 1); }
                    if (dataTimeTo == DateOnly.MinValue) { dataTimeTo = new DateOnly(taxYear, 12, 31); }
                }

                for (int curLine = 0; curLine < lineCount; curLine++)
                {
                    currLine1 = (TLine_CHN_INC)taxTable.TblLines[curLine];
                    // Only lines that are active and main salary get day counts.
                    if (currLine1.IsActive && currLine1.IsMainSalary)
                    {
                        var resultDays = TaxHelper.CalculateTaxDays(taxYear, cDaysMax, cTaxDaysCalcMax, currLine1.JobsDateFrom.GetValue(), currLine1.JobsDateTo.GetValue(),
                            dataInterim, dataTimeFrom, dataTimeTo, dataTimeDays);

                        // All three names refer to one array, so the pensum scaling below reaches
                        // each of them unless custom dates replace one with a fresh calculation.
                        motoDays = foodDays = weekDays = resultDays;

                        int cTaxPensumDays = currLine1.PensumDays.Int32Val;
                        int cTaxPensumPrc = currLine1.PensumPrc.Int32Val;

                        // The pensum shrinks both day values. Days per week take precedence at 0.2
                        // per day, so 3 days gives 0.6; otherwise the percentage applies, so 60
                        // gives 0.6.
                        if (cTaxPensumDays > 0 || (decimal)cTaxPensumPrc > 0M)
                        {
                            decimal cPensumFactor = 1M;

                            if (cTaxPensumDays > 0)
                            {
                                cPensumFactor = cTaxPensumDays * 0.2M;
                            }
                            else
                            {
                                cPensumFactor = cTaxPensumPrc / 100M;
                            }

                            resultDays[0] = resultDays[0] * cPensumFactor;
                            resultDays[1] = resultDays[1] * cPensumFactor;
                        }

                        // Custom dates replace the moto days with a separate calculation, which
                        // the pensum does not scale.
                        if (currLine1.MotoDateCustom.GetValue())
                        {
                            motoDays = TaxHelper.CalculateTaxDays(taxYear, cDaysMax, cTaxDaysCalcMax, currLine1.MotoDateFrom.GetValue(), currLine1.MotoDateTo.GetValue(),
                                dataInterim, dataTimeFrom, dataTimeTo, dataTimeDays);
                        }

                        // The moto pass reads only the manual work-days cell; the food and week
                        // passes read only the manual calc cell.
                        TaxJobsTrigger(currLine1.MotoDaysWork, null, ref expectDays1, ref expectDays2, ref liableSum12, ref liableHas12, motoDays, curLine);

                        if (currLine1.FoodDateCustom.GetValue())
                        {
                            foodDays = TaxHelper.CalculateTaxDays(taxYear, cDaysMax, cTaxDaysCalcMax, currLine1.FoodDateFrom.GetValue(), currLine1.FoodDateTo.GetValue(),
                                dataInterim, dataTimeFrom, dataTimeTo, dataTimeDays);
                        }

                        TaxJobsTrigger(null, currLine1.FoodDaysCalc, ref liableDays1, ref liableDays2, ref liableSum22, ref liableHas22, foodDays, curLine);

                        if (currLine1.WeekDateCustom.GetValue())
                        {
                            weekDays = TaxHelper.CalculateTaxDays(taxYear, cDaysMax, cTaxDaysCalcMax, currLine1.WeekDateFrom.GetValue(), currLine1.WeekDateTo.GetValue(),
                                dataInterim, dataTimeFrom, dataTimeTo, dataTimeDays);
                        }

                        TaxJobsTrigger(null, currLine1.WeekDaysCalc, ref liableDays3, ref liableDays4, ref liableSum32, ref liableHas32, weekDays, curLine);
                    }
                }

                // With an interim period each maximum is the second day value of the last
                // main-salary line; otherwise it is the work-day maximum.
                decimal recalcMax1 = (dataInterim && motoDays != null) ? motoDays[1] : cTaxDaysWorkMax;
                decimal recalcMax2 = (dataInterim && foodDays != null) ? foodDays[1] : cTaxDaysWorkMax;
                decimal recalcMax3 = (dataInterim && weekDays != null) ? weekDays[1] : cTaxDaysWorkMax;

                // Each group is balanced so its calc days fit its maximum, unless a manual entry
                // was found in that group.
                JobsResolve(liableHas12, ref expectDays1, ref expectDays2, ref liableSum12, recalcMax1, cTaxDaysCalcMax);
                JobsResolve(liableHas22, ref liableDays1, ref liableDays2, ref liableSum22, recalcMax2, cTaxDaysCalcMax);
                JobsResolve(liableHas32, ref liableDays3, ref liableDays4, ref liableSum32, recalcMax3, cTaxDaysCalcMax);

                for (int curLine = 0; curLine < lineCount; curLine++)
                {
                    currLine1 = (TLine_CHN_INC)taxTable.TblLines[curLine];
                    // Sums meal days over the active main-salary lines with catering Income. A
                    // manual FoodDaysCalc value wins; otherwise the line's computed food days are
                    // used.
                    if (currLine1.IsActive && currLine1.IsMainSalary && currLine1.FoodCatering.GetValue() == ETaxFoodCatering.Income)
                    {
                        if (currLine1.FoodDaysCalc.IsManualEntry)
                        {
                            mealPrice += currLine1.FoodDaysCalc.DecimalVal;
                        }
                        else
                        {
                            mealPrice += liableDays1[curLine];
                        }
                    }
                }

                // Calculated values are written back only where the user has entered none; moto
                // days are truncated to int.
                for (int curLine = 0; curLine < lineCount; curLine++)
                {
                    currLine1 = (TLine_CHN_INC)taxTable.TblLines[curLine];
                    if (currLine1.IsActive)
                    {
                        if (currLine1.MotoDaysWork.IsManualEntry == false)
                        {
                            currLine1.MotoDaysWork.SetCalcVal((ValInt32)(int)expectDays1[curLine]);
                        }

                        if (currLine1.FoodDaysCalc.IsManualEntry == false)
                        {
                            currLine1.FoodDaysCalc.SetCalcVal((ValDblK1)(double)liableDays2[curLine]);
                        }

                        if (currLine1.WeekDaysCalc.IsManualEntry == false)
                        {
                            currLine1.WeekDaysCalc.SetCalcVal((ValDblK1)(double)liableDays4[curLine]);
                        }
                    }
                }

                // Before 2021 the shift-day cell is the rounded meal-day sum. Later it is the
                // BVGcontri total divided by the TravelSelfPrc constant and truncated, e.g. 1500 /
                // 15 = 100, or 0 when the total is not positive. Both results are capped at
                // cDaysMax.
                if (taxYear < 2021)
                {
                    this.m_hbaCDaysShift.SetCalcVal((ValInt32)(int)(Math.Min(cDaysMax, Math.Round(mealPrice, 0))));
                }
                else
                {
                    var cellHBA = this.m_tblView.Tot[ECol_CHN_INC.BVGcontri];
                    int lumpSum = (cellHBA.Int32Val > 0) ? ((int)(cellHBA.Int32Val / cTravelP)) : 0;

                    this.m_hbaCDaysShift.SetCalcVal((ValInt32)(int)(Math.Min(cDaysMax, lumpSum)));
                }

                int recEmpHBA = 0;
                int recEmpFLA = 0;
                int recEmpMoto = 0;
                int recEmpFabi = 0;
                int recSide = 0;

                ETaxJobsEmployment lineEmployment = ETaxJobsEmployment.None;

                // The five lists are rebuilt between BeginUpdate and EndUpdate. Lines are attached
                // with running counters, CleanUpViewRows receives each final counter, and totals
                // are recalculated before the update ends.
                this.m_lstViewIncMain.Calc.BeginUpdate();
                this.m_lstViewIncWeek.Calc.BeginUpdate();
                this.m_lstViewIncMoto.Calc.BeginUpdate();
                this.m_lstViewIncFabi.Calc.BeginUpdate();
                this.m_lstViewIncSide.Calc.BeginUpdate();

                foreach (var baseLine in taxTable.TblLines)
                {
                    if (baseLine.IsActive)
                    {
                        currLine1 = (TLine_CHN_INC)baseLine;

                        // A line without an employment cell counts as None and is skipped.
                        lineEmployment = (currLine1.JobsEmployment?.GetValue()) ?? ETaxJobsEmployment.None;

                        if (lineEmployment != ETaxJobsEmployment.None)
                        {
                            if (lineEmployment == ETaxJobsEmployment.Main)
                            {
                                this.m_lstViewIncMain.Calc.AttachViewLine(ref recEmpHBA, baseLine);

                                if (currLine1.IsWeekUsed)
                                {
                                    this.m_lstViewIncWeek.Calc.AttachViewLine(ref recEmpFLA, baseLine);
                                }

                                // From 2022 on, a line with fabi travel is no longer attached to
                                // the moto list, and the fabi list is filled only for earlier
                                // years.
                                if (currLine1.IsMotoTravel)
                                {
                                    if (taxYear < 2022 || currLine1.IsFabiTravel == false)
                                    {
                                        this.m_lstViewIncMoto.Calc.AttachViewLine(ref recEmpMoto, baseLine);

                                        var v2Veh = currLine1.MotoVehicle.GetValue();
                                        var v2Own = currLine1.MotoOwnership.GetValue();

                                        // The flags accumulate with OR over the attached lines and
                                        // start false on each run. A "many" flag becomes true once
                                        // the counter passed to AttachViewLine exceeds 2.
                                        travelMoto = travelMoto || (v2Veh == ETaxMotoVehicle.CarBike);
                                        travelCVhby = travelCVhby || (v2Veh == ETaxMotoVehicle.Bike);
                                        travelSBlpc = travelSBlpc || (v2Own == ETaxMotoOwner.Leasing);
                                        travelMoto2 = (recEmpMoto > 2);
                                    }
                                }

                                if (taxYear < 2022 && currLine1.IsFabiTravel)
                                {
                                    this.m_lstViewIncFabi.Calc.AttachViewLine(ref recEmpFabi, baseLine);

                                    var v2Veh = currLine1.MotoVehicle.GetValue();

                                    travelFabi = travelFabi || (v2Veh == ETaxMotoVehicle.CarBike);
                                    travelCV1 = travelCV1 || (v2Veh == ETaxMotoVehicle.Bike);
                                    travelFabi2 = (recEmpFabi > 2);
                                }
                            }

                            if (lineEmployment == ETaxJobsEmployment.Side)
                            {
                                this.m_lstViewIncSide.Calc.AttachViewLine(ref recSide, baseLine);
                            }

                            // Lines with custom job dates ending on any day other than the last of
                            // the year stay in the lists, but give no profession, employer or
                            // workplace text.
                            if (currLine1.JobsDateCustom.BooleanVal &&
                                currLine1.JobsDateTo.DateOnlyVal != default &&
                              ((currLine1.JobsDateTo.DateOnlyVal.Month != 12) ||
                               (currLine1.JobsDateTo.DateOnlyVal.Day != 31)))
                            {
                                continue;
                            }

                            string curProfession = currLine1.GetColValCell(ECol_CHN_INC.IncProfession).EditText;
                            string curEmployer = currLine1.GetColValCell(ECol_CHN_INC.IncEmployer).EditText;
                            string curWorkplace = currLine1.GetColValCell(ECol_CHN_INC.IncWorkplace).EditText;

                            // The first used text is kept, and a later different text turns the
                            // value into "diverse". For example "A" then "A" gives "A", while "A"
                            // then "B" gives "diverse".
                            if (curProfession.IsUsed())
                            {
                                lineProfession = (lineProfession.IsUsed() && lineProfession != curProfession) ? "diverse" : curProfession;
                            }

                            if (curEmployer.IsUsed())
                            {
                                lineEmployer = (lineEmployer.IsUsed() && lineEmployer != curEmployer) ? "diverse" : curEmployer;
                            }

                            if (curWorkplace.IsUsed())
                            {
                                lineWorkplace = (lineWorkplace.IsUsed() && lineWorkplace != curWorkplace) ? "diverse" : curWorkplace;
                            }
                        }
                    }
                }

                this.m_lstViewIncMain.Calc.CleanUpViewRows(recEmpHBA);
                this.m_lstViewIncWeek.Calc.CleanUpViewRows(recEmpFLA);
                this.m_lstViewIncMoto.Calc.CleanUpViewRows(recEmpMoto);
                this.m_lstViewIncFabi.Calc.CleanUpViewRows(recEmpFabi);
                this.m_lstViewIncSide.Calc.CleanUpViewRows(recSide);

                this.m_lstViewIncMain.Calc.ManualRecalcTots();
                this.m_lstViewIncWeek.Calc.ManualRecalcTots();
                this.m_lstViewIncMoto.Calc.ManualRecalcTots();
                this.m_lstViewIncFabi.Calc.ManualRecalcTots();
                this.m_lstViewIncSide.Calc.ManualRecalcTots();

                this.m_lstViewIncMain.Calc.EndUpdate();
                this.m_lstViewIncWeek.Calc.EndUpdate();
                this.m_lstViewIncMoto.Calc.EndUpdate();
                this.m_lstViewIncFabi.Calc.EndUpdate();
                this.m_lstViewIncSide.Calc.EndUpdate();

                // Published only after all lines are processed, so each flag reflects the whole
                // run.
                this.m_hbaMotoIsAuto.SetObjVal(travelMoto);
                this.m_hbaMotoIsBike.SetObjVal(travelCVhby);
                this.m_hbaMotoIsLease.SetObjVal(travelSBlpc);
                this.m_hbaMotoIsMany.SetObjVal(travelMoto2);

                this.m_hbaFabiIsAuto.SetObjVal(travelFabi);
                this.m_hbaFabiIsBike.SetObjVal(travelCV1);
                this.m_hbaFabiIsMany.SetObjVal(travelFabi2);

                // Texts are trimmed; when no text was found the cell gets null.
                this.m_prsProfession.CCol.SetObjVal(lineProfession?.Trim());
                this.m_prsEmployer.CCol.SetObjVal(lineEmployer?.Trim());
                this.m_prsWorkPlace.CCol.SetObjVal(lineWorkplace?.Trim());

                // Every form re-evaluates its data flag, since values read by other forms may have
                // changed.
                foreach (var frmView in this.TaxData.DictTaxFrm.ValueList)
                {
                    var frmItem = (TaxFrmItem)frmView;

                    frmItem.EvalData();
                }

                // Fills one line's entries. The work value is the manual cell value or
                // taxValues[0], the calc value is the manual cell value or taxValues[1], and
                // hasAnyManualValues records any manual cell. Totals: [0] computed days, [1] work
                // values, [2] calc values.
                static void TaxJobsTrigger(ITaxCell<ValInt32> cellWorkDays, ITaxCell<ValDblK1> cellCalcDays, ref decimal[] workValues, ref decimal[] calcValues,
                    ref decimal[] totValues, ref bool hasAnyManualValues, decimal[] taxValues, int linePos)
                {
                    if (cellWorkDays != null)
                    {
                        workValues[linePos] = cellWorkDays.IsManualEntry ? cellWorkDays.GetTaxVal().DecimalVal : taxValues[0];
                        hasAnyManualValues = hasAnyManualValues || cellWorkDays.IsManualEntry;
                    }
                    else
                    {
                        workValues[linePos] = taxValues[0];
                    }

                    if (cellCalcDays != null)
                    {
                        calcValues[linePos] = cellCalcDays.IsManualEntry ? cellCalcDays.GetTaxVal().DecimalVal : taxValues[1];
                        hasAnyManualValues = hasAnyManualValues || cellCalcDays.IsManualEntry;
                    }
                    else
                    {
                        calcValues[linePos] = taxValues[1];
                    }

                    totValues[0] += taxValues[0];
                    totValues[1] += workValues[linePos];
                    totValues[2] += calcValues[linePos];
                }

                // Brings the calc values in line with maxNumber and is skipped entirely when a
                // manual value exists. The three cases below are checked in order, and the first
                // that applies ends the method.
                void JobsResolve(bool hasManual, ref decimal[] workValues, ref decimal[] calcValues, ref decimal[] totValues, decimal maxNumber, decimal maxFilled)
                {
                    if (hasManual)
                    {
                        return;
                    }

                    // When computed days exceed the maximum but calc days fall short of maxFilled,
                    // calc values are scaled to sum to maxNumber. For example, 200 calc days with
                    // a maximum of 220 gives a factor of 1.1.
                    if (totValues[0] > maxNumber && totValues[2] < maxFilled)
                    {
                        decimal scaleFactor = maxNumber / totValues[2];
                        totValues[2] = 0;

                        for (int pos = 0; pos < lineCount; pos++)
                        {
                            if (calcValues[pos] > 0)
                            {
                                calcValues[pos] *= scaleFactor;
                                totValues[2] += calcValues[pos];
                            }
                        }

                        return;
                    }

                    // Calc days above the maximum are scaled down: 150 + 100 with a maximum of 220
                    // gives a factor of 0.88, so 132 + 88 = 220.
                    if (totValues[2] > maxNumber)
                    {
                        decimal scaleFactor = maxNumber / totValues[2];
                        totValues[2] = 0;

                        for (int pos = 0; pos < lineCount; pos++)
                        {
                            if (calcValues[pos] > 0)
                            {
                                calcValues[pos] *= scaleFactor;
                                totValues[2] += calcValues[pos];
                            }
                        }

                        return;
                    }

                    // Below the maximum, the work values replace the calc values; exactly at the
                    // maximum nothing changes.
                    if (totValues[2] < maxNumber)
                    {
                        for (int pos = 0; pos < lineCount; pos++)
                        {
                            calcValues[pos] = workValues[pos];
                        }

                        totValues[2] = totValues[1];
                    }
                }
            });
        }

        /// <summary>
        /// Drops the current income line, closes popups and clears keyboard focus. It then opens
        /// the document wizard modally for a salary certificate on this TaxData.
        /// </summary>
        public void ExeReadESalaryCmd(object param)
        {
            if (this.IncLineCurrent != null)
            {
                this.IncLineCurrent.IsCurrent = false;
                this.IncLineCurrent = null;
            }

            UIHelper.CloseAllPopus(false);
            Keyboard.ClearFocus();

            var wizardVM = new TaxDocumentWizardVM();
            wizardVM.WindowTitle = "Dokument neu (Lohnausweis)";
            wizardVM.TaxData = this.TaxData;
            wizardVM.DocSchema = EDocXmlSchema.SalaryCertificate;

            new TaxDocumentWizard().ShowModal(wizardVM);
        }

        /// <summary>
        /// Always true, so the command is always enabled.
        /// </summary>
        public bool CanReadESalaryCmd(object param)
        {
            return true;
        }
    }
}
