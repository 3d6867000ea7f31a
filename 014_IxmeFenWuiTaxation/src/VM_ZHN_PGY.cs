/*
 * Builds the persons page of the ZH tax form. Setup creates a main person table with cPgyMax rows,
 * per-person care, alimony and support sub-tables, and four summary tables that regroup person
 * lines. Init then links form fields to table totals, references on other pages and calculated
 * flat amounts. After a marital change, a main-table trigger, a data load or leaving the page,
 * ViewCalcPgyTrigger sorts the active person lines into the summary tables, derives tariffs, the
 * child count and alimony names, and re-evaluates every form item. GetXml0119 reads those summary
 * tables to fill the export's child and supported-person arrays.
 */
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using IxmeFen;
using IxmeFen.Defines;
using IxmeFen.eZH;
using IxmeFen.List;
using IxmeFen.TaxDefines;
using IxmeFen.Value;
using IxmeFen.WpfTax;

namespace IxmeFen.WuiTaxation
{
    /// <summary> Taxation Desktop Client - Personen </summary>
    public class VM_ZHN_PGY : TaxFrmItem
    {
        #region Constants

        /// <summary>
        /// Number of person rows. It sizes the main table's view and the count of per-person care,
        /// alimony and support sub-table views, and it bounds the loops in Setup and RunClear.
        /// </summary>
        private const int cPgyMax = 18;

        #endregion Constants


        #region Fields

        /// <summary>
        /// Form view of the page's single-value items; Setup assigns it and Init reads it, so Init
        /// must run after Setup.
        /// </summary>
        private FrmView m_frmView;
        /// <summary>
        /// Main person table view. Its totals feed the form sums, its calculation carries the
        /// recalculation trigger, and its row count with data decides CanClear and HasData.
        /// </summary>
        private TblView m_tblView;

        /// <summary>
        /// Summary table for persons living in the household who are filled in as children rather
        /// than as supported persons. ViewCalcPgyTrigger refills it on each run.
        /// </summary>
        private TblView m_tblViewSibInh;
        /// <summary>
        /// Summary table for persons living outside the household who are filled in as children.
        /// ViewCalcPgyTrigger refills it, and GetXml0119 exports it as out-of-house child data.
        /// </summary>
        private TblView m_tblViewSibOut;
        /// <summary>
        /// Summary table for supported persons living in the household, selected because the line
        /// is a support type or has a support sum.
        /// </summary>
        private TblView m_tblViewSupInh;
        /// <summary>
        /// Summary table for supported persons living outside the household, filled the same way as
        /// the in-house support table.
        /// </summary>
        private TblView m_tblViewSupOut;

        /// <summary>
        /// Flag cells that ViewCalcPgyTrigger sets true when the matching summary table received at
        /// least one line.
        /// </summary>
        internal ITaxCell m_pgyCHasSibInh;
        internal ITaxCell m_pgyCHasSibOut;
        private ITaxCell m_pgyCHasSupInh;
        private ITaxCell m_pgyCHasSupOut;

        /// <summary>
        /// Text cells for the two alimony names that ViewCalcPgyTrigger derives from the first
        /// child line and the first ex-partner line found.
        /// </summary>
        private ITaxCell m_pgyName1AlimonyR;
        private ITaxCell m_pgyName2AlimonyR;

        /// <summary>
        /// Marital-state cell of the first person. Init subscribes to its changes and ShutDown
        /// unsubscribes, so both must refer to this same cell.
        /// </summary>
        private ITaxCell m_cellMarital;

        #endregion Fields


        #region Constructors

        /// <summary> Taxation Desktop Client - Personen </summary>
        public VM_ZHN_PGY()
            : base(ETaxFrmDisplay.Tbl2, EFrmZHN.DatPGY)
        {
            // The page is a two-table display, but it is not treated as a form that produces
            // output.
            IsFormOutput = false;
        }

        #endregion Constructors


        #region Properties

        /// <summary>
        /// Person line that is currently selected. Jump handling and ResolveTblView use it to find
        /// which per-person sub-table belongs to the selection.
        /// </summary>
        private TLine_CHN_PGY m_pgyLineCurrent;
        public TLine_CHN_PGY PgyLineCurrent
        {
            get { return m_pgyLineCurrent; }
            set
            {
                // SetPropChanged receives a callback that copies the new line into
                // TaxData.CurrentPerson, so other pages see the same selected person.
                SetPropChanged(ref m_pgyLineCurrent, value, () =>
                {
                    TaxData.CurrentPerson = value;

                }, "PgyLineCurrent");
            }
        }

        #endregion Properties


        #region Overrides

        /// <summary>
        /// Fills FormLabels with the tax-year limits, formatted with a space between groups (6100
        /// becomes "6 100"). Labels are read by position, so the order of entries must not change.
        /// </summary>
        public override void InitLabels()
        {
            int taxYear = TaxData.TaxYear;
            // Each limit is fetched for the current tax year as a cantonal value for ZH and as a
            // federal value, then cast to int, which drops any fraction.
            int pfCsOutExtIllMax = (int)TaxConstants.GetCanton(ETaxConst.PfOutExtIllMax, taxYear, EAdm1CH.ZH);
            int pfFedOutExtIllMax = (int)TaxConstants.GetFederal(ETaxConst.PfOutExtIllMax, taxYear);
            int pfCsOutProChaMax = (int)TaxConstants.GetCanton(ETaxConst.PfOutProChaMax, taxYear, EAdm1CH.ZH);
            int pfFedOutProChaMax = (int)TaxConstants.GetFederal(ETaxConst.PfOutProChaMax, taxYear);
            int pfCsOutProHomMax = (int)TaxConstants.GetCanton(ETaxConst.PfOutProHomMax, taxYear, EAdm1CH.ZH);
            int pfFedOutProHomMax = (int)TaxConstants.GetFederal(ETaxConst.PfOutProHomMax, taxYear);
            int pfCsOutSupHomMax = (int)TaxConstants.GetCanton(ETaxConst.PfOutSupHomMax, taxYear, EAdm1CH.ZH);
            int pfFedOutSupHomMax = (int)TaxConstants.GetFederal(ETaxConst.PfOutSupHomMax, taxYear);
            int pfCsCapChiMin = (int)TaxConstants.GetCanton(ETaxConst.PfCapChiMin, taxYear, EAdm1CH.ZH);
            int pfFedCapChiMin = (int)TaxConstants.GetFederal(ETaxConst.PfCapChiMin, taxYear);
            int pfFedExCouMax = (int)TaxConstants.GetFederal(ETaxConst.PfExCouMax, taxYear);

            // l1 collects the label texts. l2 stays empty here, so FormJumps becomes an empty
            // array.
            List<string> l1 = new List<string>();
            List<object> l2 = new List<object>();

            // Entries come in pairs, cantonal first and federal second, and each pair fills two
            // positions in the label list.
            l1.Add($"{pfCsOutExtIllMax:# ###}");
            l1.Add($"{pfFedOutExtIllMax:# ###}");

            l1.Add($"{pfCsOutProChaMax:# ###}");
            l1.Add($"{pfFedOutProChaMax:# ###}");

            l1.Add($"{pfCsOutProChaMax:# ###}");
            l1.Add($"{pfFedOutProChaMax:# ###}");

            l1.Add($"{pfCsOutProHomMax:# ###}");
            l1.Add($"{pfFedOutProHomMax:# ###}");

            l1.Add($"{pfCsOutSupHomMax:# ###}");
            l1.Add($"{pfFedOutSupHomMax:# ###}");

            l1.Add($"{pfCsCapChiMin:# ###}");
            l1.Add($"{pfFedCapChiMin:# ###}");

            // An empty text fills the cantonal position of the last pair, which has only a federal
            // value.
            l1.Add("");
            l1.Add($"{pfFedExCouMax:# ###}");

            FormLabels = l1.ToArray();
            FormJumps = l2.ToArray();
        }

