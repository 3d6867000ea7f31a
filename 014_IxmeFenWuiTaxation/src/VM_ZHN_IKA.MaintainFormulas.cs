/*
 * Attaches or detaches the formulas of a grid of derived tax cells, then recalculates the active
 * columns. Each m_ika row is an array of eight cells. Column 0 usually takes a total from form
 * items or other rows. Columns 2 to 6 hold per-column values, column 7 sums columns 2 to 6, and
 * column 1 keeps what is left of column 0. Rows of stage ika2 feed the rows of ika3, and those
 * feed ika4. m_isFormulaActive records which state is wired, so wiring, unwiring and recalculation
 * run only when m_isIKAActive and that flag disagree.
 */
using IxmeFen.TaxDefines;
using IxmeFen.Value;
using IxmeFen.WpfTax;
using IxmeFen.Events;
using static IxmeFen.TaxDefines.EDatZHN;

namespace IxmeFen.WuiTaxation;

public partial class VM_ZHN_IKA: TaxFrmItem {
  /// <summary>
  /// "Header-Kalkulationsformeln nachgesetzen".
  /// </summary>
  void MaintainFormulas() {
    // Becomes true only when this call switches the formula state, in either direction. The
    // recalculation at the end runs only then, so a call that changes nothing leaves every cell
    // value untouched.
    var WasActive = false;
    // m_isIKAActive gives the wanted state and m_isFormulaActive the state already wired. Of the
    // four combinations, active-but-unwired wires and inactive-but-wired unwires. The other two
    // fall through with WasActive still false.
    if (m_isIKAActive) {
      // Guards against a second wiring while already active. Without it, every AddTotSum,
      // SubTotSum, SetMltVal and AddHandler call below would run again on the same cells.
      if (!m_isFormulaActive) {
        m_isFormulaActive = true;
        WasActive = true;
        // TaxData is read once into a local, and every form and item below is taken from this one
        // instance.
        var taxData = TaxData;
        //
        var Frm1 = taxData.Frm[SteHFE].Default;
        var Frm2 = taxData.Frm[SteHFA].Default;
        var Frm3 = taxData.Frm[SteHFV].Default;
        // Both HAB views supply the same item keys, so Frm4 and Frm5 give matching cells that are
        // always used together in the sums below.
        var Frm4 = taxData.Frm[SteHAB].View[0];
        var Frm5 = taxData.Frm[SteHAB].View[1];
        var Frm6 = taxData.Frm[SteHAV].View[0];
        var Frm7 = taxData.Frm[SteHAV].View[1];
        // Frm33 and Frm34 are the two views of DetMSE. Their item 6 feeds business assets and
        // debts, while their item 5 feeds business-debt incomes.
        var Frm33 = taxData.Frm[DetMSE].View[0];
        var Frm34 = taxData.Frm[DetMSE].View[1];
        // Input Area
        var Itm1_SalT = Frm1.Itm[EFrm_ZHN_HFE.Itm01_SalT];
        var Itm2_IctT = Frm1.Itm[EFrm_ZHN_HFE.Itm02_IctT];
        var Itm3_HbsT = Frm1.Itm[EFrm_ZHN_HFE.Itm03_HbsT];
        var Itm4_AvwT = Frm1.Itm[EFrm_ZHN_HFE.Itm04_AvwT];
        var Itm5_DbtH = Frm1.Itm[EFrm_ZHN_HFE.Itm05_DbtH];
        var Itm6_DbtC = Frm1.Itm[EFrm_ZHN_HFE.Itm06_DbtC];
        var Itm7_DbtEI = Frm1.Itm[EFrm_ZHN_HFE.Itm07_DbtEI];
        var Itm8_DbtES = Frm1.Itm[EFrm_ZHN_HFE.Itm08_DbtES];
        var Itm13_IncBpe = Frm1.Itm[EFrm_ZHN_HFE.Itm13_IncBpe];
        var Itm14_RedBpe = Frm1.Itm[EFrm_ZHN_HFE.Itm14_RedBpe];
        var Itm33_RedAZA = Frm1.Itm[EFrm_ZHN_HFE.Itm33_RedAZA];
        var Itm34_RedZPP = Frm1.Itm[EFrm_ZHN_HFE.Itm34_RedZPP];
        var Itm35_RedPeA = Frm1.Itm[EFrm_ZHN_HFE.Itm35_RedPeA];
        var Itm36_RedChH = Frm1.Itm[EFrm_ZHN_HFE.Itm36_RedChH];
        var Itm37_RedChC = Frm1.Itm[EFrm_ZHN_HFE.Itm37_RedChC];
        var Itm38_RedST1 = Frm1.Itm[EFrm_ZHN_HFE.Itm38_RedST1];
        var Itm39_RedST2 = Frm1.Itm[EFrm_ZHN_HFE.Itm39_RedST2];
        var Itm40_RedHKK = Frm1.Itm[EFrm_ZHN_HFE.Itm40_RedHKK];
        var Itm41_RedHVP = Frm1.Itm[EFrm_ZHN_HFE.Itm41_RedHVP];
        var Itm43_RedNAV = Frm1.Itm[EFrm_ZHN_HFE.Itm43_RedNAV];
        var Itm44_RedChl = Frm1.Itm[EFrm_ZHN_HFE.Itm44_RedChl];
        var Itm45_RedSup = Frm1.Itm[EFrm_ZHN_HFE.Itm45_RedSup];
        var Itm46_RedNAF = Frm1.Itm[EFrm_ZHN_HFE.Itm46_RedNAF];
        var Itm55_RedAuX = Frm1.Itm[EFrm_ZHN_HFE.Itm55_RedAuX];
        var Itm61_Fenlevel1T = Frm1.Itm[EFrm_ZHN_HFE.Itm61_Fenlevel1T];
        var Itm62_Fenlevel2T = Frm1.Itm[EFrm_ZHN_HFE.Itm62_Fenlevel2T];
        var Itm63_Fenlevel3T = Frm1.Itm[EFrm_ZHN_HFE.Itm63_Fenlevel3T];
        //
        var Itm1_JobT = Frm2.Itm[EFrm_ZHN_HFA.Itm01_JobT];
        var Itm2_AocT = Frm2.Itm[EFrm_ZHN_HFA.Itm02_AocT];
        var Itm3_BizT = Frm2.Itm[EFrm_ZHN_HFA.Itm03_BizT];
        var Itm4_PsiF = Frm2.Itm[EFrm_ZHN_HFA.Itm04_PsiF];
        var Itm5_PsiN = Frm2.Itm[EFrm_ZHN_HFA.Itm05_PsiN];
        var Itm6_SslN = Frm2.Itm[EFrm_ZHN_HFA.Itm06_SslN];
        var Itm8_PasC = Frm2.Itm[EFrm_ZHN_HFA.Itm08_PasC];
        var Itm9_AL4 = Frm2.Itm[EFrm_ZHN_HFA.Itm09_AL4];
        var Itm13_ClpL = Frm2.Itm[EFrm_ZHN_HFA.Itm13_ClpL];
        var Itm20_AvwR = Frm2.Itm[EFrm_ZHN_HFA.Itm20_AvwR];
        var Itm23_FenlevelR = Frm2.Itm[EFrm_ZHN_HFA.Itm23_FenlevelR];
        var Itm24_AppR = Frm2.Itm[EFrm_ZHN_HFA.Itm24_AppR];
        var Itm33_A177 = Frm2.Itm[EFrm_ZHN_HFA.Itm33_A177];
        var Itm40_RvrEFin = Frm2.Itm[EFrm_ZHN_HFA.Itm40_RvrEFin];
        var Itm12_CtlC = Frm2.Itm[EFrm_ZHN_HFA.Itm12_CtlC];
        var Itm36_QcaB = Frm2.Itm[EFrm_ZHN_HFA.Itm36_QcaB];
        var Itm19_AvgS = Frm2.Itm[EFrm_ZHN_HFA.Itm19_AvgS];
        var Itm22_HkkC = Frm2.Itm[EFrm_ZHN_HFA.Itm22_HkkC];
        var Itm41_AprB = Frm2.Itm[EFrm_ZHN_HFA.Itm41_AprB];
        var Itm43_AicSt = Frm2.Itm[EFrm_ZHN_HFA.Itm43_AicSt];
        var Itm44_AicMd = Frm2.Itm[EFrm_ZHN_HFA.Itm44_AicMd];
        var Itm45_AicWa = Frm2.Itm[EFrm_ZHN_HFA.Itm45_AicWa];
        var Itm32_EmmN = Frm2.Itm[EFrm_ZHN_HFA.Itm32_EmmN];
        //
        var Itm1_MvsT = Frm3.Itm[EFrm_ZHN_HFV.Itm01_MvsT];
        var Itm3_OfcT = Frm3.Itm[EFrm_ZHN_HFV.Itm03_OfcT];
        var Itm6_PasB = Frm3.Itm[EFrm_ZHN_HFV.Itm06_PasB];
        var Itm13_SslNX = Frm3.Itm[EFrm_ZHN_HFV.Itm13_SslNX];
        var Itm14_MskH = Frm3.Itm[EFrm_ZHN_HFV.Itm14_MskH];
        var Itm15_MskC = Frm3.Itm[EFrm_ZHN_HFV.Itm15_MskC];
        //
        var Itm26_Ap0T = Frm4.Itm[EFrm_ZHN_HAB.Itm26_Ap0T];
        var Itm55_AclT = Frm4.Itm[EFrm_ZHN_HAB.Itm55_AclT];
        // Reads key Itm26_Ap0T from HAB view 1. The local name Itm26_Ap1T only sets it apart from
        // the view-0 cell read two lines above.
        var Itm26_Ap1T = Frm5.Itm[EFrm_ZHN_HAB.Itm26_Ap0T];
        var Itm55_AclT2= Frm5.Itm[EFrm_ZHN_HAB.Itm55_AclT];
        var Itm26_M_H = Frm6.Itm[EFrm_ZHN_HAV.Itm26_Ap0T];
        var Itm27_M_C = Frm6.Itm[EFrm_ZHN_HAV.Itm27_Ap1T];
        // Itm26_BaX and Itm27_BaX are keys Itm26_Ap0T and Itm27_Ap1T of HAV view 1. They are the
        // counterparts of Itm26_M_H and Itm27_M_C on view 0.
        var Itm26_BaX = Frm7.Itm[EFrm_ZHN_HAV.Itm26_Ap0T];
        var Itm27_BaX = Frm7.Itm[EFrm_ZHN_HAV.Itm27_Ap1T];
        // The HkkT cells with suffix _H come from DetMSE view 0 and those with _C from view 1.
        // Item 6 and item 5 are read from both views.
        var Itm6_HkkT_H = Frm33.Itm[EFrm_ZHN_MSE.Itm06_HkkT];
        var Itm6_HkkT_C = Frm34.Itm[EFrm_ZHN_MSE.Itm06_HkkT];
        var Itm5_HkkT_H = Frm33.Itm[EFrm_ZHN_MSE.Itm05_HkkT];
        var Itm5_HkkT_C = Frm34.Itm[EFrm_ZHN_MSE.Itm05_HkkT];
        // IKA/2/ASS
        m_ika2_AssIct[0].AddTotSum(Itm1_MvsT.SCol,Itm3_OfcT.SCol);
        // Column 1 is column 0 minus column 7, and column 7 sums columns 2 to 6. For example,
        // column 0 = 1000 and columns 2 to 6 = 300, 200, 0, 0, 100 give column 7 = 600 and column
        // 1 = 400. The same three-step pattern recurs for most rows below.
        m_ika2_AssIct[1].AddTotSum(m_ika2_AssIct[0]);
        m_ika2_AssIct[1].SubTotSum(m_ika2_AssIct[7]);
        m_ika2_AssIct[7].AddTotSum(m_ika2_AssIct[2],m_ika2_AssIct[3],m_ika2_AssIct[4],m_ika2_AssIct[5],m_ika2_AssIct[6]);
        // AssBiz column 0 adds Itm13_SslNX.SCol to the C columns of the six business item cells.
        // Those six cells also form DbtBiz[0] further down, so AssBiz[0] equals SslNX plus
        // DbtBiz[0] minus m_cellColTaxValSrcG[7].
        m_ika2_AssBiz[0].AddTotSum(Itm13_SslNX.SCol,Itm55_AclT.CCol,Itm55_AclT2.CCol,
          Itm26_M_H.CCol,Itm26_BaX.CCol,Itm6_HkkT_H.CCol,Itm6_HkkT_C.CCol);
        // m_cellColTaxValSrcG[7] is taken out here. m_ika3_EqtTot[0] adds it back alongside
        // AssBiz[0], which cancels it in the equity total.
        m_ika2_AssBiz[0].SubTotSum(m_cellColTaxValSrcG[7]);
        m_ika2_AssBiz[1].AddTotSum(m_ika2_AssBiz[0]);
        m_ika2_AssBiz[1].SubTotSum(m_ika2_AssBiz[7]);
        m_ika2_AssBiz[7].AddTotSum(m_ika2_AssBiz[2],m_ika2_AssBiz[3],m_ika2_AssBiz[4],m_ika2_AssBiz[5],m_ika2_AssBiz[6]);
        // AssHbs column 0 is the SCol of Itm6_PasB alone. Its columns 1 and 7 follow the remainder
        // pattern.
        m_ika2_AssHbs[0].AddTotSum(Itm6_PasB.SCol);
        m_ika2_AssHbs[1].AddTotSum(m_ika2_AssHbs[0]);
        m_ika2_AssHbs[1].SubTotSum(m_ika2_AssHbs[7]);
        m_ika2_AssHbs[7].AddTotSum(m_ika2_AssHbs[2],m_ika2_AssHbs[3],m_ika2_AssHbs[4],m_ika2_AssHbs[5],m_ika2_AssHbs[6]);
        // Position rows work the other way round: column 0 is the sum of columns 1 to 6, which get
        // no formula here. Column 1 therefore counts toward the total instead of being a
        // remainder. For example, columns 1 to 6 = 50, 0, 100, 0, 0, 25 give column 0 = 175.
        m_ika2_AssPos1[0].AddTotSum(m_ika2_AssPos1[1],m_ika2_AssPos1[2],m_ika2_AssPos1[3],
          m_ika2_AssPos1[4],m_ika2_AssPos1[5],m_ika2_AssPos1[6]);
        m_ika2_AssPos2[0].AddTotSum(m_ika2_AssPos2[1],m_ika2_AssPos2[2],m_ika2_AssPos2[3],
          m_ika2_AssPos2[4],m_ika2_AssPos2[5],m_ika2_AssPos2[6]);
        // AssFenlevel column 0 is a residual: the overall asset total AssTot[0] minus
        // m_cellColRepValSrc[7] and column 0 of every other asset row. Column 0 of all asset rows
        // plus RepValSrc[7] thus adds up to AssTot[0]. For example, 5000 − 2000 − 800 − 1200 − 300
        // − 0 − 200 leaves 500.
        m_ika2_AssFenlevel[0].AddTotSum(m_ika2_AssTot[0]);
        m_ika2_AssFenlevel[0].SubTotSum(m_cellColRepValSrc[7],m_ika2_AssIct[0],m_ika2_AssBiz[0],
          m_ika2_AssHbs[0],m_ika2_AssPos1[0],m_ika2_AssPos2[0]);
        m_ika2_AssFenlevel[1].AddTotSum(m_ika2_AssFenlevel[0]);
        m_ika2_AssFenlevel[1].SubTotSum(m_ika2_AssFenlevel[7]);
        m_ika2_AssFenlevel[7].AddTotSum(m_ika2_AssFenlevel[2],m_ika2_AssFenlevel[3],m_ika2_AssFenlevel[4],
          m_ika2_AssFenlevel[5],m_ika2_AssFenlevel[6]);
        // The overall asset total is Itm14_MskH.SCol plus the business debts DbtBiz[0], less the
        // column-7 sums of RepValSubP and RepValSubG. DbtSum2[0] later adds those two sums back.
        m_ika2_AssTot[0].AddTotSum(Itm14_MskH.SCol,m_ika2_DbtBiz[0]);
        m_ika2_AssTot[0].SubTotSum(m_cellColRepValSubP[7],m_cellColRepValSubG[7]);
        // Columns 1 to 6 of the total are built bottom up, summing that column of RepValSrc and of
        // every asset row. Column 1 thus gathers the column-1 remainders of the rows. Column 7 of
        // AssTot gets no formula here.
        m_ika2_AssTot[1].AddTotSum(m_cellColRepValSrc[1],m_ika2_AssBiz[1],m_ika2_AssHbs[1],
          m_ika2_AssIct[1],m_ika2_AssPos1[1],m_ika2_AssPos2[1],m_ika2_AssFenlevel[1]);
        m_ika2_AssTot[2].AddTotSum(m_cellColRepValSrc[2],m_ika2_AssBiz[2],m_ika2_AssHbs[2],
          m_ika2_AssIct[2],m_ika2_AssPos1[2],m_ika2_AssPos2[2],m_ika2_AssFenlevel[2]);
        m_ika2_AssTot[3].AddTotSum(m_cellColRepValSrc[3],m_ika2_AssBiz[3],m_ika2_AssHbs[3],
          m_ika2_AssIct[3],m_ika2_AssPos1[3],m_ika2_AssPos2[3],m_ika2_AssFenlevel[3]);
        m_ika2_AssTot[4].AddTotSum(m_cellColRepValSrc[4],m_ika2_AssBiz[4],m_ika2_AssHbs[4],
          m_ika2_AssIct[4],m_ika2_AssPos1[4],m_ika2_AssPos2[4],m_ika2_AssFenlevel[4]);
        m_ika2_AssTot[5].AddTotSum(m_cellColRepValSrc[5],m_ika2_AssBiz[5],m_ika2_AssHbs[5],
          m_ika2_AssIct[5],m_ika2_AssPos1[5],m_ika2_AssPos2[5],m_ika2_AssFenlevel[5]);
        m_ika2_AssTot[6].AddTotSum(m_cellColRepValSrc[6],m_ika2_AssBiz[6],m_ika2_AssHbs[6],
          m_ika2_AssIct[6],m_ika2_AssPos1[6],m_ika2_AssPos2[6],m_ika2_AssFenlevel[6]);
        // Each AssPrc cell is tied through SetDivVal to the same column of AssTot as first cell
        // and AssTot[0] as second cell. Read as a quotient, AssTot[3] = 1200 and AssTot[0] = 4800
        // give 0.25. Column 0 relates the total to itself. These shares drive the splits of
        // DbtSte, DbtBiz, RedDbtP and RedDbtB.
        m_ika2_AssPrc[0].SetDivVal(false,m_ika2_AssTot[0],m_ika2_AssTot[0],1);
        m_ika2_AssPrc[1].SetDivVal(false,m_ika2_AssTot[1],m_ika2_AssTot[0],1);
        m_ika2_AssPrc[2].SetDivVal(false,m_ika2_AssTot[2],m_ika2_AssTot[0],1);
        m_ika2_AssPrc[3].SetDivVal(false,m_ika2_AssTot[3],m_ika2_AssTot[0],1);
        m_ika2_AssPrc[4].SetDivVal(false,m_ika2_AssTot[4],m_ika2_AssTot[0],1);
        m_ika2_AssPrc[5].SetDivVal(false,m_ika2_AssTot[5],m_ika2_AssTot[0],1);
        m_ika2_AssPrc[6].SetDivVal(false,m_ika2_AssTot[6],m_ika2_AssTot[0],1);
        // IKA/2/DBT
        m_ika2_DbtSte[0].AddTotSum(Itm15_MskC.SCol);
        m_ika2_DbtSte[0].SubTotSum(m_ika2_DbtPos1[0],m_ika2_DbtPos2[0]);
        m_ika2_DbtSte[1].AddTotSum(m_ika2_DbtSte[0]);
        m_ika2_DbtSte[1].SubTotSum(m_ika2_DbtSte[7]);
        // Columns 2 to 6 take column 0 scaled through SetMltVal by the asset share of the same
        // column. With DbtSte[0] = 2000 and AssPrc[4] = 0.25, column 4 gets 500. Column 1 is not
        // split this way; it stays column 0 minus column 7.
        m_ika2_DbtSte[2].SetMltVal(false,m_ika2_DbtSte[0],m_ika2_AssPrc[2],1);
        m_ika2_DbtSte[3].SetMltVal(false,m_ika2_DbtSte[0],m_ika2_AssPrc[3],1);
        m_ika2_DbtSte[4].SetMltVal(false,m_ika2_DbtSte[0],m_ika2_AssPrc[4],1);
        m_ika2_DbtSte[5].SetMltVal(false,m_ika2_DbtSte[0],m_ika2_AssPrc[5],1);
        m_ika2_DbtSte[6].SetMltVal(false,m_ika2_DbtSte[0],m_ika2_AssPrc[6],1);
        // Column 7 sums the split columns, and column 1 keeps what they leave. For example,
        // DbtSte[0] = 2000, with shares 0.5 and 0.25 in two columns and 0 in the rest, gives
        // column 7 = 1500 and column 1 = 500.
        m_ika2_DbtSte[7].AddTotSum(m_ika2_DbtSte[2],m_ika2_DbtSte[3],m_ika2_DbtSte[4],
          m_ika2_DbtSte[5],m_ika2_DbtSte[6]);
        // DbtBiz column 0 is the C column of the six business item cells, the same cells that
        // enter AssBiz[0] and, through it, AssTot[0]. Business debts therefore raise assets and
        // debts by the same amount.
        m_ika2_DbtBiz[0].AddTotSum(Itm55_AclT.CCol,Itm55_AclT2.CCol,Itm26_M_H.CCol,
          Itm26_BaX.CCol,Itm6_HkkT_H.CCol,Itm6_HkkT_C.CCol);
        m_ika2_DbtBiz[1].AddTotSum(m_ika2_DbtBiz[0]);
        m_ika2_DbtBiz[1].SubTotSum(m_ika2_DbtBiz[7]);
        // Business debts are split across columns 2 to 6 with the same asset shares as DbtSte.
        // Column 1 is again the remainder.
        m_ika2_DbtBiz[2].SetMltVal(false,m_ika2_DbtBiz[0],m_ika2_AssPrc[2],1);
        m_ika2_DbtBiz[3].SetMltVal(false,m_ika2_DbtBiz[0],m_ika2_AssPrc[3],1);
        m_ika2_DbtBiz[4].SetMltVal(false,m_ika2_DbtBiz[0],m_ika2_AssPrc[4],1);
        m_ika2_DbtBiz[5].SetMltVal(false,m_ika2_DbtBiz[0],m_ika2_AssPrc[5],1);
        m_ika2_DbtBiz[6].SetMltVal(false,m_ika2_DbtBiz[0],m_ika2_AssPrc[6],1);
        m_ika2_DbtBiz[7].AddTotSum(m_ika2_DbtBiz[2],m_ika2_DbtBiz[3],m_ika2_DbtBiz[4],
          m_ika2_DbtBiz[5],m_ika2_DbtBiz[6]);
        m_ika2_DbtPos1[0].AddTotSum(m_ika2_DbtPos1[1],m_ika2_DbtPos1[2],m_ika2_DbtPos1[3],
          m_ika2_DbtPos1[4],m_ika2_DbtPos1[5],m_ika2_DbtPos1[6]);
        m_ika2_DbtPos2[0].AddTotSum(m_ika2_DbtPos2[1],m_ika2_DbtPos2[2],m_ika2_DbtPos2[3],
          m_ika2_DbtPos2[4],m_ika2_DbtPos2[5],m_ika2_DbtPos2[6]);
        // Column 0 subtracts MskC directly instead of DbtSte[0]. Since DbtSte[0] is MskC minus
        // DbtPos1[0] and DbtPos2[0], both routes give the same deduction. For example, MskC 3000
        // and positions 400 and 100 make DbtSte[0] 2500, and 2500 + 400 + 100 = 3000.
        m_ika2_DbtSum1[0].AddTotSum(m_ika2_AssTot[0]);
        m_ika2_DbtSum1[0].SubTotSum(Itm15_MskC.SCol,m_ika2_DbtBiz[0]);
        // Columns 1 to 6 subtract that column's share of debts and of positions 1 and 2 from that
        // column's asset total. In column 1 the asset remainder is netted against the debt
        // remainders.
        m_ika2_DbtSum1[1].AddTotSum(m_ika2_AssTot[1]);
        m_ika2_DbtSum1[1].SubTotSum(m_ika2_DbtSte[1],m_ika2_DbtBiz[1],m_ika2_DbtPos1[1],
          m_ika2_DbtPos2[1]);
        m_ika2_DbtSum1[2].AddTotSum(m_ika2_AssTot[2]);
        m_ika2_DbtSum1[2].SubTotSum(m_ika2_DbtSte[2],m_ika2_DbtBiz[2],m_ika2_DbtPos1[2],
          m_ika2_DbtPos2[2]);
        m_ika2_DbtSum1[3].AddTotSum(m_ika2_AssTot[3]);
        m_ika2_DbtSum1[3].SubTotSum(m_ika2_DbtSte[3],m_ika2_DbtBiz[3],m_ika2_DbtPos1[3],
          m_ika2_DbtPos2[3]);
        m_ika2_DbtSum1[4].AddTotSum(m_ika2_AssTot[4]);
        m_ika2_DbtSum1[4].SubTotSum(m_ika2_DbtSte[4],m_ika2_DbtBiz[4],m_ika2_DbtPos1[4],
          m_ika2_DbtPos2[4]);
        m_ika2_DbtSum1[5].AddTotSum(m_ika2_AssTot[5]);
        m_ika2_DbtSum1[5].SubTotSum(m_ika2_DbtSte[5],m_ika2_DbtBiz[5],m_ika2_DbtPos1[5],
          m_ika2_DbtPos2[5]);
        m_ika2_DbtSum1[6].AddTotSum(m_ika2_AssTot[6]);
        m_ika2_DbtSum1[6].SubTotSum(m_ika2_DbtSte[6],m_ika2_DbtBiz[6],m_ika2_DbtPos1[6],
          m_ika2_DbtPos2[6]);
        // Debt positions 3 and 4, like every position row, total their columns 1 to 6 into column
        // 0.
        m_ika2_DbtPos3[0].AddTotSum(m_ika2_DbtPos3[1],m_ika2_DbtPos3[2],m_ika2_DbtPos3[3],
          m_ika2_DbtPos3[4],m_ika2_DbtPos3[5],m_ika2_DbtPos3[6]);
        m_ika2_DbtPos4[0].AddTotSum(m_ika2_DbtPos4[1],m_ika2_DbtPos4[2],m_ika2_DbtPos4[3],
          m_ika2_DbtPos4[4],m_ika2_DbtPos4[5],m_ika2_DbtPos4[6]);
        // DbtSum2 adds back the RepValSubP and RepValSubG values removed from AssTot[0], then
        // subtracts debt positions 3 and 4. Column 0 uses their column 7 and the other columns use
        // their own entry. For example, 1500 + 300 + 0 − 200 − 0 gives 1600.
        m_ika2_DbtSum2[0].AddTotSum(m_ika2_DbtSum1[0],m_cellColRepValSubP[7],m_cellColRepValSubG[7]);
        m_ika2_DbtSum2[0].SubTotSum(m_ika2_DbtPos3[0],m_ika2_DbtPos4[0]);
        m_ika2_DbtSum2[1].AddTotSum(m_ika2_DbtSum1[1],m_cellColRepValSubP[1],m_cellColRepValSubG[1]);
        m_ika2_DbtSum2[1].SubTotSum(m_ika2_DbtPos3[1],m_ika2_DbtPos4[1]);
        m_ika2_DbtSum2[2].AddTotSum(m_ika2_DbtSum1[2],m_cellColRepValSubP[2],m_cellColRepValSubG[2]);
        m_ika2_DbtSum2[2].SubTotSum(m_ika2_DbtPos3[2],m_ika2_DbtPos4[2]);
        m_ika2_DbtSum2[3].AddTotSum(m_ika2_DbtSum1[3],m_cellColRepValSubP[3],m_cellColRepValSubG[3]);
        m_ika2_DbtSum2[3].SubTotSum(m_ika2_DbtPos3[3],m_ika2_DbtPos4[3]);
        m_ika2_DbtSum2[4].AddTotSum(m_ika2_DbtSum1[4],m_cellColRepValSubP[4],m_cellColRepValSubG[4]);
        m_ika2_DbtSum2[4].SubTotSum(m_ika2_DbtPos3[4],m_ika2_DbtPos4[4]);
        m_ika2_DbtSum2[5].AddTotSum(m_ika2_DbtSum1[5],m_cellColRepValSubP[5],m_cellColRepValSubG[5]);
        m_ika2_DbtSum2[5].SubTotSum(m_ika2_DbtPos3[5],m_ika2_DbtPos4[5]);
        m_ika2_DbtSum2[6].AddTotSum(m_ika2_DbtSum1[6],m_cellColRepValSubP[6],m_cellColRepValSubG[6]);
        m_ika2_DbtSum2[6].SubTotSum(m_ika2_DbtPos3[6],m_ika2_DbtPos4[6]);
        // Debt positions 5 to 7 are the last items subtracted in the stage-2 debt total.
        m_ika2_DbtPos5[0].AddTotSum(m_ika2_DbtPos5[1],m_ika2_DbtPos5[2],m_ika2_DbtPos5[3],
          m_ika2_DbtPos5[4],m_ika2_DbtPos5[5],m_ika2_DbtPos5[6]);
        m_ika2_DbtPos6[0].AddTotSum(m_ika2_DbtPos6[1],m_ika2_DbtPos6[2],m_ika2_DbtPos6[3],
          m_ika2_DbtPos6[4],m_ika2_DbtPos6[5],m_ika2_DbtPos6[6]);
        m_ika2_DbtPos7[0].AddTotSum(m_ika2_DbtPos7[1],m_ika2_DbtPos7[2],m_ika2_DbtPos7[3],
          m_ika2_DbtPos7[4],m_ika2_DbtPos7[5],m_ika2_DbtPos7[6]);
        // DbtTot holds the stage-2 result for columns 0 to 6. Unlike the remainder rows, its
        // column 7 gets no formula here.
        m_ika2_DbtTot[0].AddTotSum(m_ika2_DbtSum2[0]);
        m_ika2_DbtTot[0].SubTotSum(m_ika2_DbtPos5[0],m_ika2_DbtPos6[0],m_ika2_DbtPos7[0]);
        m_ika2_DbtTot[1].AddTotSum(m_ika2_DbtSum2[1]);
        m_ika2_DbtTot[1].SubTotSum(m_ika2_DbtPos5[1],m_ika2_DbtPos6[1],m_ika2_DbtPos7[1]);
        m_ika2_DbtTot[2].AddTotSum(m_ika2_DbtSum2[2]);
        m_ika2_DbtTot[2].SubTotSum(m_ika2_DbtPos5[2],m_ika2_DbtPos6[2],m_ika2_DbtPos7[2]);
        m_ika2_DbtTot[3].AddTotSum(m_ika2_DbtSum2[3]);
        m_ika2_DbtTot[3].SubTotSum(m_ika2_DbtPos5[3],m_ika2_DbtPos6[3],m_ika2_DbtPos7[3]);
        m_ika2_DbtTot[4].AddTotSum(m_ika2_DbtSum2[4]);
        m_ika2_DbtTot[4].SubTotSum(m_ika2_DbtPos5[4],m_ika2_DbtPos6[4],m_ika2_DbtPos7[4]);
        m_ika2_DbtTot[5].AddTotSum(m_ika2_DbtSum2[5]);
        m_ika2_DbtTot[5].SubTotSum(m_ika2_DbtPos5[5],m_ika2_DbtPos6[5],m_ika2_DbtPos7[5]);
        m_ika2_DbtTot[6].AddTotSum(m_ika2_DbtSum2[6]);
        m_ika2_DbtTot[6].SubTotSum(m_ika2_DbtPos5[6],m_ika2_DbtPos6[6],m_ika2_DbtPos7[6]);
        //
        m_ika2_DbtTot[2].ValueChanged.AddHandler(OnDbtTotValueChanged);
        m_ika2_DbtTot[3].ValueChanged.AddHandler(OnDbtTotValueChanged);
        m_ika2_DbtTot[4].ValueChanged.AddHandler(OnDbtTotValueChanged);
        m_ika2_DbtTot[5].ValueChanged.AddHandler(OnDbtTotValueChanged);
        m_ika2_DbtTot[6].ValueChanged.AddHandler(OnDbtTotValueChanged);
        // IKA/3/ERC
        // m_ika3_IncHbs: Incomes by H/B-Savings
        m_ika3_IncHbs[0].AddTotSum(Itm45_RedSup.CCol);
        m_ika3_IncHbs[1].AddTotSum(m_ika3_IncHbs[0]);
        m_ika3_IncHbs[1].SubTotSum(m_ika3_IncHbs[7]);
        m_ika3_IncHbs[7].AddTotSum(m_ika3_IncHbs[2],m_ika3_IncHbs[3],m_ika3_IncHbs[4],
          m_ika3_IncHbs[5],m_ika3_IncHbs[6]);
        // m_ika3_IncIct: Incomes by I-Security
        m_ika3_IncIct[0].AddTotSum(Itm41_RedHVP.CCol);
        m_ika3_IncIct[1].AddTotSum(m_ika3_IncIct[0]);
        m_ika3_IncIct[1].SubTotSum(m_ika3_IncIct[7]);
        m_ika3_IncIct[7].AddTotSum(m_ika3_IncIct[2],m_ika3_IncIct[3],m_ika3_IncIct[4],
          m_ika3_IncIct[5],m_ika3_IncIct[6]);
        // m_ika3_RedAvw: Reductions of the Avoir-fiscal
        m_ika3_RedAvw[0].SubTotSum(Itm20_AvwR.SCol);
        m_ika3_RedAvw[1].AddTotSum(m_ika3_RedAvw[0]);
        m_ika3_RedAvw[1].SubTotSum(m_ika3_RedAvw[7]);
        m_ika3_RedAvw[7].AddTotSum(m_ika3_RedAvw[2],m_ika3_RedAvw[3],m_ika3_RedAvw[4],
                                   m_ika3_RedAvw[5],m_ika3_RedAvw[6]);
        // m_ika3_IncDbtB: Incomes by Business-Debts
        m_ika3_IncDbtB[0].AddTotSum(Itm26_Ap0T.CCol,Itm26_Ap1T.CCol,
          Itm27_M_C.CCol,Itm27_BaX.CCol,Itm5_HkkT_H.CCol,Itm5_HkkT_C.CCol);
        m_ika3_IncDbtB[1].AddTotSum(m_ika3_IncDbtB[0]);
        m_ika3_IncDbtB[1].SubTotSum(m_ika3_IncDbtB[7]);
        m_ika3_IncDbtB[7].AddTotSum(m_ika3_IncDbtB[2],m_ika3_IncDbtB[3],m_ika3_IncDbtB[4],
          m_ika3_IncDbtB[5],m_ika3_IncDbtB[6]);
        // m_ika3_EqtTot: Total of the EQT-Basis
        m_ika3_EqtTot[0].AddTotSum(m_cellColTaxValSrcG[7],m_cellColTaxSrcAddG[7],m_ika2_AssBiz[0]);
        m_ika3_EqtTot[0].SubTotSum(m_ika2_DbtBiz[0]);
        m_ika3_EqtTot[1].AddTotSum(m_cellColTaxValSrcG[1],m_cellColTaxSrcAddG[1],m_ika2_AssBiz[1]);
        m_ika3_EqtTot[1].SubTotSum(m_ika2_DbtBiz[1]);
        m_ika3_EqtTot[2].AddTotSum(m_cellColTaxValSrcG[2],m_cellColTaxSrcAddG[2],m_ika2_AssBiz[2]);
        m_ika3_EqtTot[2].SubTotSum(m_ika2_DbtBiz[2]);
        m_ika3_EqtTot[3].AddTotSum(m_cellColTaxValSrcG[3],m_cellColTaxSrcAddG[3],m_ika2_AssBiz[3]);
        m_ika3_EqtTot[3].SubTotSum(m_ika2_DbtBiz[3]);
        m_ika3_EqtTot[4].AddTotSum(m_cellColTaxValSrcG[4],m_cellColTaxSrcAddG[4],m_ika2_AssBiz[4]);
        m_ika3_EqtTot[4].SubTotSum(m_ika2_DbtBiz[4]);
        m_ika3_EqtTot[5].AddTotSum(m_cellColTaxValSrcG[5],m_cellColTaxSrcAddG[5],m_ika2_AssBiz[5]);
        m_ika3_EqtTot[5].SubTotSum(m_ika2_DbtBiz[5]);
        m_ika3_EqtTot[6].AddTotSum(m_cellColTaxValSrcG[6],m_cellColTaxSrcAddG[6],m_ika2_AssBiz[6]);
        m_ika3_EqtTot[6].SubTotSum(m_ika2_DbtBiz[6]);
        // m_ika3_EqtInt1: Equity-Interests of the Year
        m_ika3_EqtInt1[0].AddTotSum(m_ika3_EqtInt1[1],m_ika3_EqtInt1[2],m_ika3_EqtInt1[3],
          m_ika3_EqtInt1[4],m_ika3_EqtInt1[5],m_ika3_EqtInt1[6]);
        // Each interest cell gets its own column of EqtTot plus the shared cells m_ika3_EqtRate
        // and m_ika3_EqtNoRate. The ! only suppresses nullable analysis, so a null return from
        // SetCalcFunc would make UseCells throw.
        m_ika3_EqtInt1[8-7].SetCalcFunc(false,CalcEqtInterest)!.UseCells(
          m_ika3_EqtTot[8-7],m_ika3_EqtRate,m_ika3_EqtNoRate);
        m_ika3_EqtInt1[8-6].SetCalcFunc(false,CalcEqtInterest)!.UseCells(
          m_ika3_EqtTot[8-6],m_ika3_EqtRate,m_ika3_EqtNoRate);
        m_ika3_EqtInt1[8-5].SetCalcFunc(false,CalcEqtInterest)!.UseCells(
          m_ika3_EqtTot[8-5],m_ika3_EqtRate,m_ika3_EqtNoRate);
        m_ika3_EqtInt1[8-4].SetCalcFunc(false,CalcEqtInterest)!.UseCells(
          m_ika3_EqtTot[8-4],m_ika3_EqtRate,m_ika3_EqtNoRate);
        m_ika3_EqtInt1[8-3].SetCalcFunc(false,CalcEqtInterest)!.UseCells(
          m_ika3_EqtTot[8-3],m_ika3_EqtRate,m_ika3_EqtNoRate);
        m_ika3_EqtInt1[8-2].SetCalcFunc(false,CalcEqtInterest)!.UseCells(
          m_ika3_EqtTot[8-2],m_ika3_EqtRate,m_ika3_EqtNoRate);
        // m_ika3_IncPos1: Incomes by MRV-Milieu
        m_ika3_IncPos1[0].AddTotSum(m_ika3_IncPos1[1],m_ika3_IncPos1[2],m_ika3_IncPos1[3],
          m_ika3_IncPos1[4],m_ika3_IncPos1[5],m_ika3_IncPos1[6]);
        // m_ika3_IncPos2: Incomes by FoF-Savings
        m_ika3_IncPos2[0].AddTotSum(m_ika3_IncPos2[1],m_ika3_IncPos2[2],m_ika3_IncPos2[3],
          m_ika3_IncPos2[4],m_ika3_IncPos2[5],m_ika3_IncPos2[6]);
        // m_ika3_IncTot1: Total-Income before Loss-Reduction
        m_ika3_IncTot1[0].AddTotSum(m_cellColEstProfit[7],m_ika3_IncIct[0],m_ika3_IncHbs[0],
          m_ika3_RedAvw[0],m_ika3_IncDbtB[0],m_ika3_EqtInt1[0],m_ika3_IncPos1[0],m_ika3_IncPos2[0]);
        // Income total before loss reduction. Column 0 takes m_cellColEstProfit[7] and columns 1
        // to 6 their own EstProfit column. Each also adds the same column of every income row,
        // including the negative RedAvw and the equity interest, which IncSum3 takes out again.
        m_ika3_IncTot1[1].AddTotSum(m_cellColEstProfit[1],m_ika3_IncHbs[1],m_ika3_IncIct[1],
          m_ika3_RedAvw[1],m_ika3_IncDbtB[1],m_ika3_EqtInt1[1],m_ika3_IncPos1[1],m_ika3_IncPos2[1]);
        m_ika3_IncTot1[2].AddTotSum(m_cellColEstProfit[2],m_ika3_IncHbs[2],m_ika3_IncIct[2],
          m_ika3_RedAvw[2],m_ika3_IncDbtB[2],m_ika3_EqtInt1[2],m_ika3_IncPos1[2],m_ika3_IncPos2[2]);
        m_ika3_IncTot1[3].AddTotSum(m_cellColEstProfit[3],m_ika3_IncHbs[3],m_ika3_IncIct[3],
          m_ika3_RedAvw[3],m_ika3_IncDbtB[3],m_ika3_EqtInt1[3],m_ika3_IncPos1[3],m_ika3_IncPos2[3]);
        m_ika3_IncTot1[4].AddTotSum(m_cellColEstProfit[4],m_ika3_IncHbs[4],m_ika3_IncIct[4],
          m_ika3_RedAvw[4],m_ika3_IncDbtB[4],m_ika3_EqtInt1[4],m_ika3_IncPos1[4],m_ika3_IncPos2[4]);
        m_ika3_IncTot1[5].AddTotSum(m_cellColEstProfit[5],m_ika3_IncHbs[5],m_ika3_IncIct[5],
          m_ika3_RedAvw[5],m_ika3_IncDbtB[5],m_ika3_EqtInt1[5],m_ika3_IncPos1[5],m_ika3_IncPos2[5]);
        m_ika3_IncTot1[6].AddTotSum(m_cellColEstProfit[6],m_ika3_IncHbs[6],m_ika3_IncIct[6],
          m_ika3_RedAvw[6],m_ika3_IncDbtB[6],m_ika3_EqtInt1[6],m_ika3_IncPos1[6],m_ika3_IncPos2[6]);
        // m_ika3_IncLoss1: Actual Loss-Balance
        m_ika3_IncLoss1[0].AddTotSum(m_ika3_IncLoss1[1],m_ika3_IncLoss1[2],m_ika3_IncLoss1[3],
          m_ika3_IncLoss1[4],m_ika3_IncLoss1[5],m_ika3_IncLoss1[6]);
        // Loss columns 1 to 6 are computed by CalcIncLoss1, which receives the column number and
        // the whole IncTot1 array. Each column's loss may therefore draw on every column of the
        // total, not only its own. Column 0 totals these six cells.
        m_ika3_IncLoss1[1].SetCalcFunc(true,CalcIncLoss1,1).UseCells(m_ika3_IncTot1);
        m_ika3_IncLoss1[2].SetCalcFunc(true,CalcIncLoss1,2).UseCells(m_ika3_IncTot1);
        m_ika3_IncLoss1[3].SetCalcFunc(true,CalcIncLoss1,3).UseCells(m_ika3_IncTot1);
        m_ika3_IncLoss1[4].SetCalcFunc(true,CalcIncLoss1,4).UseCells(m_ika3_IncTot1);
        m_ika3_IncLoss1[5].SetCalcFunc(true,CalcIncLoss1,5).UseCells(m_ika3_IncTot1);
        m_ika3_IncLoss1[6].SetCalcFunc(true,CalcIncLoss1,6).UseCells(m_ika3_IncTot1);
        // IncSum1 adds each column's income total and its loss value. For example, IncTot1[2] =
        // 800 and IncLoss1[2] = −300 give 500.
        m_ika3_IncSum1[0].AddTotSum(m_ika3_IncTot1[0],m_ika3_IncLoss1[0]);
        m_ika3_IncSum1[1].AddTotSum(m_ika3_IncTot1[1],m_ika3_IncLoss1[1]);
        m_ika3_IncSum1[2].AddTotSum(m_ika3_IncTot1[2],m_ika3_IncLoss1[2]);
        m_ika3_IncSum1[3].AddTotSum(m_ika3_IncTot1[3],m_ika3_IncLoss1[3]);
        m_ika3_IncSum1[4].AddTotSum(m_ika3_IncTot1[4],m_ika3_IncLoss1[4]);
        m_ika3_IncSum1[5].AddTotSum(m_ika3_IncTot1[5],m_ika3_IncLoss1[5]);
        m_ika3_IncSum1[6].AddTotSum(m_ika3_IncTot1[6],m_ika3_IncLoss1[6]);
        // m_ika3_RedDbtP: Reductions of the Personal-Debts
        m_ika3_RedDbtP[8-8].AddTotSum(Itm3_BizT.SCol);
        m_ika3_RedDbtP[8-7].AddTotSum(m_ika3_RedDbtP[8-8]);
        m_ika3_RedDbtP[8-7].SubTotSum(m_ika3_RedDbtP[8-8+7]);
        // Here columns 2 to 6 are not free. Each is column 0 times the stage-2 asset share AssPrc
        // of that column, so personal debts split in the same ratio as the assets. For example,
        // BizT 600 and AssPrc[5] = 0.5 put 300 into column 5.
        m_ika3_RedDbtP[8-8+2].SetMltVal(false,m_ika3_RedDbtP[8-8],m_ika2_AssPrc[8-8+2],1);
        m_ika3_RedDbtP[8-8+3].SetMltVal(false,m_ika3_RedDbtP[8-8],m_ika2_AssPrc[8-8+3],1);
        m_ika3_RedDbtP[8-8+4].SetMltVal(false,m_ika3_RedDbtP[8-8],m_ika2_AssPrc[8-8+4],1);
        m_ika3_RedDbtP[8-8+5].SetMltVal(false,m_ika3_RedDbtP[8-8],m_ika2_AssPrc[8-8+5],1);
        m_ika3_RedDbtP[8-8+6].SetMltVal(false,m_ika3_RedDbtP[8-8],m_ika2_AssPrc[8-8+6],1);
        m_ika3_RedDbtP[8-8+7].AddTotSum(m_ika3_RedDbtP[8-8+2],m_ika3_RedDbtP[8-8+3],m_ika3_RedDbtP[8-8+4],
          m_ika3_RedDbtP[8-8+5],m_ika3_RedDbtP[8-8+6]);
        // m_ika3_RedDbtB: Reductions of the Business-Debts
        m_ika3_RedDbtB[8-8].AddTotSum(m_ika3_IncDbtB[8-8]);
        m_ika3_RedDbtB[8-7].AddTotSum(m_ika3_RedDbtB[8-8]);
        m_ika3_RedDbtB[8-7].SubTotSum(m_ika3_RedDbtB[8-8+7]);
        m_ika3_RedDbtB[8-8+2].SetMltVal(false,m_ika3_RedDbtB[8-8],m_ika2_AssPrc[8-8+2],1);
        m_ika3_RedDbtB[8-8+3].SetMltVal(false,m_ika3_RedDbtB[8-8],m_ika2_AssPrc[8-8+3],1);
        m_ika3_RedDbtB[8-8+4].SetMltVal(false,m_ika3_RedDbtB[8-8],m_ika2_AssPrc[8-8+4],1);
        m_ika3_RedDbtB[8-8+5].SetMltVal(false,m_ika3_RedDbtB[8-8],m_ika2_AssPrc[8-8+5],1);
        m_ika3_RedDbtB[8-8+6].SetMltVal(false,m_ika3_RedDbtB[8-8],m_ika2_AssPrc[8-8+6],1);
        m_ika3_RedDbtB[8-8+7].AddTotSum(m_ika3_RedDbtB[8-8+2],m_ika3_RedDbtB[8-8+3],m_ika3_RedDbtB[8-8+4],
          m_ika3_RedDbtB[8-8+5],m_ika3_RedDbtB[8-8+6]);
        // m_ika3_IncPos3: Incomes by OFC-Savings
        m_ika3_IncPos3[0].AddTotSum(m_ika3_IncPos3[1],m_ika3_IncPos3[2],m_ika3_IncPos3[3],
          m_ika3_IncPos3[4],m_ika3_IncPos3[5],m_ika3_IncPos3[6]);
        // m_ika3_IncSum2: Income-Sum after Loss-Reduction
        m_ika3_IncSum2[0].AddTotSum(m_ika3_IncSum1[0]);
        m_ika3_IncSum2[0].SubTotSum(m_ika3_RedDbtP[0],m_ika3_RedDbtB[0],m_ika3_IncPos3[0]);
        m_ika3_IncSum2[1].AddTotSum(m_ika3_IncSum1[1]);
        m_ika3_IncSum2[1].SubTotSum(m_ika3_RedDbtP[1],m_ika3_RedDbtB[1],m_ika3_IncPos3[1]);
        m_ika3_IncSum2[2].AddTotSum(m_ika3_IncSum1[2]);
        m_ika3_IncSum2[2].SubTotSum(m_ika3_RedDbtP[2],m_ika3_RedDbtB[2],m_ika3_IncPos3[2]);
        m_ika3_IncSum2[3].AddTotSum(m_ika3_IncSum1[3]);
        m_ika3_IncSum2[3].SubTotSum(m_ika3_RedDbtP[3],m_ika3_RedDbtB[3],m_ika3_IncPos3[3]);
        m_ika3_IncSum2[4].AddTotSum(m_ika3_IncSum1[4]);
        m_ika3_IncSum2[4].SubTotSum(m_ika3_RedDbtP[4],m_ika3_RedDbtB[4],m_ika3_IncPos3[4]);
        m_ika3_IncSum2[5].AddTotSum(m_ika3_IncSum1[5]);
        m_ika3_IncSum2[5].SubTotSum(m_ika3_RedDbtP[5],m_ika3_RedDbtB[5],m_ika3_IncPos3[5]);
        m_ika3_IncSum2[6].AddTotSum(m_ika3_IncSum1[6]);
        m_ika3_IncSum2[6].SubTotSum(m_ika3_RedDbtP[6],m_ika3_RedDbtB[6],m_ika3_IncPos3[6]);
        // m_ika3_IncLoss2: Loss-Total after Loss-Reduction
        m_ika3_IncLoss2[0].AddTotSum(m_ika3_IncLoss2[1],m_ika3_IncLoss2[2],m_ika3_IncLoss2[3],
          m_ika3_IncLoss2[4],m_ika3_IncLoss2[5],m_ika3_IncLoss2[6]);
        // Second loss pass. CalcIncLoss2 gets the column number and the whole IncSum2 array,
        // mirroring IncLoss1 on IncTot1, and column 0 again totals columns 1 to 6.
        m_ika3_IncLoss2[1].SetCalcFunc(true,CalcIncLoss2,1).UseCells(m_ika3_IncSum2);
        m_ika3_IncLoss2[2].SetCalcFunc(true,CalcIncLoss2,2).UseCells(m_ika3_IncSum2);
        m_ika3_IncLoss2[3].SetCalcFunc(true,CalcIncLoss2,3).UseCells(m_ika3_IncSum2);
        m_ika3_IncLoss2[4].SetCalcFunc(true,CalcIncLoss2,4).UseCells(m_ika3_IncSum2);
        m_ika3_IncLoss2[5].SetCalcFunc(true,CalcIncLoss2,5).UseCells(m_ika3_IncSum2);
        m_ika3_IncLoss2[6].SetCalcFunc(true,CalcIncLoss2,6).UseCells(m_ika3_IncSum2);
        // m_ika3_EqtInt2: Equity-Interests of the Year
        m_ika3_EqtInt2[0].AddTotSum(m_ika3_EqtInt1[0]);
        m_ika3_EqtInt2[1].AddTotSum(m_ika3_EqtInt1[1]);
        m_ika3_EqtInt2[2].AddTotSum(m_ika3_EqtInt1[2]);
        m_ika3_EqtInt2[3].AddTotSum(m_ika3_EqtInt1[3]);
        m_ika3_EqtInt2[4].AddTotSum(m_ika3_EqtInt1[4]);
        m_ika3_EqtInt2[5].AddTotSum(m_ika3_EqtInt1[5]);
        m_ika3_EqtInt2[6].AddTotSum(m_ika3_EqtInt1[6]);
        // m_ika3_IncLoss3: Actual Loss-Balance
        m_ika3_IncLoss3[0].AddTotSum(m_ika3_IncLoss1[0]);
        m_ika3_IncLoss3[1].AddTotSum(m_ika3_IncLoss1[1]);
        m_ika3_IncLoss3[2].AddTotSum(m_ika3_IncLoss1[2]);
        m_ika3_IncLoss3[3].AddTotSum(m_ika3_IncLoss1[3]);
        m_ika3_IncLoss3[4].AddTotSum(m_ika3_IncLoss1[4]);
        m_ika3_IncLoss3[5].AddTotSum(m_ika3_IncLoss1[5]);
        m_ika3_IncLoss3[6].AddTotSum(m_ika3_IncLoss1[6]);
        // IncSum3 is IncSum2 + IncLoss2 − EqtInt2 − IncLoss3 in each column. For example, 700 + 30
        // − 50 − 20 gives 660. The equity interest and first loss leave the running total only
        // after IncSum2, which CalcIncLoss2 reads, has included them.
        m_ika3_IncSum3[0].AddTotSum(m_ika3_IncSum2[0],m_ika3_IncLoss2[0]);
        m_ika3_IncSum3[0].SubTotSum(m_ika3_EqtInt2[0],m_ika3_IncLoss3[0]);
        m_ika3_IncSum3[1].AddTotSum(m_ika3_IncSum2[1],m_ika3_IncLoss2[1]);
        m_ika3_IncSum3[1].SubTotSum(m_ika3_EqtInt2[1],m_ika3_IncLoss3[1]);
        m_ika3_IncSum3[2].AddTotSum(m_ika3_IncSum2[2],m_ika3_IncLoss2[2]);
        m_ika3_IncSum3[2].SubTotSum(m_ika3_EqtInt2[2],m_ika3_IncLoss3[2]);
        m_ika3_IncSum3[3].AddTotSum(m_ika3_IncSum2[3],m_ika3_IncLoss2[3]);
        m_ika3_IncSum3[3].SubTotSum(m_ika3_EqtInt2[3],m_ika3_IncLoss3[3]);
        m_ika3_IncSum3[4].AddTotSum(m_ika3_IncSum2[4],m_ika3_IncLoss2[4]);
        m_ika3_IncSum3[4].SubTotSum(m_ika3_EqtInt2[4],m_ika3_IncLoss3[4]);
        m_ika3_IncSum3[5].AddTotSum(m_ika3_IncSum2[5],m_ika3_IncLoss2[5]);
        m_ika3_IncSum3[5].SubTotSum(m_ika3_EqtInt2[5],m_ika3_IncLoss3[5]);
        m_ika3_IncSum3[6].AddTotSum(m_ika3_IncSum2[6],m_ika3_IncLoss2[6]);
        m_ika3_IncSum3[6].SubTotSum(m_ika3_EqtInt2[6],m_ika3_IncLoss3[6]);
        // m_ika3_IncSalP1: Income by Salary of 1.Owner
        m_ika3_IncSalP1[8-8].AddTotSum(Itm1_SalT.CCol,Itm3_HbsT.CCol);
        m_ika3_IncSalP1[8-7].AddTotSum(m_ika3_IncSalP1[8-8]);
        m_ika3_IncSalP1[8-7].SubTotSum(m_ika3_IncSalP1[8-8+7]);
        m_ika3_IncSalP1[8-8+7].AddTotSum(m_ika3_IncSalP1[8-8+2],m_ika3_IncSalP1[8-8+3],
          m_ika3_IncSalP1[8-8+4],m_ika3_IncSalP1[8-8+5],m_ika3_IncSalP1[8-8+6]);
        // m_ika3_IncSalP2: Income by Salary of 2.Owner
        m_ika3_IncSalP2[8-8].AddTotSum(Itm2_IctT.CCol,Itm4_AvwT.CCol);
        m_ika3_IncSalP2[8-7].AddTotSum(m_ika3_IncSalP2[8-8]);
        m_ika3_IncSalP2[8-7].SubTotSum(m_ika3_IncSalP2[8-8+7]);
        m_ika3_IncSalP2[8-8+7].AddTotSum(m_ika3_IncSalP2[8-8+2],m_ika3_IncSalP2[8-8+3],
          m_ika3_IncSalP2[8-8+4],m_ika3_IncSalP2[8-8+5],m_ika3_IncSalP2[8-8+6]);
        // m_ika3_IncBizP1: Incomes by Business of 1.Owner
        m_ika3_IncBizP1[8-8].AddTotSum(Itm5_DbtH.CCol,Itm7_DbtEI.CCol);
        m_ika3_IncBizP1[8-7].AddTotSum(m_ika3_IncBizP1[8-8]);
        m_ika3_IncBizP1[8-7].SubTotSum(m_ika3_IncBizP1[8-8+7]);
        m_ika3_IncBizP1[8-8+7].AddTotSum(m_ika3_IncBizP1[8-8+2],m_ika3_IncBizP1[8-8+3],
          m_ika3_IncBizP1[8-8+4],m_ika3_IncBizP1[8-8+5],m_ika3_IncBizP1[8-8+6]);
        // m_ika3_IncBizP2: Incomes by Business of 2.Owner
        m_ika3_IncBizP2[8-8].AddTotSum(Itm6_DbtC.CCol,Itm8_DbtES.CCol);
        m_ika3_IncBizP2[8-7].AddTotSum(m_ika3_IncBizP2[8-8]);
        m_ika3_IncBizP2[8-7].SubTotSum(m_ika3_IncBizP2[8-8+7]);
        m_ika3_IncBizP2[8-8+7].AddTotSum(m_ika3_IncBizP2[8-8+2],m_ika3_IncBizP2[8-8+3],
          m_ika3_IncBizP2[8-8+4],m_ika3_IncBizP2[8-8+5],m_ika3_IncBizP2[8-8+6]);
        // m_ika3_IncPos4: Incomes by Pensions
        m_ika3_IncPos4[0].AddTotSum(m_ika3_IncPos4[1],m_ika3_IncPos4[2],m_ika3_IncPos4[3],
          m_ika3_IncPos4[4],m_ika3_IncPos4[5],m_ika3_IncPos4[6]);
        // m_ika3_IncPos5: Incomes by Pensions
        m_ika3_IncPos5[0].AddTotSum(m_ika3_IncPos5[1],m_ika3_IncPos5[2],m_ika3_IncPos5[3],
          m_ika3_IncPos5[4],m_ika3_IncPos5[5],m_ika3_IncPos5[6]);
        // m_ika3_IncRent: Incomes by Rents
        m_ika3_IncRent[0].AddTotSum(Itm13_IncBpe.CCol,Itm14_RedBpe.CCol,Itm33_RedAZA.CCol,
          Itm34_RedZPP.CCol,Itm35_RedPeA.CCol,Itm36_RedChH.CCol);
        // Rent income column 0 sums six HFE item cells by their C column, followed by the
        // remainder pattern.
        m_ika3_IncRent[1].AddTotSum(m_ika3_IncRent[0]);
        m_ika3_IncRent[1].SubTotSum(m_ika3_IncRent[7]);
        m_ika3_IncRent[7].AddTotSum(m_ika3_IncRent[2],m_ika3_IncRent[3],m_ika3_IncRent[4],
          m_ika3_IncRent[5],m_ika3_IncRent[6]);
        // m_ika3_IncFenlevel: Incomes of the Miscellaneous
        m_ika3_IncFenlevel[0].AddTotSum(Itm37_RedChC.CCol,Itm38_RedST1.CCol,Itm39_RedST2.CCol,
          Itm40_RedHKK.CCol,Itm43_RedNAV.CCol,Itm44_RedChl.CCol,Itm46_RedNAF.CCol,Itm55_RedAuX.CCol);
        // Income positions 4 and 5 are taken out of the miscellaneous total in column 0, because
        // IncSum4[0] adds both positions as well as IncFenlevel[0]. For example, items 900 with
        // positions 100 and 50 give IncFenlevel[0] = 750, and IncSum4[0] still receives 900 from
        // the three.
        m_ika3_IncFenlevel[0].SubTotSum(m_ika3_IncPos4[0],m_ika3_IncPos5[0]);
        m_ika3_IncFenlevel[1].AddTotSum(m_ika3_IncFenlevel[0]);
        m_ika3_IncFenlevel[1].SubTotSum(m_ika3_IncFenlevel[7]);
        m_ika3_IncFenlevel[7].AddTotSum(m_ika3_IncFenlevel[2],m_ika3_IncFenlevel[3],m_ika3_IncFenlevel[4],
          m_ika3_IncFenlevel[5],m_ika3_IncFenlevel[6]);
        // m_ika3_RedJobP1: Reductions of the Employments of the 1.Owner
        m_ika3_RedJobP1[0].AddTotSum(Itm1_JobT.SCol);
        m_ika3_RedJobP1[1].AddTotSum(m_ika3_RedJobP1[0]);
        m_ika3_RedJobP1[1].SubTotSum(m_ika3_RedJobP1[7]);
        m_ika3_RedJobP1[7].AddTotSum(m_ika3_RedJobP1[2],m_ika3_RedJobP1[3],m_ika3_RedJobP1[4],
          m_ika3_RedJobP1[5],m_ika3_RedJobP1[6]);
        // m_ika3_RedJobP2: Reductions of the Employments of the 2.Owner
        m_ika3_RedJobP2[0].AddTotSum(Itm2_AocT.SCol);
        m_ika3_RedJobP2[1].AddTotSum(m_ika3_RedJobP2[0]);
        m_ika3_RedJobP2[1].SubTotSum(m_ika3_RedJobP2[7]);
        m_ika3_RedJobP2[7].AddTotSum(m_ika3_RedJobP2[2],m_ika3_RedJobP2[3],m_ika3_RedJobP2[4],
          m_ika3_RedJobP2[5],m_ika3_RedJobP2[6]);
        // Red3rd column 0 sums the S columns of Itm8_PasC and Itm9_AL4, with the usual remainder
        // in column 1.
        m_ika3_Red3rd[0].AddTotSum(Itm8_PasC.SCol,Itm9_AL4.SCol);
        m_ika3_Red3rd[1].AddTotSum(m_ika3_Red3rd[0]);
        m_ika3_Red3rd[1].SubTotSum(m_ika3_Red3rd[7]);
        m_ika3_Red3rd[7].AddTotSum(m_ika3_Red3rd[2],m_ika3_Red3rd[3],m_ika3_Red3rd[4],
          m_ika3_Red3rd[5],m_ika3_Red3rd[6]);
        // m_ika3_RedPens: Reductions of the Pensions
        m_ika3_RedPens[0].AddTotSum(Itm13_ClpL.SCol);
        m_ika3_RedPens[1].AddTotSum(m_ika3_RedPens[0]);
        m_ika3_RedPens[1].SubTotSum(m_ika3_RedPens[7]);
        m_ika3_RedPens[7].AddTotSum(m_ika3_RedPens[2],m_ika3_RedPens[3],m_ika3_RedPens[4],
          m_ika3_RedPens[5],m_ika3_RedPens[6]);
        // m_ika3_RedPos1: Reductions of the Position1
        m_ika3_RedPos1[0].AddTotSum(m_ika3_RedPos1[1],m_ika3_RedPos1[2],m_ika3_RedPos1[3],
          m_ika3_RedPos1[4],m_ika3_RedPos1[5],m_ika3_RedPos1[6]);
        // m_ika3_RedPos2: Reductions of the Position2
        m_ika3_RedPos2[0].AddTotSum(m_ika3_RedPos2[1],m_ika3_RedPos2[2],m_ika3_RedPos2[3],
          m_ika3_RedPos2[4],m_ika3_RedPos2[5],m_ika3_RedPos2[6]);
        // m_ika3_IncSum4: Income-Sum before Addmissible-Reduction
        m_ika3_IncSum4[8-8].AddTotSum(m_ika3_IncSum3[8-8],m_ika3_IncSalP1[8-8],m_ika3_IncSalP2[8-8],
          m_ika3_IncBizP1[8-8],m_ika3_IncBizP2[8-8],m_ika3_IncPos4[8-8],m_ika3_IncPos5[8-8],
          m_ika3_IncRent[8-8],m_ika3_IncFenlevel[8-8]);
        // The reductions of stage 3 are subtracted per column together with positions 1 and 2. The
        // same positions are taken out of m_ika4_RedFenlevel[0] so they are not deducted twice.
        m_ika3_IncSum4[8-8].SubTotSum(m_ika3_RedJobP1[8-8],m_ika3_RedJobP2[8-8],m_ika3_Red3rd[8-8],
          m_ika3_RedPens[8-8],m_ika3_RedPos1[8-8],m_ika3_RedPos2[8-8]);
        // Columns 1 to 6 repeat the column-0 formula, each taking the same nine income rows and
        // six reduction rows at its own column.
        m_ika3_IncSum4[8-7].AddTotSum(m_ika3_IncSum3[8-7],m_ika3_IncSalP1[8-7],m_ika3_IncSalP2[8-7],
          m_ika3_IncBizP1[8-7],m_ika3_IncBizP2[8-7],m_ika3_IncPos4[8-7],m_ika3_IncPos5[8-7],
          m_ika3_IncRent[8-7],m_ika3_IncFenlevel[8-7]);
        m_ika3_IncSum4[8-7].SubTotSum(m_ika3_RedJobP1[8-7],m_ika3_RedJobP2[8-7],m_ika3_Red3rd[8-7],
          m_ika3_RedPens[8-7],m_ika3_RedPos1[8-7],m_ika3_RedPos2[8-7]);
        m_ika3_IncSum4[8-6].AddTotSum(m_ika3_IncSum3[8-6],m_ika3_IncSalP1[8-6],m_ika3_IncSalP2[8-6],
          m_ika3_IncBizP1[8-6],m_ika3_IncBizP2[8-6],m_ika3_IncPos4[8-6],m_ika3_IncPos5[8-6],
          m_ika3_IncRent[8-6],m_ika3_IncFenlevel[8-6]);
        m_ika3_IncSum4[8-6].SubTotSum(m_ika3_RedJobP1[8-6],m_ika3_RedJobP2[8-6],m_ika3_Red3rd[8-6],
          m_ika3_RedPens[8-6],m_ika3_RedPos1[8-6],m_ika3_RedPos2[8-6]);
        m_ika3_IncSum4[8-5].AddTotSum(m_ika3_IncSum3[8-5],m_ika3_IncSalP1[8-5],m_ika3_IncSalP2[8-5],
          m_ika3_IncBizP1[8-5],m_ika3_IncBizP2[8-5],m_ika3_IncPos4[8-5],m_ika3_IncPos5[8-5],
          m_ika3_IncRent[8-5],m_ika3_IncFenlevel[8-5]);
        m_ika3_IncSum4[8-5].SubTotSum(m_ika3_RedJobP1[8-5],m_ika3_RedJobP2[8-5],m_ika3_Red3rd[8-5],
          m_ika3_RedPens[8-5],m_ika3_RedPos1[8-5],m_ika3_RedPos2[8-5]);
        m_ika3_IncSum4[8-4].AddTotSum(m_ika3_IncSum3[8-4],m_ika3_IncSalP1[8-4],m_ika3_IncSalP2[8-4],
          m_ika3_IncBizP1[8-4],m_ika3_IncBizP2[8-4],m_ika3_IncPos4[8-4],m_ika3_IncPos5[8-4],
          m_ika3_IncRent[8-4],m_ika3_IncFenlevel[8-4]);
        m_ika3_IncSum4[8-4].SubTotSum(m_ika3_RedJobP1[8-4],m_ika3_RedJobP2[8-4],m_ika3_Red3rd[8-4],
          m_ika3_RedPens[8-4],m_ika3_RedPos1[8-4],m_ika3_RedPos2[8-4]);
        m_ika3_IncSum4[8-3].AddTotSum(m_ika3_IncSum3[8-3],m_ika3_IncSalP1[8-3],m_ika3_IncSalP2[8-3],
          m_ika3_IncBizP1[8-3],m_ika3_IncBizP2[8-3],m_ika3_IncPos4[8-3],m_ika3_IncPos5[8-3],
          m_ika3_IncRent[8-3],m_ika3_IncFenlevel[8-3]);
        m_ika3_IncSum4[8-3].SubTotSum(m_ika3_RedJobP1[8-3],m_ika3_RedJobP2[8-3],m_ika3_Red3rd[8-3],
          m_ika3_RedPens[8-3],m_ika3_RedPos1[8-3],m_ika3_RedPos2[8-3]);
        m_ika3_IncSum4[8-2].AddTotSum(m_ika3_IncSum3[8-2],m_ika3_IncSalP1[8-2],m_ika3_IncSalP2[8-2],
          m_ika3_IncBizP1[8-2],m_ika3_IncBizP2[8-2],m_ika3_IncPos4[8-2],m_ika3_IncPos5[8-2],
          m_ika3_IncRent[8-2],m_ika3_IncFenlevel[8-2]);
        m_ika3_IncSum4[8-2].SubTotSum(m_ika3_RedJobP1[8-2],m_ika3_RedJobP2[8-2],m_ika3_Red3rd[8-2],
          m_ika3_RedPens[8-2],m_ika3_RedPos1[8-2],m_ika3_RedPos2[8-2]);
        // m_ika4_IncSum5: Income-Sum after Addmissible-Reduction
        m_ika4_IncSum5[8-8].AddTotSum(m_ika3_IncSum4[8-8]);
        m_ika4_IncSum5[8-7].AddTotSum(m_ika3_IncSum4[8-7]);
        m_ika4_IncSum5[8-6].AddTotSum(m_ika3_IncSum4[8-6]);
        m_ika4_IncSum5[8-5].AddTotSum(m_ika3_IncSum4[8-5]);
        m_ika4_IncSum5[8-4].AddTotSum(m_ika3_IncSum4[8-4]);
        m_ika4_IncSum5[8-3].AddTotSum(m_ika3_IncSum4[8-3]);
        m_ika4_IncSum5[8-2].AddTotSum(m_ika3_IncSum4[8-2]);
        // m_ika4_IncLoss4: Actual Loss-Balance
        m_ika4_IncLoss4[8-8].AddTotSum(m_ika4_IncLoss4[8-7],m_ika4_IncLoss4[8-6],m_ika4_IncLoss4[8-5],
          m_ika4_IncLoss4[8-4],m_ika4_IncLoss4[8-3],m_ika4_IncLoss4[8-2]);
        // IncLoss4 columns 1 to 6 get no formula here; only column 0 sums them. IncSum6 adds each
        // column's loss value to IncSum5.
        m_ika4_IncSum6[8-8].AddTotSum(m_ika4_IncSum5[8-8],m_ika4_IncLoss4[8-8]);
        m_ika4_IncSum6[8-7].AddTotSum(m_ika4_IncSum5[8-7],m_ika4_IncLoss4[8-7]);
        m_ika4_IncSum6[8-6].AddTotSum(m_ika4_IncSum5[8-6],m_ika4_IncLoss4[8-6]);
        m_ika4_IncSum6[8-5].AddTotSum(m_ika4_IncSum5[8-5],m_ika4_IncLoss4[8-5]);
        m_ika4_IncSum6[8-4].AddTotSum(m_ika4_IncSum5[8-4],m_ika4_IncLoss4[8-4]);
        m_ika4_IncSum6[8-3].AddTotSum(m_ika4_IncSum5[8-3],m_ika4_IncLoss4[8-3]);
        m_ika4_IncSum6[8-2].AddTotSum(m_ika4_IncSum5[8-2],m_ika4_IncLoss4[8-2]);
        // m_ika4_PrcSum6: Percentage of the Income-Sum without Reductions
        m_ika4_PrcSum6[0].SetDivVal(false,m_ika4_IncSum6[0],m_ika4_IncSum6[0],1);
        m_ika4_PrcSum6[1].SetDivVal(false,m_ika4_IncSum6[1],m_ika4_IncSum6[0],1);
        m_ika4_PrcSum6[8-6].SetDivVal(false,m_ika4_IncSum6[8-6],m_ika4_IncSum6[0],1);
        m_ika4_PrcSum6[8-5].SetDivVal(false,m_ika4_IncSum6[8-5],m_ika4_IncSum6[0],1);
        m_ika4_PrcSum6[8-4].SetDivVal(false,m_ika4_IncSum6[8-4],m_ika4_IncSum6[0],1);
        m_ika4_PrcSum6[8-3].SetDivVal(false,m_ika4_IncSum6[8-3],m_ika4_IncSum6[0],1);
        m_ika4_PrcSum6[8-2].SetDivVal(false,m_ika4_IncSum6[8-2],m_ika4_IncSum6[0],1);
        // m_ika4_RedAliH: Reduction AlimentH
        m_ika4_RedAliH[8-8].AddTotSum(Itm4_PsiF.SCol);
        m_ika4_RedAliH[8-7].AddTotSum(m_ika4_RedAliH[8-8]);
        m_ika4_RedAliH[8-7].SubTotSum(m_ika4_RedAliH[7]);
        // Each of columns 2 to 6 gets column 0 times that column's PrcSum6 share. For example,
        // PsiF 1200 with PrcSum6[2] = 0.75 and other shares 0 puts 900 in column 2, so column 7 is
        // 900 and column 1 is 300.
        m_ika4_RedAliH[8-8+2].SetMltVal(false,m_ika4_RedAliH[8-8],m_ika4_PrcSum6[8-8+2],1);
        m_ika4_RedAliH[8-8+3].SetMltVal(false,m_ika4_RedAliH[8-8],m_ika4_PrcSum6[8-8+3],1);
        m_ika4_RedAliH[8-8+4].SetMltVal(false,m_ika4_RedAliH[8-8],m_ika4_PrcSum6[8-8+4],1);
        m_ika4_RedAliH[8-8+5].SetMltVal(false,m_ika4_RedAliH[8-8],m_ika4_PrcSum6[8-8+5],1);
        m_ika4_RedAliH[8-8+6].SetMltVal(false,m_ika4_RedAliH[8-8],m_ika4_PrcSum6[8-8+6],1);
        m_ika4_RedAliH[8-8+7].AddTotSum(m_ika4_RedAliH[8-8+2],m_ika4_RedAliH[8-8+3],
          m_ika4_RedAliH[8-8+4],m_ika4_RedAliH[8-8+5],m_ika4_RedAliH[8-8+6]);
        // m_ika4_RedAliC: Reduction AlimentC
        m_ika4_RedAliC[8-8].AddTotSum(Itm5_PsiN.SCol);
        m_ika4_RedAliC[8-7].AddTotSum(m_ika4_RedAliC[8-8]);
        m_ika4_RedAliC[8-7].SubTotSum(m_ika4_RedAliC[7]);
        m_ika4_RedAliC[8-8+2].SetMltVal(false,m_ika4_RedAliC[8-8],m_ika4_PrcSum6[8-8+2],1);
        m_ika4_RedAliC[8-8+3].SetMltVal(false,m_ika4_RedAliC[8-8],m_ika4_PrcSum6[8-8+3],1);
        m_ika4_RedAliC[8-8+4].SetMltVal(false,m_ika4_RedAliC[8-8],m_ika4_PrcSum6[8-8+4],1);
        m_ika4_RedAliC[8-8+5].SetMltVal(false,m_ika4_RedAliC[8-8],m_ika4_PrcSum6[8-8+5],1);
        m_ika4_RedAliC[8-8+6].SetMltVal(false,m_ika4_RedAliC[8-8],m_ika4_PrcSum6[8-8+6],1);
        m_ika4_RedAliC[8-8+7].AddTotSum(m_ika4_RedAliC[8-8+2],m_ika4_RedAliC[8-8+3],
          m_ika4_RedAliC[8-8+4],m_ika4_RedAliC[8-8+5],m_ika4_RedAliC[8-8+6]);
        // m_ika4_RedDual: Reduction Dual
        m_ika4_RedDual[8-8].AddTotSum(Itm33_A177.SCol);
        m_ika4_RedDual[8-7].AddTotSum(m_ika4_RedDual[8-8]);
        m_ika4_RedDual[8-7].SubTotSum(m_ika4_RedDual[7]);
        m_ika4_RedDual[8-8+2].SetMltVal(false,m_ika4_RedDual[8-8],m_ika4_PrcSum6[8-8+2],1);
        m_ika4_RedDual[8-8+3].SetMltVal(false,m_ika4_RedDual[8-8],m_ika4_PrcSum6[8-8+3],1);
        m_ika4_RedDual[8-8+4].SetMltVal(false,m_ika4_RedDual[8-8],m_ika4_PrcSum6[8-8+4],1);
        m_ika4_RedDual[8-8+5].SetMltVal(false,m_ika4_RedDual[8-8],m_ika4_PrcSum6[8-8+5],1);
        m_ika4_RedDual[8-8+6].SetMltVal(false,m_ika4_RedDual[8-8],m_ika4_PrcSum6[8-8+6],1);
        m_ika4_RedDual[8-8+7].AddTotSum(m_ika4_RedDual[8-8+2],m_ika4_RedDual[8-8+3],
          m_ika4_RedDual[8-8+4],m_ika4_RedDual[8-8+5],m_ika4_RedDual[8-8+6]);
        // m_ika4_RedStudy: Reduction Study
        m_ika4_RedStudy[8-8].AddTotSum(Itm19_AvgS.SCol);
        m_ika4_RedStudy[8-7].AddTotSum(m_ika4_RedStudy[8-8]);
        m_ika4_RedStudy[8-7].SubTotSum(m_ika4_RedStudy[7]);
        m_ika4_RedStudy[8-8+2].SetMltVal(false,m_ika4_RedStudy[8-8],m_ika4_PrcSum6[8-8+2],1);
        m_ika4_RedStudy[8-8+3].SetMltVal(false,m_ika4_RedStudy[8-8],m_ika4_PrcSum6[8-8+3],1);
        m_ika4_RedStudy[8-8+4].SetMltVal(false,m_ika4_RedStudy[8-8],m_ika4_PrcSum6[8-8+4],1);
        m_ika4_RedStudy[8-8+5].SetMltVal(false,m_ika4_RedStudy[8-8],m_ika4_PrcSum6[8-8+5],1);
        m_ika4_RedStudy[8-8+6].SetMltVal(false,m_ika4_RedStudy[8-8],m_ika4_PrcSum6[8-8+6],1);
        m_ika4_RedStudy[8-8+7].AddTotSum(m_ika4_RedStudy[8-8+2],m_ika4_RedStudy[8-8+3],
          m_ika4_RedStudy[8-8+4],m_ika4_RedStudy[8-8+5],m_ika4_RedStudy[8-8+6]);
        // m_ika4_RedHKK: Reduction Health-Care
        m_ika4_RedHKK[8-8].AddTotSum(Itm40_RvrEFin.SCol,Itm22_HkkC.SCol);
        m_ika4_RedHKK[8-7].AddTotSum(m_ika4_RedHKK[8-8]);
        m_ika4_RedHKK[8-7].SubTotSum(m_ika4_RedHKK[7]);
        m_ika4_RedHKK[8-8+2].SetMltVal(false,m_ika4_RedHKK[8-8],m_ika4_PrcSum6[8-8+2],1);
        m_ika4_RedHKK[8-8+3].SetMltVal(false,m_ika4_RedHKK[8-8],m_ika4_PrcSum6[8-8+3],1);
        m_ika4_RedHKK[8-8+4].SetMltVal(false,m_ika4_RedHKK[8-8],m_ika4_PrcSum6[8-8+4],1);
        m_ika4_RedHKK[8-8+5].SetMltVal(false,m_ika4_RedHKK[8-8],m_ika4_PrcSum6[8-8+5],1);
        m_ika4_RedHKK[8-8+6].SetMltVal(false,m_ika4_RedHKK[8-8],m_ika4_PrcSum6[8-8+6],1);
        m_ika4_RedHKK[8-8+7].AddTotSum(m_ika4_RedHKK[8-8+2],m_ika4_RedHKK[8-8+3],
          m_ika4_RedHKK[8-8+4],m_ika4_RedHKK[8-8+5],m_ika4_RedHKK[8-8+6]);
        // m_ika4_RedHVP: Reduction Health-Care-Personal
        m_ika4_RedHVP[8-8].AddTotSum(Itm12_CtlC.SCol);
        m_ika4_RedHVP[8-7].AddTotSum(m_ika4_RedHVP[8-8]);
        m_ika4_RedHVP[8-7].SubTotSum(m_ika4_RedHVP[7]);
        m_ika4_RedHVP[8-8+2].SetMltVal(false,m_ika4_RedHVP[8-8],m_ika4_PrcSum6[8-8+2],1);
        m_ika4_RedHVP[8-8+3].SetMltVal(false,m_ika4_RedHVP[8-8],m_ika4_PrcSum6[8-8+3],1);
        m_ika4_RedHVP[8-8+4].SetMltVal(false,m_ika4_RedHVP[8-8],m_ika4_PrcSum6[8-8+4],1);
        m_ika4_RedHVP[8-8+5].SetMltVal(false,m_ika4_RedHVP[8-8],m_ika4_PrcSum6[8-8+5],1);
        m_ika4_RedHVP[8-8+6].SetMltVal(false,m_ika4_RedHVP[8-8],m_ika4_PrcSum6[8-8+6],1);
        m_ika4_RedHVP[8-8+7].AddTotSum(m_ika4_RedHVP[8-8+2],m_ika4_RedHVP[8-8+3],
          m_ika4_RedHVP[8-8+4],m_ika4_RedHVP[8-8+5],m_ika4_RedHVP[8-8+6]);
        // m_ika4_RedAPP: Reduction AP on Pension
        m_ika4_RedAPP[8-8].AddTotSum(Itm24_AppR.SCol);
        m_ika4_RedAPP[8-7].AddTotSum(m_ika4_RedAPP[8-8]);
        m_ika4_RedAPP[8-7].SubTotSum(m_ika4_RedAPP[7]);
        m_ika4_RedAPP[8-8+2].SetMltVal(false,m_ika4_RedAPP[8-8],m_ika4_PrcSum6[8-8+2],1);
        m_ika4_RedAPP[8-8+3].SetMltVal(false,m_ika4_RedAPP[8-8],m_ika4_PrcSum6[8-8+3],1);
        m_ika4_RedAPP[8-8+4].SetMltVal(false,m_ika4_RedAPP[8-8],m_ika4_PrcSum6[8-8+4],1);
        m_ika4_RedAPP[8-8+5].SetMltVal(false,m_ika4_RedAPP[8-8],m_ika4_PrcSum6[8-8+5],1);
        m_ika4_RedAPP[8-8+6].SetMltVal(false,m_ika4_RedAPP[8-8],m_ika4_PrcSum6[8-8+6],1);
        m_ika4_RedAPP[8-8+7].AddTotSum(m_ika4_RedAPP[8-8+2],m_ika4_RedAPP[8-8+3],
          m_ika4_RedAPP[8-8+4],m_ika4_RedAPP[8-8+5],m_ika4_RedAPP[8-8+6]);
        // m_ika4_RedAGZ: Reduction AGZ on Pension
        m_ika4_RedAGZ[8-8].AddTotSum(Itm41_AprB.SCol);
        m_ika4_RedAGZ[8-7].AddTotSum(m_ika4_RedAGZ[8-8]);
        m_ika4_RedAGZ[8-7].SubTotSum(m_ika4_RedAGZ[7]);
        m_ika4_RedAGZ[8-8+2].SetMltVal(false,m_ika4_RedAGZ[8-8],m_ika4_PrcSum6[8-8+2],1);
        m_ika4_RedAGZ[8-8+3].SetMltVal(false,m_ika4_RedAGZ[8-8],m_ika4_PrcSum6[8-8+3],1);
        m_ika4_RedAGZ[8-8+4].SetMltVal(false,m_ika4_RedAGZ[8-8],m_ika4_PrcSum6[8-8+4],1);
        m_ika4_RedAGZ[8-8+5].SetMltVal(false,m_ika4_RedAGZ[8-8],m_ika4_PrcSum6[8-8+5],1);
        m_ika4_RedAGZ[8-8+6].SetMltVal(false,m_ika4_RedAGZ[8-8],m_ika4_PrcSum6[8-8+6],1);
        m_ika4_RedAGZ[8-8+7].AddTotSum(m_ika4_RedAGZ[8-8+2],m_ika4_RedAGZ[8-8+3],
          m_ika4_RedAGZ[8-8+4],m_ika4_RedAGZ[8-8+5],m_ika4_RedAGZ[8-8+6]);
        // m_ika4_RedPos3: Reductions of Position3
        m_ika4_RedPos3[0].AddTotSum(m_ika4_RedPos3[1],m_ika4_RedPos3[2],m_ika4_RedPos3[3],
          m_ika4_RedPos3[4],m_ika4_RedPos3[5],m_ika4_RedPos3[6]);
        // m_ika4_RedPos4: Reductions of Position4
        m_ika4_RedPos4[0].AddTotSum(m_ika4_RedPos4[1],m_ika4_RedPos4[2],m_ika4_RedPos4[3],
          m_ika4_RedPos4[4],m_ika4_RedPos4[5],m_ika4_RedPos4[6]);
        // m_ika4_RedFenlevel: Reductions of the Miscellaneous
        m_ika4_RedFenlevel[0].AddTotSum(Itm6_SslN.SCol,Itm23_FenlevelR.SCol);
        m_ika4_RedFenlevel[0].SubTotSum(Itm24_AppR.SCol,m_ika3_RedPos1[0],m_ika3_RedPos2[0],
          m_ika4_RedPos3[0],m_ika4_RedPos4[0]);
        m_ika4_RedFenlevel[1].AddTotSum(m_ika4_RedFenlevel[0]);
        m_ika4_RedFenlevel[1].SubTotSum(m_ika4_RedFenlevel[7]);
        // These cells are split by PrcSum6 like the other ika4 reductions. The target index
        // 8−6..8−2 and the share index 8−8+2..8−8+6 both mean columns 2 to 6.
        m_ika4_RedFenlevel[8-6].SetMltVal(false,m_ika4_RedFenlevel[8-8],m_ika4_PrcSum6[8-8+2],1);
        m_ika4_RedFenlevel[8-5].SetMltVal(false,m_ika4_RedFenlevel[8-8],m_ika4_PrcSum6[8-8+3],1);
        m_ika4_RedFenlevel[8-4].SetMltVal(false,m_ika4_RedFenlevel[8-8],m_ika4_PrcSum6[8-8+4],1);
        m_ika4_RedFenlevel[8-3].SetMltVal(false,m_ika4_RedFenlevel[8-8],m_ika4_PrcSum6[8-8+5],1);
        m_ika4_RedFenlevel[8-2].SetMltVal(false,m_ika4_RedFenlevel[8-8],m_ika4_PrcSum6[8-8+6],1);
        m_ika4_RedFenlevel[7].AddTotSum(m_ika4_RedFenlevel[8-8+2],m_ika4_RedFenlevel[8-8+3],m_ika4_RedFenlevel[8-8+4],
          m_ika4_RedFenlevel[8-8+5],m_ika4_RedFenlevel[8-8+6]);
        // m_ika4_IncSum7: Incomes after Reduction
        m_ika4_IncSum7[8-8].AddTotSum(m_ika4_IncSum6[8-8]);
        m_ika4_IncSum7[8-8].SubTotSum(m_ika4_RedAliH[8-8],m_ika4_RedAliC[8-8],m_ika4_RedDual[8-8],
          m_ika4_RedStudy[8-8],m_ika4_RedHKK[8-8],m_ika4_RedHVP[8-8],m_ika4_RedAPP[8-8],
          m_ika4_RedAGZ[8-8],m_ika4_RedPos3[8-8],m_ika4_RedPos4[8-8],m_ika4_RedFenlevel[8-8]);
        m_ika4_IncSum7[8-8+1].AddTotSum(m_ika4_IncSum6[8-8+1]);
        m_ika4_IncSum7[8-8+1].SubTotSum(m_ika4_RedAliH[8-8+1],m_ika4_RedAliC[8-8+1],m_ika4_RedDual[8-8+1],
          m_ika4_RedStudy[8-8+1],m_ika4_RedHKK[8-8+1],m_ika4_RedHVP[8-8+1],m_ika4_RedAPP[8-8+1],
          m_ika4_RedAGZ[8-8+1],m_ika4_RedPos3[8-8+1],m_ika4_RedPos4[8-8+1],m_ika4_RedFenlevel[8-8+1]);
        m_ika4_IncSum7[8-8+2].AddTotSum(m_ika4_IncSum6[8-8+2]);
        m_ika4_IncSum7[8-8+2].SubTotSum(m_ika4_RedAliH[8-8+2],m_ika4_RedAliC[8-8+2],m_ika4_RedDual[8-8+2],
          m_ika4_RedStudy[8-8+2],m_ika4_RedHKK[8-8+2],m_ika4_RedHVP[8-8+2],m_ika4_RedAPP[8-8+2],
          m_ika4_RedAGZ[8-8+2],m_ika4_RedPos3[8-8+2],m_ika4_RedPos4[8-8+2],m_ika4_RedFenlevel[8-8+2]);
        m_ika4_IncSum7[8-8+3].AddTotSum(m_ika4_IncSum6[8-8+3]);
        m_ika4_IncSum7[8-8+3].SubTotSum(m_ika4_RedAliH[8-8+3],m_ika4_RedAliC[8-8+3],m_ika4_RedDual[8-8+3],
          m_ika4_RedStudy[8-8+3],m_ika4_RedHKK[8-8+3],m_ika4_RedHVP[8-8+3],m_ika4_RedAPP[8-8+3],
          m_ika4_RedAGZ[8-8+3],m_ika4_RedPos3[8-8+3],m_ika4_RedPos4[8-8+3],m_ika4_RedFenlevel[8-8+3]);
        m_ika4_IncSum7[8-8+4].AddTotSum(m_ika4_IncSum6[8-8+4]);
        m_ika4_IncSum7[8-8+4].SubTotSum(m_ika4_RedAliH[8-8+4],m_ika4_RedAliC[8-8+4],m_ika4_RedDual[8-8+4],
          m_ika4_RedStudy[8-8+4],m_ika4_RedHKK[8-8+4],m_ika4_RedHVP[8-8+4],m_ika4_RedAPP[8-8+4],
          m_ika4_RedAGZ[8-8+4],m_ika4_RedPos3[8-8+4],m_ika4_RedPos4[8-8+4],m_ika4_RedFenlevel[8-8+4]);
        m_ika4_IncSum7[8-8+5].AddTotSum(m_ika4_IncSum6[8-8+5]);
        m_ika4_IncSum7[8-8+5].SubTotSum(m_ika4_RedAliH[8-8+5],m_ika4_RedAliC[8-8+5],m_ika4_RedDual[8-8+5],
          m_ika4_RedStudy[8-8+5],m_ika4_RedHKK[8-8+5],m_ika4_RedHVP[8-8+5],m_ika4_RedAPP[8-8+5],
          m_ika4_RedAGZ[8-8+5],m_ika4_RedPos3[8-8+5],m_ika4_RedPos4[8-8+5],m_ika4_RedFenlevel[8-8+5]);
        m_ika4_IncSum7[8-8+6].AddTotSum(m_ika4_IncSum6[8-8+6]);
        m_ika4_IncSum7[8-8+6].SubTotSum(m_ika4_RedAliH[8-8+6],m_ika4_RedAliC[8-8+6],m_ika4_RedDual[8-8+6],
          m_ika4_RedStudy[8-8+6],m_ika4_RedHKK[8-8+6],m_ika4_RedHVP[8-8+6],m_ika4_RedAPP[8-8+6],
          m_ika4_RedAGZ[8-8+6],m_ika4_RedPos3[8-8+6],m_ika4_RedPos4[8-8+6],m_ika4_RedFenlevel[8-8+6]);
        // m_ika4_IncLoss5: Actual Loss-Balance
        m_ika4_IncLoss5[8-8].AddTotSum(m_ika4_IncLoss5[8-7],m_ika4_IncLoss5[8-6],m_ika4_IncLoss5[8-5],
          m_ika4_IncLoss5[8-4],m_ika4_IncLoss5[8-3],m_ika4_IncLoss5[8-2]);
        // IncSum8 adds the third loss value IncLoss5, whose columns 1 to 6 get no formula here.
        m_ika4_IncSum8[8-8].AddTotSum(m_ika4_IncSum7[8-8],m_ika4_IncLoss5[8-8]);
        m_ika4_IncSum8[8-7].AddTotSum(m_ika4_IncSum7[8-7],m_ika4_IncLoss5[8-7]);
        m_ika4_IncSum8[8-6].AddTotSum(m_ika4_IncSum7[8-6],m_ika4_IncLoss5[8-6]);
        m_ika4_IncSum8[8-5].AddTotSum(m_ika4_IncSum7[8-5],m_ika4_IncLoss5[8-5]);
        m_ika4_IncSum8[8-4].AddTotSum(m_ika4_IncSum7[8-4],m_ika4_IncLoss5[8-4]);
        m_ika4_IncSum8[8-3].AddTotSum(m_ika4_IncSum7[8-3],m_ika4_IncLoss5[8-3]);
        m_ika4_IncSum8[8-2].AddTotSum(m_ika4_IncSum7[8-2],m_ika4_IncLoss5[8-2]);
        // m_ika4_PrcSum8: Percentage of the Income-Sum without Reductions
        m_ika4_PrcSum8[0].SetDivVal(false,m_ika4_IncSum8[0],m_ika4_IncSum8[0],1);
        m_ika4_PrcSum8[1].SetDivVal(false,m_ika4_IncSum8[1],m_ika4_IncSum8[0],1);
        m_ika4_PrcSum8[8-6].SetDivVal(false,m_ika4_IncSum8[8-6],m_ika4_IncSum8[0],1);
        m_ika4_PrcSum8[8-5].SetDivVal(false,m_ika4_IncSum8[8-5],m_ika4_IncSum8[0],1);
        m_ika4_PrcSum8[8-4].SetDivVal(false,m_ika4_IncSum8[8-4],m_ika4_IncSum8[0],1);
        m_ika4_PrcSum8[8-3].SetDivVal(false,m_ika4_IncSum8[8-3],m_ika4_IncSum8[0],1);
        m_ika4_PrcSum8[8-2].SetDivVal(false,m_ika4_IncSum8[8-2],m_ika4_IncSum8[0],1);
        // m_ika4_RedChld: Reductions by Chidren
        m_ika4_RedChld[8-8].AddTotSum(Itm43_AicSt.SCol,Itm44_AicMd.SCol);
        m_ika4_RedChld[8-8+1].SetMltVal(false,m_ika4_RedChld[8-8],m_ika4_PrcSum8[8-8+1],1);
        // m_ika4_RedSupp: Reductions by Support-Expenses
        m_ika4_RedSupp[8-8].AddTotSum(Itm45_AicWa.SCol);
        // Support expenses follow the child row: column 0 from Itm45_AicWa.SCol and a wired column
        // 1 only.
        m_ika4_RedSupp[8-8+1].SetMltVal(false,m_ika4_RedSupp[8-8],m_ika4_PrcSum8[8-8+1],1);
        // m_ika4_RedCare: Reductions by Care-Expenses
        m_ika4_RedCare[8-8].AddTotSum(Itm32_EmmN.SCol);
        // Care expenses follow the same pattern, with column 0 from Itm32_EmmN.SCol.
        m_ika4_RedCare[8-8+1].SetMltVal(false,m_ika4_RedCare[8-8],m_ika4_PrcSum8[8-8+1],1);
        // Positions 5 and 6 of ika4 total their columns 1 to 6 into column 0, like every position
        // row.
        m_ika4_RedPos5[0].AddTotSum(m_ika4_RedPos5[1],m_ika4_RedPos5[2],m_ika4_RedPos5[3],
          m_ika4_RedPos5[4],m_ika4_RedPos5[5],m_ika4_RedPos5[6]);
        m_ika4_RedPos6[0].AddTotSum(m_ika4_RedPos6[1],m_ika4_RedPos6[2],m_ika4_RedPos6[3],
          m_ika4_RedPos6[4],m_ika4_RedPos6[5],m_ika4_RedPos6[6]);
        //
        m_ika4_IncSum9[8-8].AddTotSum(m_ika4_RedChld[8-8],m_ika4_RedSupp[8-8],m_ika4_RedCare[8-8],
          m_ika4_RedPos5[8-8],m_ika4_RedPos6[8-8]);
        // IncSum9 holds no incomes. In each column it adds the child, support and care reductions
        // and positions 5 and 6, which IncTot then subtracts as one block.
        m_ika4_IncSum9[8-8+1].AddTotSum(m_ika4_RedChld[8-8+1],m_ika4_RedSupp[8-8+1],m_ika4_RedCare[8-8+1],
          m_ika4_RedPos5[8-8+1],m_ika4_RedPos6[8-8+1]);
        m_ika4_IncSum9[8-8+2].AddTotSum(m_ika4_RedChld[8-8+2],m_ika4_RedSupp[8-8+2],m_ika4_RedCare[8-8+2],
          m_ika4_RedPos5[8-8+2],m_ika4_RedPos6[8-8+2]);
        m_ika4_IncSum9[8-8+3].AddTotSum(m_ika4_RedChld[8-8+3],m_ika4_RedSupp[8-8+3],m_ika4_RedCare[8-8+3],
          m_ika4_RedPos5[8-8+3],m_ika4_RedPos6[8-8+3]);
        m_ika4_IncSum9[8-8+4].AddTotSum(m_ika4_RedChld[8-8+4],m_ika4_RedSupp[8-8+4],m_ika4_RedCare[8-8+4],
          m_ika4_RedPos5[8-8+4],m_ika4_RedPos6[8-8+4]);
        m_ika4_IncSum9[8-8+5].AddTotSum(m_ika4_RedChld[8-8+5],m_ika4_RedSupp[8-8+5],m_ika4_RedCare[8-8+5],
          m_ika4_RedPos5[8-8+5],m_ika4_RedPos6[8-8+5]);
        m_ika4_IncSum9[8-8+6].AddTotSum(m_ika4_RedChld[8-8+6],m_ika4_RedSupp[8-8+6],m_ika4_RedCare[8-8+6],
          m_ika4_RedPos5[8-8+6],m_ika4_RedPos6[8-8+6]);
        // m_ika4_RedAuto: Reductions Automatic
        m_ika4_RedAuto[8-8+2].SetCalcFunc(false,CalcRedEstimates)!.UseCells(m_ika4_IncSum9[8-8],
          m_ika4_IncSum9[8-8+2],m_ika4_PrcSum8[8-8+2]);
        // CalcRedEstimates for columns 2 to 6 reads the overall IncSum9[0], the column's own
        // IncSum9 and its PrcSum8 share. Columns 0 and 1 of RedAuto receive no formula in this
        // method.
        m_ika4_RedAuto[8-8+3].SetCalcFunc(false,CalcRedEstimates)!.UseCells(m_ika4_IncSum9[8-8],
          m_ika4_IncSum9[8-8+3],m_ika4_PrcSum8[8-8+3]);
        m_ika4_RedAuto[8-8+4].SetCalcFunc(false,CalcRedEstimates)!.UseCells(m_ika4_IncSum9[8-8],
          m_ika4_IncSum9[8-8+4],m_ika4_PrcSum8[8-8+4]);
        m_ika4_RedAuto[8-8+5].SetCalcFunc(false,CalcRedEstimates)!.UseCells(m_ika4_IncSum9[8-8],
          m_ika4_IncSum9[8-8+5],m_ika4_PrcSum8[8-8+5]);
        m_ika4_RedAuto[8-8+6].SetCalcFunc(false,CalcRedEstimates)!.UseCells(m_ika4_IncSum9[8-8],
          m_ika4_IncSum9[8-8+6],m_ika4_PrcSum8[8-8+6]);
        //
        m_ika4_IncTot[8-8].AddTotSum(m_ika4_IncSum8[8-8]);
        // The final total of column 0 is IncSum8[0] minus the IncSum9 block and RedAuto[0].
        m_ika4_IncTot[8-8].SubTotSum(m_ika4_IncSum9[8-8],m_ika4_RedAuto[8-8]);
        // Column 1 is not built from IncSum8[1]. Like the remainder rows, it is column 0 minus
        // column 7, the sum of computed columns 2 to 6; for example, 10000 − 9400 leaves 600.
        m_ika4_IncTot[8-8+1].AddTotSum(m_ika4_IncTot[8-8]);
        m_ika4_IncTot[8-8+1].SubTotSum(m_ika4_IncTot[7]);
        m_ika4_IncTot[8-8+2].AddTotSum(m_ika4_IncSum8[8-8+2]);
        m_ika4_IncTot[8-8+2].SubTotSum(m_ika4_IncSum9[8-8+2],m_ika4_RedAuto[8-8+2]);
        m_ika4_IncTot[8-8+3].AddTotSum(m_ika4_IncSum8[8-8+3]);
        m_ika4_IncTot[8-8+3].SubTotSum(m_ika4_IncSum9[8-8+3],m_ika4_RedAuto[8-8+3]);
        m_ika4_IncTot[8-8+4].AddTotSum(m_ika4_IncSum8[8-8+4]);
        m_ika4_IncTot[8-8+4].SubTotSum(m_ika4_IncSum9[8-8+4],m_ika4_RedAuto[8-8+4]);
        m_ika4_IncTot[8-8+5].AddTotSum(m_ika4_IncSum8[8-8+5]);
        m_ika4_IncTot[8-8+5].SubTotSum(m_ika4_IncSum9[8-8+5],m_ika4_RedAuto[8-8+5]);
        m_ika4_IncTot[8-8+6].AddTotSum(m_ika4_IncSum8[8-8+6]);
        m_ika4_IncTot[8-8+6].SubTotSum(m_ika4_IncSum9[8-8+6],m_ika4_RedAuto[8-8+6]);
        m_ika4_IncTot[7].AddTotSum(m_ika4_IncTot[8-8+2],m_ika4_IncTot[8-8+3],
          m_ika4_IncTot[8-8+4],m_ika4_IncTot[8-8+5],m_ika4_IncTot[8-8+6]);
        // OnIncTotValueChanged listens on columns 2 to 6 only. The deactivation branch removes
        // exactly these five registrations.
        m_ika4_IncTot[8-8+2].ValueChanged.AddHandler(OnIncTotValueChanged);
        m_ika4_IncTot[8-8+3].ValueChanged.AddHandler(OnIncTotValueChanged);
        m_ika4_IncTot[8-8+4].ValueChanged.AddHandler(OnIncTotValueChanged);
        m_ika4_IncTot[8-8+5].ValueChanged.AddHandler(OnIncTotValueChanged);
        m_ika4_IncTot[8-8+6].ValueChanged.AddHandler(OnIncTotValueChanged);
      }
    } else {
      // Unwiring runs only if formulas were wired. Otherwise nothing is cleared, WasActive stays
      // false, and no recalculation follows.
      if (m_isFormulaActive) {
        m_isFormulaActive = false;
        WasActive = true;
        // IKA/2
        for (int Col = 0; Col < 8; Col++) {
          // ClearCalcRefs runs on all eight columns of every row wired above, including columns
          // that got no formula. Only m_ika rows are passed, not the m_cellCol arrays, rate cells
          // or form items they read. A newly wired row belongs in this list and in the
          // recalculation list.
          m_ika2_AssIct[Col].ClearCalcRefs(true, true, true);
          m_ika2_AssBiz[Col].ClearCalcRefs(true, true, true);
          m_ika2_AssHbs[Col].ClearCalcRefs(true, true, true);
          m_ika2_AssPos1[Col].ClearCalcRefs(true, true, true);
          m_ika2_AssPos2[Col].ClearCalcRefs(true, true, true);
          m_ika2_AssFenlevel[Col].ClearCalcRefs(true, true, true);
          m_ika2_AssTot[Col].ClearCalcRefs(true, true, true);
          m_ika2_AssPrc[Col].ClearCalcRefs(true, true, true);
          m_ika2_DbtSte[Col].ClearCalcRefs(true, true, true);
          m_ika2_DbtBiz[Col].ClearCalcRefs(true, true, true);
          m_ika2_DbtPos1[Col].ClearCalcRefs(true, true, true);
          m_ika2_DbtPos2[Col].ClearCalcRefs(true, true, true);
          m_ika2_DbtSum1[Col].ClearCalcRefs(true, true, true);
          m_ika2_DbtPos3[Col].ClearCalcRefs(true, true, true);
          m_ika2_DbtPos4[Col].ClearCalcRefs(true, true, true);
          m_ika2_DbtSum2[Col].ClearCalcRefs(true, true, true);
          m_ika2_DbtPos5[Col].ClearCalcRefs(true, true, true);
          m_ika2_DbtPos6[Col].ClearCalcRefs(true, true, true);
          m_ika2_DbtPos7[Col].ClearCalcRefs(true, true, true);
          m_ika2_DbtTot[Col].ClearCalcRefs(true, true, true);
          m_ika3_IncHbs[Col].ClearCalcRefs(true, true, true);
          m_ika3_IncIct[Col].ClearCalcRefs(true, true, true);
          m_ika3_RedAvw[Col].ClearCalcRefs(true, true, true);
          m_ika3_IncDbtB[Col].ClearCalcRefs(true, true, true);
          m_ika3_EqtTot[Col].ClearCalcRefs(true, true, true);
          m_ika3_EqtInt1[Col].ClearCalcRefs(true, true, true);
          m_ika3_IncPos1[Col].ClearCalcRefs(true, true, true);
          m_ika3_IncPos2[Col].ClearCalcRefs(true, true, true);
          m_ika3_IncTot1[Col].ClearCalcRefs(true, true, true);
          m_ika3_IncLoss1[Col].ClearCalcRefs(true, true, true);
          m_ika3_IncSum1[Col].ClearCalcRefs(true, true, true);
          m_ika3_RedDbtP[Col].ClearCalcRefs(true, true, true);
          m_ika3_RedDbtB[Col].ClearCalcRefs(true, true, true);
          m_ika3_IncPos3[Col].ClearCalcRefs(true, true, true);
          m_ika3_IncSum2[Col].ClearCalcRefs(true, true, true);
          m_ika3_IncLoss2[Col].ClearCalcRefs(true, true, true);
          m_ika3_EqtInt2[Col].ClearCalcRefs(true, true, true);
          m_ika3_IncLoss3[Col].ClearCalcRefs(true, true, true);
          m_ika3_IncSum3[Col].ClearCalcRefs(true, true, true);
          m_ika3_IncSalP1[Col].ClearCalcRefs(true, true, true);
          m_ika3_IncSalP2[Col].ClearCalcRefs(true, true, true);
          m_ika3_IncBizP1[Col].ClearCalcRefs(true, true, true);
          m_ika3_IncBizP2[Col].ClearCalcRefs(true, true, true);
          m_ika3_IncPos4[Col].ClearCalcRefs(true, true, true);
          m_ika3_IncPos5[Col].ClearCalcRefs(true, true, true);
          m_ika3_IncRent[Col].ClearCalcRefs(true, true, true);
          m_ika3_IncFenlevel[Col].ClearCalcRefs(true, true, true);
          m_ika3_RedJobP1[Col].ClearCalcRefs(true, true, true);
          m_ika3_RedJobP2[Col].ClearCalcRefs(true, true, true);
          m_ika3_Red3rd[Col].ClearCalcRefs(true, true, true);
          m_ika3_RedPens[Col].ClearCalcRefs(true, true, true);
          m_ika3_RedPos1[Col].ClearCalcRefs(true, true, true);
          m_ika3_RedPos2[Col].ClearCalcRefs(true, true, true);
          m_ika3_IncSum4[Col].ClearCalcRefs(true, true, true);
          m_ika4_IncSum5[Col].ClearCalcRefs(true, true, true);
          m_ika4_IncLoss4[Col].ClearCalcRefs(true, true, true);
          m_ika4_IncSum6[Col].ClearCalcRefs(true, true, true);
          m_ika4_PrcSum6[Col].ClearCalcRefs(true, true, true);
          m_ika4_RedAliH[Col].ClearCalcRefs(true, true, true);
          m_ika4_RedAliC[Col].ClearCalcRefs(true, true, true);
          m_ika4_RedDual[Col].ClearCalcRefs(true, true, true);
          m_ika4_RedStudy[Col].ClearCalcRefs(true, true, true);
          m_ika4_RedHKK[Col].ClearCalcRefs(true, true, true);
          m_ika4_RedHVP[Col].ClearCalcRefs(true, true, true);
          m_ika4_RedAPP[Col].ClearCalcRefs(true, true, true);
          m_ika4_RedAGZ[Col].ClearCalcRefs(true, true, true);
          m_ika4_RedPos3[Col].ClearCalcRefs(true, true, true);
          m_ika4_RedPos4[Col].ClearCalcRefs(true, true, true);
          m_ika4_RedFenlevel[Col].ClearCalcRefs(true, true, true);
          m_ika4_IncSum7[Col].ClearCalcRefs(true, true, true);
          m_ika4_IncLoss5[Col].ClearCalcRefs(true, true, true);
          m_ika4_IncSum8[Col].ClearCalcRefs(true, true, true);
          m_ika4_PrcSum8[Col].ClearCalcRefs(true, true, true);
          m_ika4_RedChld[Col].ClearCalcRefs(true, true, true);
          m_ika4_RedSupp[Col].ClearCalcRefs(true, true, true);
          m_ika4_RedCare[Col].ClearCalcRefs(true, true, true);
          m_ika4_RedPos5[Col].ClearCalcRefs(true, true, true);
          m_ika4_RedPos6[Col].ClearCalcRefs(true, true, true);
          m_ika4_IncSum9[Col].ClearCalcRefs(true, true, true);
          m_ika4_RedAuto[Col].ClearCalcRefs(true, true, true);
          m_ika4_IncTot[Col].ClearCalcRefs(true, true, true);
        }
        // Removes the handlers added on activation, five for each of the two totals, in the same
        // columns 2 to 6.
        m_ika2_DbtTot[2].ValueChanged.DelHandler(OnDbtTotValueChanged);
        m_ika2_DbtTot[3].ValueChanged.DelHandler(OnDbtTotValueChanged);
        m_ika2_DbtTot[4].ValueChanged.DelHandler(OnDbtTotValueChanged);
        m_ika2_DbtTot[5].ValueChanged.DelHandler(OnDbtTotValueChanged);
        m_ika2_DbtTot[6].ValueChanged.DelHandler(OnDbtTotValueChanged);
        m_ika4_IncTot[8-8+2].ValueChanged.DelHandler(OnIncTotValueChanged);
        m_ika4_IncTot[8-8+3].ValueChanged.DelHandler(OnIncTotValueChanged);
        m_ika4_IncTot[8-8+4].ValueChanged.DelHandler(OnIncTotValueChanged);
        m_ika4_IncTot[8-8+5].ValueChanged.DelHandler(OnIncTotValueChanged);
        m_ika4_IncTot[8-8+6].ValueChanged.DelHandler(OnIncTotValueChanged);
        // Row 394 / 396
        m_ikaCTot394.SCol.ClearEdit();
        m_ikaCTot396.SCol.ClearEdit();
        m_ikaCTot396.FCol.ClearEdit();
        // Row 494 / 496
        m_ikaCTot494.SCol.ClearEdit();
        m_ikaCTot496.SCol.ClearEdit();
      }
    }
    // Runs after either switch, so cells are recomputed with formulas freshly attached or freshly
    // cleared.
    if (WasActive) {
      for (int Col = 0; Col < 8; Col++) {
        // Columns whose m_colActive flag is false are skipped and keep their previous values.
        // Columns run from 0 to 7, so column 0, which the share rows relate to, is recalculated
        // before columns 2 to 6.
        if (m_colActive[Col]) {
          // Within a column, rows are recalculated in the order they were wired: stage 2, then
          // stage 3, then stage 4.
          m_ika2_AssIct[Col].RecalcValue(false);
          m_ika2_AssBiz[Col].RecalcValue(false);
          m_ika2_AssHbs[Col].RecalcValue(false);
          m_ika2_AssPos1[Col].RecalcValue(false);
          m_ika2_AssPos2[Col].RecalcValue(false);
          m_ika2_AssFenlevel[Col].RecalcValue(false);
          m_ika2_AssTot[Col].RecalcValue(false);
          m_ika2_AssPrc[Col].RecalcValue(false);
          m_ika2_DbtSte[Col].RecalcValue(false);
          m_ika2_DbtBiz[Col].RecalcValue(false);
          m_ika2_DbtPos1[Col].RecalcValue(false);
          m_ika2_DbtPos2[Col].RecalcValue(false);
          m_ika2_DbtSum1[Col].RecalcValue(false);
          m_ika2_DbtPos3[Col].RecalcValue(false);
          m_ika2_DbtPos4[Col].RecalcValue(false);
          m_ika2_DbtSum2[Col].RecalcValue(false);
          m_ika2_DbtPos5[Col].RecalcValue(false);
          m_ika2_DbtPos6[Col].RecalcValue(false);
          m_ika2_DbtPos7[Col].RecalcValue(false);
          m_ika2_DbtTot[Col].RecalcValue(false);
          m_ika3_IncHbs[Col].RecalcValue(false);
          m_ika3_IncIct[Col].RecalcValue(false);
          m_ika3_RedAvw[Col].RecalcValue(false);
          m_ika3_IncDbtB[Col].RecalcValue(false);
          m_ika3_EqtTot[Col].RecalcValue(false);
          m_ika3_EqtInt1[Col].RecalcValue(false);
          m_ika3_IncPos1[Col].RecalcValue(false);
          m_ika3_IncPos2[Col].RecalcValue(false);
          m_ika3_IncTot1[Col].RecalcValue(false);
          m_ika3_IncLoss1[Col].RecalcValue(false);
          m_ika3_IncSum1[Col].RecalcValue(false);
          m_ika3_RedDbtP[Col].RecalcValue(false);
          m_ika3_RedDbtB[Col].RecalcValue(false);
          m_ika3_IncPos3[Col].RecalcValue(false);
          // IncSum2 is the only row recalculated with true. It is also the array handed to
          // CalcIncLoss2, and the IncLoss2 cells are recalculated right after it.
          m_ika3_IncSum2[Col].RecalcValue(true);
          m_ika3_IncLoss2[Col].RecalcValue(false);
          m_ika3_EqtInt2[Col].RecalcValue(false);
          m_ika3_IncLoss3[Col].RecalcValue(false);
          m_ika3_IncSum3[Col].RecalcValue(false);
          m_ika3_IncSalP1[Col].RecalcValue(false);
          m_ika3_IncSalP2[Col].RecalcValue(false);
          m_ika3_IncBizP1[Col].RecalcValue(false);
          m_ika3_IncBizP2[Col].RecalcValue(false);
          m_ika3_IncPos4[Col].RecalcValue(false);
          m_ika3_IncPos5[Col].RecalcValue(false);
          m_ika3_IncRent[Col].RecalcValue(false);
          m_ika3_IncFenlevel[Col].RecalcValue(false);
          m_ika3_RedJobP1[Col].RecalcValue(false);
          m_ika3_RedJobP2[Col].RecalcValue(false);
          m_ika3_Red3rd[Col].RecalcValue(false);
          m_ika3_RedPens[Col].RecalcValue(false);
          m_ika3_RedPos1[Col].RecalcValue(false);
          m_ika3_RedPos2[Col].RecalcValue(false);
          m_ika3_IncSum4[Col].RecalcValue(false);
          m_ika4_IncSum5[Col].RecalcValue(false);
          m_ika4_IncLoss4[Col].RecalcValue(false);
          m_ika4_IncSum6[Col].RecalcValue(false);
          m_ika4_PrcSum6[Col].RecalcValue(false);
          m_ika4_RedAliH[Col].RecalcValue(false);
          m_ika4_RedAliC[Col].RecalcValue(false);
          m_ika4_RedDual[Col].RecalcValue(false);
          m_ika4_RedStudy[Col].RecalcValue(false);
          m_ika4_RedHKK[Col].RecalcValue(false);
          m_ika4_RedHVP[Col].RecalcValue(false);
          m_ika4_RedAPP[Col].RecalcValue(false);
          m_ika4_RedAGZ[Col].RecalcValue(false);
          m_ika4_RedPos3[Col].RecalcValue(false);
          m_ika4_RedPos4[Col].RecalcValue(false);
          m_ika4_RedFenlevel[Col].RecalcValue(false);
          m_ika4_IncSum7[Col].RecalcValue(false);
          m_ika4_IncLoss5[Col].RecalcValue(false);
          m_ika4_IncSum8[Col].RecalcValue(false);
          m_ika4_PrcSum8[Col].RecalcValue(false);
          m_ika4_RedChld[Col].RecalcValue(false);
          m_ika4_RedSupp[Col].RecalcValue(false);
          m_ika4_RedCare[Col].RecalcValue(false);
          m_ika4_RedPos5[Col].RecalcValue(false);
          m_ika4_RedPos6[Col].RecalcValue(false);
          m_ika4_IncSum9[Col].RecalcValue(false);
          m_ika4_RedAuto[Col].RecalcValue(false);
          // IncTot comes last, after the IncSum8, IncSum9 and RedAuto cells of the same column
          // that its formula reads.
          m_ika4_IncTot[Col].RecalcValue(false);
        }
      }
    }
  } // MaintainFormulas
} // VM_ZHN_IKA
