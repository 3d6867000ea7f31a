/*
 * Runs a tax form whose main table of securities rows is split into five derived lists, and writes
 * totals back into the form's own fields. Setup creates the form fields and tables and caches
 * their views. Init, which needs those cached views, links form fields to table totals and to
 * other forms, installs the row filter and registers ViewCalcIctTrigger. On a background task, the
 * trigger rebuilds the WVX, WDA, QBP, QBB1 and QBB2 lists from the active main rows, fills the
 * FF012–FF041 sums and then re-evaluates every form. The filter properties decide which rows the
 * grid shows and which rows the recalc and remove commands touch. GetXml0119 reads the rebuilt
 * lists and form fields to build the XML output objects.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;
using IxmeFen.Config;
using IxmeFen.Defines;
using IxmeFen.eZH;
using IxmeFen.Mvvm;
using IxmeFen.TaxDefines;
using IxmeFen.Value;
using IxmeFen.WpfFunc;
using IxmeFen.WpfTax;
using IxmeFen.XamlControls;


namespace IxmeFen.WuiTaxation
{
    /// <summary>
    /// Holds the cached form and table views that Setup fills, so Init, the trigger, the commands
    /// and GetXml0119 all assume Setup has already run. The main table m_tblView is the only input
    /// the trigger reads rows from; the five list views are rebuilt from it on each trigger run.
    /// </summary>
    public class VM_ZHN_ICT : TaxFrmItem
    {


        //////////////
        // Commands //
        //
        public VMCommand ReadETaxLstCmd { get; private set; }

        /// <summary>
        /// Re-runs the valor lookup on every active row that passes the current filter; its
        /// can-execute predicate always returns true.
        /// </summary>
        public VMCommand RecalcLinesCmd { get; private set; }

        /// <summary>
        /// Resets all four filter criteria at once; it can only execute while HasFilter is true.
        /// </summary>
        public VMCommand ClearFilterCmd { get; private set; }

        /// <summary>
        /// Shuts every active row that the current filter shows, after a confirmation dialog; it
        /// can only execute while a filter is set.
        /// </summary>
        public VMCommand RemoveItemsCmd { get; private set; }


        //////////////
        // Settings //
        //
        private bool m_isIctShowWideDescr = CfgAppCustom.Current.TaxIsIctShowWideDescr;


        /////////////
        // Valware //
        //
        public TaxValorEditVM ValorVM => TaxData.ValorVM;


        //////////////////////////
        // Forms / Tables / Rows //
        // 

        private FrmView m_frmView;

        /// <summary>
        /// Main calculation table; Init reads its grand totals, and the trigger walks its lines to
        /// feed all five list views.
        /// </summary>
        private TblView m_tblView;

        /// <summary>
        /// List views filled only by ViewCalcIctTrigger: WVX and WDA receive data rows, split
        /// halves and blank/total lines; QBP, QBB1 and QBB2 receive whole main rows by code key and
        /// bizForm.
        /// </summary>
        private TblView m_lstViewWVX;

        private TblView m_lstViewWDA;

        private TblView m_lstViewQBP;

        private TblView m_lstViewQBB1;

        private TblView m_lstViewQBB2;

        /// <summary>
        /// Boolean cell of FF042. From 2021 on, when it is set, the trigger lowers the DA-1
        /// threshold to any positive tasfalo; Init makes a change of this cell rerun the trigger.
        /// </summary>
        private ITaxCell m_forceDA1;

        // Main calculation table
        private ITblCalc m_tblCalc;




        //////////////
        // Init All //
        //
        public VM_ZHN_ICT()
            : base(ETaxFrmDisplay.DocumentLstZHN, EFrmZHN.DatICT)
        {
            IsFormOutput = false;

            // Extended XML Commands
            //
            ReadETaxLstCmd = new VMCommand(ExeReadETaxLstCmd, CanReadETaxLstCmd);

            // Each command pairs an execute handler with a can-execute predicate; the
            // filter-dependent predicates read HasFilter, which UpdateFilter keeps current.
            RecalcLinesCmd = new VMCommand(ExeRecalcLinesCmd, CanRecalcLinesCmd);

            ClearFilterCmd = new VMCommand(ExeClearFilterCmd, CanClearFilterCmd);

            RemoveItemsCmd = new VMCommand(ExeRemoveItemsCmd, CanRemoveItemsCmd);
        }




        /// <summary>
        /// Legt die Formularfelder und Tabellen an
        /// </summary>
        public override void Setup()
        {
            // Setup must run before Init, because Init only reads the views cached here into
            // m_frmView, m_tblView, the list views and m_tblCalc.
            var taxData = TaxData;
            var taxYear = TaxData.TaxYear;
            object taxForm = TaxForm;

            ////////////////////
            // Formular-Felder
            // 
            const string WPA = "Depot Wertschriften";

            // Creates the FFR form data typed by EFrm_CHN_ICT and keeps its default view; the
            // trigger fetches the same form again through taxData.Frm[EDatZHN.FFR].Default, so
            // both paths must resolve to this entry.
            var f001 = m_frmView = TaxData.Frm.InitData(EDatZHN.FFR, 1, typeof(EFrm_CHN_ICT)).Default; // Formular Felder: 001-042 (1 Seiten)

            // The fourth argument to InitItm is the label repeated in the trailing comment, and
            // WPA is the shared group text. FF003 is the only field here typed ValDblC01, because
            // Init fills it by multiplying a total with a decimal factor.
            f001.InitItm<ValInt32>(taxForm, EFrm_CHN_ICT.FF001, ECellFmts.ZHN_Int1A4, "150", WPA);          // 150
            f001.InitItm<ValInt32>(taxForm, EFrm_CHN_ICT.FF002, ECellFmts.ZHN_Int1A4, "151", WPA);          // 151
            f001.InitItm<ValDblC01>(taxForm, EFrm_CHN_ICT.FF003, ECellFmts.ZHN_Int1A4, "540", WPA);          // 540
            f001.InitItm<ValInt32>(taxForm, EFrm_CHN_ICT.FF004, ECellFmts.ZHN_Int16A, "284", WPA);           // 284

            f001.InitItm<ValInt32>(taxForm, EFrm_CHN_ICT.FF005, ECellFmts.ZHN_Int1A4, "400", WPA);           // 400
            f001.InitItm<ValInt32>(taxForm, EFrm_CHN_ICT.FF006, ECellFmts.ZHN_Int16A, "2350", WPA);          // 2350
            f001.InitItm<ValInt32>(taxForm, EFrm_CHN_ICT.FF007, ECellFmts.ZHN_Int16A, "2351", WPA);          // 2351
            f001.InitItm<ValInt32>(taxForm, EFrm_CHN_ICT.FF008, ECellFmts.ZHN_Int16A, "2352", WPA);          // 2352

            f001.InitItm<ValInt32>(taxForm, EFrm_CHN_ICT.FF009, ECellFmts.ZHN_Int16A, "541", WPA);           // 541
            f001.InitItm<ValInt32>(taxForm, EFrm_CHN_ICT.FF010, ECellFmts.ZHN_Int16A, "542", WPA);           // 542
            f001.InitItm<ValInt32>(taxForm, EFrm_CHN_ICT.FF011, ECellFmts.ZHN_Int16A, "539", WPA);           // 539

            // FF012–FF014 carry no label; the trigger writes the QBP, QBB1 and QBB2 sums into
            // them, and their total into FF002.
            f001.InitItm<ValInt32>(taxForm, EFrm_CHN_ICT.FF012, ECellFmts.ZHN_Int16A, null, WPA);
            f001.InitItm<ValInt32>(taxForm, EFrm_CHN_ICT.FF013, ECellFmts.ZHN_Int16A, null, WPA);
            f001.InitItm<ValInt32>(taxForm, EFrm_CHN_ICT.FF014, ECellFmts.ZHN_Int16A, null, WPA);

            // FF015 and FF016 are registered without the WPA group; Init makes them DA-1 grand
            // totals minus the page-one totals.
            f001.InitItm<ValInt32>(taxForm, EFrm_CHN_ICT.FF015, ECellFmts.ZHN_Int16A, null);
            f001.InitItm<ValInt32>(taxForm, EFrm_CHN_ICT.FF016, ECellFmts.ZHN_Int16A, null);

            f001.InitItm<ValInt32>(taxForm, EFrm_CHN_ICT.FF017, ECellFmts.ZHN_Int16A, "4122", WPA);          // 4122
            f001.InitItm<ValInt32>(taxForm, EFrm_CHN_ICT.FF018, ECellFmts.ZHN_Int16A, "4123", WPA);          // 4123

            f001.InitItm<ValInt32>(taxForm, EFrm_CHN_ICT.FF019, ECellFmts.ZHN_Int16A, "2370", WPA);          // 2370
            f001.InitItm<ValInt32>(taxForm, EFrm_CHN_ICT.FF020, ECellFmts.ZHN_Int16A, "2371", WPA);          // 2371

            f001.InitItm<ValInt32>(taxForm, EFrm_CHN_ICT.FF021, ECellFmts.ZHN_Int16A, "4124", WPA);          // 4124
            f001.InitItm<ValInt32>(taxForm, EFrm_CHN_ICT.FF022, ECellFmts.ZHN_Int16A, "4125", WPA);          // 4125

            // FF023–FF041 are pure outputs of the trigger: FF023–FF025 take the withholding and
            // input sums, and FF026–FF041 take income/value pairs for bizForm types 1 to 8 in
            // order.
            f001.InitItm<ValInt32>(taxForm, EFrm_CHN_ICT.FF023, ECellFmts.ZHN_Int16A, null, WPA);
            f001.InitItm<ValInt32>(taxForm, EFrm_CHN_ICT.FF024, ECellFmts.ZHN_Int16A, null, WPA);
            f001.InitItm<ValInt32>(taxForm, EFrm_CHN_ICT.FF025, ECellFmts.ZHN_Int16A, null, WPA);
            f001.InitItm<ValInt32>(taxForm, EFrm_CHN_ICT.FF026, ECellFmts.ZHN_Int16A, null, WPA);
            f001.InitItm<ValInt32>(taxForm, EFrm_CHN_ICT.FF027, ECellFmts.ZHN_Int16A, null, WPA);
            f001.InitItm<ValInt32>(taxForm, EFrm_CHN_ICT.FF028, ECellFmts.ZHN_Int16A, null, WPA);
            f001.InitItm<ValInt32>(taxForm, EFrm_CHN_ICT.FF029, ECellFmts.ZHN_Int16A, null, WPA);
            f001.InitItm<ValInt32>(taxForm, EFrm_CHN_ICT.FF030, ECellFmts.ZHN_Int16A, null, WPA);
            f001.InitItm<ValInt32>(taxForm, EFrm_CHN_ICT.FF031, ECellFmts.ZHN_Int16A, null, WPA);
            f001.InitItm<ValInt32>(taxForm, EFrm_CHN_ICT.FF032, ECellFmts.ZHN_Int16A, null, WPA);
            f001.InitItm<ValInt32>(taxForm, EFrm_CHN_ICT.FF033, ECellFmts.ZHN_Int16A, null, WPA);
            f001.InitItm<ValInt32>(taxForm, EFrm_CHN_ICT.FF034, ECellFmts.ZHN_Int16A, null, WPA);
            f001.InitItm<ValInt32>(taxForm, EFrm_CHN_ICT.FF035, ECellFmts.ZHN_Int16A, null, WPA);
            f001.InitItm<ValInt32>(taxForm, EFrm_CHN_ICT.FF036, ECellFmts.ZHN_Int16A, null, WPA);
            f001.InitItm<ValInt32>(taxForm, EFrm_CHN_ICT.FF037, ECellFmts.ZHN_Int16A, null, WPA);
            f001.InitItm<ValInt32>(taxForm, EFrm_CHN_ICT.FF038, ECellFmts.ZHN_Int16A, null, WPA);
            f001.InitItm<ValInt32>(taxForm, EFrm_CHN_ICT.FF039, ECellFmts.ZHN_Int16A, null, WPA);
            f001.InitItm<ValInt32>(taxForm, EFrm_CHN_ICT.FF040, ECellFmts.ZHN_Int16A, null, WPA);
            f001.InitItm<ValInt32>(taxForm, EFrm_CHN_ICT.FF041, ECellFmts.ZHN_Int16A, null, WPA);

            // DA-1 erzwingen
            m_forceDA1 = f001.InitItm<ValBool>(taxForm, EFrm_CHN_ICT.FF042, ECellFmts.ZHN_Int16A, null).CCol;
            f001.InitItm<ValInt32>(taxForm, EFrm_CHN_ICT.TuFLKO, ECellFmts.ZHN_Int16A, null, "Anzahl Monate");
            f001.InitItm<ValInt32>(taxForm, EFrm_CHN_ICT.Field_285, ECellFmts.ZHN_Int16A, null, WPA);
            f001.InitItm<ValDblC01>(taxForm, EFrm_CHN_ICT.qtyMunicipality, ECellFmts.ZHN_Int16A, null, "Anrechnung Gemeinde");


            //////////////////////
            // ICT Calc Tabelle
            taxData.Tbl.InitData(ETblZHN.MCHNICT, 1, typeof(ECol_CHN_ICT), ETblDepth.Flat);

            // Detail for WV
            taxData.Tbl.InitData(ETblZHN.LIB1, 1, typeof(ECol_CHN_ICT), ETblDepth.TopLine);

            // Detail for DA1
            taxData.Tbl.InitData(ETblZHN.LIB3, 1, typeof(ECol_CHN_ICT), ETblDepth.TopLine);

            // Detail for QBP
            taxData.Tbl.InitData(ETblZHN.LIB2, 1, typeof(ECol_CHN_ICT), ETblDepth.TopLine);

            // DUBLETTE (1) / (2)
            taxData.Tbl.InitData(ETblZHN.LIBQ, 2, typeof(ECol_CHN_ICT), ETblDepth.TopLine);

            // Views are taken only after all InitData calls. LIBQ was created with two views, so
            // View[0] becomes the QBB1 list and View[1] the QBB2 list.
            m_tblView = taxData.Tbl[ETblZHN.MCHNICT].Default;
            m_lstViewWVX = taxData.Tbl[ETblZHN.LIB1].Default;
            m_lstViewWDA = taxData.Tbl[ETblZHN.LIB3].Default;
            m_lstViewQBP = taxData.Tbl[ETblZHN.LIB2].Default;
            // The two LIBQ views share one table definition, so the trigger routes rows between
            // them only through the separate counters c2 and c5.
            m_lstViewQBB1 = taxData.Tbl[ETblZHN.LIBQ].View[0];
            m_lstViewQBB2 = taxData.Tbl[ETblZHN.LIBQ].View[1];

            //
            // Main Calculation Table "ICT"
            //
            m_tblCalc = m_tblView.InitView<TCalc_ZHN_ICT>(taxForm, 252, null, 1, null);

            // Total-Spalten
            m_tblCalc.AddTot(ECol_CHN_ICT.ICT32);
            // The four AddTot columns must exist before Init, which reads their GTot cells as w1,
            // w2, wv and w3 and sums them into form fields.
            m_tblCalc.AddTot(ECol_CHN_ICT.ICT33);

            m_tblCalc.AddTot(ECol_CHN_ICT.ICT31);
            m_tblCalc.AddTot(ECol_CHN_ICT.ICT38);


            //
            // DETAIL 1 : WERTSCHRIFTEN (WV)
            //
            m_lstViewWVX.InitView<TCalc_ZHN_ICT>(taxForm, 252,
                new int[] { 12, 20, 20, 20, 20, 20, 20, 20, 20, 20, 20, 20, 20 },    // Spaltenbreite
                0,
                new object[] { ECol_CHN_ICT.StrTit2, ECol_CHN_ICT.ICT32, ECol_CHN_ICT.ICT33, ECol_CHN_ICT.ICT31, ECol_CHN_ICT.ICT22 }
            );


            //
            // DETAIL 2 : DA1
            //
            m_lstViewWDA.InitView<TCalc_ZHN_ICT>(taxForm, 85,
                new int[] { 19, 22, 22, 22 },    // Spaltenbreite
                0,
                new object[] { ECol_CHN_ICT.StrTit2, ECol_CHN_ICT.ICT31, ECol_CHN_ICT.ICT33, ECol_CHN_ICT.ICT63, ECol_CHN_ICT.ICT64, ECol_CHN_ICT.ICT22 }
            );


            //
            // DETAIL 3 : QBP
            //
            m_lstViewQBP.InitView<TCalc_ZHN_ICT>(taxForm, 24, new int[] { 24 }, 0, Array.Empty<object>());


            //
            // DETAIL 4 : DUBLETTE (1) / (2)
            //
            m_lstViewQBB1.InitView<TCalc_ZHN_ICT>(taxForm, 7, new int[] { 7 }, 0,
                new object[] { ECol_CHN_ICT.ICT34, ECol_CHN_ICT.ICT74, ECol_CHN_ICT.ICT75 }
            );

            // QBB2 is configured exactly like QBB1, with the same widths and columns, so a row
            // looks the same whichever list bizForm routes it to.
            m_lstViewQBB2.InitView<TCalc_ZHN_ICT>(taxForm, 7, new int[] { 7 }, 0,
                new object[] { ECol_CHN_ICT.ICT34, ECol_CHN_ICT.ICT74, ECol_CHN_ICT.ICT75 }
            );
        }



        /// <summary>
        /// Wires all dependencies after Setup: form fields become running sums of table totals,
        /// reference links to other forms are set, and the filter and trigger are installed.
        /// Calling Init before Setup would leave m_frmView and the table views null.
        /// </summary>
        public override void Init()
        {
            //////////////////////////////////////
            // Interne Berechnungen initialisieren

            TaxData taxData = TaxData;
            int taxCanton = (int)TaxData.TaxCanton;
            int taxYear = TaxData.TaxYear;
            object taxForm = TaxForm;
            var prsDict = taxData.Prs;

            // Reuses the view cached in Setup instead of looking the form up again.
            var f001 = m_frmView; // Formular Felder: 001-042 (1 Seiten)

            // Alle relevanten Formulare
            var itcdForm = taxData.Frm[EDatZHN.Personalien].Default;
            var assetsForm = taxData.Frm[EDatZHN.Assets].Default;
            var wvpForm = taxData.Frm[EDatZHN.WertschriftenVerzeichnis].Default;
            // The summary, net-amount and expense forms each expose two views; fields from View[0]
            // and View[1] are linked in pairs to FF026–FF037 further below.
            var sumForm = taxData.Frm[EDatZHN.MiscSummarySheet].View[0];
            var sumVarForm = taxData.Frm[EDatZHN.MiscSummarySheet].View[1];
            var netForm = taxData.Frm[EDatZHN.MiscNetAmounts].View[0];
            var netVarForm = taxData.Frm[EDatZHN.MiscNetAmounts].View[1];
            var expForm = taxData.Frm[EDatZHN.MiscExpenses].View[0];
            var expVarForm = taxData.Frm[EDatZHN.MiscExpenses].View[1];
            var miscForm = taxData.Frm[EDatZHN.Miscellaneous].Default;
            var qbpForm = taxData.Frm[EDatZHN.ForeignWithholding].Default;

            // Local handles for the FF fields that get totals wired below; the trailing comments
            // repeat the labels given in Setup.
            var f01 = f001.Itm[EFrm_CHN_ICT.FF001];             // 150
            var f03 = f001.Itm[EFrm_CHN_ICT.FF003];             // 540
            var f04 = f001.Itm[EFrm_CHN_ICT.FF004];             // 284
            var f05 = f001.Itm[EFrm_CHN_ICT.FF005];             // 400
            var f06 = f001.Itm[EFrm_CHN_ICT.FF006];             // 2350
            var f07 = f001.Itm[EFrm_CHN_ICT.FF007];             // 2351
            var f08 = f001.Itm[EFrm_CHN_ICT.FF008];             // 2352
            var f09 = f001.Itm[EFrm_CHN_ICT.FF009];             // 541
            var f10 = f001.Itm[EFrm_CHN_ICT.FF010];             // 542
            var f11 = f001.Itm[EFrm_CHN_ICT.FF011];             // 539

            var f15 = f001.Itm[EFrm_CHN_ICT.FF015];
            var f16 = f001.Itm[EFrm_CHN_ICT.FF016];
            var f17 = f001.Itm[EFrm_CHN_ICT.FF017];             // 4122
            var f18 = f001.Itm[EFrm_CHN_ICT.FF018];             // 4123
            var f19 = f001.Itm[EFrm_CHN_ICT.FF019];             // 2370
            var f20 = f001.Itm[EFrm_CHN_ICT.FF020];             // 2371
            var f21 = f001.Itm[EFrm_CHN_ICT.FF021];             // 4124
            var f22 = f001.Itm[EFrm_CHN_ICT.FF022];             // 4125

            // Fields in other forms used only as reference targets in SetRefInfo below.
            var fa001 = itcdForm.Itm[EFrm_ZHN_HFE.FE041];
            var fv002 = assetsForm.Itm[EFrm_ZHN_HFA.FA028];
            var fw003 = wvpForm.Itm[EFrm_ZHN_HFV.FV001];

            // Grand-total cells of the four AddTot columns of the main table.
            var wv = m_tblView.GTot[ECol_CHN_ICT.ICT31];
            var w1 = m_tblView.GTot[ECol_CHN_ICT.ICT32];
            var w2 = m_tblView.GTot[ECol_CHN_ICT.ICT33];
            var w3 = m_tblView.GTot[ECol_CHN_ICT.ICT38];

            // WVX totals: GTot covers all rows, Page[1].Tot only page one; subtracting the two
            // isolates the rows beyond page one.
            var wx = m_lstViewWVX.GTot[ECol_CHN_ICT.ICT31];
            var wx1 = m_lstViewWVX.GTot[ECol_CHN_ICT.ICT32];
            var wx2 = m_lstViewWVX.GTot[ECol_CHN_ICT.ICT33];
            var wy = m_lstViewWVX.Page[1].Tot[ECol_CHN_ICT.ICT31];
            var wy1 = m_lstViewWVX.Page[1].Tot[ECol_CHN_ICT.ICT32];
            var wy2 = m_lstViewWVX.Page[1].Tot[ECol_CHN_ICT.ICT33];

            // The same pairing of grand total and page-one total for the four WDA columns.
            var dx = m_lstViewWDA.GTot[ECol_CHN_ICT.ICT31];
            var dx1 = m_lstViewWDA.GTot[ECol_CHN_ICT.ICT33];
            var dx2 = m_lstViewWDA.GTot[ECol_CHN_ICT.ICT63];
            var dx3 = m_lstViewWDA.GTot[ECol_CHN_ICT.ICT64];
            var dy = m_lstViewWDA.Page[1].Tot[ECol_CHN_ICT.ICT31];
            var dy1 = m_lstViewWDA.Page[1].Tot[ECol_CHN_ICT.ICT33];
            var dy2 = m_lstViewWDA.Page[1].Tot[ECol_CHN_ICT.ICT63];
            var dy3 = m_lstViewWDA.Page[1].Tot[ECol_CHN_ICT.ICT64];


            var pn001 = prsDict[EPrsZHN.pn001].P0Col;

            // The factor is looked up per tax year and converted to decimal, so FF003 follows
            // whichever year TaxData is set to.
            decimal factorTaxOnClearing = (decimal)TaxConstants.GetCommon(ETaxConst.WariantFactor1, taxYear);

            // Totale aus der Haupttabelle
            f01.CCol.AddTotSum(w1, w2);
            // FF003 is bound to w1 scaled by that factor instead of being summed, so it moves
            // proportionally with the ICT32 grand total.
            f03.CCol.SetMltVal(false, w1, factorTaxOnClearing);
            // FF004 and FF005 take single grand totals: w3 (ICT38) and wv (ICT31).
            f04.CCol.AddTotSum(w3);
            f05.CCol.AddTotSum(wv);

            // Referenzen
            f04.CCol.SetRefInfo(fv002.SCol);
            // Reference links only attach information to a cell; they add no values, unlike
            // AddTotSum and SubTotSum.
            w1.SetRefInfo(fa001.CCol);
            w2.SetRefInfo(fa001.CCol);
            wv.SetRefInfo(fw003.SCol);

            // Wertschriftenverzeichnis (ohne Übertrag Beiblätter)
            f06.CCol.AddTotSum(wx);
            // Example: WVX ICT31 grand total 10000 and page-one total 7000 give FF006 = 10000 −
            // 7000 = 3000. FF007 and FF008 do the same for ICT32 and ICT33.
            f06.CCol.SubTotSum(wy);
            f07.CCol.AddTotSum(wx1);
            f07.CCol.SubTotSum(wy1);
            f08.CCol.AddTotSum(wx2);
            f08.CCol.SubTotSum(wy2);

            // FF009 and FF011 both follow w1, and FF010 follows w2, all without subtraction.
            f09.CCol.AddTotSum(w1);
            f11.CCol.AddTotSum(w1);
            f10.CCol.AddTotSum(w2);

            // D.A.1 (ohne Übertrag Beiblätter)
            f15.CCol.AddTotSum(dx);
            // The same grand-minus-page-one pattern as FF006–FF008, applied to the WDA columns
            // ICT31, ICT33, ICT63 and ICT64.
            f15.CCol.SubTotSum(dy);
            f16.CCol.AddTotSum(dx1);
            f16.CCol.SubTotSum(dy1);
            f17.CCol.AddTotSum(dx2);
            f17.CCol.SubTotSum(dy2);
            f18.CCol.AddTotSum(dx3);
            f18.CCol.SubTotSum(dy3);

            // D.A.1 Totale
            f19.CCol.AddTotSum(dx);
            // FF019–FF022 take the full WDA grand totals without subtracting page one, so each is
            // at least as large as its FF015–FF018 counterpart when the page totals are not
            // negative.
            f20.CCol.AddTotSum(dx1);
            f21.CCol.AddTotSum(dx2);
            f22.CCol.AddTotSum(dx3);

            // Referenzen auf andere Formulare
            f001.Itm[EFrm_CHN_ICT.FF012].CCol.SetRefInfo(qbpForm.Itm[EFrm_ZHN_QBP.QB001].CCol);
            // FF026 through FF037 link to the matching field in View[0] or View[1] of the summary,
            // net and expense forms; FF038 and FF040 link to the miscellaneous form. FF039 and
            // FF041 get no link.
            f001.Itm[EFrm_CHN_ICT.FF026].CCol.SetRefInfo(sumForm.Itm[EFrm_ZHN_HAV.AV073].CCol);
            f001.Itm[EFrm_CHN_ICT.FF027].CCol.SetRefInfo(sumForm.Itm[EFrm_ZHN_HAV.AV091].CCol);
            f001.Itm[EFrm_CHN_ICT.FF028].CCol.SetRefInfo(sumVarForm.Itm[EFrm_ZHN_HAV.AV073].CCol);
            f001.Itm[EFrm_CHN_ICT.FF029].CCol.SetRefInfo(sumVarForm.Itm[EFrm_ZHN_HAV.AV091].CCol);
            f001.Itm[EFrm_CHN_ICT.FF030].CCol.SetRefInfo(netForm.Itm[EFrm_ZHN_HAB.AB042].CCol);
            f001.Itm[EFrm_CHN_ICT.FF031].CCol.SetRefInfo(netForm.Itm[EFrm_ZHN_HAB.AB050].CCol);
            f001.Itm[EFrm_CHN_ICT.FF032].CCol.SetRefInfo(netVarForm.Itm[EFrm_ZHN_HAB.AB042].CCol);
            f001.Itm[EFrm_CHN_ICT.FF033].CCol.SetRefInfo(netVarForm.Itm[EFrm_ZHN_HAB.AB050].CCol);
            f001.Itm[EFrm_CHN_ICT.FF034].CCol.SetRefInfo(expForm.Itm[EFrm_ZHN_MSE.SE008].CCol);
            f001.Itm[EFrm_CHN_ICT.FF035].CCol.SetRefInfo(expForm.Itm[EFrm_ZHN_MSE.SE009].CCol);
            f001.Itm[EFrm_CHN_ICT.FF036].CCol.SetRefInfo(expVarForm.Itm[EFrm_ZHN_MSE.SE008].CCol);
            f001.Itm[EFrm_CHN_ICT.FF037].CCol.SetRefInfo(expVarForm.Itm[EFrm_ZHN_MSE.SE009].CCol);
            f001.Itm[EFrm_CHN_ICT.FF038].CCol.SetRefInfo(miscForm.Itm[EFrm_ZHN_HBB.FH027].CCol);
            f001.Itm[EFrm_CHN_ICT.FF040].CCol.SetRefInfo(miscForm.Itm[EFrm_ZHN_HBB.FH210].CCol);

            // DA-1 erzwingen => neu berechnen
            m_forceDA1.SetChangeAction(() => ExitFrmDisplay());


            ////////////////////////////////////////
            // Tabelle-Funktionen
            ////////////////////////////////////////

            m_tblCalc.FilterPredicate = OnTblFilterCallback;

            // Runs once after the predicate is set, so HasFilter and TblFilterDisplay start
            // consistent and the grid reset already uses OnTblFilterCallback.
            UpdateFilter();

            // Registers the rebuild on the main table's calculation queue, which Stop() in
            // OnDataLoaded and ExitFrmDisplay halts before the rebuild is run directly.
            m_tblView.Calc.AddTrigger(750, ViewCalcIctTrigger);
        }



        /// <summary>
        /// Initial focus goes to the ICT21 cell of the first main-table row.
        /// </summary>
        public override void InitFocus()
        {
            // Initial
            SetInitCell(m_tblView.Row[0].Col[ECol_CHN_ICT.ICT21]);
        }

        /// <summary>
        /// Only the form and the main table are cleared; the five list views are derived from the
        /// main table by ViewCalcIctTrigger.
        /// </summary>
        public override void RunClear()
        {
            FrmClear(
                m_frmView,
                m_tblView
            );
        }

        /// <summary>
        /// Clearing is offered as soon as the main table has at least one data row.
        /// </summary>
        public override bool CanClear => m_tblView.Calc.HasDataRowCount > 0;

        /// <summary>
        /// Stops the queued triggers and returns the rebuild task itself, so the caller can await a
        /// complete recalculation after loading.
        /// </summary>
        public override Task OnDataLoaded()
        {
            // Never Suspend when data is involved
            m_tblView.Calc.TriggerQueue.Stop();

            return ViewCalcIctTrigger(m_tblView.Calc);
        }

        /// <summary>
        /// Applies forwarded data to each active main row, then hands the saved current line back
        /// to ValorVM before the base handling runs.
        /// </summary>
        public override void ApplyDataForwarded()
        {
            var taxData = TaxData;

            // Saved before the loop, so the assignment to ValorVM.IctLine afterwards uses the line
            // that was current at entry.
            TLine_CHN_ICT buffer = IctLineCurrent;

            // The loop is bounded by Calc.RowCount, and the null check skips rows that are not
            // TLine_CHN_ICT.
            for (int row = 0; row < m_tblView.Calc.RowCount; row++)
            {
                TLine_CHN_ICT line = m_tblView.Row[row] as TLine_CHN_ICT;

                if (line != null && line.IsActive)
                {
                    line.ApplyDataForwarded();
                }
            }

            // Update Valware property to trigger value update events
            ValorVM.IctLine = buffer;

            base.ApplyDataForwarded();
        }





        //////////////////
        // Current case //
        // 

        public TLine_CHN_ICT IctLineCurrent
        {
            // Setting this pushes the line into ValorVM only when SetPropChanged reports a change.
            // ApplyDataForwarded and ExeRecalcLinesCmd write ValorVM.IctLine directly instead.
            get { return m_ictLineCurrent; }
            set
            {
                if (SetPropChanged(ref m_ictLineCurrent, value, null, "IctLineCurrent"))
                {
                    ValorVM.IctLine = value;
                }
            }
        }
        private TLine_CHN_ICT m_ictLineCurrent;




        ////////////////////
        // Calculation UI //
        // 

        public bool IsIctShowWideDescr
        {
            // Starts from CfgAppCustom.Current and writes a change back there through the
            // SetPropChanged callback, so the choice outlives this view model.
            get { return m_isIctShowWideDescr; }
            set
            {
                SetPropChanged(
                    ref m_isIctShowWideDescr,
                    value,
                    () =>
                    {
                        CfgAppCustom.Current.TaxIsIctShowWideDescr = value;
                    },
                    "IsIctShowWideDescr"
                );
            }
        }


        ////////////////
        // Memo Title //
        //
        public string DA1leakText
        {
            // Set by ViewCalcIctTrigger from inside its Task.Run body: text when detailLst holds,
            // null otherwise.
            get { return m_da1leakText; }
            set { SetPropChanged(ref m_da1leakText, value); }
        }
        private string m_da1leakText = null;

        /// <summary>
        /// Set together with DA1leakText in the trigger; true exactly when detailLst was true in
        /// the last rebuild.
        /// </summary>
        public bool DA1isSmall
        {
            get { return m_da1isSmall; }
            set { SetPropChanged(ref m_da1isSmall, value); }
        }
        private bool m_da1isSmall = false;





        ////////////////////////
        // Calculation system //
        // 

        public override void EvalData()
        {
            // HasData is true if the FFR form has data or the main table has a total on the
            // current PageIndex; the trigger calls this for every form after each rebuild.
            bool hasData = TaxData.Frm[EDatZHN.FFR].HasData;

            hasData = hasData || m_tblView.Calc.GetHasTotal(PageIndex);

            HasData = hasData;
        }

        /// <summary>
        /// Also used as the change action of m_forceDA1, so toggling that field stops queued
        /// triggers and starts one rebuild without waiting for it.
        /// </summary>
        public override void ExitFrmDisplay()
        {
            m_tblView.Calc.TriggerQueue.Stop();

            TaskExt.FireForget(ViewCalcIctTrigger(m_tblView.Calc));
        }



        /// <summary>
        /// Run base calculation trigger handler each time of heavy events
        /// </summary>
        /// <param name="taxTable">Ausgewählte Tabelle</param>
        private async Task ViewCalcIctTrigger(ITblCalc taxTable)
        {
            // Suspend the calculation system if data transfer is still active  
            if (TaxData.IsSuspended)
                return;

            // Returns without work while TaxData is suspended. Otherwise the body runs on the
            // thread pool: first pass finds the last active row and the ICT63/ICT64 sums; second
            // pass routes rows into the five lists and accumulates the output sums; then total
            // lines, form outputs, cleanup, unlocking and EvalData for all forms follow in that
            // order.
            await Task.Run(() =>
            {
                TaxData.CheckTaxLock();

                // c is one past the last active main row. c1–c5 are running row counts for the
                // five lists, passed by ref to AttachViewLine and then to CleanUpViewRows.
                int c = 0,
                    c1 = 0,     // QBP
                    c2 = 0,     // QBB1
                    c3 = 0,     // WVX
                    c4 = 0,     // WDA
                    c5 = 0;     // QBB2
                // fondsWasBefore marks the current row as holding data. emptyLineAdded allows only
                // one blank line per gap. lastLineWDA remembers whether the last data row ended in
                // WDA only, so the blank follows it into the same list.
                bool fondsWasBefore = false;
                bool addLineWVX = false;
                bool addLineWDA = false;
                bool emptyLineAdded = false;
                bool lastLineWDA = false;

                ITblCalc tivViewWVX = m_lstViewWVX.Calc;
                ITblCalc tivViewWDA = m_lstViewWDA.Calc;
                ITblCalc tivViewQBP = m_lstViewQBP.Calc;
                ITblCalc tivViewQBB1 = m_lstViewQBB1.Calc;
                ITblCalc tivViewQBB2 = m_lstViewQBB2.Calc;

                var taxData = TaxData;
                var taxYear = TaxData.TaxYear;

                // Formular-Felder
                var f001 = taxData.Frm[EDatZHN.FFR].Default;
                // This flag decides whether VERR_BSTG rows of bizForm Type_7 or Type_8 go to QBB1
                // (true) or QBB2 (false).
                var m001 = taxData.Frm[EDatZHN.Miscellaneous].Default.Itm[EFrm_ZHN_HBB.FH003].CCol.BooleanVal;

                // LineItem fields
                ITblLine tivRow = null;

                TLine_CHN_ICT ictLine = null, ictLineBase = null, ictLineCore = null, ictLineTotal = null;
                TLine_CHN_ICT[] ictLines = null;

                ITaxCell cellNominal = null, cellCount = null, cellKey = null, cellTitle = null, cellTaxValue = null,
                    cellFrom = null, cellUntil = null, cellForeign = null, cellTaxIncTot = null;

                // Chooses whether the key or the title comes first in the merged StrTit2 text for
                // Show_Calculation_V2 rows.
                bool acctLeadIban = taxData.IsAccountLeadIban;

                EValType_ZHN_ICT codeKey = EValType_ZHN_ICT.None;
                ETaxValorInput ictInput = ETaxValorInput.None;
                EBizForm_ZHN_ICT bizForm = EBizForm_ZHN_ICT.Type_0;

                int sumQBP = 0, sumQBB1 = 0, sumQBB2 = 0,
                    sumIncWithholding = 0, sumValWithholding = 0, sumValInput = 0,
                    incForm1 = 0, valForm1 = 0, incForm2 = 0, valForm2 = 0,
                    incForm3 = 0, valForm3 = 0, incForm4 = 0, valForm4 = 0,
                    incForm5 = 0, valForm5 = 0, incForm6 = 0, valForm6 = 0,
                    incForm7 = 0, valForm7 = 0, incForm8 = 0, valForm8 = 0,
                    wdaTaxValue = 0, wdaTaxIncA = 0, wdaTaxIncB = 0, wda63 = 0, wda64 = 0,
                    wvxTaxValue = 0, wvxTaxIncA = 0, wvxTaxIncB = 0;

                bool calcIctCond = false;
                bool detailLst = false;
                int tasfalo = 0, sum63 = 0, sum64 = 0;

                // A missing ICT63 or ICT64 cell adds 0. Only active rows add to the sums or move
                // c.
                for (int row = 0; row < taxTable.TblLines.Count; row++)
                {
                    tivRow = taxTable.TblLines[row];
                    if (tivRow.IsActive)
                    {
                        // Example: active rows at indices 0, 2 and 5 give c = 6, so the second
                        // loop visits rows 0 to 5 and also sees the inactive rows between them.
                        c = row + 1;
                        sum63 += tivRow.GetColCell(ECol_CHN_ICT.ICT63, false)?.Int32Val ?? 0;
                        sum64 += tivRow.GetColCell(ECol_CHN_ICT.ICT64, false)?.Int32Val ?? 0;
                    }
                }

                // Prepare threshold
                tasfalo = sum63 + sum64;

                // Before 2021, any positive tasfalo enables WDA routing. Example: sum63 = 40 and
                // sum64 = 20 give tasfalo 60; before 2021 calcIctCond is true. From 2021 it is
                // false unless FF042 is set, and detailLst becomes true because 60 lies between 1
                // and 99.
                if (taxYear < 2021)
                {
                    calcIctCond = tasfalo > 0;
                    detailLst = false;
                }
                else
                {
                    // Ab 2021: Schwelle 100, ausser DA-1 wird erzwungen
                    calcIctCond = m_forceDA1.BooleanVal ? tasfalo > 0 : tasfalo > 99;

                    // detailLst only drives the DA1leakText and DA1isSmall flags; it does not
                    // change the row routing.
                    detailLst = IntegerExt.IsWithin(tasfalo, 1, 99);
                }


                // All five detail views are locked for the whole rebuild; every BeginUpdate has a
                // matching EndUpdate at the end, which also runs when an exception occurs in
                // between.
                tivViewWVX.BeginUpdate();
                tivViewWDA.BeginUpdate();
                tivViewQBP.BeginUpdate();
                tivViewQBB1.BeginUpdate();
                tivViewQBB2.BeginUpdate();
                try
                {

                // Visits inactive rows too, up to c, so gaps between data rows can produce a blank
                // line in WVX or WDA.
                for (int row = 0; row < c; row++)
                {
                    tivRow = taxTable.TblLines[row];
                    ictLine = tivRow as TLine_CHN_ICT;

                    // fondsWasBefore is reset for every row and turns true only for active rows
                    // where at least one of title, tax value, total income, DA-1 tax value or USA
                    // holding is non-empty.
                    bool isActive = tivRow.IsActive;
                    fondsWasBefore = false;

                    if (isActive)
                    {
                        cellNominal = ictLine.CellNominal;
                        cellCount = ictLine.CellCount;
                        cellKey = ictLine.CellKeyTitle;
                        cellTitle = ictLine.CellTxtTitle;
                        cellTaxValue = ictLine.CellTaxValue;
                        cellFrom = ictLine.CellDateStart;
                        cellUntil = ictLine.CellDateEnd;
                        cellTaxIncTot = ictLine.CellTaxIncTot;
                        cellForeign = ictLine.CellFCValue;

                        fondsWasBefore = fondsWasBefore || !cellTitle.IsEmpty;
                        fondsWasBefore = fondsWasBefore || !cellTaxValue.IsEmpty;
                        fondsWasBefore = fondsWasBefore || !cellTaxIncTot.IsEmpty;
                        fondsWasBefore = fondsWasBefore || !ictLine.CellDA1ValueTax.IsEmpty;
                        fondsWasBefore = fondsWasBefore || !ictLine.CellDA1HoldUSA.IsEmpty;
                    }

                    if (fondsWasBefore)
                    {
                        // A data row reopens the slot for a blank line, so the next gap after it
                        // can again add exactly one blank line.
                        emptyLineAdded = false;

                        codeKey = ictLine.CellKeyCode.GetValue();
                        ictInput = ictLine.CellKeyInput.GetValue();
                        // After the three keys are read, KeyItem takes the first usable of count,
                        // nominal rounded to an integer, or the foreign value on foreign lines;
                        // otherwise it becomes empty.
                        bizForm = ictLine.CellKeyBizForm.GetValue();

                        // Anzahl / Nominal
                        if (!cellCount.DoubleVal.IsNullVal())
                            tivRow.GetColCell(ECol_CHN_ICT.KeyItem, true).SetObjVal(cellCount.DoubleVal.ToString());
                        else if (!cellNominal.DoubleVal.IsNullVal())
                            tivRow.GetColCell(ECol_CHN_ICT.KeyItem, true).SetObjVal(cellNominal.DoubleVal.ToInteger().ToString());
                        else if (ictLine.IsForeign && cellForeign != null && cellForeign.IsUsed)
                            tivRow.GetColCell(ECol_CHN_ICT.KeyItem, true).SetObjVal(cellForeign.Int32Val.ToInteger().ToString());
                        else
                            tivRow.GetColCell(ECol_CHN_ICT.KeyItem, true).SetObjVal(string.Empty);


                        // Bezeichnung
                        if (ictInput == ETaxValorInput.Show_Calculation_V2)
                        {
                            // For V2 calculated rows the short description is blanked, and key and
                            // title merge into StrTit2. Trim drops the separating space when one
                            // part is empty, for example key "" and title "Fund A" give "Fund A".
                            tivRow.GetColCell(ECol_CHN_ICT.KeyDescrShort, true).SetObjVal("");

                            if (acctLeadIban)
                                tivRow.GetColCell(ECol_CHN_ICT.StrTit2, true).SetObjVal(string.Concat(cellKey.StringVal, " ", cellTitle.StringVal).Trim());
                            else
                                tivRow.GetColCell(ECol_CHN_ICT.StrTit2, true).SetObjVal(string.Concat(cellTitle.StringVal, " ", cellKey.StringVal).Trim());
                        }
                        else
                        {
                            // Other input kinds keep key and title in separate columns.
                            tivRow.GetColCell(ECol_CHN_ICT.KeyDescrShort, true).SetObjVal(cellKey.StringVal);
                            tivRow.GetColCell(ECol_CHN_ICT.StrTit2, true).SetObjVal(cellTitle.StringVal);
                        }


                        // Datum Beginn / Ende (nur im Steuerjahr)
                        var dtbg = cellFrom.DateOnlyVal.Year == taxYear ? cellFrom.DateOnlyVal.ToShortDateString().Left(5) : string.Empty;
                        // Dates outside the tax year show as empty. Left(5) keeps the first five
                        // characters of the culture-dependent short date, so "31.03.2023" becomes
                        // "31.03".
                        var dten = cellUntil.DateOnlyVal.Year == taxYear ? cellUntil.DateOnlyVal.ToShortDateString().Left(5) : string.Empty;

                        // Start and end strings go into SaBtrag and SaEtrag, recomputed on every
                        // rebuild.
                        tivRow.GetColCell(ECol_CHN_ICT.SaBtrag, true).SetObjVal(dtbg);
                        tivRow.GetColCell(ECol_CHN_ICT.SaEtrag, true).SetObjVal(dten);


                        // Get All Info Lines
                        ictLines = ictLine.GetInfoLines();

                        // By default a data row goes whole to WVX and not to WDA; ictLineBase and
                        // ictLineCore start as the row itself and are replaced only when the row
                        // is split.
                        addLineWDA = false;
                        addLineWVX = true;
                        ictLineBase = ictLine;
                        ictLineCore = ictLine;

                        if (calcIctCond)
                        {
                            // WDA routing needs calcIctCond, an ICT68 enum value above zero, and a
                            // non-zero ICT63 or ICT64 value on the row.
                            var cellDA1 = tivRow.GetColCell(ECol_CHN_ICT.ICT68, false);

                            if (cellDA1.EnumValue > 0)
                            {
                                if (!addLineWDA)
                                    addLineWDA = ictLine.GetColCell(ECol_CHN_ICT.ICT63, false)?.Int32Val != 0;

                                if (!addLineWDA)
                                    addLineWDA = ictLine.GetColCell(ECol_CHN_ICT.ICT64, false)?.Int32Val != 0;
                            }
                        }

                        if (addLineWDA)
                        {
                            // A WDA row also stays in WVX only when its core TaxIncA is non-zero;
                            // in that case it is split into a WVX part and a WDA part.
                            addLineWVX = ictLineCore.CellTaxIncA.Int32Val != 0;

                            // Kept true only if WVX does not take the row as well, because the WVX
                            // branch below resets it.
                            lastLineWDA = true;

                            if (addLineWVX)
                            {
                                // Aufteilung zwischen Wertschriftenverzeichnis und DA-1
                                ictLineBase = ictLine.GetSplitVALine();
                                // After the split, ictLineBase is what WVX receives and
                                // ictLineCore is what WDA receives; the later carry-over sums read
                                // from these halves.
                                ictLineCore = ictLine.GetSplitDALine();
                            }

                            // Übertrag Beiblätter
                            if (c4 >= tivViewWDA.PageRowCount[1])
                            {
                                // From count PageRowCount[1] on, values also flow into the WDA
                                // carry-over sums. Example: with 20 page-one rows and 23 WDA
                                // lines, the lines attached at counts 20, 21 and 22 are summed,
                                // and c4 ends at 23, above 20.
                                wdaTaxValue += ictLineCore.CellTaxValue.Int32Val;
                                wdaTaxIncA += ictLineCore.CellTaxIncA.Int32Val;
                                wdaTaxIncB += ictLineCore.CellTaxIncB.Int32Val;
                                wda63 += ictLineCore.GetColCell(ECol_CHN_ICT.ICT63, false)?.Int32Val ?? 0;
                                wda64 += ictLineCore.GetColCell(ECol_CHN_ICT.ICT64, false)?.Int32Val ?? 0;
                            }

                            // Memo numbers use the count before attaching, plus one, padded to
                            // three digits: c4 = 0 gives "4100-001" and "4111-001".
                            ictLineCore.GetColCell(ECol_CHN_ICT.MEMO01, true).InitValue($"4100-{c4 + 1,0:000}", true);
                            ictLineCore.GetColCell(ECol_CHN_ICT.MEMO02, true).InitValue($"4111-{c4 + 1,0:000}", true);

                            // The counter is passed by ref and read again for the memo numbers of
                            // the info lines that follow.
                            tivViewWDA.AttachViewLine(ref c4, ictLineCore);

                            for (int et = 0; et < ictLines?.Length; et++)
                            {
                                // Info lines go right after their row and take the following
                                // numbers. When GetInfoLines returns null, ictLines?.Length is
                                // null, the comparison is false and the loop does not run.
                                ictLines[et].GetColCell(ECol_CHN_ICT.MEMO01, true).InitValue($"4100-{c4 + 1,0:000}", true);
                                ictLines[et].GetColCell(ECol_CHN_ICT.MEMO02, true).InitValue($"4111-{c4 + 1,0:000}", true);
                                tivViewWDA.AttachViewLine(ref c4, ictLines[et]);
                            }
                        }

                        if (addLineWVX)
                        {
                            // A row that goes to WVX clears lastLineWDA, so a row present in both
                            // lists sends the next blank line to WVX.
                            lastLineWDA = false;

                            // Übertrag Beiblätter
                            if (c3 >= tivViewWVX.PageRowCount[1])
                            {
                                // WVX carry-over sums use ictLineBase, so only the WVX half of a
                                // split row counts here.
                                wvxTaxValue += ictLineBase.CellTaxValue.Int32Val;
                                wvxTaxIncA += ictLineBase.CellTaxIncA.Int32Val;
                                wvxTaxIncB += ictLineBase.CellTaxIncB.Int32Val;
                            }

                            // WVX memos follow the same counting as WDA, with their own prefixes
                            // and counter c3.
                            ictLineBase.GetColCell(ECol_CHN_ICT.MEMO01, true).InitValue($"2300-{c3 + 1,0:000}", true);
                            ictLineBase.GetColCell(ECol_CHN_ICT.MEMO02, true).InitValue($"2309-{c3 + 1,0:000}", true);

                            // Attaches the base line and advances c3 by ref before the info lines
                            // get their numbers.
                            tivViewWVX.AttachViewLine(ref c3, ictLineBase);

                            for (int et = 0; et < ictLines?.Length; et++)
                            {
                                // Info lines follow in WVX as well, so a row with info lines can
                                // appear with them in both lists.
                                ictLines[et].GetColCell(ECol_CHN_ICT.MEMO01, true).InitValue($"2300-{c3 + 1,0:000}", true);
                                ictLines[et].GetColCell(ECol_CHN_ICT.MEMO02, true).InitValue($"2309-{c3 + 1,0:000}", true);
                                tivViewWVX.AttachViewLine(ref c3, ictLines[et]);
                            }
                        }

                        switch (codeKey)
                        {
                            // HABEW_QST rows go to QBP as whole main rows, not split halves, and
                            // their total income adds to sumQBP.
                            case EValType_ZHN_ICT.HABEW_QST:
                                sumQBP += cellTaxIncTot.Int32Val;
                                tivViewQBP.AttachViewLine(ref c1, tivRow);
                                break;

                            // VERR_BSTG rows split by bizForm: types 1, 3 and 5 go to QBB1, types
                            // 2, 4 and 6 go to QBB2, types 7 and 8 follow the FH003 flag, and any
                            // other type lands in neither list.
                            case EValType_ZHN_ICT.VERR_BSTG:  // DUBLETTE!
                                switch (bizForm)
                                {
                                    case EBizForm_ZHN_ICT.Type_1:
                                    case EBizForm_ZHN_ICT.Type_3:
                                    case EBizForm_ZHN_ICT.Type_5:
                                        sumQBB1 += cellTaxIncTot.Int32Val;
                                        tivViewQBB1.AttachViewLine(ref c2, tivRow);
                                        break;

                                    case EBizForm_ZHN_ICT.Type_2:
                                    case EBizForm_ZHN_ICT.Type_4:
                                    case EBizForm_ZHN_ICT.Type_6:
                                        sumQBB2 += cellTaxIncTot.Int32Val;
                                        tivViewQBB2.AttachViewLine(ref c5, tivRow);
                                        break;

                                    case EBizForm_ZHN_ICT.Type_7:
                                    case EBizForm_ZHN_ICT.Type_8:
                                        // With the FH003 flag set, types 7 and 8 count toward
                                        // QBB1; otherwise toward QBB2.
                                        if (m001)
                                        {
                                            sumQBB1 += cellTaxIncTot.Int32Val;
                                            tivViewQBB1.AttachViewLine(ref c2, tivRow);
                                        }
                                        else
                                        {
                                            sumQBB2 += cellTaxIncTot.Int32Val;
                                            tivViewQBB2.AttachViewLine(ref c5, tivRow);
                                        }
                                        break;

                                    default:
                                        break;
                                }
                                break;

                            default:
                                break;
                        }

                        // A missing ICT17 cell counts as false, so such rows add nothing to
                        // sumIncWithholding.
                        if (tivRow.GetColCell(ECol_CHN_ICT.ICT17, false)?.BooleanVal ?? false)
                        {
                            sumIncWithholding += cellTaxIncTot.Int32Val;
                        }

                        // With ICT18 set, the tax value adds to both FF024 and FF025. Without it,
                        // only the four listed input kinds add to FF025. Example: a
                        // Show_Calculation_V2 row with value 500 and no ICT18 adds to neither.
                        if (tivRow.GetColCell(ECol_CHN_ICT.ICT18, false)?.BooleanVal ?? false)
                        {
                            sumValWithholding += cellTaxValue.Int32Val;
                            sumValInput += cellTaxValue.Int32Val;
                        }
                        else if (ictInput == ETaxValorInput.None || ictInput == ETaxValorInput.Manual_Input_V1 || ictInput == ETaxValorInput.Brutto_Calculator_V2 || ictInput == ETaxValorInput.Netto_Calculator_V2)
                        {
                            sumValInput += cellTaxValue.Int32Val;
                        }


                        // Addiere Werte nach Fonds_Klassen!
                        // =================================
                        switch (bizForm)
                        {
                            // Type_0 rows add to no bizForm pair; types 1 to 8 each feed one
                            // income/value pair that becomes two consecutive fields from FF026 to
                            // FF041.
                            case EBizForm_ZHN_ICT.Type_0:
                                break;

                            case EBizForm_ZHN_ICT.Type_1:
                                incForm1 += cellTaxIncTot.Int32Val;
                                valForm1 += cellTaxValue.Int32Val;
                                break;

                            case EBizForm_ZHN_ICT.Type_2:
                                incForm2 += cellTaxIncTot.Int32Val;
                                valForm2 += cellTaxValue.Int32Val;
                                break;

                            case EBizForm_ZHN_ICT.Type_3:
                                incForm3 += cellTaxIncTot.Int32Val;
                                valForm3 += cellTaxValue.Int32Val;
                                break;

                            case EBizForm_ZHN_ICT.Type_4:
                                incForm4 += cellTaxIncTot.Int32Val;
                                valForm4 += cellTaxValue.Int32Val;
                                break;

                            case EBizForm_ZHN_ICT.Type_5:
                                incForm5 += cellTaxIncTot.Int32Val;
                                valForm5 += cellTaxValue.Int32Val;
                                break;

                            case EBizForm_ZHN_ICT.Type_6:
                                incForm6 += cellTaxIncTot.Int32Val;
                                valForm6 += cellTaxValue.Int32Val;
                                break;

                            case EBizForm_ZHN_ICT.Type_7:
                                incForm7 += cellTaxIncTot.Int32Val;
                                valForm7 += cellTaxValue.Int32Val;
                                break;

                            case EBizForm_ZHN_ICT.Type_8:
                                incForm8 += cellTaxIncTot.Int32Val;
                                valForm8 += cellTaxValue.Int32Val;
                                break;

                            default:
                                break;
                        }
                    }
                    else if (!emptyLineAdded)
                    {
                        // Eine Leerzeile nach den Daten
                        emptyLineAdded = true;

                        // Only the first row without data after data, or at the very start, is
                        // attached as a blank line; later empty rows are skipped until data
                        // appears again. The blank goes to WDA if the last data row ended there
                        // only.
                        if (lastLineWDA)
                        {
                            // The blank line takes the next memo numbers of the list it joins,
                            // just like a data row.
                            ictLine.GetColCell(ECol_CHN_ICT.MEMO01, true).InitValue($"4100-{c4 + 1,0:000}", true);
                            ictLine.GetColCell(ECol_CHN_ICT.MEMO02, true).InitValue($"4111-{c4 + 1,0:000}", true);

                            tivViewWDA.AttachViewLine(ref c4, ictLine);
                        }
                        else
                        {
                            ictLine.GetColCell(ECol_CHN_ICT.MEMO01, true).InitValue($"2300-{c3 + 1,0:000}", true);
                            ictLine.GetColCell(ECol_CHN_ICT.MEMO02, true).InitValue($"2309-{c3 + 1,0:000}", true);

                            tivViewWVX.AttachViewLine(ref c3, ictLine);
                        }
                    }
                }

                if (detailLst)
                {
                    // Written from the thread-pool body of Task.Run, so bindings to these
                    // properties are notified from that thread.
                    DA1leakText = "DA1/USA Rückbehalte < 100";
                    DA1isSmall = true;
                }
                else
                {
                    // Both flags are reset on every rebuild where detailLst is false, so a stale
                    // hint does not survive.
                    DA1leakText = null;
                    DA1isSmall = false;
                }

                // Sammel-Total Eintrag in D.A.1
                if (c4 > tivViewWDA.PageRowCount[1])
                {
                    // Appended only when WDA grew beyond PageRowCount[1]; this is the same
                    // condition under which the wda* sums above started accumulating. The line is
                    // created with SkipSum set.
                    ictLineTotal = new TLine_CHN_ICT() { SkipSum = true };
                    // Initialized at position c4, so it lands after the last attached WDA line.
                    ictLineTotal.Init(tivViewWDA, c4, true);
                    ictLineTotal.GetColCell(ECol_CHN_ICT.StrTit2, true).InitValue("> Total Beiblätter (Übertrag)", true);
                    ictLineTotal.GetColCell(ECol_CHN_ICT.KeyItem, true).InitValue(string.Empty, true);
                    ictLineTotal.GetColCell(ECol_CHN_ICT.KeyDescrShort, true).InitValue(string.Empty, true);
                    ictLineTotal.GetColCell(ECol_CHN_ICT.SaBtrag, true).InitValue(string.Empty, true);
                    ictLineTotal.GetColCell(ECol_CHN_ICT.SaEtrag, true).InitValue(string.Empty, true);

                    // Carries the sums gathered from lines beyond page one; descriptive columns
                    // stay empty so only the amounts show.
                    ictLineTotal.GetColCell(ECol_CHN_ICT.ICT31, true).InitValue(wdaTaxValue, true);
                    ictLineTotal.GetColCell(ECol_CHN_ICT.ICT32, true).InitValue(wdaTaxIncA, true);
                    ictLineTotal.GetColCell(ECol_CHN_ICT.ICT33, true).InitValue(wdaTaxIncB, true);

                    ictLineTotal.GetColCell(ECol_CHN_ICT.ICT63, true).InitValue(wda63, true);
                    ictLineTotal.GetColCell(ECol_CHN_ICT.ICT64, true).InitValue(wda64, true);

                    // Both memos get the fixed text "4123" instead of a running number.
                    ictLineTotal.GetColCell(ECol_CHN_ICT.MEMO01, true).InitValue("4123", true);
                    ictLineTotal.GetColCell(ECol_CHN_ICT.MEMO02, true).InitValue("4123", true);

                    // Attaching advances c4, so CleanUpViewRows below also counts the total line.
                    tivViewWDA.AttachViewLine(ref c4, ictLineTotal);
                }

                // Sammel-Total Eintrag in WV
                if (c3 > tivViewWVX.PageRowCount[1])
                {
                    // Same carry-over total for WVX, built from the wvx* sums; it has no ICT63 or
                    // ICT64 values.
                    ictLineTotal = new TLine_CHN_ICT() { SkipSum = true };
                    ictLineTotal.Init(tivViewWVX, c3, true);
                    ictLineTotal.GetColCell(ECol_CHN_ICT.StrTit2, true).InitValue("> Total Beiblätter (Übertrag)", true);
                    ictLineTotal.GetColCell(ECol_CHN_ICT.KeyItem, true).InitValue(string.Empty, true);
                    ictLineTotal.GetColCell(ECol_CHN_ICT.KeyDescrShort, true).InitValue(string.Empty, true);
                    ictLineTotal.GetColCell(ECol_CHN_ICT.SaBtrag, true).InitValue(string.Empty, true);
                    ictLineTotal.GetColCell(ECol_CHN_ICT.SaEtrag, true).InitValue(string.Empty, true);

                    ictLineTotal.GetColCell(ECol_CHN_ICT.ICT31, true).InitValue(wvxTaxValue, true);
                    ictLineTotal.GetColCell(ECol_CHN_ICT.ICT32, true).InitValue(wvxTaxIncA, true);
                    ictLineTotal.GetColCell(ECol_CHN_ICT.ICT33, true).InitValue(wvxTaxIncB, true);

                    // Both WVX total-line memos get fixed texts instead of a running number.
                    ictLineTotal.GetColCell(ECol_CHN_ICT.MEMO01, true).InitValue("2350", true);
                    ictLineTotal.GetColCell(ECol_CHN_ICT.MEMO02, true).InitValue("2352", true);

                    tivViewWVX.AttachViewLine(ref c3, ictLineTotal);
                }


                //
                // Formulare - Ausgabe
                // ===================

                f001.Itm[EFrm_CHN_ICT.FF012].CCol.SetTaxVal(new ValInt32(sumQBP, null));
                // FF002 is the sum of the three list totals; for example 100 + 50 + 25 gives 175.
                f001.Itm[EFrm_CHN_ICT.FF013].CCol.SetTaxVal(new ValInt32(sumQBB1, null));
                f001.Itm[EFrm_CHN_ICT.FF014].CCol.SetTaxVal(new ValInt32(sumQBB2, null));
                f001.Itm[EFrm_CHN_ICT.FF002].CCol.SetTaxVal(new ValInt32(sumQBP + sumQBB1 + sumQBB2, null));

                // The withholding and input sums land in FF023–FF025.
                f001.Itm[EFrm_CHN_ICT.FF023].CCol.SetTaxVal(new ValInt32(sumIncWithholding, null));
                f001.Itm[EFrm_CHN_ICT.FF024].CCol.SetTaxVal(new ValInt32(sumValWithholding, null));
                f001.Itm[EFrm_CHN_ICT.FF025].CCol.SetTaxVal(new ValInt32(sumValInput, null));

                // Each bizForm type fills an income field followed by a value field: type 1 goes
                // to FF026/FF027, and so on up to type 8 in FF040/FF041.
                f001.Itm[EFrm_CHN_ICT.FF026].CCol.SetTaxVal(new ValInt32(incForm1, null));
                f001.Itm[EFrm_CHN_ICT.FF027].CCol.SetTaxVal(new ValInt32(valForm1, null));
                f001.Itm[EFrm_CHN_ICT.FF028].CCol.SetTaxVal(new ValInt32(incForm2, null));
                f001.Itm[EFrm_CHN_ICT.FF029].CCol.SetTaxVal(new ValInt32(valForm2, null));
                f001.Itm[EFrm_CHN_ICT.FF030].CCol.SetTaxVal(new ValInt32(incForm3, null));
                f001.Itm[EFrm_CHN_ICT.FF031].CCol.SetTaxVal(new ValInt32(valForm3, null));
                f001.Itm[EFrm_CHN_ICT.FF032].CCol.SetTaxVal(new ValInt32(incForm4, null));
                f001.Itm[EFrm_CHN_ICT.FF033].CCol.SetTaxVal(new ValInt32(valForm4, null));
                f001.Itm[EFrm_CHN_ICT.FF034].CCol.SetTaxVal(new ValInt32(incForm5, null));
                f001.Itm[EFrm_CHN_ICT.FF035].CCol.SetTaxVal(new ValInt32(valForm5, null));
                f001.Itm[EFrm_CHN_ICT.FF036].CCol.SetTaxVal(new ValInt32(incForm6, null));
                f001.Itm[EFrm_CHN_ICT.FF037].CCol.SetTaxVal(new ValInt32(valForm6, null));
                f001.Itm[EFrm_CHN_ICT.FF038].CCol.SetTaxVal(new ValInt32(incForm7, null));
                f001.Itm[EFrm_CHN_ICT.FF039].CCol.SetTaxVal(new ValInt32(valForm7, null));
                f001.Itm[EFrm_CHN_ICT.FF040].CCol.SetTaxVal(new ValInt32(incForm8, null));
                f001.Itm[EFrm_CHN_ICT.FF041].CCol.SetTaxVal(new ValInt32(valForm8, null));

                // Runs after every attach, including the total lines, so each list gets its final
                // row count.
                tivViewWVX.CleanUpViewRows(c3);
                tivViewWDA.CleanUpViewRows(c4);
                tivViewQBP.CleanUpViewRows(c1);
                tivViewQBB1.CleanUpViewRows(c2);
                tivViewQBB2.CleanUpViewRows(c5);

                // Totals are recalculated after the rows are final; the FF fields that Init wired
                // to WVX and WDA totals depend on these.
                tivViewWVX.ManualRecalcTots();
                tivViewWDA.ManualRecalcTots();
                tivViewQBP.ManualRecalcTots();
                tivViewQBB1.ManualRecalcTots();
                tivViewQBB2.ManualRecalcTots();
                }
                finally
                {

                //
                // Release table-update lock
                // =========================

                tivViewWVX.EndUpdate();
                tivViewWDA.EndUpdate();
                tivViewQBP.EndUpdate();
                tivViewQBB1.EndUpdate();
                tivViewQBB2.EndUpdate();
                }

                // Runs after the update locks are released, so each form, this one included,
                // evaluates HasData against the rebuilt lists.
                foreach (var tiVal in TaxData.DictTaxFrm.ValueList)
                    ((TaxFrmItem)tiVal).EvalData();
            });
        }




        ////////////////////////
        // Extended XML Stuff //
        // 

        // Commands
        public void ExeReadETaxLstCmd(object param)
        {
            // Clears IsCurrent on the selected line before dropping it, so no row stays marked
            // while the wizard is open.
            if (IctLineCurrent != null)
            {
                IctLineCurrent.IsCurrent = false;
                IctLineCurrent = null;
            }

            // Close all remaining popups
            UIHelper.CloseAllPopus();
            Keyboard.ClearFocus();

            // The wizard gets the shared TaxData and a fixed document schema; ShowModal blocks
            // until it is closed.
            var docVM = new TaxDocumentWizardVM()
            {
                WindowTitle = "Dokument neu (Steuerauszug)",
                TaxData = TaxData,
                DocSchema = EDocXmlSchema.TaxSrcLstZH3CH4
            };

            new TaxDocumentWizard()
                .ShowModal(docVM);
        }

        public bool CanReadETaxLstCmd(object param)
        {
            // Reading a new document is only offered while no filter is active.
            return !HasFilter;
        }

        // UI Commands
        public void ExeClearFilterCmd(object param)
        {
            ClearFilter();
        }

        public bool CanClearFilterCmd(object param)
        {
            return HasFilter;
        }

        public void ExeRecalcLinesCmd(object param)
        {
            // Saves the current line, because the lookups below go through ValorVM; afterwards
            // ValorVM.IctLine is set back to the saved line.
            TLine_CHN_ICT oldCI = IctLineCurrent;

            for (int did = 0; did < m_tblView.Calc.RowCount; did++)
            {
                var ictLine = m_tblView.Row[did] as TLine_CHN_ICT;

                if (ictLine != null && ictLine.IsActive)
                {
                    // With no filter active, CheckFilterDisplay passes every non-null line, so all
                    // active rows are processed.
                    if (!CheckFilterDisplay(ictLine))
                        continue;

                    if (ValorVM.InvokeLineValorSearch(ictLine))
                    {
                        // Uses the first instrument found; if the list is null or empty, null is
                        // passed to ReadInstrumentItem.
                        ictLine.ReadInstrumentItem(ValorVM.InstrumentList?.FirstOrDefault());
                        ictLine.ClearIsForwarded();
                    }
                }
            }

            // Totals are recalculated once after the loop rather than per row.
            m_tblView.Calc.ManualRecalcTots();

            ValorVM.IctLine = oldCI;
        }

        public bool CanRecalcLinesCmd(object param)
        {
            return true;
        }

        public void ExeRemoveItemsCmd(object param)
        {
            // Rows are shut only after confirmation, but ClearFilter at the end runs whether or
            // not the user confirms.
            if (DxDialog.AskConfirmation("txt_AskClearFilterTable"))
            {
                // Close all remaining popups
                UIHelper.CloseAllPopus();
                Keyboard.ClearFocus();

                // The selection is dropped before rows are shut, so the current line cannot be one
                // that is removed.
                IctLineCurrent = null;

                for (int did = 0; did < m_tblView.Calc.RowCount; did++)
                {
                    var ictLine = m_tblView.Row[did] as TLine_CHN_ICT;

                    // Check active and filter conditions ...
                    if (ictLine != null && ictLine.IsActive)
                    {
                        if (!CheckFilterDisplay(ictLine))
                            continue;

                        // Only active rows matching the filter are shut; rows hidden by the filter
                        // stay untouched.
                        ictLine.ShutLine();
                    }
                }

                m_tblView.Calc.ManualRecalcTots();
            }

            // Afterwards HasFilter is false, which disables this command again.
            ClearFilter();
        }

        public bool CanRemoveItemsCmd(object param)
        {
            // Removal requires an active filter, so the command cannot shut every row without one.
            return HasFilter;
        }




        //////////////////////////
        // Structured Data View //
        // 

        private int m_filterInput;

        /// <summary>
        /// Each of the four filter setters calls UpdateFilter only when SetPropChanged accepts a
        /// new value.
        /// </summary>
        public ETaxValorInput FltKeyInput
        {
            get { return m_fltKeyInput; }
            set { SetPropChanged(ref m_fltKeyInput, value, () => UpdateFilter()); }
        }
        private ETaxValorInput m_fltKeyInput = ETaxValorInput.None;

        public string FltKeyTitle
        {
            get { return m_fltKeyTitle; }
            set { SetPropChanged(ref m_fltKeyTitle, value, () => UpdateFilter()); }
        }
        private string m_fltKeyTitle = null;

        public string FltKeyETax
        {
            get { return m_fltKeyETax; }
            set { SetPropChanged(ref m_fltKeyETax, value, () => UpdateFilter()); }
        }
        private string m_fltKeyETax = null;

        public string FltKeyMemo
        {
            get { return m_fltKeyMemo; }
            set { SetPropChanged(ref m_fltKeyMemo, value, () => UpdateFilter()); }
        }
        private string m_fltKeyMemo = null;

        /// <summary>
        /// Cached by UpdateFilter so that CheckFilterDisplay does not re-test the strings for every
        /// row.
        /// </summary>
        private bool m_fltHasInput = false;
        private bool m_fltHasTitle = false;
        private bool m_fltHasETax = false;
        private bool m_fltHasMemo = false;

        /// <summary>
        /// Drives the enabled state of three commands and the status text.
        /// </summary>
        public bool HasFilter
        {
            get { return m_hasFilter; }
            set { SetPropChanged(ref m_hasFilter, value); }
        }
        private bool m_hasFilter = false;

        /// <summary>
        /// Status text for the grid, set only by UpdateFilter.
        /// </summary>
        public string TblFilterDisplay
        {
            get { return m_tblFilterDisplay; }
            set { SetPropChanged(ref m_tblFilterDisplay, value); }
        }
        private string m_tblFilterDisplay;

        /// <summary>
        /// Recomputes the criteria flags and resets the grid lines so that the predicate is applied
        /// again. An input filter counts only when the enum value casts to more than zero. Example:
        /// a title filter "ab" alone gives HasFilter true and "Filter aktiv".
        /// </summary>
        private void UpdateFilter()
        {
            m_filterInput = (int)FltKeyInput;

            m_fltHasInput = m_filterInput > 0;
            m_fltHasTitle = FltKeyTitle.IsUsed();
            m_fltHasETax = FltKeyETax.IsUsed();
            m_fltHasMemo = FltKeyMemo.IsUsed();
            // Criteria are combined: any one set criterion makes HasFilter true.
            HasFilter = m_fltHasInput || m_fltHasTitle || m_fltHasETax || m_fltHasMemo;

            if (HasFilter)
                TblFilterDisplay = "Filter aktiv";
            else
                TblFilterDisplay = "kein Filter";

            // Refresh Tabelle
            m_tblCalc.TblLines.NotifyReset();
        }

        /// <summary>
        /// Writes the backing fields directly so that the setters don't call UpdateFilter four
        /// times. It then raises the change notifications by hand, collapses the filter panel, and
        /// updates the filter once.
        /// </summary>
        private void ClearFilter()
        {
            m_fltKeyInput = ETaxValorInput.None;
            m_fltKeyTitle = null;
            m_fltKeyETax = null;
            m_fltKeyMemo = null;

            // Manual fire
            RaisePropChanged("FltKeyInput");
            RaisePropChanged("FltKeyTitle");
            RaisePropChanged("FltKeyETax");
            RaisePropChanged("FltKeyMemo");

            // Collapses the filter panel together with resetting its values.
            FilterIsExpanded = false;

            UpdateFilter();
        }

        /// <summary>
        /// Prüfe ob der Editor-Eintrag angezeigt werden soll (Tabellenzeile)
        /// </summary>
        /// <param name="lstItem">Der Editoreintrag</param>
        /// <returns></returns>
        private bool OnTblFilterCallback(object lstItem)
        {
            // A list item that is not a TLine_CHN_ICT arrives as null and is hidden.
            return CheckFilterDisplay(lstItem as TLine_CHN_ICT);
        }

        /// <summary>
        /// Check if list element matches the current filter condition.
        /// </summary>
        /// <param name="ictLine"></param>
        /// <returns></returns>
        private bool CheckFilterDisplay(TLine_CHN_ICT ictLine)
        {
            // Null lines fail. With no filter, every non-null line passes, inactive ones included.
            // With a filter, the line must be active and match every set criterion. Text matches
            // are case-insensitive substrings, for example title "Bond Fund" matches "fund"; a
            // null cell or string fails.
            bool inLine = ictLine != null;
            if (inLine && HasFilter)
            {
                inLine = ictLine.IsActive;

                if (inLine && m_fltHasInput)
                {
                    // Compares the row's input kind as an integer with the value cached from
                    // FltKeyInput.
                    inLine = ictLine.CellKeyInput.Int32Val == m_filterInput;
                }
                if (inLine && m_fltHasTitle)
                {
                    inLine = ictLine.CellTxtTitle?.StringVal?.Contains(FltKeyTitle, StringComparison.OrdinalIgnoreCase) ?? false;
                }
                if (inLine && m_fltHasETax)
                {
                    inLine = ictLine.CellKeyETax?.StringVal?.Contains(FltKeyETax, StringComparison.OrdinalIgnoreCase) ?? false;
                }
                if (inLine && m_fltHasMemo)
                {
                    // The memo criterion searches column ICT19.
                    inLine = ictLine.GetColCell(ECol_CHN_ICT.ICT19, false)?.StringVal?.Contains(FltKeyMemo, StringComparison.OrdinalIgnoreCase) ?? false;
                }
            }
            return inLine;
        }




        ////////////////////////
        // XML Write Document //
        // 

        public listOfSecuritiesType GetXml0119(ref List<string> errResult, ref mainFormType mainForm, ref contentExtensionType extContent)
        {
            // config main elements
            //
            var lofSecX = new listOfSecuritiesType();

            // Builds the securities list from the WVX view and, when WDA has entries, the DA-1
            // section in extContent.da1. It relies on the values from the last trigger run, and
            // bank account problems go into errResult.
            var taxData = TaxData;
            var doctaxYear = TaxData.TaxYear;
            var prsDict = taxData.Prs;
            var adrDict = taxData.Adr;

            // Alle relevanten Formulare
            var wvtForm = taxData.Frm[EDatZHN.SecuritiesSummary].Default;
            var da1Form = taxData.Frm[EDatZHN.OverpaidTaxes].Default;
            var f001 = m_frmView;

            // Wertschriftenverzeichnis
            var wvBank1 = wvtForm.Itm[EFrm_ZHN_WVT.WT001];
            var wvBank2 = wvtForm.Itm[EFrm_ZHN_WVT.WT002];
            var wvAttForms = wvtForm.Itm[EFrm_ZHN_WVT.WT004];
            var wvAttDA1 = wvtForm.Itm[EFrm_ZHN_WVT.WT005];
            var wvAttClearing = wvtForm.Itm[EFrm_ZHN_WVT.WT006];
            var wvNote1 = wvtForm.Itm[EFrm_ZHN_WVT.WT007].CCol.StringVal;
            var wvNote2 = wvtForm.Itm[EFrm_ZHN_WVT.WT008].CCol.StringVal;
            var wvNote3 = wvtForm.Itm[EFrm_ZHN_WVT.WT009].CCol.StringVal;
            // The note parts are joined with spaces into one text; an unused result becomes null
            // further below.
            var wvNote = StringExt.JoinWith(" ", wvNote1, wvNote2, wvNote3);

            // D.A.1
            var daBank1 = da1Form.Itm[EFrm_ZHN_DAT.FT001];
            var daBank2 = da1Form.Itm[EFrm_ZHN_DAT.FT002];
            var daDomBegin = da1Form.Itm[EFrm_ZHN_DAT.FT018];
            var daDomEnd = da1Form.Itm[EFrm_ZHN_DAT.FT019];
            var daChildren = da1Form.Itm[EFrm_ZHN_DAT.FT005];
            var daDebtInterest = da1Form.Itm[EFrm_ZHN_DAT.FT006];
            var daAdminCost = da1Form.Itm[EFrm_ZHN_DAT.FT007];
            var daEarnTotal = da1Form.Itm[EFrm_ZHN_DAT.FT008];
            var daEarnLocal = da1Form.Itm[EFrm_ZHN_DAT.FT009];
            var daAssets = da1Form.Itm[EFrm_ZHN_DAT.FT012];
            var daCommDepot = da1Form.Itm[EFrm_ZHN_DAT.FT013];
            var daCommLine1 = da1Form.Itm[EFrm_ZHN_DAT.FT014];
            var daCommLine2 = da1Form.Itm[EFrm_ZHN_DAT.FT015];
            var daCitizenUSA = da1Form.Itm[EFrm_ZHN_DAT.FT016];
            var daSocialSecNo = da1Form.Itm[EFrm_ZHN_DAT.FT017];
            var daAttForms = da1Form.Itm[EFrm_ZHN_DAT.FT003];
            var daBankOrRevenue = da1Form.Itm[EFrm_ZHN_DAT.FT004];
            var daNote1 = da1Form.Itm[EFrm_ZHN_DAT.FT020].CCol.StringVal;
            var daNote2 = da1Form.Itm[EFrm_ZHN_DAT.FT021].CCol.StringVal;
            var daNote3 = da1Form.Itm[EFrm_ZHN_DAT.FT022].CCol.StringVal;
            var daNote4 = da1Form.Itm[EFrm_ZHN_DAT.FT023].CCol.StringVal;
            // The four DA-1 note parts are joined the same way.
            var daNote = StringExt.JoinWith(" ", daNote1, daNote2, daNote3, daNote4);

            // ICT Formularfelder
            var f01 = f001.Itm[EFrm_CHN_ICT.FF001];
            var f02 = f001.Itm[EFrm_CHN_ICT.FF002];
            var f03 = f001.Itm[EFrm_CHN_ICT.FF003];
            var f05 = f001.Itm[EFrm_CHN_ICT.FF005];
            var f06 = f001.Itm[EFrm_CHN_ICT.FF006];
            var f07 = f001.Itm[EFrm_CHN_ICT.FF007];
            var f08 = f001.Itm[EFrm_CHN_ICT.FF008];
            var f10 = f001.Itm[EFrm_CHN_ICT.FF010];
            var f11 = f001.Itm[EFrm_CHN_ICT.FF011];
            var f15 = f001.Itm[EFrm_CHN_ICT.FF015];
            var f16 = f001.Itm[EFrm_CHN_ICT.FF016];
            var f17 = f001.Itm[EFrm_CHN_ICT.FF017];
            var f18 = f001.Itm[EFrm_CHN_ICT.FF018];
            var f19 = f001.Itm[EFrm_CHN_ICT.FF019];
            var f20 = f001.Itm[EFrm_CHN_ICT.FF020];
            var f21 = f001.Itm[EFrm_CHN_ICT.FF021];
            var f22 = f001.Itm[EFrm_CHN_ICT.FF022];

            // ------------------------
            //
            // I) Wertschriften-Einträge
            //
            // ------------------------

            TLine_CHN_ICT ictLine = null;

            // Add tax securities
            if (m_lstViewWVX.Calc.HasData)
            {
                // Only active lines are exported, and entries for which Create returns null are
                // dropped.
                var ictLines = m_lstViewWVX.Calc.TblLines;
                var lof_WVT = new List<securityEntryType>();

                for (int did = 0; did < ictLines.Count; did++)
                {
                    ictLine = ictLines[did] as TLine_CHN_ICT;

                    if (ictLine.IsActive)
                    {
                        var lofWVT = securityEntryType.Create(ictLine);

                        if (lofWVT != null)
                            lof_WVT.Add(lofWVT);
                    }
                }

                // Bank account, location, attachments and carry-overs are written only when at
                // least one entry exists.
                if (lof_WVT.Count > 0)
                {
                    lofSecX.securityEntry = lof_WVT.ToArray();

                    // Kontonummer
                    lofSecX.bankAccount = bankAccountType.Create(ref errResult, wvBank1.CCol, wvBank2.CCol, "[WV Personalien] [2010]");

                    // Datum & Ort der Einreichung
                    lofSecX.locationAndDate = FrmSignLine;

                    // Beilagen
                    lofSecX.attachedForms = wvAttForms.CCol.GetXmlIntString();
                    lofSecX.attachedFormDA1 = wvAttDA1.CCol.GetXmlIntString();
                    lofSecX.attachedClearing = wvAttClearing.CCol.GetXmlIntString();

                    // Übertrag Beiblätter
                    lofSecX.carryOverSupplementary1TaxValue = f06.CCol.GetXmlIntString();
                    // Carry-over values come from FF006–FF008 (WVX totals minus page one) and
                    // FF019/FF020 (DA-1 grand totals), as wired in Init.
                    lofSecX.carryOverSupplementary1RevenueA = f07.CCol.GetXmlIntString();
                    lofSecX.carryOverSupplementary1RevenueB = f08.CCol.GetXmlIntString();
                    lofSecX.carryOverSupplementary2TaxValue = f06.CCol.GetXmlIntString();
                    lofSecX.carryOverSupplementary2RevenueA = f07.CCol.GetXmlIntString();
                    lofSecX.carryOverSupplementary2RevenueB = f08.CCol.GetXmlIntString();
                    lofSecX.carryOverFormDA1TaxValue = f19.CCol.GetXmlIntString();
                    lofSecX.carryOverFormDA1RevenueB = f20.CCol.GetXmlIntString();
                }
            }

            // Effective Totals
            lofSecX.totalQualifiedInvestments = f02.CCol.GetXmlIntString();
            // These totals are set whether or not WVX has entries.
            lofSecX.totalTaxValue = taxAmountType.Create(f05);
            lofSecX.subtotalGrossRevenueA1 = taxAmountType.Create(f11);
            lofSecX.subtotalGrossRevenueB = taxAmountType.Create(f10);
            lofSecX.subtotalGrossRevenueA2 = taxAmountType.Create(f11);
            lofSecX.totalGrossRevenue = taxAmountType.Create(f01);

            // An empty note becomes null, and XmlSerializer omits null elements.
            lofSecX.note = wvNote.IsUsed() ? wvNote : null;

            // Setting withholdingTaxSpecified to true makes XmlSerializer always write this value,
            // even when it is zero.
            lofSecX.withholdingTax = f03.CCol.DecimalVal;
            lofSecX.withholdingTaxSpecified = true;


            // ------------------------
            //
            // II) DA1-Einträge
            //
            // ------------------------

            if (m_lstViewWDA.Calc.HasData)
            {
                // DA-1 export follows the same rule: active lines only, and null results from
                // Create are skipped.
                var ictLines = m_lstViewWDA.Calc.TblLines;
                var lof_DA1 = new List<securityEntryDA1Type>();

                for (int did = 0; did < ictLines.Count; did++)
                {
                    ictLine = ictLines[did] as TLine_CHN_ICT;

                    if (ictLine.IsActive)
                    {
                        var lofDA1 = securityEntryDA1Type.Create(ictLine);

                        if (lofDA1 != null)
                            lof_DA1.Add(lofDA1);
                    }
                }

                if (lof_DA1.Count > 0)
                {
                    // extContent.da1 is assigned only when entries exist; otherwise the existing
                    // value of extContent is left as it was.
                    var contentDA1 = new da1Type();
                    extContent.da1 = contentDA1;

                    // Auflistung aller Positionen
                    contentDA1.securityEntryDA1 = lof_DA1.ToArray();

                    // Kontonummer
                    contentDA1.bankAccount = bankAccountType.Create(ref errResult, daBank1.CCol, daBank2.CCol, "[DA1 Antrag] [4150]", true);

                    contentDA1.domicileBeginningOfYear = daDomBegin.CCol.GetXmlString();
                    contentDA1.domicileEndOfYear = daDomEnd.CCol.GetXmlString();
                    contentDA1.numberOfChildren = daChildren.CCol.GetXmlIntString();
                    contentDA1.debtInterest = daDebtInterest.CCol.GetXmlIntString();
                    contentDA1.administrationOfCapitalCost = daAdminCost.CCol.GetXmlIntString();
                    // The total and local earnings fields each export two columns, SCol for state
                    // tax and FCol for federal tax.
                    contentDA1.taxableEarningsTotalForStateTax = daEarnTotal.SCol.GetXmlIntString();
                    contentDA1.taxableEarningsTotalForFederalTax = daEarnTotal.FCol.GetXmlIntString();
                    contentDA1.taxableEarningsZHForStateTax = daEarnLocal.SCol.GetXmlIntString();
                    contentDA1.taxableEarningsCHForFederalTax = daEarnLocal.FCol.GetXmlIntString();
                    contentDA1.assetsTotal = daAssets.CCol.GetXmlIntString();
                    // These flags set to true make both booleans always appear in the XML, false
                    // included.
                    contentDA1.earningsCommunityDepot = daCommDepot.CCol.BooleanVal;
                    contentDA1.earningsCommunityDepotSpecified = true;
                    contentDA1.earningsCommunityLine1 = daCommLine1.CCol.GetXmlString();
                    contentDA1.earningsCommunityLine2 = daCommLine2.CCol.GetXmlString();
                    contentDA1.citizenshipUSA = daCitizenUSA.CCol.BooleanVal;
                    contentDA1.citizenshipUSASpecified = true;
                    contentDA1.usaSocialSecurityNumber = daSocialSecNo.CCol.GetXmlString();

                    contentDA1.securityNote = daNote.IsUsed() ? daNote : null;

                    // Übertrag / Totale
                    contentDA1.carryOverTaxValueEndOfYear = f15.CCol.GetXmlIntString();
                    // DA-1 carry-overs use FF015–FF018 (grand minus page one) and the totals use
                    // FF019–FF022, matching the sums wired in Init.
                    contentDA1.carryOverGrossRevenue = f16.CCol.GetXmlIntString();
                    contentDA1.carryOverFlatRateTaxCharging = f17.CCol.GetXmlIntString();
                    contentDA1.carryOverTaxSecureUSA = f18.CCol.GetXmlIntString();
                    contentDA1.totalTaxValueEndOfYear = f19.CCol.GetXmlIntString();
                    contentDA1.totalGrossRevenue = f20.CCol.GetXmlIntString();
                    contentDA1.totalFlatRateTaxCharging = f21.CCol.GetXmlIntString();
                    contentDA1.totalTaxSecureUSA = f22.CCol.GetXmlIntString();

                    // Anlagefonds-Beilage 
                    contentDA1.attachedForms = daAttForms.CCol.Int32Val > 0;
                    // The Specified flag mirrors the value, so the element is written only when
                    // true and left out when false.
                    contentDA1.attachedFormsSpecified = contentDA1.attachedForms;

                    // Bank- oder Ertragskonto
                    contentDA1.bankOrRevenueAccount = daBankOrRevenue.CCol.Int32Val > 0;
                    // The same pattern applies here: a false value is not serialized.
                    contentDA1.bankOrRevenueAccountSpecified = contentDA1.bankOrRevenueAccount;
                }
            }

            // The DA-1 part travels back through the extContent reference, not through this return
            // value.
            return lofSecX;
        }
    }
}
