/*
 * Builds the cell layout behind this tax form's view model, which has a form-level view plus one
 * view per column. It first allocates one array per line item, each with one slot per column. It
 * then registers the form under this view model's ID, which gives view 0 the form-wide cells and
 * views 1 to cColCount the per-column cells. The form-wide flags, rate and totals go into fields,
 * while plain label items are created but not kept. A loop then fills every array with the cell it
 * registers on its column's view. Setup must therefore run before any member of the class reads
 * these arrays.
 */
namespace IxmeFen.WuiTaxation
{
    using IxmeFen;
    using IxmeFen.Defines;
    using IxmeFen.TaxDefines;
    using IxmeFen.Value;
    using IxmeFen.WpfTax;
    using IxmeFen.WuiTaxation;
    using System;
    using System.Windows;
    using static IxmeFen.TaxDefines.EDatZHN;

    public partial class VM_ZHN_IKA
    {
        /// <summary>
        /// Setup works only on the data reached through TaxData and TaxForm, and keeps its results
        /// in the class's m_ fields. Each call allocates fresh arrays and overwrites every cell
        /// reference taken on an earlier call. Its order matters: the arrays are created before the
        /// loop indexes into them, and the form is registered before any View is indexed. If the
        /// form registration or any InitItm call throws, the fields are left partly filled.
        /// </summary>
        public override void Setup()
        {
            // TaxData is read once into a local, and every registration below goes through
            // iData.Frm. All cells created in this method therefore belong to that single data
            // object.
            TaxData iData = TaxData;
            _ = iData.TaxFormYear;
            // TaxForm is passed as the data context to every InitItm call, so all cells, form-wide
            // and per column, share the same context object.
            Object iDataContext = TaxForm;
            FrmView iV;
            // Substring(2) drops the first two characters of DisplayName, so "AB Text" gives "
            // Text". A DisplayName shorter than two characters makes Substring throw
            // ArgumentOutOfRangeException, and a null one throws NullReferenceException. The
            // result is the caption for the four form-wide totals and the description of column
            // 7's RepValAdd cell.
            string iCaptionCountry = DisplayName.Substring(2);
            // ----------------------------------
            ColCaptions = new string[cColCount];
            // m_colCountries and m_colCantons are plain value arrays. They start at each enum's
            // default value, and nothing in this method writes to them.
            m_colCountries = new ECountry[cColCount];
            m_colCantons = new EAdm1CH[cColCount];
            // m_colActive starts as all false, because Setup allocates it but does not set it.
            // ColCaptions above likewise starts with every entry null.
            m_colActive = new bool[cColCount];
            // Every m_cell… and m_ika… array has exactly cColCount slots, and slot i holds the
            // cell registered on view i + 1 in the loop below. m_cellColCountry and
            // m_cellColCanton are the exception: only slots 1 to 6 receive cells, and every other
            // slot stays null.
            m_cellColCountry = new ITaxCell<ECountry>[cColCount];
            m_cellColCanton = new ITaxCell<EAdm1CH>[cColCount];
            m_cellColEstProfit = new ITaxCell<ValInt32>[cColCount];
            m_cellColTaxValSrc = new ITaxCell<ValInt32>[cColCount];
            m_cellColTaxValSrcP = new ITaxCell<ValInt32>[cColCount];
            m_cellColTaxValSrcG = new ITaxCell<ValInt32>[cColCount];
            m_cellColRepValSrc = new ITaxCell<ValInt32>[cColCount];
            m_cellColTaxValMain = new ITaxCell<ValInt32>[cColCount];
            m_cellColRepValAdd = new ITaxCell<ValInt32>[cColCount];
            m_cellColTaxSrcAddP = new ITaxCell<ValInt32>[cColCount];
            m_cellColTaxSrcAddG = new ITaxCell<ValInt32>[cColCount];
            m_cellColRepValSubP = new ITaxCell<ValInt32>[cColCount];
            m_cellColRepValSubG = new ITaxCell<ValInt32>[cColCount];
            m_ika2_AssIct = new ITaxCell<ValInt32>[cColCount];
            m_ika2_AssBiz = new ITaxCell<ValInt32>[cColCount];
            m_ika2_AssHbs = new ITaxCell<ValInt32>[cColCount];
            m_ika2_AssPos1 = new ITaxCell<ValInt32>[cColCount];
            m_ika2_AssPos2 = new ITaxCell<ValInt32>[cColCount];
            m_ika2_AssFenlevel = new ITaxCell<ValInt32>[cColCount];
            m_ika2_AssTot = new ITaxCell<ValInt32>[cColCount];
            // Three arrays hold ValDecNano cells, m_ika2_AssPrc, m_ika4_PrcSum6 and
            // m_ika4_PrcSum8. The loop gives only these the extra rounding and percentage-format
            // setup. The other line items use ValInt32.
            m_ika2_AssPrc = new ITaxCell<ValDecNano>[cColCount];
            m_ika2_DbtSte = new ITaxCell<ValInt32>[cColCount];
            m_ika2_DbtBiz = new ITaxCell<ValInt32>[cColCount];
            m_ika2_DbtPos1 = new ITaxCell<ValInt32>[cColCount];
            m_ika2_DbtPos2 = new ITaxCell<ValInt32>[cColCount];
            m_ika2_DbtSum1 = new ITaxCell<ValInt32>[cColCount];
            m_ika2_DbtPos3 = new ITaxCell<ValInt32>[cColCount];
            m_ika2_DbtPos4 = new ITaxCell<ValInt32>[cColCount];
            m_ika2_DbtSum2 = new ITaxCell<ValInt32>[cColCount];
            m_ika2_DbtPos5 = new ITaxCell<ValInt32>[cColCount];
            m_ika2_DbtPos6 = new ITaxCell<ValInt32>[cColCount];
            m_ika2_DbtPos7 = new ITaxCell<ValInt32>[cColCount];
            m_ika2_DbtTot = new ITaxCell<ValInt32>[cColCount];
            m_ika3_IncHbs = new ITaxCell<ValInt32>[cColCount];
            m_ika3_IncIct = new ITaxCell<ValInt32>[cColCount];
            m_ika3_RedAvw = new ITaxCell<ValInt32>[cColCount];
            m_ika3_IncDbtB = new ITaxCell<ValInt32>[cColCount];
            m_ika3_EqtTot = new ITaxCell<ValInt32>[cColCount];
            m_ika3_EqtInt1 = new ITaxCell<ValInt32>[cColCount];
            m_ika3_IncPos1 = new ITaxCell<ValInt32>[cColCount];
            m_ika3_IncPos2 = new ITaxCell<ValInt32>[cColCount];
            m_ika3_IncTot1 = new ITaxCell<ValInt32>[cColCount];
            m_ika3_IncLoss1 = new ITaxCell<ValInt32>[cColCount];
            m_ika3_IncSum1 = new ITaxCell<ValInt32>[cColCount];
            m_ika3_RedDbtP = new ITaxCell<ValInt32>[cColCount];
            m_ika3_RedDbtB = new ITaxCell<ValInt32>[cColCount];
            m_ika3_IncPos3 = new ITaxCell<ValInt32>[cColCount];
            m_ika3_IncSum2 = new ITaxCell<ValInt32>[cColCount];
            m_ika3_IncLoss2 = new ITaxCell<ValInt32>[cColCount];
            m_ika3_EqtInt2 = new ITaxCell<ValInt32>[cColCount];
            m_ika3_IncLoss3 = new ITaxCell<ValInt32>[cColCount];
            m_ika3_IncSum3 = new ITaxCell<ValInt32>[cColCount];
            m_ika3_IncSalP1 = new ITaxCell<ValInt32>[cColCount];
            m_ika3_IncSalP2 = new ITaxCell<ValInt32>[cColCount];
            m_ika3_IncBizP1 = new ITaxCell<ValInt32>[cColCount];
            m_ika3_IncBizP2 = new ITaxCell<ValInt32>[cColCount];
            m_ika3_IncPos4 = new ITaxCell<ValInt32>[cColCount];
            m_ika3_IncPos5 = new ITaxCell<ValInt32>[cColCount];
            m_ika3_IncRent = new ITaxCell<ValInt32>[cColCount];
            m_ika3_IncFenlevel = new ITaxCell<ValInt32>[cColCount];
            m_ika3_RedJobP1 = new ITaxCell<ValInt32>[cColCount];
            m_ika3_RedJobP2 = new ITaxCell<ValInt32>[cColCount];
            m_ika3_Red3rd = new ITaxCell<ValInt32>[cColCount];
            m_ika3_RedPens = new ITaxCell<ValInt32>[cColCount];
            m_ika3_RedPos1 = new ITaxCell<ValInt32>[cColCount];
            m_ika3_RedPos2 = new ITaxCell<ValInt32>[cColCount];
            m_ika3_IncSum4 = new ITaxCell<ValInt32>[cColCount];
            m_ika4_IncSum5 = new ITaxCell<ValInt32>[cColCount];
            m_ika4_IncLoss4 = new ITaxCell<ValInt32>[cColCount];
            m_ika4_IncSum6 = new ITaxCell<ValInt32>[cColCount];
            m_ika4_PrcSum6 = new ITaxCell<ValDecNano>[cColCount];
            m_ika4_RedAliH = new ITaxCell<ValInt32>[cColCount];
            m_ika4_RedAliC = new ITaxCell<ValInt32>[cColCount];
            m_ika4_RedDual = new ITaxCell<ValInt32>[cColCount];
            m_ika4_RedStudy = new ITaxCell<ValInt32>[cColCount];
            m_ika4_RedHKK = new ITaxCell<ValInt32>[cColCount];
            m_ika4_RedHVP = new ITaxCell<ValInt32>[cColCount];
            m_ika4_RedAPP = new ITaxCell<ValInt32>[cColCount];
            m_ika4_RedAGZ = new ITaxCell<ValInt32>[cColCount];
            m_ika4_RedPos3 = new ITaxCell<ValInt32>[cColCount];
            m_ika4_RedPos4 = new ITaxCell<ValInt32>[cColCount];
            m_ika4_RedFenlevel = new ITaxCell<ValInt32>[cColCount];
            m_ika4_IncSum7 = new ITaxCell<ValInt32>[cColCount];
            m_ika4_IncLoss5 = new ITaxCell<ValInt32>[cColCount];
            m_ika4_IncSum8 = new ITaxCell<ValInt32>[cColCount];
            m_ika4_PrcSum8 = new ITaxCell<ValDecNano>[cColCount];
            m_ika4_RedChld = new ITaxCell<ValInt32>[cColCount];
            m_ika4_RedSupp = new ITaxCell<ValInt32>[cColCount];
            m_ika4_RedCare = new ITaxCell<ValInt32>[cColCount];
            m_ika4_RedPos5 = new ITaxCell<ValInt32>[cColCount];
            m_ika4_RedPos6 = new ITaxCell<ValInt32>[cColCount];
            m_ika4_IncSum9 = new ITaxCell<ValInt32>[cColCount];
            m_ika4_RedAuto = new ITaxCell<ValInt32>[cColCount];
            m_ika4_IncTot = new ITaxCell<ValInt32>[cColCount];
            // ------------------------------------------------------------------------
            iData.Frm.InitData((EDatZHN)cVMID, cViewCount, typeof(EFrm_ZHN_IKA), typeof(ECol_ZHN_IKA), typeof(ECol_ZHN_IKA), typeof(ECol_ZHN_IKA), typeof(ECol_ZHN_IKA), typeof(ECol_ZHN_IKA), typeof(ECol_ZHN_IKA), typeof(ECol_ZHN_IKA), typeof(ECol_ZHN_IKA));
            // The InitData call above registers the form under cVMID with cViewCount views. It
            // passes EFrm_ZHN_IKA as the item enum for the first view and ECol_ZHN_IKA for the
            // eight that follow. View 0 therefore takes the EFrm_ZHN_IKA items registered next,
            // and each column view takes the ECol_ZHN_IKA items.
            iV = iData.Frm[(EDatZHN)cVMID].View[0];
            // The recalculation flag and the active flag are the only form-wide cells reached
            // through CCol with an as-cast. If CCol is not an ITaxCell<ValBool>, the as-cast
            // yields null instead of throwing. The field then holds null, and any later
            // dereference of it fails.
            m_cellFrmRecalc = iV.InitItm<ValBool>(iDataContext, EFrm_ZHN_IKA.LrFrmRecalc, ECellFmts.Std).CCol as ITaxCell<ValBool>;
            m_cellIsActive = iV.InitItm<ValBool>(iDataContext, EFrm_ZHN_IKA.cIsActive, ECellFmts.Std).CCol as ITaxCell<ValBool>;
            // The seven country labels (0 to 6) and the labels after them are registered as string
            // items, but their return values are discarded. They exist only inside the view, and
            // this class holds no reference to them.
            iV.InitItm<string>(iDataContext, EFrm_ZHN_IKA.LrColCountry0, ECellFmts.Std);
            iV.InitItm<string>(iDataContext, EFrm_ZHN_IKA.LrColCountry1, ECellFmts.Std);
            iV.InitItm<string>(iDataContext, EFrm_ZHN_IKA.LrColCountry2, ECellFmts.Std);
            iV.InitItm<string>(iDataContext, EFrm_ZHN_IKA.LrColCountry3, ECellFmts.Std);
            iV.InitItm<string>(iDataContext, EFrm_ZHN_IKA.LrColCountry4, ECellFmts.Std);
            iV.InitItm<string>(iDataContext, EFrm_ZHN_IKA.LrColCountry5, ECellFmts.Std);
            iV.InitItm<string>(iDataContext, EFrm_ZHN_IKA.LrColCountry6, ECellFmts.Std);
            iV.InitItm<string>(iDataContext, EFrm_ZHN_IKA.LrRevInterest, ECellFmts.Std);
            iV.InitItm<string>(iDataContext, EFrm_ZHN_IKA.LrRepValSubP, ECellFmts.Std);
            iV.InitItm<string>(iDataContext, EFrm_ZHN_IKA.LrRepValSubG, ECellFmts.Std);
            // There are eight canton labels (0 to 7), one more than the country labels. This
            // matches the loop, where country and canton cells exist only for columns 1 to 6. The
            // extra column labels appear only as text items here.
            iV.InitItm<string>(iDataContext, EFrm_ZHN_IKA.LrColCanton0, ECellFmts.Std);
            iV.InitItm<string>(iDataContext, EFrm_ZHN_IKA.LrColCanton1, ECellFmts.Std);
            iV.InitItm<string>(iDataContext, EFrm_ZHN_IKA.LrColCanton2, ECellFmts.Std);
            iV.InitItm<string>(iDataContext, EFrm_ZHN_IKA.LrColCanton3, ECellFmts.Std);
            iV.InitItm<string>(iDataContext, EFrm_ZHN_IKA.LrColCanton4, ECellFmts.Std);
            iV.InitItm<string>(iDataContext, EFrm_ZHN_IKA.LrColCanton5, ECellFmts.Std);
            iV.InitItm<string>(iDataContext, EFrm_ZHN_IKA.LrColCanton6, ECellFmts.Std);
            iV.InitItm<string>(iDataContext, EFrm_ZHN_IKA.LrColCanton7, ECellFmts.Std);
            iV.InitItm<string>(iDataContext, EFrm_ZHN_IKA.LrColTotal, ECellFmts.Std);
            // ------------------------------------------------------------------------
            m_ika3_EqtNoRate = iV.InitItm<ValBool>(iDataContext, EFrm_ZHN_IKA.LrEqtNoRate, ECellFmts.Std).CCol as ITaxCell<ValBool>;
            // The equity rate flag and rate are kept as cast CCol cells, like the flags at the
            // top. m_ika3_EqtRate uses ValDblK1 rather than the ValInt32 used by the column
            // amounts.
            m_ika3_EqtRate = iV.InitItm<ValDblK1>(iDataContext, EFrm_ZHN_IKA.sEqtRate, ECellFmts.Std).CCol as ITaxCell<ValDblK1>;
            // The four totals keep the InitItm return value itself, without taking CCol. They also
            // pass a null argument and iCaptionCountry as extra arguments. Three use the RowSum
            // format and cCTot396 uses Act1W, so their display differs from the Std cells
            // elsewhere.
            m_ikaCTot394 = iV.InitItm<ValInt32>(iDataContext, EFrm_ZHN_IKA.cCTot394, ECellFmts.RowSum, null, iCaptionCountry);
            m_ikaCTot396 = iV.InitItm<ValInt32>(iDataContext, EFrm_ZHN_IKA.cCTot396, ECellFmts.Act1W, null, iCaptionCountry);
            m_ikaCTot494 = iV.InitItm<ValInt32>(iDataContext, EFrm_ZHN_IKA.cCTot494, ECellFmts.RowSum, null, iCaptionCountry);
            m_ikaCTot496 = iV.InitItm<ValInt32>(iDataContext, EFrm_ZHN_IKA.cCTot496, ECellFmts.RowSum, null, iCaptionCountry);
            // ------------------------------------------------------------------------
            for (int i = 0, c = 1; i < cColCount; i++, c++)
            {
                // i is the column index into the field arrays and c the matching view index, so c
                // is always i + 1. Column 0 uses View[1], because View[0] already holds the
                // form-wide items registered above. If cColCount exceeds the views created by
                // InitData, indexing View[c] fails on the last columns.
                iV = iData.Frm[(EDatZHN)cVMID].View[c];
                // Only columns 1 to 6 get country and canton cells. For i = 0 and for any i from 7
                // on, the two slots stay null. Code that reads m_cellColCountry[i] or
                // m_cellColCanton[i] must skip those columns or check for null.
                if (i >= 1 && i <= 6)
                {
                    m_cellColCountry[i] = iV.InitItm<ECountry>(iDataContext, ECol_ZHN_IKA.cCountr, ECellFmts.Std).CCol as ITaxCell<ECountry>;
                    m_cellColCanton[i] = iV.InitItm<EAdm1CH>(iDataContext, ECol_ZHN_IKA.cCanton, ECellFmts.Std).CCol as ITaxCell<EAdm1CH>;
                }
                // From here on, every column, including 0 and any from 7 on, gets the same
                // ECol_ZHN_IKA line items, in the same order. Each call registers the item on view
                // c and stores its CCol as a typed cell in slot i. A CCol of another type leaves
                // null in that slot through the as-cast.
                m_cellColEstProfit[i] = iV.InitItm<ValInt32>(iDataContext, ECol_ZHN_IKA.cEstProfit, ECellFmts.Std).CCol as ITaxCell<ValInt32>;
                m_cellColTaxValSrc[i] = iV.InitItm<ValInt32>(iDataContext, ECol_ZHN_IKA.cTaxValSrc, ECellFmts.Std).CCol as ITaxCell<ValInt32>;
                m_cellColTaxValSrcP[i] = iV.InitItm<ValInt32>(iDataContext, ECol_ZHN_IKA.cTaxValSrcP, ECellFmts.Std).CCol as ITaxCell<ValInt32>;
                m_cellColTaxValSrcG[i] = iV.InitItm<ValInt32>(iDataContext, ECol_ZHN_IKA.cTaxValSrcG, ECellFmts.Std).CCol as ITaxCell<ValInt32>;
                m_cellColRepValSrc[i] = iV.InitItm<ValInt32>(iDataContext, ECol_ZHN_IKA.cRepValSrc, ECellFmts.Std).CCol as ITaxCell<ValInt32>;
                m_cellColTaxValMain[i] = iV.InitItm<ValInt32>(iDataContext, ECol_ZHN_IKA.cTaxValMain, ECellFmts.Std).CCol as ITaxCell<ValInt32>;
                m_cellColRepValAdd[i] = iV.InitItm<ValInt32>(iDataContext, ECol_ZHN_IKA.cRepValAdd, ECellFmts.Std).CCol as ITaxCell<ValInt32>;
                m_cellColTaxSrcAddP[i] = iV.InitItm<ValInt32>(iDataContext, ECol_ZHN_IKA.cTaxSrcAddP, ECellFmts.Std).CCol as ITaxCell<ValInt32>;
                m_cellColTaxSrcAddG[i] = iV.InitItm<ValInt32>(iDataContext, ECol_ZHN_IKA.cTaxSrcAddG, ECellFmts.Std).CCol as ITaxCell<ValInt32>;
                m_cellColRepValSubP[i] = iV.InitItm<ValInt32>(iDataContext, ECol_ZHN_IKA.cRepValSubP, ECellFmts.Std).CCol as ITaxCell<ValInt32>;
                m_cellColRepValSubG[i] = iV.InitItm<ValInt32>(iDataContext, ECol_ZHN_IKA.cRepValSubG, ECellFmts.Std).CCol as ITaxCell<ValInt32>;
                m_ika2_AssIct[i] = iV.InitItm<ValInt32>(iDataContext, ECol_ZHN_IKA.cAssIct, ECellFmts.Std).CCol as ITaxCell<ValInt32>;
                m_ika2_AssBiz[i] = iV.InitItm<ValInt32>(iDataContext, ECol_ZHN_IKA.cAssBiz, ECellFmts.Std).CCol as ITaxCell<ValInt32>;
                m_ika2_AssHbs[i] = iV.InitItm<ValInt32>(iDataContext, ECol_ZHN_IKA.cAssHbs, ECellFmts.Std).CCol as ITaxCell<ValInt32>;
                m_ika2_AssPos1[i] = iV.InitItm<ValInt32>(iDataContext, ECol_ZHN_IKA.cAssPos1, ECellFmts.Std).CCol as ITaxCell<ValInt32>;
                m_ika2_AssPos2[i] = iV.InitItm<ValInt32>(iDataContext, ECol_ZHN_IKA.cAssPos2, ECellFmts.Std).CCol as ITaxCell<ValInt32>;
                m_ika2_AssFenlevel[i] = iV.InitItm<ValInt32>(iDataContext, ECol_ZHN_IKA.cAssFenlevel, ECellFmts.Std).CCol as ITaxCell<ValInt32>;
                m_ika2_AssTot[i] = iV.InitItm<ValInt32>(iDataContext, ECol_ZHN_IKA.cAssTot, ECellFmts.Std).CCol as ITaxCell<ValInt32>;
                m_ika2_AssPrc[i] = iV.InitItm<ValDecNano>(iDataContext, ECol_ZHN_IKA.cAssPrc, ECellFmts.Std).CCol as ITaxCell<ValDecNano>;
                // SetRounding and SetValFmt are called right after the as-cast, without a null
                // check. If CCol is not an ITaxCell<ValDecNano>, the slot holds null and these
                // calls throw NullReferenceException. The TPctNano format shows the value as a
                // percentage.
                m_ika2_AssPrc[i].SetRounding(0, 0, true, 5);
                m_ika2_AssPrc[i].SetValFmt(ETaxValString.TPctNano);
                // The debt items run from m_ika2_DbtSte to m_ika2_DbtTot. They are registered in
                // the same order as their enum members.
                m_ika2_DbtSte[i] = iV.InitItm<ValInt32>(iDataContext, ECol_ZHN_IKA.cDbtSte, ECellFmts.Std).CCol as ITaxCell<ValInt32>;
                m_ika2_DbtBiz[i] = iV.InitItm<ValInt32>(iDataContext, ECol_ZHN_IKA.cDbtBiz, ECellFmts.Std).CCol as ITaxCell<ValInt32>;
                m_ika2_DbtPos1[i] = iV.InitItm<ValInt32>(iDataContext, ECol_ZHN_IKA.cDbtPos1, ECellFmts.Std).CCol as ITaxCell<ValInt32>;
                m_ika2_DbtPos2[i] = iV.InitItm<ValInt32>(iDataContext, ECol_ZHN_IKA.cDbtPos2, ECellFmts.Std).CCol as ITaxCell<ValInt32>;
                m_ika2_DbtSum1[i] = iV.InitItm<ValInt32>(iDataContext, ECol_ZHN_IKA.cDbtSum1, ECellFmts.Std).CCol as ITaxCell<ValInt32>;
                m_ika2_DbtPos3[i] = iV.InitItm<ValInt32>(iDataContext, ECol_ZHN_IKA.cDbtPos3, ECellFmts.Std).CCol as ITaxCell<ValInt32>;
                m_ika2_DbtPos4[i] = iV.InitItm<ValInt32>(iDataContext, ECol_ZHN_IKA.cDbtPos4, ECellFmts.Std).CCol as ITaxCell<ValInt32>;
                m_ika2_DbtSum2[i] = iV.InitItm<ValInt32>(iDataContext, ECol_ZHN_IKA.cDbtSum2, ECellFmts.Std).CCol as ITaxCell<ValInt32>;
                m_ika2_DbtPos5[i] = iV.InitItm<ValInt32>(iDataContext, ECol_ZHN_IKA.cDbtPos5, ECellFmts.Std).CCol as ITaxCell<ValInt32>;
                m_ika2_DbtPos6[i] = iV.InitItm<ValInt32>(iDataContext, ECol_ZHN_IKA.cDbtPos6, ECellFmts.Std).CCol as ITaxCell<ValInt32>;
                m_ika2_DbtPos7[i] = iV.InitItm<ValInt32>(iDataContext, ECol_ZHN_IKA.cDbtPos7, ECellFmts.Std).CCol as ITaxCell<ValInt32>;
                m_ika2_DbtTot[i] = iV.InitItm<ValInt32>(iDataContext, ECol_ZHN_IKA.cDbtTot, ECellFmts.Std).CCol as ITaxCell<ValInt32>;
                // The m_ika3 income and reduction items start here. Like every other item in the
                // loop, they are plain Std-format ValInt32 cells with no extra setup.
                m_ika3_IncHbs[i] = iV.InitItm<ValInt32>(iDataContext, ECol_ZHN_IKA.cIncHbs, ECellFmts.Std).CCol as ITaxCell<ValInt32>;
                m_ika3_IncIct[i] = iV.InitItm<ValInt32>(iDataContext, ECol_ZHN_IKA.cIncIct, ECellFmts.Std).CCol as ITaxCell<ValInt32>;
                m_ika3_RedAvw[i] = iV.InitItm<ValInt32>(iDataContext, ECol_ZHN_IKA.cRedAvw, ECellFmts.Std).CCol as ITaxCell<ValInt32>;
                m_ika3_IncDbtB[i] = iV.InitItm<ValInt32>(iDataContext, ECol_ZHN_IKA.cIncDbtB, ECellFmts.Std).CCol as ITaxCell<ValInt32>;
                m_ika3_EqtTot[i] = iV.InitItm<ValInt32>(iDataContext, ECol_ZHN_IKA.cEqtTot, ECellFmts.Std).CCol as ITaxCell<ValInt32>;
                m_ika3_EqtInt1[i] = iV.InitItm<ValInt32>(iDataContext, ECol_ZHN_IKA.cEqtInt1, ECellFmts.Std).CCol as ITaxCell<ValInt32>;
                m_ika3_IncPos1[i] = iV.InitItm<ValInt32>(iDataContext, ECol_ZHN_IKA.cIncPos1, ECellFmts.Std).CCol as ITaxCell<ValInt32>;
                m_ika3_IncPos2[i] = iV.InitItm<ValInt32>(iDataContext, ECol_ZHN_IKA.cIncPos2, ECellFmts.Std).CCol as ITaxCell<ValInt32>;
                m_ika3_IncTot1[i] = iV.InitItm<ValInt32>(iDataContext, ECol_ZHN_IKA.cIncTot1, ECellFmts.Std).CCol as ITaxCell<ValInt32>;
                m_ika3_IncLoss1[i] = iV.InitItm<ValInt32>(iDataContext, ECol_ZHN_IKA.cIncLoss1, ECellFmts.Std).CCol as ITaxCell<ValInt32>;
                m_ika3_IncSum1[i] = iV.InitItm<ValInt32>(iDataContext, ECol_ZHN_IKA.cIncSum1, ECellFmts.Std).CCol as ITaxCell<ValInt32>;
                m_ika3_RedDbtP[i] = iV.InitItm<ValInt32>(iDataContext, ECol_ZHN_IKA.cRedDbtP, ECellFmts.Std).CCol as ITaxCell<ValInt32>;
                m_ika3_RedDbtB[i] = iV.InitItm<ValInt32>(iDataContext, ECol_ZHN_IKA.cRedDbtB, ECellFmts.Std).CCol as ITaxCell<ValInt32>;
                m_ika3_IncPos3[i] = iV.InitItm<ValInt32>(iDataContext, ECol_ZHN_IKA.cIncPos3, ECellFmts.Std).CCol as ITaxCell<ValInt32>;
                m_ika3_IncSum2[i] = iV.InitItm<ValInt32>(iDataContext, ECol_ZHN_IKA.cIncSum2, ECellFmts.Std).CCol as ITaxCell<ValInt32>;
                m_ika3_IncLoss2[i] = iV.InitItm<ValInt32>(iDataContext, ECol_ZHN_IKA.cIncLoss2, ECellFmts.Std).CCol as ITaxCell<ValInt32>;
                m_ika3_EqtInt2[i] = iV.InitItm<ValInt32>(iDataContext, ECol_ZHN_IKA.cEqtInt2, ECellFmts.Std).CCol as ITaxCell<ValInt32>;
                m_ika3_IncLoss3[i] = iV.InitItm<ValInt32>(iDataContext, ECol_ZHN_IKA.cIncLoss3, ECellFmts.Std).CCol as ITaxCell<ValInt32>;
                m_ika3_IncSum3[i] = iV.InitItm<ValInt32>(iDataContext, ECol_ZHN_IKA.cIncSum3, ECellFmts.Std).CCol as ITaxCell<ValInt32>;
                m_ika3_IncSalP1[i] = iV.InitItm<ValInt32>(iDataContext, ECol_ZHN_IKA.cIncSalP1, ECellFmts.Std).CCol as ITaxCell<ValInt32>;
                m_ika3_IncSalP2[i] = iV.InitItm<ValInt32>(iDataContext, ECol_ZHN_IKA.cIncSalP2, ECellFmts.Std).CCol as ITaxCell<ValInt32>;
                m_ika3_IncBizP1[i] = iV.InitItm<ValInt32>(iDataContext, ECol_ZHN_IKA.cIncBizP1, ECellFmts.Std).CCol as ITaxCell<ValInt32>;
                m_ika3_IncBizP2[i] = iV.InitItm<ValInt32>(iDataContext, ECol_ZHN_IKA.cIncBizP2, ECellFmts.Std).CCol as ITaxCell<ValInt32>;
                m_ika3_IncPos4[i] = iV.InitItm<ValInt32>(iDataContext, ECol_ZHN_IKA.cIncPos4, ECellFmts.Std).CCol as ITaxCell<ValInt32>;
                m_ika3_IncPos5[i] = iV.InitItm<ValInt32>(iDataContext, ECol_ZHN_IKA.cIncPos5, ECellFmts.Std).CCol as ITaxCell<ValInt32>;
                m_ika3_IncRent[i] = iV.InitItm<ValInt32>(iDataContext, ECol_ZHN_IKA.cIncRent, ECellFmts.Std).CCol as ITaxCell<ValInt32>;
                m_ika3_IncFenlevel[i] = iV.InitItm<ValInt32>(iDataContext, ECol_ZHN_IKA.cIncFenlevel, ECellFmts.Std).CCol as ITaxCell<ValInt32>;
                m_ika3_RedJobP1[i] = iV.InitItm<ValInt32>(iDataContext, ECol_ZHN_IKA.cRedJobP1, ECellFmts.Std).CCol as ITaxCell<ValInt32>;
                m_ika3_RedJobP2[i] = iV.InitItm<ValInt32>(iDataContext, ECol_ZHN_IKA.cRedJobP2, ECellFmts.Std).CCol as ITaxCell<ValInt32>;
                m_ika3_Red3rd[i] = iV.InitItm<ValInt32>(iDataContext, ECol_ZHN_IKA.cRed3rd, ECellFmts.Std).CCol as ITaxCell<ValInt32>;
                m_ika3_RedPens[i] = iV.InitItm<ValInt32>(iDataContext, ECol_ZHN_IKA.cRedPens, ECellFmts.Std).CCol as ITaxCell<ValInt32>;
                m_ika3_RedPos1[i] = iV.InitItm<ValInt32>(iDataContext, ECol_ZHN_IKA.cRedPos1, ECellFmts.Std).CCol as ITaxCell<ValInt32>;
                m_ika3_RedPos2[i] = iV.InitItm<ValInt32>(iDataContext, ECol_ZHN_IKA.cRedPos2, ECellFmts.Std).CCol as ITaxCell<ValInt32>;
                m_ika3_IncSum4[i] = iV.InitItm<ValInt32>(iDataContext, ECol_ZHN_IKA.cIncSum4, ECellFmts.Std).CCol as ITaxCell<ValInt32>;
                m_ika4_IncSum5[i] = iV.InitItm<ValInt32>(iDataContext, ECol_ZHN_IKA.cIncSum5, ECellFmts.Std).CCol as ITaxCell<ValInt32>;
                m_ika4_IncLoss4[i] = iV.InitItm<ValInt32>(iDataContext, ECol_ZHN_IKA.cIncLoss4, ECellFmts.Std).CCol as ITaxCell<ValInt32>;
                m_ika4_IncSum6[i] = iV.InitItm<ValInt32>(iDataContext, ECol_ZHN_IKA.cIncSum6, ECellFmts.Std).CCol as ITaxCell<ValInt32>;
                // m_ika4_PrcSum6 gets exactly the same rounding arguments and percentage format as
                // m_ika2_AssPrc. A change to one of these percentage cells should be matched in
                // the other two.
                m_ika4_PrcSum6[i] = iV.InitItm<ValDecNano>(iDataContext, ECol_ZHN_IKA.cPrcSum6, ECellFmts.Std).CCol as ITaxCell<ValDecNano>;
                m_ika4_PrcSum6[i].SetRounding(0, 0, true, 5);
                m_ika4_PrcSum6[i].SetValFmt(ETaxValString.TPctNano);
                m_ika4_RedAliH[i] = iV.InitItm<ValInt32>(iDataContext, ECol_ZHN_IKA.cRedAliH, ECellFmts.Std).CCol as ITaxCell<ValInt32>;
                m_ika4_RedAliC[i] = iV.InitItm<ValInt32>(iDataContext, ECol_ZHN_IKA.cRedAliC, ECellFmts.Std).CCol as ITaxCell<ValInt32>;
                m_ika4_RedDual[i] = iV.InitItm<ValInt32>(iDataContext, ECol_ZHN_IKA.cRedDual, ECellFmts.Std).CCol as ITaxCell<ValInt32>;
                m_ika4_RedStudy[i] = iV.InitItm<ValInt32>(iDataContext, ECol_ZHN_IKA.cRedStudy, ECellFmts.Std).CCol as ITaxCell<ValInt32>;
                m_ika4_RedHKK[i] = iV.InitItm<ValInt32>(iDataContext, ECol_ZHN_IKA.cRedHKK, ECellFmts.Std).CCol as ITaxCell<ValInt32>;
                m_ika4_RedHVP[i] = iV.InitItm<ValInt32>(iDataContext, ECol_ZHN_IKA.cRedHVP, ECellFmts.Std).CCol as ITaxCell<ValInt32>;
                m_ika4_RedAPP[i] = iV.InitItm<ValInt32>(iDataContext, ECol_ZHN_IKA.cRedAPP, ECellFmts.Std).CCol as ITaxCell<ValInt32>;
                m_ika4_RedAGZ[i] = iV.InitItm<ValInt32>(iDataContext, ECol_ZHN_IKA.cRedAGZ, ECellFmts.Std).CCol as ITaxCell<ValInt32>;
                m_ika4_RedPos3[i] = iV.InitItm<ValInt32>(iDataContext, ECol_ZHN_IKA.cRedPos3, ECellFmts.Std).CCol as ITaxCell<ValInt32>;
                m_ika4_RedPos4[i] = iV.InitItm<ValInt32>(iDataContext, ECol_ZHN_IKA.cRedPos4, ECellFmts.Std).CCol as ITaxCell<ValInt32>;
                m_ika4_RedFenlevel[i] = iV.InitItm<ValInt32>(iDataContext, ECol_ZHN_IKA.cRedFenlevel, ECellFmts.Std).CCol as ITaxCell<ValInt32>;
                m_ika4_IncSum7[i] = iV.InitItm<ValInt32>(iDataContext, ECol_ZHN_IKA.cIncSum7, ECellFmts.Std).CCol as ITaxCell<ValInt32>;
                m_ika4_IncLoss5[i] = iV.InitItm<ValInt32>(iDataContext, ECol_ZHN_IKA.cIncLoss5, ECellFmts.Std).CCol as ITaxCell<ValInt32>;
                m_ika4_IncSum8[i] = iV.InitItm<ValInt32>(iDataContext, ECol_ZHN_IKA.cIncSum8, ECellFmts.Std).CCol as ITaxCell<ValInt32>;
                // m_ika4_PrcSum8 is the third and last percentage cell that gets this setup. The
                // same null risk applies here if the as-cast fails.
                m_ika4_PrcSum8[i] = iV.InitItm<ValDecNano>(iDataContext, ECol_ZHN_IKA.cPrcSum8, ECellFmts.Std).CCol as ITaxCell<ValDecNano>;
                m_ika4_PrcSum8[i].SetRounding(0, 0, true, 5);
                m_ika4_PrcSum8[i].SetValFmt(ETaxValString.TPctNano);
                m_ika4_RedChld[i] = iV.InitItm<ValInt32>(iDataContext, ECol_ZHN_IKA.cRedChld, ECellFmts.Std).CCol as ITaxCell<ValInt32>;
                m_ika4_RedSupp[i] = iV.InitItm<ValInt32>(iDataContext, ECol_ZHN_IKA.cRedSupp, ECellFmts.Std).CCol as ITaxCell<ValInt32>;
                m_ika4_RedCare[i] = iV.InitItm<ValInt32>(iDataContext, ECol_ZHN_IKA.cRedCare, ECellFmts.Std).CCol as ITaxCell<ValInt32>;
                m_ika4_RedPos5[i] = iV.InitItm<ValInt32>(iDataContext, ECol_ZHN_IKA.cRedPos5, ECellFmts.Std).CCol as ITaxCell<ValInt32>;
                m_ika4_RedPos6[i] = iV.InitItm<ValInt32>(iDataContext, ECol_ZHN_IKA.cRedPos6, ECellFmts.Std).CCol as ITaxCell<ValInt32>;
                m_ika4_IncSum9[i] = iV.InitItm<ValInt32>(iDataContext, ECol_ZHN_IKA.cIncSum9, ECellFmts.Std).CCol as ITaxCell<ValInt32>;
                m_ika4_RedAuto[i] = iV.InitItm<ValInt32>(iDataContext, ECol_ZHN_IKA.cRedAuto, ECellFmts.Std).CCol as ITaxCell<ValInt32>;
                // The per-column registration ends with the total cell. After the loop, the only
                // remaining step gives m_cellColRepValAdd[7] the caption from DisplayName as its
                // description. That index needs cColCount of at least 8. With fewer columns it
                // throws IndexOutOfRangeException, and if the slot holds null the call throws
                // NullReferenceException.
                m_ika4_IncTot[i] = iV.InitItm<ValInt32>(iDataContext, ECol_ZHN_IKA.cIncTot, ECellFmts.Std).CCol as ITaxCell<ValInt32>;
            }
            // ------------------------------------------------------------------------
            m_cellColRepValAdd[7].SetDescription(iCaptionCountry);
        }
    }
}