        /// <summary>
        /// Creates the data behind the page in this order: the main form items, four per-person
        /// sub-tables, the main person table with its totals, and the four summary tables. Init
        /// later reads the views and totals created here.
        /// </summary>
        public override void Setup()
        {
            object form = TaxForm;

            FrmView view = null;

            // The part name is DisplayName without its first two characters. It is passed to most
            // form items. The four table flags get null instead.
            string partName = DisplayName.Substring(2);

            // 1.FRM_ZHN_PGY | 1.Personen - Personen

            TaxData.Frm.InitData(EDatZHN.HfPgyMain, 1,
                typeof(EFrm_CHN_PGY));

            // Default view of the main form data. It is stored so that Init, RunClear and
            // ViewCalcPgyTrigger can reach the same items.
            m_frmView = TaxData.Frm[EDatZHN.HfPgyMain].Default;
            view = m_frmView;

            // Each InitItm call declares one form item with its value type and cell format; the
            // format picks which column (C, S or F) the later code reads.
            view.InitItm<ValInt32>(form, EFrm_CHN_PGY.Interval, ECellFmts.Cin, null, partName);
            view.InitItm<ValInt32>(form, EFrm_CHN_PGY.NbrCare, ECellFmts.Cin, null, partName);
            view.InitItm<ValInt32>(form, EFrm_CHN_PGY.NbrAlimonyR, ECellFmts.Cin, null, partName);
            view.InitItm<ValInt32>(form, EFrm_CHN_PGY.NbrAlimonyP, ECellFmts.Cin, null, partName);

            view.InitItm<ValInt32>(form, EFrm_CHN_PGY.OutExtILLval, ECellFmts.Din2, null, partName);
            view.InitItm<ValInt32>(form, EFrm_CHN_PGY.OutChaInhVal, ECellFmts.Din2, null, partName);
            view.InitItm<ValInt32>(form, EFrm_CHN_PGY.OutChaOutVal, ECellFmts.Din2, null, partName);
            view.InitItm<ValInt32>(form, EFrm_CHN_PGY.OutSupVal, ECellFmts.Din2, null, partName);

            view.InitItm<ValInt32>(form, EFrm_CHN_PGY.PartnerFixVal, ECellFmts.Fin, null, partName);
            view.InitItm<ValInt32>(form, EFrm_CHN_PGY.PaymentSum, ECellFmts.Cin, null, partName);

            view.InitItm<ValInt32>(form, EFrm_CHN_PGY.OutProflatCplVal, ECellFmts.Din2, null, partName);
            view.InitItm<ValInt32>(form, EFrm_CHN_PGY.OutProflatSglVal, ECellFmts.Din2, null, partName);

            view.InitItm<ValInt32>(form, EFrm_CHN_PGY.CCInpMin, ECellFmts.Din2, null, partName);
            view.InitItm<ValInt32>(form, EFrm_CHN_PGY.CCInpAmount, ECellFmts.Sin, null, partName);
            view.InitItm<ValInt32>(form, EFrm_CHN_PGY.CCInpFedAmount, ECellFmts.Fin, null, partName);
            view.InitItm<ValInt32>(form, EFrm_CHN_PGY.CCInpTotal, ECellFmts.Din2, null, partName);

            view.InitItm<ValInt32>(form, EFrm_CHN_PGY.NbrChildSum, ECellFmts.Fin, null, partName);

            // Child count uses a double-based value type; ViewCalcPgyTrigger writes the federal
            // child count into it as a double.
            view.InitItm<ValDblC01>(form, EFrm_CHN_PGY.NbrChildren, ECellFmts.Cin, null, partName);

            // Federal and ZH tariff items are enum-valued. Init turns them into choice lists that
            // allow manual values, and ViewCalcPgyTrigger sets their calculated values.
            view.InitItm<ETaxTariffCH>(form, EFrm_CHN_PGY.Tariff, ECellFmts.Fin, null,
                partName);

            view.InitItm<ETaxTariffZH>(form, EFrm_CHN_PGY.TariffZH, ECellFmts.Sin, null,
                partName);

            // The C column of each table flag item is kept so that ViewCalcPgyTrigger can set it
            // without another lookup.
            m_pgyCHasSibInh = view.InitItm<ValBool>(form, EFrm_CHN_PGY.TableSibInh,
                ECellFmts.Cin, null, null).CCol;

            m_pgyCHasSibOut = view.InitItm<ValBool>(form, EFrm_CHN_PGY.TableSibOut,
                ECellFmts.Cin, null, null).CCol;

            m_pgyCHasSupInh = view.InitItm<ValBool>(form, EFrm_CHN_PGY.TableSupInh,
                ECellFmts.Cin, null, null).CCol;

            m_pgyCHasSupOut = view.InitItm<ValBool>(form, EFrm_CHN_PGY.TableSupOut,
                ECellFmts.Cin, null, null).CCol;

            // The C columns of the two alimony name items are kept. Init links their text info to
            // the child name fields on the expenses page.
            m_pgyName1AlimonyR = view.InitItm<string>(form, EFrm_CHN_PGY.Name1AlimonyR,
                ECellFmts.Cin, null, partName).CCol;

            m_pgyName2AlimonyR = view.InitItm<string>(form, EFrm_CHN_PGY.Name2AlimonyR,
                ECellFmts.Cin, null, partName).CCol;

            // 2.TBL_ZHN_PGY | 1.Personen - Kinderbetreuung

            TaxData.Tbl.InitData(ETblZHN.TbHfPgyCare,
                            cPgyMax, typeof(ECol_CHN_PGYcare),
                            ETblDepth.Lvl1);

            // 3.TBL_ZHN_PGY | 1.Personen - Unterhaltsbeiträge

            TaxData.Tbl.InitData(ETblZHN.TbHfPgyAliR,
                            cPgyMax, typeof(ECol_CHN_PGYaliR),
                            ETblDepth.Lvl1);

            // 4.TBL_ZHN_PGY | 1.Personen - Unterhaltsbeiträge

            TaxData.Tbl.InitData(ETblZHN.TbHfPgyAliP,
                            cPgyMax, typeof(ECol_CHN_PGYaliP),
                            ETblDepth.Lvl1);

            // 5.TBL_ZHN_PGY | 1.Personen - Unterst. der Eltern

            TaxData.Tbl.InitData(ETblZHN.TbHfPgySupp,
                            cPgyMax, typeof(ECol_CHN_PGYsupp),
                            ETblDepth.Lvl1);

            // Each of the cPgyMax person rows gets its own view in every per-person sub-table.
            // ResolveTblView later picks the view whose index equals the current person's DatRow.
            for (int i = 0; i < cPgyMax; i++)
            {
                // Each sub-table view is set up with 12 and 1 as its layout arguments and
                // PersonCount as its extra column, using a calculation class of its own.
                TaxData.Tbl[ETblZHN.TbHfPgyCare].View[i]
                    .InitView<TCalc_ZHN_PGYcare>(form, 12, null, 1,
                    ECol_CHN_PGYcare.PersonCount);

                TaxData.Tbl[ETblZHN.TbHfPgyAliR].View[i]
                    .InitView<TCalc_ZHN_PGYaliR>(form, 12, null, 1,
                    ECol_CHN_PGYaliR.PersonCount);

                TaxData.Tbl[ETblZHN.TbHfPgyAliP].View[i]
                    .InitView<TCalc_ZHN_PGYaliP>(form, 12, null, 1,
                    ECol_CHN_PGYaliP.PersonCount);

                TaxData.Tbl[ETblZHN.TbHfPgySupp].View[i]
                    .InitView<TCalc_ZHN_PGYsupp>(form, 12, null, 1,
                    ECol_CHN_PGYsupp.PersonCount);
            }

            // 1.TBL_ZHN_PGY | 1.Personen - Personen

            m_tblView = TaxData.Tbl.InitData(ETblZHN.TbHfPgyMain, 1,
                typeof(ECol_CHN_PGY), ETblDepth.Lvl0).Default;

            // The main table view holds cPgyMax lines. Each AddTot column below gets a total,
            // which Init reads through m_tblView.Tot.
            var cal1 = m_tblView.InitView<TCalc_ZHN_PGY>(form, cPgyMax, null, 1, null);

            // Totals come in cantonal/federal pairs, then the counters. Init reads every one of
            // them except CiOutChaVal and FedOutChaVal, which it takes from the sibling summary
            // tables.
            cal1.AddTot(ECol_CHN_PGY.CiCCAbsSum);
            cal1.AddTot(ECol_CHN_PGY.FedCCAbsSum);

            cal1.AddTot(ECol_CHN_PGY.CiOutPreSum);
            cal1.AddTot(ECol_CHN_PGY.FedOutPreSum);

            cal1.AddTot(ECol_CHN_PGY.CiOutChaSum);
            cal1.AddTot(ECol_CHN_PGY.FedOutChaSum);

            cal1.AddTot(ECol_CHN_PGY.CiOutIllSum);
            cal1.AddTot(ECol_CHN_PGY.FedOutIllSum);

            cal1.AddTot(ECol_CHN_PGY.CiOutChaVal);
            cal1.AddTot(ECol_CHN_PGY.FedOutChaVal);

            cal1.AddTot(ECol_CHN_PGY.NbrChildSum);
            cal1.AddTot(ECol_CHN_PGY.CiOutSupSum);
            cal1.AddTot(ECol_CHN_PGY.FedOutSupSum);
            cal1.AddTot(ECol_CHN_PGY.NbrChildCare);
            cal1.AddTot(ECol_CHN_PGY.NbrAlimonyP);
            cal1.AddTot(ECol_CHN_PGY.NbrExAlimonyR);
            cal1.AddTot(ECol_CHN_PGY.NbrAlimonyR);

            // 6.TBL_ZHN_PGY | 1.Personen - Kinderunterstützung

            m_tblViewSibInh = TaxData.Tbl.InitData(ETblZHN.TbHfPgyInhSib,
                1, typeof(ECol_CHN_PGY), ETblDepth.Lvl2).Default;

            // The sibling summary tables keep totals only for the cantonal and federal child
            // support values; Init feeds these into the in-house and out-of-house child support
            // items.
            m_tblViewSibInh.InitView<TCalc_ZHN_PGY>(form, 12, null, 0,
                ECol_CHN_PGY.CiOutChaVal, ECol_CHN_PGY.FedOutChaVal);

            // 7.TBL_ZHN_PGY | 1.Personen - Kinderunterstützung

            m_tblViewSibOut = TaxData.Tbl.InitData(ETblZHN.TbHfPgyOutSib,
                1, typeof(ECol_CHN_PGY), ETblDepth.Lvl2).Default;

            m_tblViewSibOut.InitView<TCalc_ZHN_PGY>(form, 12, null, 0,
                ECol_CHN_PGY.CiOutChaVal, ECol_CHN_PGY.FedOutChaVal);

            // 8.TBL_ZHN_PGY | 1.Personen - Unterstützung

            m_tblViewSupInh = TaxData.Tbl.InitData(ETblZHN.TbHfPgyInhSup,
                1, typeof(ECol_CHN_PGY), ETblDepth.Lvl2).Default;

            // The support summary tables keep a total of CiOutSuphomVal only. Init does not read
            // this total; the form's support sum uses the main table's totals instead.
            m_tblViewSupInh.InitView<TCalc_ZHN_PGY>(form, 12, null, 0,
                ECol_CHN_PGY.CiOutSuphomVal);

            // 9.TBL_ZHN_PGY | 1.Personen - Unterstützung

            m_tblViewSupOut = TaxData.Tbl.InitData(ETblZHN.TbHfPgyOutSup,
                1, typeof(ECol_CHN_PGY), ETblDepth.Lvl2).Default;

            m_tblViewSupOut.InitView<TCalc_ZHN_PGY>(form, 12, null, 0,
                ECol_CHN_PGY.CiOutSuphomVal);
        }

