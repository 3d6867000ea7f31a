/*
 * Builds the view model for one tax sheet. Setup registers the sheet's form items and two table
 * definitions in the shared TaxData. Init then links each form cell to table column totals or to
 * other form cells through sums, differences, a 0.9 factor, direct references and conditions on
 * the 境内所得_其他所得 cell. Setup must run before Init, because Init reads the m_frmView and m_tblView
 * fields that Setup assigns. EvalData later reports whether the form or the table holds data.
 */
using IxmeFen.Value;
using IxmeFen.WpfTax;
using IxmeFen.TaxDefines;

//  «FrmView» 的处理逻辑。

namespace IxmeFen.WuiTaxation;

public class VM_ZHL_STFB : TaxFrmItem {   //》组合利得税计算表【所得税】

    //* -------- 变量

    private FrmView m_frmView;

    /// <summary>
    /// Default view of the single-view TblSTFB table. Its column totals feed most form cells in
    /// Init.
    /// </summary>
    private TblView m_tblView;

    /// <summary>
    /// The 境内所得_其他所得 cell, captured in Init. The same cell is the condition for it6 and jB.
    /// </summary>
    private ITaxCell m_boxProfit;

    /// <summary>
    /// True only when that cell's Int32 value is strictly positive, so zero and negative values
    /// both give false. It dereferences m_boxProfit, so Init must have run first.
    /// </summary>
    public bool IsBoxProfit => m_boxProfit.Int32Val > 0;

    //* -------- 操作

    public VM_ZHL_STFB()
        : base(
            ETaxFrmDisplay.Sheet,
            EFrmZHL.SteSTFB,
            EFrmZHL.SteSTFB1,
            2,
            1
        ) {
    }

