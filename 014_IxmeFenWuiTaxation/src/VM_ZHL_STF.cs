/*
 * Builds a tax form page whose cells are largely derived from other forms and from totals of a
 * table in the same tax data. Setup registers the page's form data and typed items under the
 * EFrm_ZHL_STF keys and keeps the resulting view. Init needs that view: it looks the items up
 * again and wires each calculated cell to its sources through sum, difference, product, quotient,
 * minimum and conditional rules. The boolean item Pos26 decides whether Pos23 or the Pos31, Pos44
 * and Pos46 chain receives the conditional values. EvalData then reports whether either of two
 * optional items holds content.
 */
using IxmeFen;
using IxmeFen.TaxDefines;
using IxmeFen.Value;
using IxmeFen.WpfTax;


namespace IxmeFen.WuiTaxation
{
    /// <summary>
    /// Form item for this page, driven through the TaxFrmItem overrides below: Setup first, then
    /// Init, with EvalData, RunClear and focus handling used afterwards.
    /// </summary>
    public class VM_ZHL_STF: TaxFrmItem
    {
        /// <summary>
        /// Default view of the AufteilungStfAnteile form data. Setup assigns it, and Init and
        /// EvalData read it, so Setup must run before either of them.
        /// </summary>
        private FrmView m_frmView;
        /// <summary>
        /// Constant cell holding 100. Init creates it again on every call, and its only use is as
        /// the minuend in the Pos34 rule.
        /// </summary>
        private ITaxCell m_prc100;
  