        /// <summary>
        /// Wires the page after Setup. Form items are linked to table totals (AddTotSum), to
        /// matching items on the address, expenses and income pages (SetRefInfo), and to
        /// calculation functions with their input cells. It also subscribes to marital changes and
        /// registers the main-table recalculation trigger.
        /// </summary>
        public override void Init()
        {
            var t = TaxData;
            int taxYear = TaxData.TaxYear;
            EAdm1CH canton = TaxData.TaxCanton;

            PrsDict prs = t.Prs;
            FrmView view = m_frmView;
            // Address views 0 and 1 supply the two persons' MailAdr cells. Both are inputs to the
            // flat-amount calculations below.
            FrmView adr0View = t.Frm[EDatZHN.HfAdrInit].View[0];
            FrmView adr1View = t.Frm[EDatZHN.HfAdrInit].View[1];
            FrmView epqView = t.Frm[EDatZHN.HfEpqInit].Default;
            FrmView ipqView = t.Frm[EDatZHN.HfIpqInit].Default;

            FrmItm frm1int = view.Itm[EFrm_CHN_PGY.Interval];
            FrmItm frm1cc1 = view.Itm[EFrm_CHN_PGY.NbrCare];
            FrmItm frm1ar1 = view.Itm[EFrm_CHN_PGY.NbrAlimonyR];
            FrmItm frm1ap1 = view.Itm[EFrm_CHN_PGY.NbrAlimonyP];

            FrmItm frm1ext = view.Itm[EFrm_CHN_PGY.OutExtILLval];

            FrmItm frm1inhSib = view.Itm[EFrm_CHN_PGY.OutChaInhVal];
            FrmItm frm1outSib = view.Itm[EFrm_CHN_PGY.OutChaOutVal];

            FrmItm frm1sup = view.Itm[EFrm_CHN_PGY.OutSupVal];

            FrmItm frm1fix = view.Itm[EFrm_CHN_PGY.PartnerFixVal];

            FrmItm frm1pfCpl = view.Itm[EFrm_CHN_PGY.OutProflatCplVal];
            FrmItm frm1pfSgl = view.Itm[EFrm_CHN_PGY.OutProflatSglVal];

            FrmItm frm1cc = view.Itm[EFrm_CHN_PGY.CCInpMin];
            FrmItm frm1ccCi = view.Itm[EFrm_CHN_PGY.CCInpAmount];
            FrmItm frm1ccFe = view.Itm[EFrm_CHN_PGY.CCInpFedAmount];
            FrmItm frm1ccTot = view.Itm[EFrm_CHN_PGY.CCInpTotal];

            FrmItm frm1chd = view.Itm[EFrm_CHN_PGY.NbrChildSum];

            FrmItm frm1tariffCH = view.Itm[EFrm_CHN_PGY.Tariff];

            FrmItm frm1tariffZH = view.Itm[EFrm_CHN_PGY.TariffZH];

            FrmItm frm1mail0 = adr0View.Itm[EFrm_ZHN_HFP.MailAdr];
            FrmItm frm1mail1 = adr1View.Itm[EFrm_ZHN_HFP.MailAdr];

            FrmItm frme43 = epqView.Itm[EFrm_ZHN_HFE.Grs43Jamount];
            FrmItm frme44 = epqView.Itm[EFrm_ZHN_HFE.Grs44Jamount];
            FrmItm frme67 = epqView.Itm[EFrm_ZHN_HFE.ChildrenInhNames];
            FrmItm frme68 = epqView.Itm[EFrm_ZHN_HFE.ChildrenOutNames];

            FrmItm frmisAlR = ipqView.Itm[EFrm_ZHN_HFA.AlimonyRecSum];
            FrmItm frmisAlP = ipqView.Itm[EFrm_ZHN_HFA.AlimonyPaidSum];
            FrmItm frmisExCou = ipqView.Itm[EFrm_ZHN_HFA.ExPartnerCounted];
            FrmItm frmisExRed = ipqView.Itm[EFrm_ZHN_HFA.ExPartnerReduced];
            FrmItm frmisDsp = ipqView.Itm[EFrm_ZHN_HFA.DisabledPersonSum];
            FrmItm frmisInh = ipqView.Itm[EFrm_ZHN_HFA.ChildrenInhSum];
            FrmItm frmisOut = ipqView.Itm[EFrm_ZHN_HFA.ChildrenOutSum];
            FrmItm frmisSup = ipqView.Itm[EFrm_ZHN_HFA.SupportPersonSum];
            FrmItm frmisFix = ipqView.Itm[EFrm_ZHN_HFA.PartnerFixSum];

            // Totals from the main table, taken once here and bound as sources of form sums below.
            var c1totAlEx = m_tblView.Tot[ECol_CHN_PGY.NbrExAlimonyR];
            var c1totCare = m_tblView.Tot[ECol_CHN_PGY.NbrChildCare];
            var c1totAlR = m_tblView.Tot[ECol_CHN_PGY.NbrAlimonyR];
            var c1totAlP = m_tblView.Tot[ECol_CHN_PGY.NbrAlimonyP];
            var c1totIllCi = m_tblView.Tot[ECol_CHN_PGY.CiOutIllSum];
            var c1totIllFe = m_tblView.Tot[ECol_CHN_PGY.FedOutIllSum];

            // Child support totals come from the sibling summary tables, not from the main table,
            // so they only count lines that ViewCalcPgyTrigger put into those tables.
            var c3tot1 = m_tblViewSibInh.Tot[ECol_CHN_PGY.CiOutChaVal];
            var c3tot2 = m_tblViewSibInh.Tot[ECol_CHN_PGY.FedOutChaVal];
            var c6tot1 = m_tblViewSibOut.Tot[ECol_CHN_PGY.CiOutChaVal];
            var c6tot2 = m_tblViewSibOut.Tot[ECol_CHN_PGY.FedOutChaVal];

            var c1totSupCi = m_tblView.Tot[ECol_CHN_PGY.CiOutSupSum];
            var c1totSupFe = m_tblView.Tot[ECol_CHN_PGY.FedOutSupSum];
            var c1totCCCi = m_tblView.Tot[ECol_CHN_PGY.CiCCAbsSum];
            var c1totCCFe = m_tblView.Tot[ECol_CHN_PGY.FedCCAbsSum];
            var c1totPreCi = m_tblView.Tot[ECol_CHN_PGY.CiOutPreSum];
            var c1totPreFe = m_tblView.Tot[ECol_CHN_PGY.FedOutPreSum];
            var c1totChd = m_tblView.Tot[ECol_CHN_PGY.NbrChildSum];

            // P0Col of the marital entry is the first person's value. It is both an input to the
            // partner calculations and the cell whose changes trigger a full recalculation.
            ITaxCell Mar00col = prs[EPrsZHN.HfAdrMar].P0Col;
            m_cellMarital = Mar00col;

            ITaxCell Mar04cc = prs[EPrsZHN.NbrParents].P0Col;
            ITaxCell Mar07cc = prs[EPrsZHN.NbrPartners].P0Col;

            // Federal cap passed as the only parameter to CalcFixPartner, which yields it,
            // possibly prorated, only for a partnership.
            int incCCMax = (int)TaxConstants.GetFederal(ETaxConst.FedCCGrossMax, taxYear);

            // Monthly maximum and minimum flat amounts for partner and single cases, fetched for
            // the tax year's canton and at federal level. CalcVPMax61x picks between them.
            int pfCsOutMonMaxPartner = (int)TaxConstants.GetCanton(ETaxConst.PfOutMonMaxPartner, taxYear, canton);
            int pfCsOutMonMinPartner = (int)TaxConstants.GetCanton(ETaxConst.PfOutMonMinPartner, taxYear, canton);
            int pfCsOutMonMaxSingle = (int)TaxConstants.GetCanton(ETaxConst.PfOutMonMaxSingle, taxYear, canton);
            int pfCsOutMonMinSingle = (int)TaxConstants.GetCanton(ETaxConst.PfOutMonMinSingle, taxYear, canton);

            int pfFedOutMonMaxPartner = (int)TaxConstants.GetFederal(ETaxConst.PfOutMonMaxPartner, taxYear);
            int pfFedOutMonMinPartner = (int)TaxConstants.GetFederal(ETaxConst.PfOutMonMinPartner, taxYear);
            int pfFedOutMonMaxSingle = (int)TaxConstants.GetFederal(ETaxConst.PfOutMonMaxSingle, taxYear);
            int pfFedOutMonMinSingle = (int)TaxConstants.GetFederal(ETaxConst.PfOutMonMinSingle, taxYear);

            // Each count item sums a main-table total and refers to its counterpart on another
            // page. Alimony items refer to both the S and F columns there.
            frm1int.CCol.AddTotSum(c1totAlEx);
            frm1int.CCol.SetRefInfo(frme43.CCol);

            frm1cc1.CCol.AddTotSum(c1totCare);
            frm1cc1.CCol.SetRefInfo(frme44.CCol);

            frm1ar1.CCol.AddTotSum(c1totAlR);
            frm1ar1.CCol.SetRefInfo(frmisAlR.SCol);
            frm1ar1.CCol.SetRefInfo(frmisAlR.FCol);

            frm1ap1.CCol.AddTotSum(c1totAlP);
            frm1ap1.CCol.SetRefInfo(frmisAlP.SCol);
            frm1ap1.CCol.SetRefInfo(frmisAlP.FCol);

            frm1ext.SCol.AddTotSum(c1totIllCi);
            frm1ext.FCol.AddTotSum(c1totIllFe);

            frm1ext.SCol.SetRefInfo(frmisDsp.SCol);
            frm1ext.FCol.SetRefInfo(frmisDsp.FCol);

            frm1inhSib.SCol.AddTotSum(c3tot1);
            frm1inhSib.FCol.AddTotSum(c3tot2);

            frm1inhSib.SCol.SetRefInfo(frmisInh.SCol);
            frm1inhSib.FCol.SetRefInfo(frmisInh.FCol);

            frm1outSib.SCol.AddTotSum(c6tot1);
            frm1outSib.FCol.AddTotSum(c6tot2);

            frm1outSib.SCol.SetRefInfo(frmisOut.SCol);
            frm1outSib.FCol.SetRefInfo(frmisOut.FCol);

            frm1sup.SCol.AddTotSum(c1totSupCi);
            frm1sup.FCol.AddTotSum(c1totSupFe);

            frm1sup.SCol.SetRefInfo(frmisSup.SCol);
            frm1sup.FCol.SetRefInfo(frmisSup.FCol);

            // The partner fixed amount is calculated, in the federal column only, from the marital
            // state and the two counters. The calculated result is then referenced on the income
            // page.
            frm1fix.FCol.SetCalcFunc(false, CalcFixPartner,
                incCCMax).UseCells(
                Mar00col,
                Mar04cc,
                Mar07cc);

            frm1fix.FCol.SetRefInfo(frmisFix.FCol);

            // Cantonal inputs to CalcVPMax61x. The cantonal and federal arrays differ only in the
            // ex-partner counted and reduced entries (S versus F column). The order must match the
            // indices CalcVPMax61x reads.
            ITaxCell[] pfCellsCi = new ITaxCell[]
            {
                Mar00col,
                frm1mail0.CCol,
                frm1mail1.CCol,
                frmisExCou.SCol,
                frmisExRed.SCol,
                Mar04cc,
                Mar07cc
            };

            ITaxCell[] pfCellsFe = new ITaxCell[]
            {
                Mar00col,
                frm1mail0.CCol,
                frm1mail1.CCol,
                frmisExCou.FCol,
                frmisExRed.FCol,
                Mar04cc,
                Mar07cc
            };

            // The same function serves four cells. The first parameter picks the partner branch
            // (true) or the single branch (false), and the next two give that level's monthly
            // maximum and minimum.
            frm1pfCpl.SCol.SetCalcFunc(false, CalcVPMax61x,
                true, pfCsOutMonMaxPartner, pfCsOutMonMinPartner).UseCells(pfCellsCi);

            frm1pfCpl.FCol.SetCalcFunc(false, CalcVPMax61x,
                true, pfFedOutMonMaxPartner, pfFedOutMonMinPartner).UseCells(pfCellsFe);

            frm1pfSgl.SCol.SetCalcFunc(false, CalcVPMax61x,
                false, pfCsOutMonMaxSingle, pfCsOutMonMinSingle).UseCells(pfCellsCi);

            frm1pfSgl.FCol.SetCalcFunc(false, CalcVPMax61x,
                false, pfFedOutMonMaxSingle, pfFedOutMonMinSingle).UseCells(pfCellsFe);

            frm1cc.SCol.AddTotSum(c1totCCCi);
            frm1cc.FCol.AddTotSum(c1totCCFe);

            // The cantonal input amount takes the cantonal pre-sum and the federal input amount
            // takes the federal pre-sum, each in its own column only.
            frm1ccCi.SCol.AddTotSum(c1totPreCi);
            frm1ccFe.FCol.AddTotSum(c1totPreFe);

            // The total is the sum of the minimum item and the input amount, per column, so it
            // follows both of them.
            frm1ccTot.SCol.AddTotSum(frm1cc.SCol, frm1ccCi.SCol);
            frm1ccTot.FCol.AddTotSum(frm1cc.FCol, frm1ccFe.FCol);

            frm1chd.FCol.AddTotSum(c1totChd);

            frm1tariffCH.FCol.SetChoicesList(ECellFmts.ChoList, null);
            frm1tariffCH.FCol.SetAllowManVal();

            frm1tariffZH.SCol.SetChoicesList(ECellFmts.ChoList, null);
            frm1tariffZH.SCol.SetAllowManVal();

            // The alimony name cells take their text info from the expenses page's
            // children-in-house and children-outside name fields.
            m_pgyName1AlimonyR.SetTxtInfo(frme67.CCol);
            m_pgyName2AlimonyR.SetTxtInfo(frme68.CCol);

            ((Events.INotifyValueChanged)m_cellMarital).ValueChanged.AddHandler(OnMaritalValueChanged);

            // Registers ViewCalcPgyTrigger on the main table's calculation with the value 750.
            // OnDataLoaded and ExitFrmDisplay stop this queue before they call the trigger
            // directly.
            m_tblView.Calc.AddTrigger(750, ViewCalcPgyTrigger);
        }