    public override void Setup() {
        var td = this.TaxData;
        int ty = td.TaxYear;
        var fr = this.TaxForm;
        //----
        td.Frm.InitData(EDatZHL.SteSTFB, 1, typeof(EFrm_ZHL_STFB));
        // Keeps the default view both in a local and in m_frmView, so Init can reach the items
        // registered below.
        var fv = m_frmView = td.Frm[EDatZHL.SteSTFB].Default;
        fv.InitItm<ValInt32>(fr, EFrm_ZHL_STFB.第行, ECellFmts.Int32);
        fv.InitItm<ValInt32>(fr, EFrm_ZHL_STFB.份_数, ECellFmts.Int32);
        fv.InitItm<ValInt32>(fr, EFrm_ZHL_STFB.第__列, ECellFmts.Int32);
        fv.InitItm<ValInt32>(fr, EFrm_ZHL_STFB.项_目, ECellFmts.Int32);
        fv.InitItm<ValInt32>(fr, EFrm_ZHL_STFB.第__行, ECellFmts.Int32);
        fv.InitItm<ValInt32>(fr, EFrm_ZHL_STFB.外币_现汇_转入总额, ECellFmts.Lft20);
        fv.InitItm<ValInt32>(fr, EFrm_ZHL_STFB.外币_现钞_转入增加, ECellFmts.Int32Neg);
        fv.InitItm<ValInt32>(fr, EFrm_ZHL_STFB.外币_现钞_转入减少, ECellFmts.Int32Neg);
        fv.InitItm<ValInt32>(fr, EFrm_ZHL_STFB.外币_现钞_转出增加, ECellFmts.Int32Neg);
        fv.InitItm<ValInt32>(fr, EFrm_ZHL_STFB.外币_现钞_转出减少, ECellFmts.Int32Neg);
        fv.InitItm<ValInt32>(fr, EFrm_ZHL_STFB.外币_兑换损益, ECellFmts.Int32Neg);
        fv.InitItm<ValInt32>(fr, EFrm_ZHL_STFB.外币_买卖价差损益, ECellFmts.Int32Neg);
        fv.InitItm<ValInt32>(fr, EFrm_ZHL_STFB.人民_现汇_转入, ECellFmts.Int32Neg);
        fv.InitItm<ValInt32>(fr, EFrm_ZHL_STFB.人民_现钞_转入增加, ECellFmts.Int32);
        fv.InitItm<ValInt32>(fr, EFrm_ZHL_STFB.人民_现钞_转入减少, ECellFmts.Int32);
        fv.InitItm<ValInt32>(fr, EFrm_ZHL_STFB.人民_现钞_转出增加, ECellFmts.Int32);
        fv.InitItm<ValInt32>(fr, EFrm_ZHL_STFB.人民_现钞_转出减少, ECellFmts.Int32);
        fv.InitItm<ValInt32>(fr, EFrm_ZHL_STFB.本年_损益_汇总, ECellFmts.Int32);
        fv.InitItm<ValInt32>(fr, EFrm_ZHL_STFB.人民币_兑换外币_归集, ECellFmts.Int32);
        fv.InitItm<ValInt32>(fr, EFrm_ZHL_STFB.外币_兑换人民币_归集, ECellFmts.Int32);
        fv.InitItm<ValInt32>(fr, EFrm_ZHL_STFB.人民币_买入价差_归集, ECellFmts.Int32);
        fv.InitItm<ValInt32>(fr, EFrm_ZHL_STFB.本年_损益_合计, ECellFmts.Int32);
        fv.InitItm<ValInt32>(fr, EFrm_ZHL_STFB.合计_损益_归集, ECellFmts.Int32);
        fv.InitItm<ValInt32>(fr, EFrm_ZHL_STFB.利润_总额_弥补前_汇算, ECellFmts.Int32);
        fv.InitItm<ValInt32>(fr, EFrm_ZHL_STFB.前__年度_亏损_弥补年限_年, ECellFmts.Int32);
        fv.InitItm<ValInt32>(fr, EFrm_ZHL_STFB.前__年度_亏损_转入, ECellFmts.Int32);
        // This item and Prc257 are registered as ValDblC01 values, while every other item here
        // holds ValInt32. All of them still use the Int32 cell format.
        fv.InitItm<ValDblC01>(fr, EFrm_ZHL_STFB.适用__税率, ECellFmts.Int32);
        fv.InitItm<ValInt32>(fr, EFrm_ZHL_STFB.查账_投资方_确认_应纳税额, ECellFmts.Int32);
        fv.InitItm<ValInt32>(fr, EFrm_ZHL_STFB.投资方_确认损失_当年, ECellFmts.Int32);
        fv.InitItm<ValInt32>(fr, EFrm_ZHL_STFB.投资方_确认损失_结转_冲减, ECellFmts.Lft20);
        fv.InitItm<ValInt32>(fr, EFrm_ZHL_STFB.境内所得_其他所得, ECellFmts.Int32);
        fv.InitItm<ValInt32>(fr, EFrm_ZHL_STFB.投资方_确认损失_归集明细_序号, ECellFmts.Int32);
        // These nine items pass null and an explicit caption string as the last two arguments,
        // unlike the items above.
        fv.InitItm<ValInt32>(fr, EFrm_ZHL_STFB.Tot210, ECellFmts.Int32, null, "Total 210");
        fv.InitItm<ValInt32>(fr, EFrm_ZHL_STFB.Tot233, ECellFmts.Int32, null, "Total 233");
        fv.InitItm<ValDblC01>(fr, EFrm_ZHL_STFB.Prc257, ECellFmts.Int32, null, "Prozent 257");
        fv.InitItm<ValInt32>(fr, EFrm_ZHL_STFB.SumTag, ECellFmts.Int32, null, "Summe Tage");
        fv.InitItm<ValInt32>(fr, EFrm_ZHL_STFB.SumTageSAV, ECellFmts.Int32, null, "Summe Tage SAV");
        fv.InitItm<ValInt32>(fr, EFrm_ZHL_STFB.TotalAT, ECellFmts.Int32, null, "Total AT");
        fv.InitItm<ValInt32>(fr, EFrm_ZHL_STFB.Bnd2Lfnr, ECellFmts.Int32, null, "Bnd2 Lfnr");
        fv.InitItm<ValInt32>(fr, EFrm_ZHL_STFB.LfdDMW, ECellFmts.Int32, null, "Lfd. DMW");
        fv.InitItm<ValInt32>(fr, EFrm_ZHL_STFB.LfdDGd, ECellFmts.Int32, null, "Lfd. DGd");
        //----
        var en = default(EFrmZHL);
        // The TblSTFN table gets two views at Upper depth. Each view is bound to its own form
        // value computed below.
        td.Tbl.InitData(ETblZHL.TblSTFN, 2, typeof(ECol_ZHL_STFN), ETblDepth.Upper);
        // With i = 0 the view is bound to EFrmZHL.SteSTFB2, and with i = 1 to the enum value one
        // below it. Each view is keyed on the 名_称 column.
        for (int i = 0; i < 2; i++) td.Tbl[ETblZHL.TblSTFN].View[i].InitView<TCalc_ZHL_STFN>(
            (en = EFrmZHL.SteSTFB2 - i),
            11, null, 0, ECol_ZHL_STFN.名_称
        );
        //----
        var cx = new object[] {
            ECol_ZHL_STFB.外币_现汇_转入总额,
            ECol_ZHL_STFB.外币_现钞_转入增加,
            ECol_ZHL_STFB.外币_现钞_转出增加,
            ECol_ZHL_STFB.外币_兑换损益,
            ECol_ZHL_STFB.人民_现汇_转入,
            ECol_ZHL_STFB.人民_现钞_转入增加,
            ECol_ZHL_STFB.人民_现钞_转出增加,
            ECol_ZHL_STFB.投资收益_非货权_处置损失_分摊_比例,
            ECol_ZHL_STFB.前__年度_亏损_弥补年限_年,
            ECol_ZHL_STFB.前__年度_亏损_转入,
            ECol_ZHL_STFB.境_内所得_允许弥补前所得额,
            ECol_ZHL_STFB.境_内所得_允许弥补亏损,
            ECol_ZHL_STFB.境_内所得_允许弥补后所得额,
            ECol_ZHL_STFB.弥补_亏损_经营_亏损合计,
            ECol_ZHL_STFB.弥补_亏损_经营_所得额_汇算,
        };
        // Creates the one-view TblSTFB table at Bottom depth. It keeps the default view for Init,
        // which reads totals from 13 of the 15 columns listed in cx.
        m_tblView = td.Tbl.InitData(ETblZHL.TblSTFB, 1, typeof(ECol_ZHL_STFB), ETblDepth.Bottom).Default;
        // Passes the cx column list. Its order matches the order the keys appear in ECol_ZHL_STFB
        // as listed above.
        m_tblView.InitView<TCalc_ZHL_STFB>(fr, 2, null, 0, cx);
    }   //* Setup()