        public VM_ZHL_STF() : base(ETaxFrmDisplay.AnlPrcAmnt, EFrmZHL.SteSTF, EFrmZHL.SteSTF1, 2, 1)
        {
        }
        /// <summary>
        /// Creates one instance of the form data typed by EFrm_ZHL_STF and registers every item
        /// with its value type and cell format. Init later reaches each item only through these
        /// enum keys, so any key it reads must be registered here first.
        /// </summary>
        public override void Setup()
        {
            TaxData td = TaxData;
            int year = td.TaxYear;
            object frm = TaxForm;
            FrmView frmView;
            td.Frm.InitData(EDatZHL.AufteilungStfAnteile, 1, new[] { typeof(EFrm_ZHL_STF) });
            m_frmView = frmView = td.Frm[EDatZHL.AufteilungStfAnteile].Default;

            // Most items are ValInt32 amounts. The RData entries pass no label, while the ROpt
            // entries further down add a label text as the fifth argument.
            frmView.InitItm<Value.ValInt32>(frm, EFrm_ZHL_STF.aStfAnteil_Pos01_Kennzahl, ECellFmts.RData);
            frmView.InitItm<Value.ValInt32>(frm, EFrm_ZHL_STF.bStfAnteil_Pos02_Kennzahl, ECellFmts.RData);
            frmView.InitItm<Value.ValInt32>(frm, EFrm_ZHL_STF.cStfAnteil_Pos03_Kennzahl, ECellFmts.RData);
            frmView.InitItm<Value.ValInt32>(frm, EFrm_ZHL_STF.dStfAnteil_Pos04_Kennzahl, ECellFmts.RData);
            frmView.InitItm<Value.ValInt32>(frm, EFrm_ZHL_STF.eStfAnteil_Pos05_Kennzahl, ECellFmts.RData);
            frmView.InitItm<Value.ValInt32>(frm, EFrm_ZHL_STF.fStfAnteil_Pos06_Kennzahl, ECellFmts.RData);
            frmView.InitItm<Value.ValInt32>(frm, EFrm_ZHL_STF.gStfAnteil_Pos07_Kennzahl, ECellFmts.RData);
            frmView.InitItm<Value.ValInt32>(frm, EFrm_ZHL_STF.hStfAnteil_Pos08_Kennzahl, ECellFmts.RData);
            frmView.InitItm<Value.ValInt32>(frm, EFrm_ZHL_STF.iStfAnteil_Pos09_Kennzahl, ECellFmts.RData);
            frmView.InitItm<Value.ValInt32>(frm, EFrm_ZHL_STF.jStfAnteil_Pos10_Kennzahl, ECellFmts.RData);
            frmView.InitItm<Value.ValInt32>(frm, EFrm_ZHL_STF.kStfAnteil_Pos11_Kennzahl, ECellFmts.RData);
            frmView.InitItm<Value.ValInt32>(frm, EFrm_ZHL_STF.lStfAnteil_Pos12_Kennzahl, ECellFmts.RData);
            frmView.InitItm<Value.ValInt32>(frm, EFrm_ZHL_STF.mStfAnteil_Pos13_Kennzahl, ECellFmts.RData);
            frmView.InitItm<Value.ValInt32>(frm, EFrm_ZHL_STF.nStfAnteil_Pos14_Kennzahl, ECellFmts.RData);
            frmView.InitItm<Value.ValInt32>(frm, EFrm_ZHL_STF.oStfAnteil_Summe_Kennzahl, ECellFmts.RData);
            frmView.InitItm<Value.ValInt32>(frm, EFrm_ZHL_STF.pStfAnteil_Pos16_Kennzahl, ECellFmts.RData);
            frmView.InitItm<Value.ValInt32>(frm, EFrm_ZHL_STF.qStfAnteil_Pos17_Kennzahl, ECellFmts.RData);
            frmView.InitItm<Value.ValInt32>(frm, EFrm_ZHL_STF.rStfAnteil_Pos18_Gesamt03Pkt16u17_ausgefuellt, ECellFmts.RData);
            frmView.InitItm<Value.ValInt32>(frm, EFrm_ZHL_STF.sStfAnteil_Pos19_Kennzahl, ECellFmts.RData);
            frmView.InitItm<Value.ValInt32>(frm, EFrm_ZHL_STF.tStfAnteil_Pos20_Kennzahl, ECellFmts.RData);
            frmView.InitItm<Value.ValInt32>(frm, EFrm_ZHL_STF.uStfAnteil_Pos21_Kennzahl, ECellFmts.RData);
            frmView.InitItm<Value.ValInt32>(frm, EFrm_ZHL_STF.vStfAnteil_Pos22_Kennzahl, ECellFmts.RData);
            // Pos23 and Pos24 are optional cells, each with its own label text. Pos23 is filled
            // later by a conditional rule, and Pos24 is one of the two items that EvalData checks.
            frmView.InitItm<Value.ValInt32>(frm, EFrm_ZHL_STF.wStfAnteil_Pos23_Kennzahl, ECellFmts.ROpt, null, "STAF Pos. 9");
            frmView.InitItm<Value.ValInt32>(frm, EFrm_ZHL_STF.xStfAnteil_Pos24_Kennzahl, ECellFmts.ROpt, null, "STAF Pos. 10");
            // Pos25 uses ValDblK1 because Init fills it from a quotient scaled by 100, not from a
            // whole-number amount.
            frmView.InitItm<ValDblK1>(frm, EFrm_ZHL_STF.yStfAnteil_Pos25_StFanteil_Steuerbegünstigt_SonderSTS, ECellFmts.RData);
            // Pos26 is the only boolean item. Init compares it against ValBool.False or
            // ValBool.True to choose between the Pos23 branch and the Pos31, Pos44 and Pos46
            // branches.
            frmView.InitItm<Value.ValBool>(frm, EFrm_ZHL_STF.zStfAnteil_Pos26_ohneSchriftJederzeitWiderruflich_Telearb, ECellFmts.RData);
            frmView.InitItm<Value.ValInt32>(frm, EFrm_ZHL_STF.aaStfAnteil_Pos27_Kennzahl, ECellFmts.RData);
            frmView.InitItm<Value.ValInt32>(frm, EFrm_ZHL_STF.abStfAnteil_Pos28_Kennzahl, ECellFmts.RData);
            frmView.InitItm<Value.ValInt32>(frm, EFrm_ZHL_STF.acStfAnteil_Pos29_Kennzahl, ECellFmts.RData);
            frmView.InitItm<Value.ValInt32>(frm, EFrm_ZHL_STF.adStfAnteil_Pos30_Kennzahl, ECellFmts.RData);
            frmView.InitItm<Value.ValInt32>(frm, EFrm_ZHL_STF.aeStfAnteil_Pos31_Gesamt06_22laut_31_28, ECellFmts.RData);
            frmView.InitItm<Value.ValInt32>(frm, EFrm_ZHL_STF.afStfAnteil_Pos32_LFhTg, ECellFmts.RData);
            frmView.InitItm<Value.ValInt32>(frm, EFrm_ZHL_STF.agStfAnteil_Pos33_Gesamt23laut_31_9, ECellFmts.RData);
            // Pos34 and Pos35 are ValDblK1 percentages. Pos34 is set up as 100 minus Pos35, and
            // Pos35 is the factor used in the products for Pos33, Pos37 and Pos41.
            frmView.InitItm<ValDblK1>(frm, EFrm_ZHL_STF.ahStfAnteil_Pos34_STFanteil_Pos25_Pos33, ECellFmts.RData);
            frmView.InitItm<ValDblK1>(frm, EFrm_ZHL_STF.aiStfAnteil_Pos35_Kennzahl, ECellFmts.RData);
            frmView.InitItm<Value.ValInt32>(frm, EFrm_ZHL_STF.ajStfAnteil_Pos36_Kennzahl, ECellFmts.RData);
            frmView.InitItm<Value.ValInt32>(frm, EFrm_ZHL_STF.akStfAnteil_Pos37_Kennzahl, ECellFmts.RData);
            frmView.InitItm<Value.ValInt32>(frm, EFrm_ZHL_STF.alStfAnteil_Pos38_Kennzahl, ECellFmts.RData);
            frmView.InitItm<Value.ValInt32>(frm, EFrm_ZHL_STF.amStfAnteil_Pos39_Kennzahl, ECellFmts.RData);
            frmView.InitItm<Value.ValInt32>(frm, EFrm_ZHL_STF.anStfAnteil_Pos40_Kennzahl, ECellFmts.RData);
            frmView.InitItm<Value.ValInt32>(frm, EFrm_ZHL_STF.aoStfAnteil_Pos41_Kennzahl, ECellFmts.RData);
            frmView.InitItm<Value.ValInt32>(frm, EFrm_ZHL_STF.apStfAnteil_Pos42_Kennzahl, ECellFmts.RData);
            frmView.InitItm<Value.ValInt32>(frm, EFrm_ZHL_STF.aqStfAnteil_Pos43_Gesamt35_41, ECellFmts.RData);
            // Pos44 through Pos47 are optional cells with label texts. Pos44 and Pos46 receive
            // conditional values in Init, while Pos45 is the second item EvalData checks.
            frmView.InitItm<Value.ValInt32>(frm, EFrm_ZHL_STF.arStfAnteil_Pos44_Erhöhung_Pos31, ECellFmts.ROpt, null, "STAF Pos. 15");
            frmView.InitItm<Value.ValInt32>(frm, EFrm_ZHL_STF.asStfAnteil_Pos45_Erhöhung_Pos33, ECellFmts.ROpt, null, "STAF Pos. 16");
            frmView.InitItm<Value.ValInt32>(frm, EFrm_ZHL_STF.atStfAnteil_Pos46_Erhöhung_Pos59, ECellFmts.ROpt, null, "STAF Pos. 17");
            frmView.InitItm<Value.ValInt32>(frm, EFrm_ZHL_STF.auStfAnteil_Pos47_Erhöhung_Pos60, ECellFmts.ROpt, null, "STAF Pos. 18");
            // Pos48 is ValDblK1 because Init derives it as a quotient scaled by 100.
            frmView.InitItm<ValDblK1>(frm, EFrm_ZHL_STF.avStfAnteil_Pos48_Gesamt46_47, ECellFmts.RData);
            frmView.InitItm<Value.ValInt32>(frm, EFrm_ZHL_STF.awStfAnteil_Pos49_Kennzahl, ECellFmts.RData);
            frmView.InitItm<Value.ValInt32>(frm, EFrm_ZHL_STF.axStfAnteil_Pos50_Kennzahl, ECellFmts.RData);
            frmView.InitItm<Value.ValInt32>(frm, EFrm_ZHL_STF.ayStfAnteil_Pos51_Kennzahl, ECellFmts.RData);
            frmView.InitItm<Value.ValInt32>(frm, EFrm_ZHL_STF.azStfAnteil_Pos52_Kennzahl, ECellFmts.RData);
            frmView.InitItm<Value.ValInt32>(frm, EFrm_ZHL_STF.baStfAnteil_Pos53_Kennzahl, ECellFmts.RData);
            frmView.InitItm<Value.ValInt32>(frm, EFrm_ZHL_STF.bbStfAnteil_Pos54_Kennzahl, ECellFmts.RData);
            frmView.InitItm<Value.ValInt32>(frm, EFrm_ZHL_STF.bcStfAnteil_Pos55_Kennzahl, ECellFmts.RData);
            // The keys jump from Pos55 to Pos57, so no Pos56 item is registered. Init's local
            // names shift from this key on.
            frmView.InitItm<Value.ValInt32>(frm, EFrm_ZHL_STF.bdStfAnteil_Pos57_Kennzahl, ECellFmts.RData);
            frmView.InitItm<Value.ValInt32>(frm, EFrm_ZHL_STF.beStfAnteil_Pos58_StYerm, ECellFmts.RData);
            frmView.InitItm<Value.ValInt32>(frm, EFrm_ZHL_STF.bfStfAnteil_Pos59_Gesamt57_30, ECellFmts.RData);
            frmView.InitItm<Value.ValInt32>(frm, EFrm_ZHL_STF.bgStfAnteil_Pos60_nachPraemiensatzaufteilen, ECellFmts.RData);
            // The two Zeile items carry their own label texts and get no calculation rule in Init.
            frmView.InitItm<Value.ValInt32>(frm, EFrm_ZHL_STF.Zl1015, ECellFmts.RData, null, "Zeile 1015");
            frmView.InitItm<Value.ValInt32>(frm, EFrm_ZHL_STF.Zl1016, ECellFmts.RData, null, "Zeile 1016");
        }
        /// <summary>
        /// Fetches the other form views and the table view, then turns many of the items into
        /// calculated cells. Sources come from other forms, from table totals and from cells on
        /// this page. A rule may refer to a cell whose own rule is set up further down, because
        /// every item object already exists from Setup.
        /// </summary>
        public override void Init()
        {
            TaxData td = TaxData;
            object frm = TaxForm;
            // Reuses the view stored by Setup rather than looking it up again.
            FrmView frmView = m_frmView;
            FrmView frmAntr = td.Frm[EDatZHL.Antr].Default;
            FrmView frmEink = td.Frm[EDatZHL.Eink].Default;
            FrmView frmErmi = td.Frm[EDatZHL.Ermi].Default;
            FrmView frmAnka = td.Frm[EDatZHL.Anka].Default;
            FrmView frmSTFA = td.Frm[EDatZHL.SteueraufteilungA].Default;
            FrmView frmSTFB = td.Frm[EDatZHL.SteueraufteilungB].Default;
            FrmView frmSTFC = td.Frm[EDatZHL.SteueraufteilungC].Default;
            FrmView frmSTFD = td.Frm[EDatZHL.SteueraufteilungD].Default;
            // Only two column totals of this table are used, for Pos03 and Pos05.
            TblView tblV_NichtselbstaendigeArbeit = td.Tbl[ETblZHL.ZusammenstellungNichtselbst_StfAnteil].Default;
            // The local number matches the position for itmSTFwA01 to itmSTFwA55. Number 15 is the
            // Summe item.
            FrmItm itmSTFwA01 =  		frmView.Itm[EFrm_ZHL_STF.aStfAnteil_Pos01_Kennzahl];
            FrmItm itmSTFwA02 =  		frmView.Itm[EFrm_ZHL_STF.bStfAnteil_Pos02_Kennzahl];
            FrmItm itmSTFwA03 =  		frmView.Itm[EFrm_ZHL_STF.cStfAnteil_Pos03_Kennzahl];
            FrmItm itmSTFwA04 =  		frmView.Itm[EFrm_ZHL_STF.dStfAnteil_Pos04_Kennzahl];
            FrmItm itmSTFwA05 =  		frmView.Itm[EFrm_ZHL_STF.eStfAnteil_Pos05_Kennzahl];
            FrmItm itmSTFwA06 =  		frmView.Itm[EFrm_ZHL_STF.fStfAnteil_Pos06_Kennzahl];
            FrmItm itmSTFwA07 =  		frmView.Itm[EFrm_ZHL_STF.gStfAnteil_Pos07_Kennzahl];
            FrmItm itmSTFwA08 =  		frmView.Itm[EFrm_ZHL_STF.hStfAnteil_Pos08_Kennzahl];
            FrmItm itmSTFwA09 =         frmView.Itm[EFrm_ZHL_STF.iStfAnteil_Pos09_Kennzahl];
            FrmItm itmSTFwA10 =         frmView.Itm[EFrm_ZHL_STF.jStfAnteil_Pos10_Kennzahl];
            FrmItm itmSTFwA11 =         frmView.Itm[EFrm_ZHL_STF.kStfAnteil_Pos11_Kennzahl];
            FrmItm itmSTFwA12 =         frmView.Itm[EFrm_ZHL_STF.lStfAnteil_Pos12_Kennzahl];
            FrmItm itmSTFwA13 =         frmView.Itm[EFrm_ZHL_STF.mStfAnteil_Pos13_Kennzahl];
            FrmItm itmSTFwA14 =         frmView.Itm[EFrm_ZHL_STF.nStfAnteil_Pos14_Kennzahl];
            FrmItm itmSTFwA15 =         frmView.Itm[EFrm_ZHL_STF.oStfAnteil_Summe_Kennzahl];
            FrmItm itmSTFwA16 =         frmView.Itm[EFrm_ZHL_STF.pStfAnteil_Pos16_Kennzahl];
            FrmItm itmSTFwA17 =         frmView.Itm[EFrm_ZHL_STF.qStfAnteil_Pos17_Kennzahl];
            FrmItm itmSTFwA18 =         frmView.Itm[EFrm_ZHL_STF.rStfAnteil_Pos18_Gesamt03Pkt16u17_ausgefuellt];
            FrmItm itmSTFwA19 =         frmView.Itm[EFrm_ZHL_STF.sStfAnteil_Pos19_Kennzahl];
            FrmItm itmSTFwA20 =         frmView.Itm[EFrm_ZHL_STF.tStfAnteil_Pos20_Kennzahl];
            FrmItm itmSTFwA21 =         frmView.Itm[EFrm_ZHL_STF.uStfAnteil_Pos21_Kennzahl];
            FrmItm itmSTFwA22 =         frmView.Itm[EFrm_ZHL_STF.vStfAnteil_Pos22_Kennzahl];
            FrmItm itmSTFwA23 =         frmView.Itm[EFrm_ZHL_STF.wStfAnteil_Pos23_Kennzahl];
            FrmItm itmSTFwA24 =         frmView.Itm[EFrm_ZHL_STF.xStfAnteil_Pos24_Kennzahl];
            FrmItm itmSTFwA25 =         frmView.Itm[EFrm_ZHL_STF.yStfAnteil_Pos25_StFanteil_Steuerbegünstigt_SonderSTS];
            FrmItm itmSTFwA26 =         frmView.Itm[EFrm_ZHL_STF.zStfAnteil_Pos26_ohneSchriftJederzeitWiderruflich_Telearb];
            FrmItm itmSTFwA27 =         frmView.Itm[EFrm_ZHL_STF.aaStfAnteil_Pos27_Kennzahl];
            FrmItm itmSTFwA28 =         frmView.Itm[EFrm_ZHL_STF.abStfAnteil_Pos28_Kennzahl];
            FrmItm itmSTFwA29 =         frmView.Itm[EFrm_ZHL_STF.acStfAnteil_Pos29_Kennzahl];
            FrmItm itmSTFwA30 =         frmView.Itm[EFrm_ZHL_STF.adStfAnteil_Pos30_Kennzahl];
            FrmItm itmSTFwA31 =         frmView.Itm[EFrm_ZHL_STF.aeStfAnteil_Pos31_Gesamt06_22laut_31_28];
            FrmItm itmSTFwA32 =         frmView.Itm[EFrm_ZHL_STF.afStfAnteil_Pos32_LFhTg];
            FrmItm itmSTFwA33 =         frmView.Itm[EFrm_ZHL_STF.agStfAnteil_Pos33_Gesamt23laut_31_9];
            FrmItm itmSTFwA34 =         frmView.Itm[EFrm_ZHL_STF.ahStfAnteil_Pos34_STFanteil_Pos25_Pos33];
            FrmItm itmSTFwA35 =         frmView.Itm[EFrm_ZHL_STF.aiStfAnteil_Pos35_Kennzahl];
            FrmItm itmSTFwA36 =         frmView.Itm[EFrm_ZHL_STF.ajStfAnteil_Pos36_Kennzahl];
            FrmItm itmSTFwA37 =         frmView.Itm[EFrm_ZHL_STF.akStfAnteil_Pos37_Kennzahl];
            FrmItm itmSTFwA38 =         frmView.Itm[EFrm_ZHL_STF.alStfAnteil_Pos38_Kennzahl];
            FrmItm itmSTFwA39 =         frmView.Itm[EFrm_ZHL_STF.amStfAnteil_Pos39_Kennzahl];
            FrmItm itmSTFwA40 =         frmView.Itm[EFrm_ZHL_STF.anStfAnteil_Pos40_Kennzahl];
            FrmItm itmSTFwA41 =         frmView.Itm[EFrm_ZHL_STF.aoStfAnteil_Pos41_Kennzahl];
            FrmItm itmSTFwA42 =         frmView.Itm[EFrm_ZHL_STF.apStfAnteil_Pos42_Kennzahl];
            FrmItm itmSTFwA43 =         frmView.Itm[EFrm_ZHL_STF.aqStfAnteil_Pos43_Gesamt35_41];
            FrmItm itmSTFwA44 =         frmView.Itm[EFrm_ZHL_STF.arStfAnteil_Pos44_Erhöhung_Pos31];
            FrmItm itmSTFwA45 =         frmView.Itm[EFrm_ZHL_STF.asStfAnteil_Pos45_Erhöhung_Pos33];
            FrmItm itmSTFwA46 =         frmView.Itm[EFrm_ZHL_STF.atStfAnteil_Pos46_Erhöhung_Pos59];
            FrmItm itmSTFwA47 =         frmView.Itm[EFrm_ZHL_STF.auStfAnteil_Pos47_Erhöhung_Pos60];
            FrmItm itmSTFwA48 =         frmView.Itm[EFrm_ZHL_STF.avStfAnteil_Pos48_Gesamt46_47];
            FrmItm itmSTFwA49 =         frmView.Itm[EFrm_ZHL_STF.awStfAnteil_Pos49_Kennzahl];
            FrmItm itmSTFwA50 =         frmView.Itm[EFrm_ZHL_STF.axStfAnteil_Pos50_Kennzahl];
            FrmItm itmSTFwA51 =         frmView.Itm[EFrm_ZHL_STF.ayStfAnteil_Pos51_Kennzahl];
            FrmItm itmSTFwA52 =         frmView.Itm[EFrm_ZHL_STF.azStfAnteil_Pos52_Kennzahl];
            FrmItm itmSTFwA53 =         frmView.Itm[EFrm_ZHL_STF.baStfAnteil_Pos53_Kennzahl];
            FrmItm itmSTFwA54 =         frmView.Itm[EFrm_ZHL_STF.bbStfAnteil_Pos54_Kennzahl];
            FrmItm itmSTFwA55 =         frmView.Itm[EFrm_ZHL_STF.bcStfAnteil_Pos55_Kennzahl];
            // From here on the local numbers lag one behind the positions: itmSTFwA56 is Pos57,
            // A57 is Pos58, A58 is Pos59 and A59 is Pos60.
            FrmItm itmSTFwA56 =         frmView.Itm[EFrm_ZHL_STF.bdStfAnteil_Pos57_Kennzahl];
            FrmItm itmSTFwA57 =         frmView.Itm[EFrm_ZHL_STF.beStfAnteil_Pos58_StYerm];
            FrmItm itmSTFwA58 =         frmView.Itm[EFrm_ZHL_STF.bfStfAnteil_Pos59_Gesamt57_30];
            FrmItm itmSTFwA59 =         frmView.Itm[EFrm_ZHL_STF.bgStfAnteil_Pos60_nachPraemiensatzaufteilen];
            // The cell is created outside the form's item list and given the value 100 on the next
            // line.
            m_prc100 = new TaxCell<ValDblK1>(TaxData, true); // nicht im Formular vorkommende Hilfswerte (Konstante)
            m_prc100.InitValue((ValDblK1)100d, true);
            // These four EFrm_ZHL_HSE items are looked up in the frmAntr view, and their SCol
            // cells serve as sources.
            FrmItm itmHSEf01 = frmAntr.Itm[EFrm_ZHL_HSE.Pos01_Summe_1_19_Anlage_HSEinkünfte];                                               // Anlage HSE;
            FrmItm itmHSEf21 = frmAntr.Itm[EFrm_ZHL_HSE.Pos21_Summewie_31];     															// Anlage HSE;
            FrmItm itmHSEf31 = frmAntr.Itm[EFrm_ZHL_HSE.Pos31_SummeAnzuwendenden_Steuersaetzen];						// Anlage HSE;
            FrmItm itmHSEf33 = frmAntr.Itm[EFrm_ZHL_HSE.Pos33_Allgemeiner_Steuersatz_Pos31abzueglichLf_Steuersatz_ohneLohnst];				// Anlage HSE;
            // The items from the STFA, STFB, STFC and STFD forms and from frmAnka are used through
            // their CCol cells.
            FrmItm itmSTF__1 = frmSTFA.Itm[EFrm_ZHL_STFA.a12_Gesamtbetrag_der_Einkuenfte_StF];

            FrmItm itmZ__09 = frmSTFB.Itm[EFrm_ZHL_STFB.a7_Gedruckt_zB_vom_LFb_Kz_353_Pos2];
            FrmItm itmZ__10 = frmSTFB.Itm[EFrm_ZHL_STFB.a8_Zaehler_fuer_FV_8];
            FrmItm itmZ__11 = frmSTFB.Itm[EFrm_ZHL_STFB.a9_Nenner_fuer_FV8];
            FrmItm itmZ__15 = frmSTFB.Itm[EFrm_ZHL_STFB.a11_Widerruf_Kz_353_Pos_4_Satz1];
            FrmItm itmZ_BS = frmSTFB.Itm[EFrm_ZHL_STFB.a32_Telearbeit_SonderausgSteuerIII_1];
           
            FrmItm itmZ__18b = frmErmi.Itm[EFrm_CHL_IKA.Pos49_Telearbeit_Einkuenfte];
            FrmItm itmZ__19Steuerrecht = frmSTFC.Itm[EFrm_ZHL_STFC.a22_Wert_FV8_wenn_Pos09_vorhanden];
            FrmItm itmZ__i18Steuerrecht = frmAnka.Itm[EFrm_CHL_FBT.Pos05_BMG_Steuer_Sachbezugswerte];
            FrmItm itmSTFD02 = frmSTFD.Itm[EFrm_ZHL_STFD.Pos02_BonusPraemien];
            
            // Table totals are taken directly as ITaxCell objects, not as form items.
            ITaxCell cllTax_FeinTau1000 = tblV_NichtselbstaendigeArbeit.Tot[ECol_ZHL_STFB.Pos06_STV_gesetzlich_max7_18x100faelligBetraege];
            ITaxCell cllTax_FeinOBR1000 = tblV_NichtselbstaendigeArbeit.Tot[ECol_ZHL_STFB.Pos07_OeBeitragRente_gesetzl_max7_18x100faelligBetraege];
            td.InitCellFocus(frm, itmSTFwA01.SCol);                           // Voreinstellung Tabulator;
            // Pos01, Pos04, Pos07 and Pos09 take the SCol cells of the HSE items. Pos03 and Pos05
            // take the two table totals, and Pos06 takes the Anka item.
            itmSTFwA01.CCol.AddRefSum(true, itmHSEf01.SCol);                 // Anlage HSE;
            itmSTFwA03.CCol.AddRefSum(true, cllTax_FeinTau1000);
            itmSTFwA04.CCol.AddRefSum(true, itmHSEf21.SCol);                 // Anlage HSE;
            itmSTFwA05.CCol.AddRefSum(true, cllTax_FeinOBR1000);
            itmSTFwA06.CCol.AddRefSum(true, itmZ__i18Steuerrecht.CCol);
            itmSTFwA07.CCol.AddRefSum(true, itmHSEf31.SCol);                 // Anlage HSE;
            // Pos08 is set up as Pos01 plus Pos03 plus Pos04, minus Pos02, Pos05, Pos06 and Pos07.
            // For example, 1000 + 200 + 300 − (100 + 50 + 0 + 0) gives 1350.
            itmSTFwA08.CCol.AddTotSum(itmSTFwA01.CCol, itmSTFwA03.CCol, itmSTFwA04.CCol).
                       SubTotSum(itmSTFwA02.CCol, itmSTFwA05.CCol, itmSTFwA06.CCol, itmSTFwA07.CCol);
            itmSTFwA09.CCol.AddRefSum(true, itmHSEf33.SCol);                 // Anlage HSE;
            // Pos10 is set up as Pos08 minus Pos09. For example, 1350 − 350 gives 1000.
            itmSTFwA10.CCol.AddTotSum(itmSTFwA08.CCol).SubTotSum(itmSTFwA09.CCol);
            // Pos11 to Pos14 each take a single item from the STFA, STFB, STFC and STFD forms.
            itmSTFwA11.CCol.AddRefSum(true, itmSTF__1.CCol);
            itmSTFwA12.CCol.AddRefSum(true, itmZ_BS.CCol);
            itmSTFwA13.CCol.AddRefSum(true, itmZ__19Steuerrecht.CCol);
            itmSTFwA14.CCol.AddRefSum(true, itmSTFD02.CCol);
            // Pos15 is set up as the sum of Pos11 to Pos14.
            itmSTFwA15.CCol.AddTotSum(itmSTFwA11.CCol, itmSTFwA12.CCol, itmSTFwA13.CCol, itmSTFwA14.CCol);
            //
            itmSTFwA16.CCol.SetMinMax(ValInt32.Zero, ValInt32.Max, true);
            // Pos16 is set up as 0.7 times Pos08, with the range from the line above of zero up to
            // ValInt32.Max. For example, a Pos08 of 1350 gives 945.
            itmSTFwA16.CCol.SetMltVal(false, itmSTFwA08.CCol, 0.7m);
            //
            itmSTFwA17.CCol.SetMinMax(ValInt32.Zero, ValInt32.Max, true);
            // Pos17 takes Pos10 within the same range. Below, Pos18 is the smallest of Pos15,
            // Pos16 and Pos17, and Pos19 is Pos10 minus Pos18. For example, with Pos15 = 900,
            // Pos16 = 945 and Pos17 = 1000, Pos18 is 900 and Pos19 is 1000 − 900 = 100.
            itmSTFwA17.CCol.AddRefSum(false, itmSTFwA10.CCol);
            //
            itmSTFwA18.CCol.SetCmpMin(true, itmSTFwA15.CCol, itmSTFwA16.CCol, itmSTFwA17.CCol);
            //
            itmSTFwA19.CCol.AddTotSum(itmSTFwA10.CCol).SubTotSum(itmSTFwA18.CCol);
            //
            itmSTFwA20.CCol.SetRefVal(false, itmSTFwA19.CCol);
            // Pos20 to Pos22 copy Pos19, Pos06 and Pos02. The line after them sums the three into
            // the Pos57 cell (itmSTFwA56).
            itmSTFwA21.CCol.SetRefVal(false, itmSTFwA06.CCol);
            itmSTFwA22.CCol.SetRefVal(false, itmSTFwA02.CCol);
            //
            itmSTFwA56.CCol.AddTotSum(itmSTFwA20.CCol, itmSTFwA21.CCol, itmSTFwA22.CCol);
            
            // Pos23 takes the Pos57 sum when Pos26 compares equal to ValBool.False. Pos31 below
            // uses the same test with ValBool.True.
            itmSTFwA23.CCol.SetCndVal(false, itmSTFwA26.CCol, ETaxValCheck.BothValues, ValBool.False.Int32Val, itmSTFwA56.CCol, (ITaxCell)null);
            
            // Pos25 is set up as Pos21 divided by Pos23 with factor 100. For example, 300 / 1200 ×
            // 100 gives 25.0.
            itmSTFwA25.CCol.SetDivVal(true, itmSTFwA21.CCol, itmSTFwA23.CCol, 100.0m);
            
            // Pos27 repeats Pos19 as the start of the second chain.
            itmSTFwA27.CCol.SetRefVal(false, itmSTFwA19.CCol);
            // Pos28 is set up as the sum of three STFB items, and Pos30 takes the single STFB item
            // on the next line.
            itmSTFwA28.CCol.AddRefSum(true, itmZ__10.CCol, itmZ__11.CCol, itmZ__15.CCol);
            itmSTFwA30.CCol.AddRefSum(true, itmZ__09.CCol);
            // Pos42 and Pos43 copy the same sources as Pos21 and Pos22, namely Pos06 and Pos02.
            itmSTFwA42.CCol.SetRefVal(false, itmSTFwA06.CCol);
            itmSTFwA43.CCol.SetRefVal(false, itmSTFwA02.CCol);
            //
            itmSTFwA57.CCol.AddTotSum(itmSTFwA27.CCol, itmSTFwA29.CCol, itmSTFwA30.CCol).SubTotSum(itmSTFwA28.CCol);
            // Pos58 (itmSTFwA57) is set up as Pos27 + Pos29 + Pos30 − Pos28, and Pos29 gets no
            // rule here. Pos31 takes Pos58 only when Pos26 compares equal to ValBool.True.
            itmSTFwA31.CCol.SetCndVal(false, itmSTFwA26.CCol, ETaxValCheck.BothValues, ValBool.True.Int32Val, itmSTFwA57.CCol, (ITaxCell)null);
            //
            itmSTFwA32.CCol.AddTotSum(itmSTFwA31.CCol).SubTotSum(itmSTFwA33.CCol);
            // Pos32, on the line above, is Pos31 minus Pos33. Pos34 is 100 minus Pos35, so a Pos35
            // of 25.0 gives 75.0.
            itmSTFwA34.CCol.AddTotSum(m_prc100).SubTotSum(itmSTFwA35.CCol);
            // Pos59 (itmSTFwA58) is set up as Pos32 + Pos40 + Pos42 + Pos43 − Pos36 − Pos39. Pos44
            // receives it on the next line under the ValBool.True condition on Pos26.
            itmSTFwA58.CCol.AddRefSum(true, itmSTFwA32.CCol, itmSTFwA40.CCol, itmSTFwA42.CCol, itmSTFwA43.CCol).SubRefSum(true, itmSTFwA36.CCol, itmSTFwA39.CCol);
            itmSTFwA44.CCol.SetCndVal(false, itmSTFwA26.CCol, ETaxValCheck.BothValues, ValBool.True.Int32Val, itmSTFwA58.CCol, (ITaxCell)null);
            //
            itmSTFwA33.CCol.SetMltVal(false, itmSTFwA31.CCol, itmSTFwA35.CCol, 0.01m);
            // Pos29 is split the same way: Pos37 is its Pos35 share and Pos36 is the remainder.
            // For example, a Pos29 of 400 at 25.0 gives 100 and 300.
            itmSTFwA36.CCol.AddRefSum(true, itmSTFwA29.CCol).SubRefSum(true, itmSTFwA37.CCol);
            itmSTFwA37.CCol.SetMltVal(true, itmSTFwA29.CCol, itmSTFwA35.CCol, 0.01m);
            // Pos39 is set up as Pos30 minus Pos38, and Pos38 gets no rule here.
            itmSTFwA39.CCol.AddRefSum(true, itmSTFwA30.CCol).SubRefSum(true, itmSTFwA38.CCol);
            // Pos28 is split into Pos41, its Pos35 share, and Pos40, the remainder, just as Pos29
            // is split above.
            itmSTFwA40.CCol.AddRefSum(true, itmSTFwA28.CCol).SubRefSum(true, itmSTFwA41.CCol);
            itmSTFwA41.CCol.SetMltVal(true, itmSTFwA28.CCol, itmSTFwA35.CCol, 0.01m);
            // Pos60 (itmSTFwA59) is set up as Pos33 + Pos41 − Pos37 − Pos38. Pos46 receives it
            // under the ValBool.True condition on Pos26.
            itmSTFwA59.CCol.AddRefSum(true, itmSTFwA33.CCol, itmSTFwA41.CCol).SubRefSum(true, itmSTFwA37.CCol, itmSTFwA38.CCol);
            itmSTFwA46.CCol.SetCndVal(false, itmSTFwA26.CCol, ETaxValCheck.BothValues, ValBool.True.Int32Val, itmSTFwA59.CCol, (ITaxCell)null);
            //
            itmSTFwA48.CCol.SetDivVal(true, itmSTFwA42.CCol, itmSTFwA44.CCol, 100.0m);
            // Pos50 copies Pos47, which gets no rule of its own here.
            itmSTFwA50.CCol.SetRefVal(true, itmSTFwA47.CCol);
            // Pos55 is set up as Pos49 minus Pos50 to Pos54. For example, 1000 − (200 + 100 + 0 +
            // 0 + 50) gives 650.
            itmSTFwA55.CCol.AddTotSum(itmSTFwA49.CCol).SubTotSum(itmSTFwA50.CCol, itmSTFwA51.CCol, itmSTFwA52.CCol, itmSTFwA53.CCol, itmSTFwA54.CCol);
        }
        public override void InitFocus()
        {
            // Init's InitCellFocus pointed the tab start at Pos01, whereas this override passes
            // null to SetInitCell.
            SetInitCell(null);                                                  // Voreinstellung Tabulator;
        }
        public override void RunClear()
        {
            FrmClear();
        }
        /// <summary>
        /// Returns false whatever the form holds. RunClear still delegates to FrmClear.
        /// </summary>
        public override bool CanClear {
            get {
                return false;
            }
        }
        /// <summary>
        /// Sets HasData from only two cells, Pos24 and Pos45. Content in any other item, including
        /// the optional Pos23, Pos44, Pos46 and Pos47, leaves HasData false.
        /// </summary>
        public override void EvalData()
        {                                                          // abgeleitetes Eingabeergebnis;
            // The flag starts false, and the || chain skips the second check once Pos24 has
            // content.
            bool hasData = false;
            hasData = hasData || m_frmView.Itm[EFrm_ZHL_STF.xStfAnteil_Pos24_Kennzahl].CCol.IsContent;
            hasData = hasData || m_frmView.Itm[EFrm_ZHL_STF.asStfAnteil_Pos45_Erhöhung_Pos33].CCol.IsContent;
            HasData = hasData;
        }
    }
}