        /// <summary>
        /// Initial focus goes to the children flat-amount column of the first main-table row.
        /// </summary>
        public override void InitFocus()
        {
            var celPart0 = TaxData.Tbl[ETblZHN.TbHfPgyMain].Row[0]
                            .Col[ECol_CHN_PGY.PfCiOutProChaChildren];

            SetInitCell(celPart0);
        }

        /// <summary>
        /// Clears every per-person sub-table view first, then the page's form and main table
        /// through FrmClear.
        /// </summary>
        public override void RunClear()
        {
            for (int i = 0; i < cPgyMax; i++)
            {
                TaxData.Tbl[ETblZHN.TbHfPgyCare].View[i].ClearValues();
                TaxData.Tbl[ETblZHN.TbHfPgyAliR].View[i].ClearValues();
                TaxData.Tbl[ETblZHN.TbHfPgyAliP].View[i].ClearValues();
                TaxData.Tbl[ETblZHN.TbHfPgySupp].View[i].ClearValues();
            }

            FrmClear(m_frmView, m_tblView);
        }

        public override bool CanClear
        {
            // Only rows with data in the main table count; the per-person and summary tables are
            // not checked.
            get { return m_tblView.Calc.HasDataRowCount > 0; }
        }

        public override Task OnDataLoaded()
        {
            // Pending queued recalculations are stopped, so the direct call below is the one that
            // runs after loading; its task is returned to the caller.
            m_tblView.Calc.TriggerQueue.Stop();

            return ViewCalcPgyTrigger(m_tblView.Calc);
        }