    public override void Init() {
        var td = this.TaxData;
        int ty = td.TaxYear;
        // Both views must already exist from Setup, otherwise every Itm and Tot lookup below works
        // on unset fields.
        var fv = m_frmView;
        var tv = m_tblView;
        //----
        var it1 = fv.Itm[EFrm_ZHL_STFB.第行];
        var it2 = fv.Itm[EFrm_ZHL_STFB.份_数];
        var it3 = fv.Itm[EFrm_ZHL_STFB.第__列];
        var it4 = fv.Itm[EFrm_ZHL_STFB.项_目];
        var it5 = fv.Itm[EFrm_ZHL_STFB.第__行];
        var it6 = fv.Itm[EFrm_ZHL_STFB.外币_现汇_转入总额];
        var it7 = fv.Itm[EFrm_ZHL_STFB.外币_现钞_转入增加];
        var it8 = fv.Itm[EFrm_ZHL_STFB.外币_现钞_转入减少];
        var it9 = fv.Itm[EFrm_ZHL_STFB.外币_现钞_转出增加];
        var iA = fv.Itm[EFrm_ZHL_STFB.外币_现钞_转出减少];
        var iB = fv.Itm[EFrm_ZHL_STFB.外币_兑换损益];
        var iC = fv.Itm[EFrm_ZHL_STFB.外币_买卖价差损益];
        var iD = fv.Itm[EFrm_ZHL_STFB.人民_现汇_转入];
        var iE = fv.Itm[EFrm_ZHL_STFB.人民_现钞_转入增加];
        // Variable letters don't follow form order: iK and iL are fetched early because iE, iH and
        // iO below depend on them.
        var iK = fv.Itm[EFrm_ZHL_STFB.外币_兑换人民币_归集];
        var iF = fv.Itm[EFrm_ZHL_STFB.人民_现钞_转入减少];
        var iG = fv.Itm[EFrm_ZHL_STFB.人民_现钞_转出增加];
        var iH = fv.Itm[EFrm_ZHL_STFB.人民_现钞_转出减少];
        var iL = fv.Itm[EFrm_ZHL_STFB.人民币_买入价差_归集];
        var iI = fv.Itm[EFrm_ZHL_STFB.本年_损益_汇总];
        var iM = fv.Itm[EFrm_ZHL_STFB.本年_损益_合计];
        var iJ = fv.Itm[EFrm_ZHL_STFB.人民币_兑换外币_归集];
        var iN = fv.Itm[EFrm_ZHL_STFB.合计_损益_归集];
        var iO = fv.Itm[EFrm_ZHL_STFB.利润_总额_弥补前_汇算];
        var iP = fv.Itm[EFrm_ZHL_STFB.前__年度_亏损_弥补年限_年];
        var iQ = fv.Itm[EFrm_ZHL_STFB.前__年度_亏损_转入];
        var iZ = fv.Itm[EFrm_ZHL_STFB.查账_投资方_确认_应纳税额];
        var jA = fv.Itm[EFrm_ZHL_STFB.投资方_确认损失_当年];
        var jB = fv.Itm[EFrm_ZHL_STFB.投资方_确认损失_结转_冲减];
        var jO = fv.Itm[EFrm_ZHL_STFB.境内所得_其他所得];
        // Stores the cell behind IsBoxProfit. From here on the property and EvalData's change
        // notice can read it.
        m_boxProfit = jO.CCol;
        var jU = fv.Itm[EFrm_ZHL_STFB.投资方_确认损失_归集明细_序号];
        //----
        var xx_i3 = tv.Tot[ECol_ZHL_STFB.外币_现钞_转出增加];
        var xx_i4 = tv.Tot[ECol_ZHL_STFB.外币_兑换损益];
        var xx_i5 = tv.Tot[ECol_ZHL_STFB.人民_现汇_转入];
        var xx_i6 = tv.Tot[ECol_ZHL_STFB.人民_现钞_转入增加];
        var xx_i7 = tv.Tot[ECol_ZHL_STFB.人民_现钞_转出增加];
        var xx_i8 = tv.Tot[ECol_ZHL_STFB.投资收益_非货权_处置损失_分摊_比例];
        var xx_i9 = tv.Tot[ECol_ZHL_STFB.前__年度_亏损_弥补年限_年];
        var xx_i_ = tv.Tot[ECol_ZHL_STFB.前__年度_亏损_转入];
        var xx_iA = tv.Tot[ECol_ZHL_STFB.境_内所得_允许弥补前所得额];
        var xx_iB = tv.Tot[ECol_ZHL_STFB.境_内所得_允许弥补亏损];
        var xx_iC = tv.Tot[ECol_ZHL_STFB.境_内所得_允许弥补后所得额];
        var xx_iD = tv.Tot[ECol_ZHL_STFB.弥补_亏损_经营_亏损合计];
        var xx_iE = tv.Tot[ECol_ZHL_STFB.弥补_亏损_经营_所得额_汇算];
        it1.CCol.AddTotSum     (xx_i3                                       );
        it2.CCol.AddTotSum     (xx_i4                                       );
        it3.CCol.AddTotSum     (xx_i5                                       );
        it4.CCol.AddTotSum     (xx_i7                                       );
        // it5 is derived from it4's cell with the factor 0.9m. it6 and jB below use it5 and jA as
        // their conditional source.
        it5.CCol.SetMltVal     (false , it4.CCol   , 0.9m                   );
        // it6 takes it5's cell when jO's value is greater than 0, and null is passed for the other
        // branch. jO is wired at the end of Init, after this line refers to it.
        it6.CCol.SetCndVal     (true  , jO.CCol    , ETaxValCheck.GreaterThan, 0, it5.CCol, null);
        // iD combines it7 and it8 through AddTotSum and it9, iA, iB and iC through SubTotSum. The
        // chained calls register both lists on the same cell.
        iD .CCol.AddTotSum     (it7.CCol , it8.CCol                         )
                .SubTotSum     (it9.CCol , iA.CCol , iB.CCol  , iC.CCol     );
        iE .CCol.AddTotSum     (xx_i8    , iK.CCol                          );
        // From here the cells form a chain: iD feeds iF, iF feeds iG, iG feeds iJ, iJ feeds iN,
        // and iN feeds iO. A change in an early cell reaches iO through these links.
        iF .CCol.AddTotSum     (iD.CCol                                     );
        iG .CCol.AddTotSum     (iE.CCol                                     )
                .SubTotSum     (iF.CCol                                     );
        iH .CCol.AddTotSum     (xx_i9    , iL.CCol                          );
        iI .CCol.AddTotSum     (xx_i_    , iM.CCol                          );
        iJ .CCol.AddTotSum     (iG.CCol                                     )
                .SubTotSum     (iH.CCol  , iI.CCol                          );
        iN .CCol.AddTotSum     (iJ.CCol                                     )
                .SubTotSum     (xx_iA                                       );
        // iO combines iK with iL, iM and iN, so it depends on both table totals (through iE, iH,
        // iI and iN) and the chain above.
        iO .CCol.AddTotSum     (iK.CCol                                     )
                .SubTotSum     (iL.CCol  , iM.CCol  , iN.CCol               );
        // These three cells reference single table totals directly instead of summing them.
        iP .CCol.SetRefVal     (false    , xx_iB                            );
        iQ .CCol.SetRefVal     (false    , xx_iC                            );
        iZ .CCol.SetRefVal     (false    , xx_iE                            );
        // jA mirrors the it5 rule with the factor 0.9m, but takes iZ, the 应纳税额 total, as its
        // source.
        jA .CCol.SetMltVal     (false    , iZ.CCol  , 0.9m                  );
        // Same condition as it6: jA is used only while jO is greater than 0.
        jB .CCol.SetCndVal     (true     , jO.CCol  , ETaxValCheck.GreaterThan, 0, jA.CCol, null);
        // jO sums a table total and the 弥补_亏损_经营_亏损合计 total. Its value drives both conditional
        // cells and IsBoxProfit.
        jO .CCol.AddTotSum     (xx_i6    , xx_iD                            );
        // Collects the two conditional results it6 and jB, so jU depends on jO twice.
        jU .CCol.AddTotSum     (it6.CCol , jB.CCol                          );
    }   //* Init()

    public override void InitFocus() {
        // Passes null, so no specific cell is given as the initial focus.
        this.SetInitCell(null);
    }   //* InitFocus()

    public override void RunClear() {
        // Clears the form through FrmClear with a null argument.
        this.FrmClear(null);
    }   //* RunClear()

    /// <summary>
    /// Reports false unconditionally.
    /// </summary>
    public override bool CanClear => false;

    public override void EvalData() {
        // Starts from the form's own data flag and then ORs in the table's calculated data.
        bool hasData = m_frmView.HasData;
        //........................
        hasData = hasData || m_tblView.Calc.HasData;
        //........................
        this.RaisePropChanged(nameof(IsBoxProfit));
        this.HasData = hasData;
    }   //* EvalData()

}   //* class VM_ZHL_STFB
