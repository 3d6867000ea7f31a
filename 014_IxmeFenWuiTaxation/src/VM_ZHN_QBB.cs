/*
 * Builds one person's qualified-investments form on a shared eight-view form record and a table of
 * holdings. Setup creates the cells, Init links them with formulas, and EvalData and GetXml0119
 * read the results back. A personIndex of 1 gives person 1, with views 0 to 3 of Form01191; any
 * other value gives the partner, with views 4 to 7. Each set is one header view plus three column
 * views. Only the person-1 instance allocates the record in Setup, so its Setup must run before
 * the partner's. Init stores the holdings table view that EvalData and GetXml0119 dereference, so
 * Init must run before both.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using IxmeFen.WpfTax;
using IxmeFen.TaxDefines;
using IxmeFen.eZH;
using IxmeFen.Value;
using IxmeFen.List;

namespace IxmeFen.WuiTaxation
{
    /// <summary>
    /// The header view holds the summary amounts and the partial-taxation results. The three column
    /// views carry identical revenue and cost rows side by side, and Init links these rows into
    /// segment balances that feed the header.
    /// </summary>
    public class VM_ZHN_QBB : TaxFrmItem
    {
        #region "Class Members"

        /// <summary>
        /// Indexes into the views of Form01191. They match the order of the eight types passed to
        /// InitData in Setup: the header type sits at 0 and 4, and the column type at all other
        /// positions.
        /// </summary>
        public const int cViewFrmP1 = 0;
        public const int cViewCstP1 = 1;
        public const int cViewIncP1 = 2;
        public const int cViewShrP1 = 3;
        /// <summary>
        /// The partner uses the same layout shifted by four.
        /// </summary>
        public const int cViewFrmP2 = 4;
        public const int cViewCstP2 = 5;
        public const int cViewIncP2 = 6;
        public const int cViewShrP2 = 7;

        /// <summary>
        /// This person's holdings table view. It stays null until Init sets it, and EvalData and
        /// GetXml0119 both read it.
        /// </summary>
        private TblView m_tblView = null;
        /// <summary>
        /// View indexes picked in the constructor, -1 before then. The Cst-to-Shr loops rely on
        /// Cst, Inc and Shr being consecutive indexes.
        /// </summary>
        public int ViewFrm { get; private set; } = -1;
        public int ViewCst { get; private set; } = -1;
        public int ViewInc { get; private set; } = -1;
        public int ViewShr { get; private set; } = -1;

        #endregion

        #region "Constructors"

        /// <summary>
        /// personIndex 1 selects person 1 and any other value the partner. The base form code is
        /// EFrmZHN.SteQB minus personIndex, so each person gets a distinct code.
        /// </summary>
        public VM_ZHN_QBB(
            int personIndex) : base(
            ETaxFrmDisplay.Standard,
            EFrmZHN.SteQB - personIndex,
            EFrmZHN.SteQBB1,
            2, 1)
        {
            // Zero-based view of the qualified-holdings table for this person; for example,
            // personIndex 2 gives view 1.
            this.TableIndex = personIndex - 1;
            this.IsFormPerson = personIndex == 1;
            this.IsFormPartner = !this.IsFormPerson;
            if (this.IsFormPerson)
            {
                ViewFrm = cViewFrmP1;
                ViewCst = cViewCstP1;
                ViewInc = cViewIncP1;
                ViewShr = cViewShrP1;
            }
            else
            {
                ViewFrm = cViewFrmP2;
                ViewCst = cViewCstP2;
                ViewInc = cViewIncP2;
                ViewShr = cViewShrP2;
            }
        }

        #endregion

        #region "Class Functions"

        /// <summary>
        /// Declares the cells of this person's header view and three column views. Only the
        /// TableIndex 0 instance creates the eight-view record, so the partner's Setup depends on
        /// person 1's having run first.
        /// </summary>
        public override void Setup()
        {
            TaxData taxData = this.TaxData;
            int rptYear = (int)taxData.TaxFormYear;
            object code = this.TaxForm;
            // The label is the display name without its first two characters, followed by P1 or
            // P2. DisplayName needs at least two characters, or Substring throws.
            string pName = this.DisplayName.Substring(2) + " P" + (this.IsFormPerson ? 1 : 2);
            if (this.TableIndex == 0)
            {
                // Creates eight views, typed in the same order as the cView constants, so this one
                // call serves both persons.
                taxData.Frm.InitData(EDatZHN.Form01191, 8,
                    new Type[] {
                        typeof(EFrm_ZHN_QBB),
                        typeof(ECol_ZHN_QBB),
                        typeof(ECol_ZHN_QBB),
                        typeof(ECol_ZHN_QBB),
                        typeof(EFrm_ZHN_QBB),
                        typeof(ECol_ZHN_QBB),
                        typeof(ECol_ZHN_QBB),
                        typeof(ECol_ZHN_QBB)
                    });
            }

            //Header
            FrmView frm = taxData.Frm[EDatZHN.Form01191].View[this.ViewFrm];
            // Init attaches formulas to the three Calculated cells and also to
            // AdministrationCosts, ClearAmount, SegmentEarnings, SegmentDeficits, TotalAssets and
            // TotalPassive.
            frm.InitItm<ValInt32>(code, EFrm_ZHN_QBB.SegmentEarnings, ECellFmts.Integer, null, "Spartengewinn");
            frm.InitItm<ValInt32>(code, EFrm_ZHN_QBB.FinancingCosts, ECellFmts.Integer, null);
            frm.InitItm<ValInt32>(code, EFrm_ZHN_QBB.AdministrationCosts, ECellFmts.Integer, null);
            frm.InitItm<ValInt32>(code, EFrm_ZHN_QBB.ClearAmount, ECellFmts.Integer, null);
            frm.InitItm<ValInt32>(code, EFrm_ZHN_QBB.DeductionPartialTax, ECellFmts.Calculated, null, pName);
            frm.InitItm<ValInt32>(code, EFrm_ZHN_QBB.SegmentDeficits, ECellFmts.Integer, null, "Spartenverlust");
            frm.InitItm<ValInt32>(code, EFrm_ZHN_QBB.ChargingPartialTax, ECellFmts.Calculated, null, pName);
            frm.InitItm<ValInt32>(code, EFrm_ZHN_QBB.PartialTaxBalance, ECellFmts.Calculated, null, pName);
            frm.InitItm<ValInt32>(code, EFrm_ZHN_QBB.OperationalAssets, ECellFmts.Integer, null);
            frm.InitItm<ValInt32>(code, EFrm_ZHN_QBB.OutsideCapital, ECellFmts.Integer, null);
            frm.InitItm<ValInt32>(code, EFrm_ZHN_QBB.TotalAssets, ECellFmts.Integer, null);
            frm.InitItm<ValInt32>(code, EFrm_ZHN_QBB.TotalPassive, ECellFmts.Integer, null);

            // Walks the three column views: 1, 2, 3 for person 1 and 5, 6, 7 for the partner. Each
            // gets the same rows, so the export can read one row across all three views.
            for (int viewIndex = this.ViewCst; viewIndex <= this.ViewShr; viewIndex++)
            {
                FrmView view = taxData.Frm[EDatZHN.Form01191].View[viewIndex];

                //Operational Revenue
                view.InitItm<ValInt32>(code, ECol_ZHN_QBB.OperationalRevenue, ECellFmts.Integer, null);

                //Investment Revenue
                view.InitItm<ValInt32>(code, ECol_ZHN_QBB.InvestmentRevenueDividend, ECellFmts.Integer, null);
                view.InitItm<ValInt32>(code, ECol_ZHN_QBB.InvestmentRevenueAmortization, ECellFmts.Integer, null);
                view.InitItm<ValInt32>(code, ECol_ZHN_QBB.InvestmentRevenueTransfer, ECellFmts.Integer, null);
                view.InitItm<ValInt32>(code, ECol_ZHN_QBB.InvestmentRevenueBookEntry, ECellFmts.Integer, null);
                view.InitItm<ValInt32>(code, ECol_ZHN_QBB.InvestmentRevenueAcrual, ECellFmts.Integer, null);
                view.InitItm<ValInt32>(code, ECol_ZHN_QBB.RemainingRevenue, ECellFmts.Integer, null);

                //Operational Costs
                view.InitItm<ValInt32>(code, ECol_ZHN_QBB.OperationalCosts, ECellFmts.Integer, null);

                //Financing Costs
                view.InitItm<ValInt32>(code, ECol_ZHN_QBB.FinancingCosts, ECellFmts.Integer, null);

                //Investment Costs
                view.InitItm<ValInt32>(code, ECol_ZHN_QBB.InvestmentCostsWriteoff, ECellFmts.Integer, null);
                view.InitItm<ValInt32>(code, ECol_ZHN_QBB.InvestmentCostsAcrual, ECellFmts.Integer, null);
                view.InitItm<ValInt32>(code, ECol_ZHN_QBB.InvestmentCostsTransfer, ECellFmts.Integer, null);
                view.InitItm<ValInt32>(code, ECol_ZHN_QBB.RemainingCosts, ECellFmts.Integer, null);

                //Segment Results
                view.InitItm<ValInt32>(code, ECol_ZHN_QBB.ProfitLossOperational, ECellFmts.Integer, null);
                view.InitItm<ValInt32>(code, ECol_ZHN_QBB.SegmentBalance, ECellFmts.Integer, null, "Spartenrechnung");
                view.InitItm<ValInt32>(code, ECol_ZHN_QBB.Total, ECellFmts.Integer, null);
            }
        }
        /// <summary>
        /// Registers formulas between the cells made in Setup, the holdings table totals, the
        /// canton and federal rate constants and the canton form's partial-taxation item. Setup
        /// must already have created these views.
        /// </summary>
        public override void Init()
        {
            TaxData taxData = this.TaxData;
            int calcYear = (int)taxData.TaxFormYear;
            object code = this.TaxForm;
            FrmView frmCstP = null;
            TblView tblView = null;

            // Only the header and the first two column views are named here; the third column view
            // is reached only inside the loop below.
            FrmView frmHead = taxData.Frm[EDatZHN.Form01191].View[this.ViewFrm];
            FrmView frmCstQ = taxData.Frm[EDatZHN.Form01191].View[this.ViewCst];
            FrmView frmIncQ = taxData.Frm[EDatZHN.Form01191].View[this.ViewInc];

            // The default view of canton form Form01184 supplies the item that both partial-tax
            // balances point at through SetRefInfo.
            FrmView frmCantonR = taxData.Frm[EDatZHN.Form01184].Default;

            FrmItm inQCstProfLoss = frmCstQ.Itm[ECol_ZHN_QBB.ProfitLossOperational];
            FrmItm inQIncProfLoss = frmIncQ.Itm[ECol_ZHN_QBB.ProfitLossOperational];
            FrmItm inQCstBalance = frmCstQ.Itm[ECol_ZHN_QBB.SegmentBalance];
            FrmItm inQIncBalance = frmIncQ.Itm[ECol_ZHN_QBB.SegmentBalance];

            FrmItm inHSegEarnings = frmHead.Itm[EFrm_ZHN_QBB.SegmentEarnings];
            FrmItm inHFinCosts = frmHead.Itm[EFrm_ZHN_QBB.FinancingCosts];
            FrmItm inHAdmCosts = frmHead.Itm[EFrm_ZHN_QBB.AdministrationCosts];
            FrmItm inHClearAmount = frmHead.Itm[EFrm_ZHN_QBB.ClearAmount];
            FrmItm inHDedPartial = frmHead.Itm[EFrm_ZHN_QBB.DeductionPartialTax];
            FrmItm inHSegDeficits = frmHead.Itm[EFrm_ZHN_QBB.SegmentDeficits];
            FrmItm inHChgPartial = frmHead.Itm[EFrm_ZHN_QBB.ChargingPartialTax];
            FrmItm inHPartialBalance = frmHead.Itm[EFrm_ZHN_QBB.PartialTaxBalance];
            FrmItm inHOpAssets = frmHead.Itm[EFrm_ZHN_QBB.OperationalAssets];
            FrmItm inHOutCapital = frmHead.Itm[EFrm_ZHN_QBB.OutsideCapital];
            FrmItm inHTotAssets = frmHead.Itm[EFrm_ZHN_QBB.TotalAssets];
            FrmItm inHTotPassive = frmHead.Itm[EFrm_ZHN_QBB.TotalPassive];
            FrmItm inCantonPartial = frmCantonR.Itm[EFrm_ZHN_HFA.PartialTaxation];

            //Qualifizierte Beteiligungen
            this.m_tblView = tblView = taxData.Tbl[ETblZHN.BeteiligungQualifiziert].View[this.TableIndex];
            // Table column totals: the Kapital total feeds total assets below, and the
            // Kapitaleinlage total feeds total passive.
            ITaxCell formKE = taxData.Tbl[ETblZHN.BeteiligungQualifiziert].View[this.TableIndex].Tot[ECol_CHN_ICT.Kapital];
            ITaxCell formFK = taxData.Tbl[ETblZHN.BeteiligungQualifiziert].View[this.TableIndex].Tot[ECol_CHN_ICT.Kapitaleinlage];
            // Rates for the tax year. The canton rate drives the SCol results and the federal rate
            // drives the FCol results.
            decimal profitPercentage = (decimal)TaxConstants.GetCanton(ETaxConst.Beteiligung,
                taxData.TaxYear, taxData.TaxCanton);
            decimal profitPercentFed = (decimal)TaxConstants.GetFederal(ETaxConst.Beteiligung,
                taxData.TaxYear);

            // Segment earnings and deficits take the balances of the first and second column
            // views, which get their formulas at the end of this method.
            inHSegEarnings.CCol.AddRefSum(true, inQCstBalance.CCol);

            inHSegDeficits.CCol.AddRefSum(true, inQIncBalance.CCol);

            // Administration costs are a flat 5 percent of segment earnings, and the clear amount
            // is earnings minus financing and administration costs. For example, earnings 10000
            // and financing 1000 give 500 and 8500.
            inHAdmCosts.CCol.SetMltVal(false, inHSegEarnings.CCol, 0.05M);
            inHClearAmount.CCol.AddTotSum(inHSegEarnings.CCol).SubTotSum(inHFinCosts.CCol, inHAdmCosts.CCol);

            // The canton deduction applies the canton rate to the clear amount, and the canton
            // charge applies it to the segment deficits.
            inHDedPartial.SCol.SetMltVal(false, inHClearAmount.CCol, profitPercentage);
            inHChgPartial.SCol.SetMltVal(false, inHSegDeficits.CCol, profitPercentage);

            // The canton balance is the deduction minus the charge.
            inHPartialBalance.SCol.AddTotSum(inHDedPartial.SCol);
            inHPartialBalance.SCol.SubTotSum(inHChgPartial.SCol);
            inHPartialBalance.SCol.SetRefInfo(inCantonPartial.SCol);

            // The same chain runs in FCol with the federal rate, still reading the CCol inputs.
            inHDedPartial.FCol.SetMltVal(false, inHClearAmount.CCol, profitPercentFed);
            inHChgPartial.FCol.SetMltVal(false, inHSegDeficits.CCol, profitPercentFed);

            inHPartialBalance.FCol.AddTotSum(inHDedPartial.FCol);
            inHPartialBalance.FCol.SubTotSum(inHChgPartial.FCol);
            inHPartialBalance.FCol.SetRefInfo(inCantonPartial.FCol);

            // Each total adds the header entry to the matching column total of the holdings table.
            inHTotAssets.CCol.AddTotSum(inHOpAssets.CCol, formKE);
            inHTotPassive.CCol.AddTotSum(inHOutCapital.CCol, formFK);

            // Each column view gets its own formulas, the third included, though only the first
            // two receive a segment balance formula below.
            for (int viewIndex = this.ViewCst; viewIndex <= this.ViewShr; viewIndex++)
            {
                frmCstP = taxData.Frm[EDatZHN.Form01191].View[viewIndex];

                // Profit/loss adds every revenue cell of the view and subtracts every cost cell.
                frmCstP.Itm[ECol_ZHN_QBB.ProfitLossOperational].CCol.AddTotSum(
                    frmCstP.Itm[ECol_ZHN_QBB.OperationalRevenue].CCol,
                    frmCstP.Itm[ECol_ZHN_QBB.InvestmentRevenueDividend].CCol,
                    frmCstP.Itm[ECol_ZHN_QBB.InvestmentRevenueAmortization].CCol,
                    frmCstP.Itm[ECol_ZHN_QBB.InvestmentRevenueTransfer].CCol,
                    frmCstP.Itm[ECol_ZHN_QBB.InvestmentRevenueBookEntry].CCol,
                    frmCstP.Itm[ECol_ZHN_QBB.InvestmentRevenueAcrual].CCol,
                    frmCstP.Itm[ECol_ZHN_QBB.RemainingRevenue].CCol);
                frmCstP.Itm[ECol_ZHN_QBB.ProfitLossOperational].CCol.SubTotSum(
                    frmCstP.Itm[ECol_ZHN_QBB.OperationalCosts].CCol,
                    frmCstP.Itm[ECol_ZHN_QBB.FinancingCosts].CCol,
                    frmCstP.Itm[ECol_ZHN_QBB.InvestmentCostsWriteoff].CCol,
                    frmCstP.Itm[ECol_ZHN_QBB.InvestmentCostsAcrual].CCol,
                    frmCstP.Itm[ECol_ZHN_QBB.InvestmentCostsTransfer].CCol,
                    frmCstP.Itm[ECol_ZHN_QBB.RemainingCosts].CCol);

                // Total is the view's profit or loss plus the segment balance of the same view.
                frmCstP.Itm[ECol_ZHN_QBB.Total].CCol.AddTotSum(
                    frmCstP.Itm[ECol_ZHN_QBB.ProfitLossOperational].CCol,
                    frmCstP.Itm[ECol_ZHN_QBB.SegmentBalance].CCol);
            }

            // The minimum of zero set here makes the two differences below act as the positive and
            // negative parts of the gap between the two profit/loss figures.
            inQCstBalance.CCol.SetMinMax(ValInt32.Zero, ValInt32.Max, true);
            inQIncBalance.CCol.SetMinMax(ValInt32.Zero, ValInt32.Max, true);

            // The first view's balance is the second view's profit/loss minus the first's. For
            // example, 3000 and 5000 give 2000 here and 0 for the second view, so both views'
            // Total end at 5000, the larger figure.
            inQCstBalance.CCol.AddTotSum(inQIncProfLoss.CCol);
            inQCstBalance.CCol.SubTotSum(inQCstProfLoss.CCol);
            inQCstBalance.CCol.SetRefInfo(inHSegEarnings.CCol);

            // Mirror case: when the first view's figure is larger, the second view's balance
            // carries the gap, and it flows into segment deficits.
            inQIncBalance.CCol.AddTotSum(inQCstProfLoss.CCol);
            inQIncBalance.CCol.SubTotSum(inQIncProfLoss.CCol);
            inQIncBalance.CCol.SetRefInfo(inHSegDeficits.CCol);
        }
        public override void InitFocus()
        {
            base.SetInitCell(null);
        }

        public override void RunClear()
        {
            base.FrmClear(null);
        }
        /// <summary>
        /// Always false, while RunClear still calls the base clear with null.
        /// </summary>
        public override bool CanClear
        {
            get
            {
                return false;
            }
        }
        /// <summary>
        /// Returns the 2020 form code only when the form year is after 2019 and the name equals
        /// SteQBB1. Any other case, such as year 2019 or another form name, gets the older code.
        /// </summary>
        public override ETaxFormCode GetYearCode(string formName)
        {
            if (this.FormYear > 2019)
            {
                if (formName == EFrmZHN.SteQBB1.ToString())
                {
                    return ETaxFormCode.Form24_ZHN_X0184_XV_DUD_2020;
                }
            }

            return ETaxFormCode.Form15_ZHN_X0184_XVIII_DuB;
        }

        /// <summary>
        /// HasData is true when any of the four views holds data or the table's EigenkapitalSummer
        /// total is nonzero. Because || short-circuits, m_tblView is read only when no view has
        /// data, but Init must have set it by then.
        /// </summary>
        public override void EvalData()
        {
            bool hasData = false;

            hasData = hasData || this.TaxData.Frm[EDatZHN.Form01191].View[this.ViewFrm].HasData;
            hasData = hasData || this.TaxData.Frm[EDatZHN.Form01191].View[this.ViewCst].HasData;
            hasData = hasData || this.TaxData.Frm[EDatZHN.Form01191].View[this.ViewInc].HasData;
            hasData = hasData || this.TaxData.Frm[EDatZHN.Form01191].View[this.ViewShr].HasData;
            hasData = hasData || this.m_tblView.Tot[ECol_CHN_ICT.EigenkapitalSummer].Int32Val != 0;

            this.HasData = hasData;
        }

        /// <summary>
        /// Calculation callback that splits the total costs in calcCells[1] by the share of the
        /// capital in calcCells[3]; curValue, calcParams and calcCells[0] are not read. Cells 1 to
        /// 3 must be ITaxCell&lt;ValInt32&gt;.
        /// </summary>
        public ValInt32 CalcFinCost(ValInt32 curValue, object[] calcParams, ITaxCell[] calcCells)
        {
            ValInt32 result = ValInt32.Zero;
            decimal totalCst = (calcCells[1] as ITaxCell<ValInt32>).DecimalVal;
            decimal inCapCst = (calcCells[2] as ITaxCell<ValInt32>).DecimalVal;
            decimal acqCapCst = (calcCells[3] as ITaxCell<ValInt32>).DecimalVal;
            decimal totCapCst = inCapCst + acqCapCst;

            // The result stays zero unless both total costs and cell 3 are positive. Otherwise it
            // is total costs times cell 3's share of the capital sum, truncated toward zero: 10000
            // with 20000 and 10000 gives 3333.33, which becomes 3333.
            if (totalCst > 0 && acqCapCst > 0)
            {
                result = (ValInt32)((int)(totalCst * (acqCapCst / totCapCst)));
            }

            return result;
        }

        /// <summary>
        /// Builds the XML object for this person's qualified investments. It returns null when
        /// IsFrmData is false or no table line is active; errResult collects messages from the
        /// investment builder.
        /// </summary>
        public qualifiedInvestmentsBusinessType GetXml0119(ref List<string> errResult)
        {
            qualifiedInvestmentsBusinessType result = null;
            var taxData = this.TaxData;
            var taxYear = taxData.TaxYear;
            var frmHead = taxData.Frm[EDatZHN.Form01191].View[this.ViewFrm];
            var frmCstP = taxData.Frm[EDatZHN.Form01191].View[this.ViewCst];
            var frmIncP = taxData.Frm[EDatZHN.Form01191].View[this.ViewInc];
            var frmShrP = taxData.Frm[EDatZHN.Form01191].View[this.ViewShr];
            var tblKE = this.m_tblView;

            var inHposFp = frmHead.Itm[EFrm_ZHN_QBB.SegmentEarnings];
            var inHposFr = frmHead.Itm[EFrm_ZHN_QBB.FinancingCosts];
            var inHposFa = frmHead.Itm[EFrm_ZHN_QBB.AdministrationCosts];
            var inHnoFn = frmHead.Itm[EFrm_ZHN_QBB.ClearAmount];
            var inHdedFirp = frmHead.Itm[EFrm_ZHN_QBB.DeductionPartialTax];
            var inHnegDp = frmHead.Itm[EFrm_ZHN_QBB.SegmentDeficits];
            var inHchgFirp = frmHead.Itm[EFrm_ZHN_QBB.ChargingPartialTax];

            if (this.IsFrmData)
            {
                List<qualifiedInvestmentsType> investments = new List<qualifiedInvestmentsType>();
                segmentAccountingType segmentAccounting = null;
                // Balance entries and segment accounting are exported only when segment earnings
                // or deficits are nonzero.
                bool hasAccountingSegment = inHposFp.CCol.Int32Val != 0 || inHnegDp.CCol.Int32Val != 0;

                var colPeregVerm = frmHead.Itm[EFrm_ZHN_QBB.OperationalAssets];
                var colDgsFk = frmHead.Itm[EFrm_ZHN_QBB.OutsideCapital];
                var colQbcnT = frmHead.Itm[EFrm_ZHN_QBB.TotalAssets];
                var colKapitalE = frmHead.Itm[EFrm_ZHN_QBB.TotalPassive];

                var tblLines = tblKE.Calc.TblLines;
                var tblLine = null as TblLine;
                List<assetPassiveListType> assetList = new List<assetPassiveListType>();
                List<assetPassiveListType> passiveList = new List<assetPassiveListType>();
                ITaxCell segKE = null;

                //Segmentrechnung
                if (hasAccountingSegment)
                {
                    //Bilanz
                    var betrAktiven = assetPassiveListType.Create("Betriebliche Aktiven", colPeregVerm.CCol.Int32Val);
                    // Create can return null, in which case the entry is left out; the same holds
                    // for every list entry built below.
                    if (betrAktiven != null)
                    {
                        assetList.Add(betrAktiven);
                    }
                    var fremKapital = assetPassiveListType.Create("Fremdkapital", colDgsFk.CCol.Int32Val);
                    if (fremKapital != null)
                    {
                        passiveList.Add(fremKapital);
                    }
                }

                //Qualifizierte Beteiligungen
                for (int lineIndex = 0; lineIndex < tblLines.Count; lineIndex++)
                {
                    // Each investment is numbered by its 1-based table position, so inactive lines
                    // still use up a number.
                    tblLine = tblLines[lineIndex] as TblLine;

                    if (tblLine.IsActive)
                    {
                        if (tblLine.IsActive)
                        {
                            //Beteiligungen
                            var newInvest = qualifiedInvestmentsType.Create(ref errResult, "(G)", lineIndex + 1, tblLine);
                            investments.Add(newInvest);
                        }
                        // Each active line adds its name with Kapital to the assets and with
                        // Kapitaleinlage to the passives.
                        if (hasAccountingSegment)
                        {
                            //Bilanz
                            var newAssetList = assetPassiveListType.Create(tblLine.GetColCell(ECol_CHN_ICT.Name),
                                tblLine.GetColCell(ECol_CHN_ICT.Kapital));
                            if (newAssetList != null)
                            {
                                assetList.Add(newAssetList);
                            }
                            // Equity capital for the export comes only from the first table line,
                            // and it stays null when that line is inactive.
                            if (lineIndex == 0)
                            {
                                segKE = tblLine.GetColCell(ECol_CHN_ICT.Kapitaleinlage);
                            }
                            var newPassiveList = assetPassiveListType.Create(tblLine.GetColCell(ECol_CHN_ICT.Name),
                                tblLine.GetColCell(ECol_CHN_ICT.Kapitaleinlage));
                            if (newPassiveList != null)
                            {
                                passiveList.Add(newPassiveList);
                            }
                        }
                    }
                }

                // With no active line, nothing is built and the result stays null, even when
                // segment amounts exist.
                if (investments.Count > 0)
                {
                    if (hasAccountingSegment)
                    {
                        // Bilanz nur ausfüllen wenn qualifizierte Beteiligungen an erwerbsorientierten Unternehmen gehalten werden
                        segmentAccounting = new segmentAccountingType();
                        // The arrays are assigned only when their lists are non-empty; otherwise
                        // they are left unset.
                        if (assetList.Count > 0)
                        {
                            segmentAccounting.assetList = assetList.ToArray();
                        }
                        if (passiveList.Count > 0)
                        {
                            segmentAccounting.passiveList = passiveList.ToArray();
                        }
                        // Each segment row gathers the same item from all three column views.
                        segmentAccounting.operationalRevenue = segmentListType.Create(frmCstP, frmIncP, frmShrP, ECol_ZHN_QBB.OperationalRevenue);
                        segmentAccounting.investmentRevenueDividend = segmentListType.Create(frmCstP, frmIncP, frmShrP, ECol_ZHN_QBB.InvestmentRevenueDividend);
                        segmentAccounting.investmentRevenueAmortization = segmentListType.Create(frmCstP, frmIncP, frmShrP, ECol_ZHN_QBB.InvestmentRevenueAmortization);
                        segmentAccounting.investmentRevenueTransfer = segmentListType.Create(frmCstP, frmIncP, frmShrP, ECol_ZHN_QBB.InvestmentRevenueTransfer);
                        segmentAccounting.investmentRevenueBookentry = segmentListType.Create(frmCstP, frmIncP, frmShrP, ECol_ZHN_QBB.InvestmentRevenueBookEntry);
                        segmentAccounting.investmentRevenueAcrual = segmentListType.Create(frmCstP, frmIncP, frmShrP, ECol_ZHN_QBB.InvestmentRevenueAcrual);
                        segmentAccounting.remainingRevenue = segmentListType.Create(frmCstP, frmIncP, frmShrP, ECol_ZHN_QBB.RemainingRevenue);
                        segmentAccounting.operationalCosts = segmentListType.Create(frmCstP, frmIncP, frmShrP, ECol_ZHN_QBB.OperationalCosts);
                        segmentAccounting.financingCosts = segmentListType.Create(frmCstP, frmIncP, frmShrP, ECol_ZHN_QBB.FinancingCosts);
                        segmentAccounting.investmentCostsWriteoff = segmentListType.Create(frmCstP, frmIncP, frmShrP, ECol_ZHN_QBB.InvestmentCostsWriteoff);
                        segmentAccounting.investmentCostsAcrual = segmentListType.Create(frmCstP, frmIncP, frmShrP, ECol_ZHN_QBB.InvestmentCostsAcrual);
                        segmentAccounting.investmentCostsTransfer = segmentListType.Create(frmCstP, frmIncP, frmShrP, ECol_ZHN_QBB.InvestmentCostsTransfer);
                        segmentAccounting.remainingCosts = segmentListType.Create(frmCstP, frmIncP, frmShrP, ECol_ZHN_QBB.RemainingCosts);
                        segmentAccounting.profitOrLoss = segmentListType.Create(frmCstP, frmIncP, frmShrP, ECol_ZHN_QBB.ProfitLossOperational);
                        segmentAccounting.total = segmentListType.Create(frmCstP, frmIncP, frmShrP, ECol_ZHN_QBB.Total);
                        segmentAccounting.operationalAssets = colPeregVerm.CCol.GetXmlIntString(false);
                        segmentAccounting.totalAssets = colQbcnT.CCol.GetXmlIntString(false);
                        segmentAccounting.outsideCapital = colDgsFk.CCol.GetXmlIntString(false);
                        segmentAccounting.equityCapital = segKE == null ? null : segKE.GetXmlIntString(false);
                        segmentAccounting.totalPassive = colKapitalE.CCol.GetXmlIntString(false);
                    }

                    // The main partial-taxation fields take the federal FCol values, while the
                    // canton extension is built from the two header items themselves.
                    result = new qualifiedInvestmentsBusinessType();
                    result.investmentBusiness = investments.ToArray();
                    result.segmentAccounting = segmentAccounting;
                    result.cantonExtension = qualifiedInvestmentsBusinessExtensionType.CreateExt(inHdedFirp, inHchgFirp);
                    result.segmentEarnings = inHposFp.CCol.GetXmlIntString(false);
                    result.financingCosts = inHposFr.CCol.GetXmlIntString(false);
                    result.administrationCosts = inHposFa.CCol.GetXmlIntString(false);
                    result.clearAmount = inHnoFn.CCol.GetXmlIntString(false);
                    result.deductionPartialTaxation = inHdedFirp.FCol.GetXmlIntString(false);
                    result.segmentDeficits = inHnegDp.CCol.GetXmlIntString(false);
                    result.chargingPartialTaxation = inHchgFirp.FCol.GetXmlIntString(false);
                }
            }

            return result;
        }

        #endregion
    }
}