        public override void ShutDown()
        {
            ((Events.INotifyValueChanged)m_cellMarital).ValueChanged.DelHandler(OnMaritalValueChanged);

            base.ShutDown();
        }

        public override void EvalData()
        {
            // Für Formularwahl ist alleine Haupttabelle entscheidend

            bool hasData = m_tblView.Calc.HasDataRowCount > 0;

            HasData = hasData;
        }

        /// <summary>
        /// Maps one of the four per-person tables to the view index of the selected person. Any
        /// other table gives -1. PgyLineCurrent must be set when one of these four tables is
        /// resolved.
        /// </summary>
        public override int ResolveTblView(object tblData)
        {
            var rowIndex = -1;
            switch (tblData)
            {
                case ETblZHN.TbHfPgyCare:
                case ETblZHN.TbHfPgyAliR:
                case ETblZHN.TbHfPgyAliP:
                case ETblZHN.TbHfPgySupp:
                    rowIndex = PgyLineCurrent.DatRow;
                    break;
            }
            return rowIndex;
        }

        /// <summary>
        /// Stops queued recalculations and starts one at once without awaiting it, so leaving the
        /// page does not wait for the calculation.
        /// </summary>
        public override void ExitFrmDisplay()
        {
            // neu bewerten gestoppt
            m_tblView.Calc.TriggerQueue.Stop();

            ViewCalcPgyTrigger(m_tblView.Calc).FireForget();
        }

        /// <summary>
        /// Returns {person data row, focused column, input mode}; -1 marks a missing entry. The
        /// column is recorded only when the current line belongs to a table other than the main
        /// one.
        /// </summary>
        public override int[] GetJumpInfo(ITblLine curLine)
        {
            int[] jumpInfo = new int[3] { -1, -1, -1 };

            jumpInfo[0] = PgyLineCurrent?.DatRow ?? -1;
            jumpInfo[1] = -1;
            jumpInfo[2] = (int?)PgyLineCurrent?.ProgenyInput ?? -1;

            if (curLine?.Calc.KeyData is ETblZHN curTbl)
            {
                if (curTbl != ETblZHN.TbHfPgyMain)
                {
                    jumpInfo[1] = (int)(PgyLineCurrent?.Calc.FocusedColumn ?? -1);
                }
            }

            return jumpInfo;
        }

        /// <summary>
        /// Restores a position from GetJumpInfo. A -1 keeps the current input mode or focused
        /// column (falling back to the home column), and a -1 row keeps the current line. Row 0
        /// becomes current when none is selected.
        /// </summary>
        public override void SetJumpInfo(int[] jumpKeys)
        {
            int pley = jumpKeys[0];
            int colx = jumpKeys[1];
            int inpt = jumpKeys[2];

            TLine_CHN_PGY curLine, newLine;

            if (PgyLineCurrent == null)
            {
                PgyLineCurrent = (TLine_CHN_PGY)m_tblView.Row[0];
            }

            curLine = PgyLineCurrent;
            newLine = curLine;

            if (inpt == -1)
            {
                inpt = (int)curLine.ProgenyInput;
            }

            if (colx == -1)
            {
                colx = (int)(curLine.Calc?.FocusedColumn
                        ?? curLine.Calc.HomeColumn);
            }

            if (pley != -1)
            {
                curLine.IsCurrent = false;
                // The saved value is a data row, so GetTableRow converts it into the table row
                // index before the line is looked up.
                var rowIndex = m_tblView.Calc.GetTableRow(pley);
                PgyLineCurrent = newLine = (TLine_CHN_PGY)m_tblView.Row[rowIndex];
            }

            newLine.IsCurrent = true;

            // The int is turned back into the input-mode enum and applied before focus is
            // requested, so the focused cell belongs to the restored mode.
            newLine.ProgenyInput = EnumExt.ToEnum<ETaxPgyInput>(inpt);

            newLine.GetColValCell(colx)?.RequestCellFocus();
        }

        #endregion Overrides 


        #region UI Measures

        /// <summary>
        /// Computes a flat amount for one tax level. The partner branch applies only when the
        /// marital state is a partnership and the single branch only when it is not; otherwise the
        /// result is 0. Either branch picks the monthly maximum if any of its conditions holds,
        /// else the minimum. Example: max 3000, the second flag set, the eighth cell at 180 gives
        /// 3000*180/360 = 1500.
        /// </summary>
        public ValInt32 CalcVPMax61x(ValInt32 curValue, object[] calcParams, ITaxCell[] calcCells)
        {
            ValInt32 calValue = ValInt32.Zero;
            int spValueMonthMax = 0;

            // calcCells is read from index 1 to 7, and index 0 is not used. The order of cells
            // given to UseCells in Init decides what each index holds, so both sides must change
            // together.
            EPrsMarital Mar01 = calcCells[1].GetEnumVal<EPrsMarital>();
            bool Sup01 = calcCells[2].BooleanVal;
            bool Sup02 = calcCells[3].BooleanVal;
            bool isExMax = calcCells[4].Int32Val > 0;
            bool isExMon = calcCells[5].Int32Val > 0;
            bool isMax = calcCells[6].BooleanVal;
            int inpMon = calcCells[7].Int32Val;

            bool csHasPartner = (bool)calcParams[0];
            int csOutPfMonMax = (int)calcParams[1];
            int csOutPfMonMin = (int)calcParams[2];

            if (csHasPartner)
            {
                if (Mar01 == EPrsMarital.Partnership)
                {
                    // The partner case may use both support flags and both ex-partner values; the
                    // single case below uses only the first support flag and the first ex-partner
                    // value.
                    spValueMonthMax = (Sup01 | Sup02 | isExMax | isExMon) ? csOutPfMonMax : csOutPfMonMin;
                }
            }
            else
            {
                if (Mar01 != EPrsMarital.Partnership)
                {
                    spValueMonthMax = (Sup01 | isExMax) ? csOutPfMonMax : csOutPfMonMin;
                }
            }

            if (spValueMonthMax > 0)
            {
                if (isMax)
                {
                    // The amount is prorated only for values 1 to 359. Integer division truncates:
                    // a maximum of 1000 with 100 gives 277.
                    if (inpMon > 0 && inpMon < 360)
                    {
                        spValueMonthMax = (spValueMonthMax * inpMon) / 360;
                    }
                }
            }

            calValue = (ValInt32)spValueMonthMax;

            return calValue;
        }

        /// <summary>
        /// Returns the pfValue parameter for a partnership, prorated like CalcVPMax61x when the
        /// flag is set and the month value lies between 1 and 359, and returns 0 for any other
        /// marital state. Example: 2400 with 90 gives 600.
        /// </summary>
        public ValInt32 CalcFixPartner(ValInt32 curValue, object[] calcParams, ITaxCell[] calcCells)
        {
            ValInt32 calValue = ValInt32.Zero;

            EPrsMarital Mar01 = calcCells[1].GetEnumVal<EPrsMarital>();
            bool isMax = calcCells[2].BooleanVal;
            int inpMon = calcCells[3].Int32Val;
            int pfValue = (int)calcParams[0];

            if (Mar01 == EPrsMarital.Partnership)
            {
                if (pfValue > 0 && isMax && inpMon > 0 && inpMon < 360)
                {
                    pfValue = (pfValue * inpMon) / 360;
                }

                calValue = (ValInt32)pfValue;
            }

            return calValue;
        }

        /// <summary>
        /// Any marital change starts a recalculation that is not awaited, because the tariffs and
        /// flat amounts depend on it.
        /// </summary>
        private void OnMaritalValueChanged(object sender, Events.ValueChangedArgs e)
        {
            // neu bewerten getriggert

            ViewCalcPgyTrigger(m_tblView.Calc).FireForget();
        }

        /// <summary> Calculate main Table </summary>
        /// <param name="taxTable">Main table of the persons.</param>
        private async Task ViewCalcPgyTrigger(ITblCalc taxTable)
        {
            // wenn Ladevorgang ist, dann sofort Ausstieg

            if (TaxData.IsSuspended)
                return;

            // The work runs on the thread pool, and TaxData.CheckTaxLock is called before any
            // shared data is touched.
            await Task.Run(() =>
            {
                TaxData.CheckTaxLock();

                // Per-table counters passed by reference to AttachViewLine. CleanUpViewRows then
                // gets them, and they are tested against zero for the table flags.
                int pfIncCivNbrInh = 0;
                int pfIncCivNbrOut = 0;
                int pfIncSupNbrInh = 0;
                int pfIncSupNbrOut = 0;

                bool hasData = false;

                TLine_CHN_PGY taxLine = null;

                ETaxPgyLocation target = ETaxPgyLocation.None;

                ITaxCell<ValInt32> c1cc = null;
                ITaxCell<ValInt32> c1pp = null;
                ITaxCell<ValInt32> c3cc = null;
                ITaxCell<ValInt32> c4pp = null;

                int NbrChiCH = 0;
                int NbrChiZH = 0;

                bool hasName1 = false;
                bool hasName2 = false;
                string nameText1 = null;
                string nameText2 = null;

                int taxYear = TaxData.TaxYear;

                var frmMainView = TaxData.Frm[EDatZHN.HfPgyMain].Default;

                // Target cells for the results: the child count, the federal tariff and the ZH
                // tariff.
                ITaxCell pfMax1pre = frmMainView.Itm[EFrm_CHN_PGY.NbrChildren].CCol;
                ITaxCell pfMax2pre = frmMainView.Itm[EFrm_CHN_PGY.Tariff].FCol;
                ITaxCell pfMax3pre = frmMainView.Itm[EFrm_CHN_PGY.TariffZH].SCol;

                var viewSupInh = m_tblViewSupInh.Calc;
                var viewSibInh = m_tblViewSibInh.Calc;
                var viewSupOut = m_tblViewSupOut.Calc;
                var viewSibOut = m_tblViewSibOut.Calc;

                // Aktualisierung der Anzeige in den Tabellen unterbrechen
                viewSupInh.BeginUpdate(false);
                viewSibInh.BeginUpdate(false);
                viewSupOut.BeginUpdate(false);
                viewSibOut.BeginUpdate(false);

                foreach (ITblLine taxLine2 in taxTable.TblLines)
                {
                    if (taxLine2.IsActive)
                    {
                        // An active line counts when it has a location or is a child or support
                        // type. From tax year 2021 it also needs at least one positive amount or
                        // counter.
                        hasData = false;

                        taxLine = (TLine_CHN_PGY)taxLine2;

                        target = taxLine.CellLocation?.GetValue() ?? ETaxPgyLocation.None;

                        hasData = hasData || (target != ETaxPgyLocation.None);
                        hasData = hasData || taxLine.IsTypeChild || taxLine.IsTypeSupport;

                        if (hasData)
                        {
                            var c1col = taxLine.GetColCell(
                                ECol_CHN_PGY.CiOutSupSum, false) as ITaxCell<ValInt32>;

                            c1cc = taxLine.GetColCell(
                                ECol_CHN_PGY.CiOutChaVal, false) as ITaxCell<ValInt32>;

                            c1pp = taxLine.GetColCell(
                                ECol_CHN_PGY.NbrChildSum, false) as ITaxCell<ValInt32>;

                            c3cc = taxLine.GetColCell(
                                ECol_CHN_PGY.NbrChildCare, false) as ITaxCell<ValInt32>;

                            c4pp = taxLine.GetColCell(
                                ECol_CHN_PGY.NbrAlimonyP, false) as ITaxCell<ValInt32>;

                            // Missing cells read as zero. For tax years up to 2020 the care and
                            // alimony-paid counters are forced to zero because only later years
                            // filter on them.
                            int c1cc1 = (int)(c1col?.GetValue() ?? ValInt32.Zero);
                            int c1cc2 = (int)(c1cc?.GetValue() ?? ValInt32.Zero);
                            int c1pp1 = (int)(c1pp?.GetValue() ?? ValInt32.Zero);
                            int c3cc1 = taxYear <= 2020 ? 0 : (int)(c3cc?.GetValue() ?? ValInt32.Zero);
                            int c4pp2 = taxYear <= 2020 ? 0 : (int)(c4pp?.GetValue() ?? ValInt32.Zero);

                            if (taxYear > 2020)
                            {
                                hasData = hasData && ((c1cc1 > 0) ||
                                                        (c1cc2 > 0) ||
                                                        (c1pp1 > 0) ||
                                                        (c3cc1 > 0) ||
                                                        (c4pp2 > 0));
                            }

                            if (hasData)
                            {
                                // A line goes to a support table when it is a support type or has
                                // a positive support sum, otherwise to a sibling table. Lines with
                                // no location are attached to no table.
                                bool isTable2 = taxLine.IsTypeSupport || c1cc1 > 0;

                                switch (target)
                                {
                                    case ETaxPgyLocation.Inhouse:
                                        if (isTable2)
                                        {
                                            viewSupInh.AttachViewLine(ref pfIncSupNbrInh, taxLine2);
                                        }
                                        else
                                        {
                                            viewSibInh.AttachViewLine(ref pfIncCivNbrInh, taxLine2);

                                            // The ZH child count only includes in-house sibling
                                            // lines with a positive child support value.
                                            if (c1cc2 > 0)
                                                NbrChiZH++;
                                        }

                                        break;

                                    case ETaxPgyLocation.Outwards:

                                        if (isTable2)
                                        {
                                            viewSupOut.AttachViewLine(ref pfIncSupNbrOut, taxLine2);
                                        }
                                        else
                                        {
                                            viewSibOut.AttachViewLine(ref pfIncCivNbrOut, taxLine2);
                                        }
                                        break;
                                }

                                // --------------------------------------------------- //

                                if (c1pp1 > 0)
                                    NbrChiCH++;
                            }
                        }

                        // --------------------------------------------------- //

                        if (!hasName1 && taxLine.IsTypeChild)
                        {
                            if (taxLine.GetColCell(ECol_CHN_PGY.NbrChildCare, false)?.Int32Val > 0)
                            {
                                nameText1 = ((ITaxCell)taxLine.CellNameInfo).EditText;

                                if (StringExt.IsUsed(nameText1))
                                    hasName1 = true;
                            }
                        }

                        if (!hasName2 && taxLine.IsTypeExPartner)
                        {
                            if (taxLine.GetColCell(ECol_CHN_PGY.NbrExAlimonyR, false)?.Int32Val > 0)
                            {
                                nameText2 = ((ITaxCell)taxLine.CellNameInfo).EditText;

                                if (StringExt.IsUsed(nameText2))
                                    hasName2 = true;
                            }
                        }
                    }
                }

                // Rows beyond each table's count are cleaned up before totals are recalculated, so
                // stale lines from an earlier run do not stay in the totals.
                viewSupInh.CleanUpViewRows(pfIncSupNbrInh);
                viewSibInh.CleanUpViewRows(pfIncCivNbrInh);
                viewSupOut.CleanUpViewRows(pfIncSupNbrOut);
                viewSibOut.CleanUpViewRows(pfIncCivNbrOut);

                viewSupInh.ManualRecalcTots(null);
                viewSibInh.ManualRecalcTots(null);
                viewSupOut.ManualRecalcTots(null);
                viewSibOut.ManualRecalcTots(null);

                // Aktualisierung von der Anzeige in den Tabellen wieder starten
                viewSupInh.EndUpdate();
                viewSibInh.EndUpdate();
                viewSupOut.EndUpdate();
                viewSibOut.EndUpdate();

                bool tr01married = m_cellMarital.GetEnumVal<EPrsMarital>()
                                    == EPrsMarital.Partnership;

                bool tr02single = m_cellMarital.GetEnumVal<EPrsMarital>()
                                    == EPrsMarital.Single;

                // A partnership or at least one federally counted child gives tariff V federally
                // and VT for ZH; otherwise A and GT.
                ETaxTariffCH tr01 = (tr01married || NbrChiCH > 0) ?
                                        ETaxTariffCH.V :
                                        (tr02single ? ETaxTariffCH.A :
                                                        ETaxTariffCH.A);

                ETaxTariffZH tr02 = (tr01married || NbrChiZH > 0) ?
                                        ETaxTariffZH.VT :
                                        (tr02single ? ETaxTariffZH.GT :
                                                        ETaxTariffZH.GT);

                // Results are written as calculated values. The flags turn true when the matching
                // table got at least one line.
                pfMax1pre.SetObjVal(NbrChiCH.ToDouble());
                pfMax2pre.SetCalcVal(tr01);
                pfMax3pre.SetCalcVal(tr02);

                m_pgyCHasSibInh.SetTaxVal((ValBool)(pfIncCivNbrInh > 0));
                m_pgyCHasSibOut.SetTaxVal((ValBool)(pfIncCivNbrOut > 0));
                m_pgyCHasSupInh.SetTaxVal((ValBool)(pfIncSupNbrInh > 0));
                m_pgyCHasSupOut.SetTaxVal((ValBool)(pfIncSupNbrOut > 0));

                string name1Value = null;
                string name2Value = null;
                string[] spValue;

                name1Value = nameText1?.Trim();
                name2Value = nameText2?.Trim();

                // With both names present, each is kept whole with " - " and double spaces reduced
                // to single spaces. With only one present, it is split at " - " into two names: "X
                // - Y" gives X and Y, and a text without the separator fills only the first.
                if (StringExt.IsUsed(nameText1)
                    && StringExt.IsUsed(nameText2))
                {
                    name1Value = nameText1?.Trim()
                                        .Replace(" - ", " ")
                                        .Replace("  ", " ");

                    name2Value = nameText2?.Trim()
                                        .Replace(" - ", " ")
                                        .Replace("  ", " ");
                }
                else if (StringExt.IsUsed(nameText1))
                {
                    spValue = nameText1.Split(" - ");
                    name1Value = spValue.Length > 0 ? spValue[0].Trim() : null;
                    name2Value = spValue.Length > 1 ? spValue[1].Trim() : null;
                }
                else if (StringExt.IsUsed(nameText2))
                {
                    spValue = nameText2.Split(" - ");
                    name1Value = spValue.Length > 0 ? spValue[0].Trim() : null;
                    name2Value = spValue.Length > 1 ? spValue[1].Trim() : null;
                }

                m_pgyName1AlimonyR.SetObjVal(name1Value);
                m_pgyName2AlimonyR.SetObjVal(name2Value);

                // Every form item of the tax data re-evaluates HasData, since this page's results
                // feed other pages' decisions.
                foreach (ITaxTreeItem itf in TaxData.DictTaxFrm.ValueList)
                {
                    ((TaxFrmItem)itf).EvalData();
                }
            });
        }

        #endregion UI Measures 

        #region Update Export Data

        /// <summary>
        /// Fills mainForm's child and supported-person arrays from the four summary tables. Each
        /// active line is located by its DatRow in the per-person sub-tables, and errResult is
        /// passed on by reference to every Create call.
        /// </summary>
        public void GetXml0119(ref List<string> errResult, ref mainFormType mainForm)
        {
            NotifyUICollection<ITblLine> hfChSupInh = m_tblViewSibInh.Calc.TblLines;
            NotifyUICollection<ITblLine> hfChSupOut = m_tblViewSibOut.Calc.TblLines;
            NotifyUICollection<ITblLine> hfDsSupInh = m_tblViewSupInh.Calc.TblLines;
            NotifyUICollection<ITblLine> hfDsSupOut = m_tblViewSupOut.Calc.TblLines;

            ITblLine row2;

            int rowX2;

            ITblLine[] tbCare;
            ITblLine[] tbAliR;
            ITblLine[] tbAliP;
            ITblLine[] tbSupp = null;

            List<childDataType> childDataList = new();
            List<disabledPersonSupportType> disabledPersonSupportList = new();

            string diesbezüglichLine;

            // In-house sibling lines use their care and alimony-received sub-tables. If
            // childDataType.Create returns null, the line is tried as supported-person data
            // instead.
            for (int i = 0; i < hfChSupInh.Count; i++)
            {
                row2 = hfChSupInh[i];

                if (row2.IsActive)
                {
                    rowX2 = row2.DatRow;
                    tbCare = TaxData.Tbl[ETblZHN.TbHfPgyCare].View[rowX2].Calc.TblLines.ToArray();
                    tbAliR = TaxData.Tbl[ETblZHN.TbHfPgyAliR].View[rowX2].Calc.TblLines.ToArray();

                    // The label names the line by its LineNumber on the persons page and is passed
                    // to disabledPersonSupportType.Create.
                    diesbezüglichLine = $"- [Personen] Zeile {row2.LineNumber}";

                    childDataType childSupport = childDataType.Create(ref errResult,
                        false,
                        row2,
                        tbCare,
                        tbAliR,
                        null);

                    if (childSupport is not null)
                    {
                        childDataList.Add(childSupport);
                    }
                    else
                    {
                        disabledPersonSupportType disabledPersonSupport = disabledPersonSupportType.Create(ref errResult,
                            diesbezüglichLine,
                            false,
                            row2,
                            tbSupp);

                        if (disabledPersonSupport is not null)
                        {
                            disabledPersonSupportList.Add(disabledPersonSupport);
                        }
                    }
                }
            }

            // Out-of-house sibling lines use their care and alimony-paid sub-tables and pass true
            // as the second argument to childDataType.Create.
            for (int i = 0; i < hfChSupOut.Count; i++)
            {
                row2 = hfChSupOut[i];

                if (row2.IsActive)
                {
                    rowX2 = row2.DatRow;
                    tbCare = TaxData.Tbl[ETblZHN.TbHfPgyCare].View[rowX2].Calc.TblLines.ToArray();
                    tbAliP = TaxData.Tbl[ETblZHN.TbHfPgyAliP].View[rowX2].Calc.TblLines.ToArray();

                    diesbezüglichLine = $"- [Personen] Zeile {row2.LineNumber}";

                    childDataType childSupport = childDataType.Create(ref errResult,
                        true,
                        row2,
                        tbCare,
                        null,
                        tbAliP);

                    if (childSupport is not null)
                    {
                        childDataList.Add(childSupport);
                    }
                    else
                    {
                        disabledPersonSupportType disabledPersonSupport = disabledPersonSupportType.Create(ref errResult,
                            diesbezüglichLine,
                            false,
                            row2,
                            tbSupp);

                        if (disabledPersonSupport is not null)
                        {
                            disabledPersonSupportList.Add(disabledPersonSupport);
                        }
                    }
                }
            }

            // childData is set only when the list reports entries; otherwise mainForm.childData
            // keeps its previous value.
            if (childDataList.IsUsed())
            {
                mainForm.childData = childDataList.ToArray();
            }

            // Supported-person lines read their own support sub-table. The flag passed to Create
            // is false for in-house lines and true for out-of-house lines.
            for (int i = 0; i < hfDsSupInh.Count; i++)
            {
                row2 = hfDsSupInh[i];

                if (row2.IsActive)
                {
                    rowX2 = row2.DatRow;
                    tbSupp = TaxData.Tbl[ETblZHN.TbHfPgySupp].View[rowX2].Calc.TblLines.ToArray();

                    diesbezüglichLine = $"- [Personen] Zeile {row2.LineNumber}";

                    disabledPersonSupportType disabledPersonSupport = disabledPersonSupportType.Create(ref errResult,
                        diesbezüglichLine,
                        false,
                        row2,
                        tbSupp);

                    if (disabledPersonSupport is not null)
                    {
                        disabledPersonSupportList.Add(disabledPersonSupport);
                    }
                }
            }

            for (int i = 0; i < hfDsSupOut.Count; i++)
            {
                row2 = hfDsSupOut[i];

                if (row2.IsActive)
                {
                    rowX2 = row2.DatRow;
                    tbSupp = TaxData.Tbl[ETblZHN.TbHfPgySupp].View[rowX2].Calc.TblLines.ToArray();

                    diesbezüglichLine = $"- [Personen] Zeile {row2.LineNumber}";

                    disabledPersonSupportType disabledPersonSupport = disabledPersonSupportType.Create(ref errResult,
                        diesbezüglichLine,
                        true,
                        row2,
                        tbSupp);

                    if (disabledPersonSupport is not null)
                    {
                        disabledPersonSupportList.Add(disabledPersonSupport);
                    }
                }
            }

            // disabledPersonSupport is set only when the list, including fallbacks from the
            // sibling loops, reports entries.
            if (disabledPersonSupportList.IsUsed())
            {
                mainForm.disabledPersonSupport = disabledPersonSupportList.ToArray();
            }
        }

        #endregion
    }  // class VM_ZHN_PGY
}    // namespace IxmeFen.WuiTaxation
