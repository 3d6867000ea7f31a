/*
 * Gives each item of a set of forms a fixed int number, one enum per form. In each enum the first
 * block names the items in order, so each takes the previous value plus one, starting from None =
 * 0. Later lines add further names that take the next numbers, then aliases that reuse a number
 * already given, so names from several numbering schemes resolve to one item. Nothing here holds
 * state or runs code. An enum keeps only the number, so aliases of one value cannot be told apart
 * at run time: ToString yields one of them, a switch may label only one, and a dictionary treats
 * them as one key.
 */
using System.Collections.Immutable;

namespace IxmeFen.TaxDefines
{
    /// <summary> EFrm_CHL_INC </summary>
    public enum EFrm_CHL_INC
    {
        /// <summary>
        /// None is 0 and so is the default of the type, and the members after it count up from 1:
        /// BizCapital is 1, PayDividende 7, PrvEarning 9, TaxAccrual 21 and ProfitCur 22.
        /// </summary>
        None,
        BizCapital,
        BizDate1,
        BizDate2,
        DteCalYear,
        DtePart1,
        DtePart2,
        PayDividende,
        PayRoyalty,
        PrvEarning,
        PrvStatuary,
        PrvVoluntary,
        PrvOther,
        UseEarning,
        UseStatuary,
        UseVoluntary,
        UseOther,
        /// <summary>
        /// NewEarning to NewOther take 17 to 20, four above their Prv counterparts (9 to 12) and
        /// Use counterparts (13 to 16), so each of the three groups keeps the same inner order.
        /// </summary>
        NewEarning,
        NewStatuary,
        NewVoluntary,
        NewOther,
        TaxAccrual,
        /// <summary>
        /// From ProfitCur the members come in blocks of four (Profit, Deduct, Assign, Remain). The
        /// current block is 22 to 25, and ProfitPreN is 22 + 4N: ProfitPre3 is 34, and RemainPre7
        /// is 22 + 28 + 3 = 53.
        /// </summary>
        ProfitCur,
        DeductCur,
        AssignCur,
        RemainCur,
        ProfitPre1,
        DeductPre1,
        AssignPre1,
        RemainPre1,
        ProfitPre2,
        DeductPre2,
        AssignPre2,
        RemainPre2,
        ProfitPre3,
        DeductPre3,
        AssignPre3,
        RemainPre3,
        ProfitPre4,
        DeductPre4,
        AssignPre4,
        RemainPre4,
        ProfitPre5,
        DeductPre5,
        AssignPre5,
        RemainPre5,
        ProfitPre6,
        DeductPre6,
        AssignPre6,
        RemainPre6,
        ProfitPre7,
        DeductPre7,
        AssignPre7,
        RemainPre7,
        /// <summary>
        /// The totals follow the last block: DeficitTot is 54, DeductTot 55, AssignTot 56,
        /// RemainTot 57 and PeriodTot 58.
        /// </summary>
        DeficitTot,
        DeductTot,
        AssignTot,
        RemainTot,
        PeriodTot,
        /// <summary>
        /// These names and the next line take 59 to 82 in the order listed, and no alias below
        /// refers to them. A member added without a value after DatCheLfdJahr would get 83, which
        /// nothing else uses.
        /// </summary>
        GLV, BetGLV, BilBGD, EinBGD, Ermsal, OeffVU, WKGW_1, WKGW_2, WKW1_1, WKW1_2, _YrTot, BetEVuV, BetWvWF, MeldBGD, _YrPart, KoezuwBE, KurgewVW,
        VerAGY02, Berekende, WertpapVW, ZuVerZi__, WND_KzGewi, DatCheLfdAng, DatCheLfdJahr,
        /// <summary>
        /// Where an alias name carries a number it equals the value: INC17 is NewEarning, 17, and
        /// Item_58 is PeriodTot, 58. DTE_GJE_DTE and _Header_4_Work_End_Date both give BizDate2, 3.
        /// </summary>
        INC1 = BizCapital, INC7 = PayDividende, INC8 = PayRoyalty, INC9 = PrvEarning, INC14 = UseStatuary, INC15 = UseVoluntary, INC17 = NewEarning,
        INC18 = NewStatuary, INC19 = NewVoluntary, INC22 = ProfitCur, Item_22 = ProfitCur, Item_58 = PeriodTot, DTE_GJE_DTE = BizDate2,
        /// <summary>
        /// The digits in the _ColNNN and _RowNNN names match the value of the member they alias.
        /// For example, _Col026_Result_Prev_1_Yr is ProfitPre1, 26, and _Row016_Cur_Net_Result is
        /// UseOther, 16. The exceptions are _Row000_Box_E_Description (DtePart1, 5) and
        /// _Row101_3_Ln_Box_E_Description (DtePart2, 6).
        /// </summary>
        _Col022_Result_Cur = ProfitCur, _Header_1_Tax_Year = BizCapital, _Header_2_Leg_Year = BizDate1, _Col054_Losses_Total = DeficitTot,
        _Row016_Cur_Net_Result = UseOther, _Row020_Tot_Net_Result = NewOther, _Header_4_Work_End_Date = BizDate2, _Row012_Prev_Net_Result = PrvOther,
        _Row014_Cur_Other_Costs = UseStatuary, _Row018_Tot_Other_Costs = NewStatuary, _Col026_Result_Prev_1_Yr = ProfitPre1,
        _Row010_Prev_Other_Costs = PrvStatuary, _Row013_Cur_Other_Income = UseEarning, _Row015_Cur_Depreciation = UseVoluntary,
        _Row017_Tot_Other_Income = NewEarning, _Row019_Tot_Depreciation = NewVoluntary, _Col030_Result_Prev_2_Yrs = ProfitPre2,
        _Col034_Result_Prev_3_Yrs = ProfitPre3, _Col038_Result_Prev_4_Yrs = ProfitPre4, _Col042_Result_Prev_5_Yrs = ProfitPre5,
        _Col046_Result_Prev_6_Yrs = ProfitPre6, _Col050_Result_Prev_7_Yrs = ProfitPre7, _Row000_Box_E_Description = DtePart1,
        _Row009_Prev_Other_Income = PrvEarning, _Row011_Prev_Depreciation = PrvVoluntary, _Box_E2_2_Employee_Salaries = PayRoyalty,
        _Col024_Cur_Losses_Used_Here = AssignCur, _Col025_Cur_Losses_Rem_After = RemainCur, _Col056_Losses_Used_Here_Sum = AssignTot,
        _Col057_Losses_Rem_After_Sum = RemainTot, _Header_6_Leg_Year_Difference = DteCalYear, _Row021_Profit_Loss_Projected = TaxAccrual,
        _Box_E2_1_Director_Sal_And_Fee = PayDividende, _Col023_Cur_Losses_Used_Before = DeductCur, _Col055_Losses_Used_Before_Sum = DeductTot,
        /// <summary>
        /// The _ColNNN names for the previous years keep the four-step layout: Used_Before,
        /// Used_Here and Rem_After of year N are 23 + 4N, 24 + 4N and 25 + 4N, so year 1 gives 27,
        /// 28 and 29.
        /// </summary>
        _Row101_3_Ln_Box_E_Description = DtePart2, _Col028_Prev_1_Yr_Losses_Used_Here = AssignPre1, _Col029_Prev_1_Yr_Losses_Rem_After = RemainPre1,
        _Col032_Prev_2_Yrs_Losses_Used_Here = AssignPre2, _Col033_Prev_2_Yrs_Losses_Rem_After = RemainPre2,
        _Col036_Prev_3_Yrs_Losses_Used_Here = AssignPre3, _Col037_Prev_3_Yrs_Losses_Rem_After = RemainPre3,
        _Col040_Prev_4_Yrs_Losses_Used_Here = AssignPre4, _Col041_Prev_4_Yrs_Losses_Rem_After = RemainPre4,
        _Col044_Prev_5_Yrs_Losses_Used_Here = AssignPre5, _Col045_Prev_5_Yrs_Losses_Rem_After = RemainPre5,
        _Col048_Prev_6_Yrs_Losses_Used_Here = AssignPre6, _Col049_Prev_6_Yrs_Losses_Rem_After = RemainPre6,
        _Col052_Prev_7_Yrs_Losses_Used_Here = AssignPre7, _Col053_Prev_7_Yrs_Losses_Rem_After = RemainPre7,
        _Col058_Present_Legislation_Credits = PeriodTot, _Col027_Prev_1_Yr_Losses_Used_Before = DeductPre1,
        _Col031_Prev_2_Yrs_Losses_Used_Before = DeductPre2, _Col035_Prev_3_Yrs_Losses_Used_Before = DeductPre3,
        _Col039_Prev_4_Yrs_Losses_Used_Before = DeductPre4, _Col043_Prev_5_Yrs_Losses_Used_Before = DeductPre5,
        _Col047_Prev_6_Yrs_Losses_Used_Before = DeductPre6, _Col051_Prev_7_Yrs_Losses_Used_Before = DeductPre7,
        /// <summary>
        /// A member appended after this line without an initializer would take RemainTot + 1 = 58
        /// and so share a value with PeriodTot. New items need an explicit value or a place before
        /// the alias block.
        /// </summary>
        VLV_Val_VJR = AssignTot, VLV_Val_RTR = RemainTot
    }

    /// <summary>
    /// After FrmTitle at 1, titles and texts alternate in pairs: SecTitN is 2N and SecTxtN is 2N +
    /// 1, so SecTit4 is 8 and SecTxt4 is 9.
    /// </summary>
    public enum EFrm_CHL_INF
    {
        None,
        FrmTitle,
        SecTit1,
        SecTxt1,
        SecTit2,
        SecTxt2,
        SecTit3,
        SecTxt3,
        SecTit4,
        SecTxt4,
        /// <summary>
        /// Each of the values 1 to 9 has exactly one GOF_ alias, and ItmLTitel1 to ItmLTitel3
        /// repeat SecTit1 to SecTit3 (2, 4, 6).
        /// </summary>
        ItmLTitel1 = SecTit1, ItmLTitel2 = SecTit2, ItmLTitel3 = SecTit3, GOF_RECHTSMITTELBELEHRUNG = SecTit4,
        GOF_FAKULTATIVES_REFERNZDOKUMENT = FrmTitle, GOF_RECHTSMITTELBELEHRUNG_FORTSETZUNG_RGHTR_KTG = SecTxt4,
        GOF_HINWEIS_BETR_STEUERABZUG_ZAHLUNG_FRAUENKLINIK = SecTxt2, GOF_HINWEIS_FUER_EINEN_ALLFAELLIGEN_STAATSWECHSEL = SecTxt1,
        GOF_HINWEIS_BETR_VERMOEGENSAUSZAHLUNG_AUS_PEREL_VERS = SecTit2, GOF_REFERENZDOKUMENT_IST_AENDERUNG_DER_STEUERVERANLAGUNG = SecTit1,
        GOF_HINWEIS_BETR_NACHTRAGLICHEN_ABZUEGEN_VON_WEITS_KOSTEN = SecTit3,
        GOF_HINWEIS_BETR_GROSSE_EINKFALL_STELLE_EINER_JURISTISCHEN_PERSON = SecTxt3
    }

    /// <summary> EFrm_CHL_R25 </summary>
    public enum EFrm_CHL_R25
    {
        /// <summary>
        /// Dossier to Attachments take 1 to 17.
        /// </summary>
        None,
        Dossier,
        Year1,
        Year2,
        Year3,
        RefTel,
        RefName,
        PayInstitut,
        PayIban,
        PayBeneficiary,
        PayDomicile,
        PayNote1,
        PayNote2,
        BrtInterest,
        VatInterest,
        VatDeduction,
        VatPayable,
        Attachments,
        /// <summary>
        /// The H25_ names take 18 to 31 in the order listed, so the numbers in their names are not
        /// their values: H25_Zeile1 is 18, H25_Zeile26 is 30 and H25_Zeile3a is 31.
        /// </summary>
        H25_Zeile1, H25_Zeile2, H25_Zeile4, H25_Zeile5, H25_Zeile6, H25_Zeile7, H25_Zeile8, H25_Zeile10, H25_Zeile12, H25_Zeile13, H25_Zeile14,
        H25_Zeile15, H25_Zeile26, H25_Zeile3a,
        /// <summary>
        /// Fld_NN is the member of value NN throughout, from Fld_01 (Dossier) to Fld_17
        /// (Attachments).
        /// </summary>
        Fld_01 = Dossier, Fld_02 = Year1, Fld_03 = Year2, Fld_04 = Year3, Fld_05 = RefTel, Fld_06 = RefName, Fld_07 = PayInstitut, Fld_08 = PayIban,
        Fld_09 = PayBeneficiary, Fld_10 = PayDomicile, Fld_11 = PayNote1, Fld_12 = PayNote2, Fld_13 = BrtInterest, Fld_14 = VatInterest,
        Fld_15 = VatDeduction, Fld_16 = VatPayable, Fld_17 = Attachments
    }

    /// <summary> EFrm_CHN_AAB </summary>
    public enum EFrm_CHN_AAB
    {
        /// <summary>
        /// DteBYear1 and DteBYear2 take 1 and 2, and the two names after them take 3 and 4. The
        /// enum for ARB below has the same layout, but the two are separate types, so moving a
        /// value between them needs a cast.
        /// </summary>
        None,
        DteBYear1,
        DteBYear2,
        HAIVansprAbDatum, HAIIIansprAbDatum,
        HN_AAB_buyin = DteBYear1, HN_AAB_buyout = DteBYear2
    }

    /// <summary> EFrm_CHN_ARB </summary>
    public enum EFrm_CHN_ARB
    {
        None,
        DteBYear1,
        DteBYear2,
        HAIVansprAbDatum, HAIIIansprAbDatum,
        /// <summary>
        /// These aliases give 1 and 2. The names RSST99h1 and RSST99h2 also appear in the HAU enum
        /// with the same values, 1 and 2, there as HasTable and TotCost.
        /// </summary>
        RSST99h1 = DteBYear1, RSST99h2 = DteBYear2
    }

    /// <summary> EFrm_CHN_DBT </summary>
    public enum EFrm_CHN_DBT
    {
        /// <summary>
        /// Tot250 is 1 and Tot470 is set to 3, so 2 has no name. A 2 cast into this type gives "2"
        /// from ToString, and Enum.IsDefined returns false for it.
        /// </summary>
        None,
        Tot250,
        Tot470 = 3,
        /// <summary>
        /// Interest and ZinsB_F5 share 1, and Itm03_Val and Schuld_F3 share 3. The digits of
        /// Itm03_Val match its value.
        /// </summary>
        Interest = Tot250, ZinsB_F5 = Tot250, Itm03_Val = Tot470, Schuld_F3 = Tot470
    }

    /// <summary> EFrm_CHN_EST </summary>
    public enum EFrm_CHN_EST
    {
        /// <summary>
        /// The first block holds Tot186 to Tot470 at 1 to 8. HAV1_ValStart is set to 10, so 9 has
        /// no name.
        /// </summary>
        None,
        Tot186,
        Tot188,
        Tot9020,
        Tot420,
        Tot421,
        Tot422,
        Tot250,
        Tot470,
        /// <summary>
        /// The per-person blocks follow without gaps. HAV1 is 10 to 19 and HAV2 is 20 to 29, each
        /// of ten rows ending in DiffRep. HAB1 is 30 to 40 and HAB2 is 41 to 51, each with an extra
        /// Interest row. MSE1 is 52 to 55 and MSE2 is 56 to 59, each holding only RepVal, DiffTax,
        /// DiffRep and Interest.
        /// </summary>
        HAV1_ValStart = 10,
        HAV1_ValInc,
        HAV1_ValDec,
        HAV1_ValBrt,
        HAV1_ValOff,
        HAV1_PrcOff,
        HAV1_ValNet,
        HAV1_RepVal,
        HAV1_DiffTax,
        HAV1_DiffRep,
        HAV2_ValStart,
        HAV2_ValInc,
        HAV2_ValDec,
        HAV2_ValBrt,
        HAV2_ValOff,
        HAV2_PrcOff,
        HAV2_ValNet,
        HAV2_RepVal,
        HAV2_DiffTax,
        HAV2_DiffRep,
        HAB1_ValStart,
        HAB1_ValInc,
        HAB1_ValDec,
        HAB1_ValBrt,
        HAB1_ValOff,
        HAB1_PrcOff,
        HAB1_ValNet,
        HAB1_RepVal,
        HAB1_DiffTax,
        HAB1_DiffRep,
        HAB1_Interest,
        HAB2_ValStart,
        HAB2_ValInc,
        HAB2_ValDec,
        HAB2_ValBrt,
        HAB2_ValOff,
        HAB2_PrcOff,
        HAB2_ValNet,
        HAB2_RepVal,
        HAB2_DiffTax,
        HAB2_DiffRep,
        HAB2_Interest,
        MSE1_RepVal,
        MSE1_DiffTax,
        MSE1_DiffRep,
        MSE1_Interest,
        MSE2_RepVal,
        MSE2_DiffTax,
        MSE2_DiffRep,
        MSE2_Interest,
        /// <summary>
        /// _1 and _2 give 1 and 2, and zN_n gives N for N from 2 to 8, while x8_n is 1. EST_nn
        /// gives nn wherever it exists, so EST_17 is HAV1_RepVal, 17, and EST_27 is HAV2_RepVal,
        /// 27.
        /// </summary>
        E1 = MSE1_DiffTax, E2 = MSE2_DiffTax, _1 = Tot186, _2 = Tot188, x8_n = Tot186, z2_n = Tot188, z3_n = Tot9020, z4_n = Tot420, z5_n = Tot421,
        z6_n = Tot422, z7_n = Tot250, z8_n = Tot470, EST_10 = HAV1_ValStart, EST_11 = HAV1_ValInc, EST_12 = HAV1_ValDec, EST_13 = HAV1_ValBrt,
        EST_14 = HAV1_ValOff, EST_15 = HAV1_PrcOff, EST_16 = HAV1_ValNet, EST_17 = HAV1_RepVal, EST_20 = HAV2_ValStart, EST_21 = HAV2_ValInc,
        EST_22 = HAV2_ValDec, EST_23 = HAV2_ValBrt, EST_24 = HAV2_ValOff, EST_25 = HAV2_PrcOff, EST_26 = HAV2_ValNet, EST_27 = HAV2_RepVal,
        /// <summary>
        /// In xNlM_i, N runs through the blocks in declared order (1 HAV1, 2 HAV2, 3 HAB1, 4 HAB2,
        /// 5 MSE1, 6 MSE2). M is the row, from 2 for ValStart to 12 for Interest, and each block
        /// carries only the rows it has. So x3l12_i is HAB1_Interest, 40, and x5l9_i is
        /// MSE1_RepVal, 52.
        /// </summary>
        x1l2_i = HAV1_ValStart, x1l3_i = HAV1_ValInc, x1l4_i = HAV1_ValDec, x1l5_i = HAV1_ValBrt, x1l6_i = HAV1_ValOff, x1l7_i = HAV1_PrcOff,
        x1l8_i = HAV1_ValNet, x1l9_i = HAV1_RepVal, x2l2_i = HAV2_ValStart, x2l3_i = HAV2_ValInc, x2l4_i = HAV2_ValDec, x2l5_i = HAV2_ValBrt,
        x2l6_i = HAV2_ValOff, x2l7_i = HAV2_PrcOff, x2l8_i = HAV2_ValNet, x2l9_i = HAV2_RepVal, x3l2_i = HAB1_ValStart, x3l3_i = HAB1_ValInc,
        x3l4_i = HAB1_ValDec, x3l5_i = HAB1_ValBrt, x3l6_i = HAB1_ValOff, x3l7_i = HAB1_PrcOff, x3l8_i = HAB1_ValNet, x3l9_i = HAB1_RepVal,
        x4l2_i = HAB2_ValStart, x4l3_i = HAB2_ValInc, x4l4_i = HAB2_ValDec, x4l5_i = HAB2_ValBrt, x4l6_i = HAB2_ValOff, x4l7_i = HAB2_PrcOff,
        x4l8_i = HAB2_ValNet, x4l9_i = HAB2_RepVal, x5l9_i = MSE1_RepVal, x6l9_i = MSE2_RepVal, x1l10_i = HAV1_DiffTax, x1l11_i = HAV1_DiffRep,
        x2l10_i = HAV2_DiffTax, x2l11_i = HAV2_DiffRep, x3l10_i = HAB1_DiffTax, x3l11_i = HAB1_DiffRep, x3l12_i = HAB1_Interest,
        x4l10_i = HAB2_DiffTax, x4l11_i = HAB2_DiffRep, x4l12_i = HAB2_Interest, x5l10_i = MSE1_DiffTax, x5l11_i = MSE1_DiffRep,
        x5l12_i = MSE1_Interest, x6l10_i = MSE2_DiffTax, x6l11_i = MSE2_DiffRep, x6l12_i = MSE2_Interest, Itm04_Val = Tot420, Itm05_Val = Tot421,
        Itm06_Val = Tot422, Itm08_Val = Tot470, E1Interest = MSE1_DiffRep, E1Taxation = MSE1_Interest, E2Interest = MSE2_DiffRep,
        /// <summary>
        /// The P1 and P2 aliases resolve into HAB1 and HAB2: AmortValueFYBeginP1 is 30 and
        /// AmortValueFYBeginP2 is 41. DebtInterest is Tot250, 7, a value distinct from
        /// DebtInterestP1 (40) and DebtInterestP2 (51).
        /// </summary>
        E2Taxation = MSE2_Interest, AmortEntryP1 = HAB1_ValInc, AmortEntryP2 = HAB2_ValInc, DebtInterest = Tot250, AmortBookedP1 = HAB1_ValOff,
        AmortBookedP2 = HAB2_ValOff, AmortPercentP1 = HAB1_PrcOff, AmortPercentP2 = HAB2_PrcOff, DebtInterestP1 = HAB1_Interest,
        DebtInterestP2 = HAB2_Interest, DiffAhvValueP1 = HAB1_DiffRep, DiffAhvValueP2 = HAB2_DiffRep, DiffTaxValueP1 = HAB1_DiffTax,
        DiffTaxValueP2 = HAB2_DiffTax, AmortDebitEntryP1 = HAB1_ValDec, AmortDebitEntryP2 = HAB2_ValDec, AmortValueFYEndP1 = HAB1_ValNet,
        AmortValueFYEndP2 = HAB2_ValNet, AmortValueBeforeP1 = HAB1_ValBrt, AmortValueBeforeP2 = HAB2_ValBrt, AmortValueFYBeginP1 = HAB1_ValStart,
        AmortValueFYBeginP2 = HAB2_ValStart
    }

    /// <summary> EFrm_CHN_ICT </summary>
    public enum EFrm_CHN_ICT
    {
        /// <summary>
        /// Tot150 to ForceDA1 take 1 to 42. TotQBP is 12, Sum2370 is 15, and the four Det names for
        /// P1 and P2 are 34 to 37.
        /// </summary>
        None,
        Tot150,
        Tot151,
        Tot540,
        Tot284,
        Tot400,
        Tot2350,
        Tot2351,
        Tot2352,
        Tot541,
        Tot542,
        Tot539,
        TotQBP,
        TotQBB1,
        TotQBB2,
        Sum2370,
        Sum2371,
        Tot4122,
        Tot4123,
        Tot2370,
        Tot2371,
        Tot4124,
        Tot4125,
        TotIncSavings,
        TotValExternal,
        TotValExtAuto,
        /// <summary>
        /// The per-person totals alternate income and value, P1 before P2, in three groups of four:
        /// the SteAV group is 26 to 29, SteAB 30 to 33 and DetAB 34 to 37.
        /// </summary>
        TotIncSteAV_P1,
        TotValSteAV_P1,
        TotIncSteAV_P2,
        TotValSteAV_P2,
        TotIncSteAB_P1,
        TotValSteAB_P1,
        TotIncSteAB_P2,
        TotValSteAB_P2,
        TotIncDetAB_P1,
        TotValDetAB_P1,
        TotIncDetAB_P2,
        TotValDetAB_P2,
        TotIncSteBBB,
        TotValSteBBB,
        TotIncSteBBV,
        TotValSteBBV,
        ForceDA1,
        /// <summary>
        /// These five take 43 to 47 and no FF alias names them. Field_285 is 44 in its own right,
        /// while the alias Field_284 below gives Tot284, 4.
        /// </summary>
        TuFLKO, Field_285, PosVal002, ETarifCode, qtyMunicipality,
        // 014's names by the items linked to them: MSE's ICT income and value per person (FF034-FF037 refer to MSE's
        // SE008/SE009), QBP's quantity (FF012 refers to its QB001), HFA's "[284] Gratisaktien" (FF004, "284")
        E1 = TotIncDetAB_P1, E1Interest = TotValDetAB_P1, E2 = TotIncDetAB_P2, E2Interest = TotValDetAB_P2, C020012 = TotQBP,
        FreeShares = Tot284,
        /// <summary>
        /// FFnnn gives value nnn from FF001 to FF042, so FF012, _12 and C020012 all give TotQBP,
        /// 12. ICT_26 to ICT_29, ICT_Itm038 and ICT_Itm040 match their values the same way.
        /// </summary>
        _1 = Tot150, _12 = TotQBP, FF001 = Tot150, FF002 = Tot151, FF003 = Tot540, FF004 = Tot284, FF005 = Tot400, FF006 = Tot2350, FF007 = Tot2351,
        FF008 = Tot2352, FF009 = Tot541, FF010 = Tot542, FF011 = Tot539, FF012 = TotQBP, FF013 = TotQBB1, FF014 = TotQBB2, FF015 = Sum2370,
        FF016 = Sum2371, FF017 = Tot4122, FF018 = Tot4123, FF019 = Tot2370, FF020 = Tot2371, FF021 = Tot4124, FF022 = Tot4125, FF023 = TotIncSavings,
        FF024 = TotValExternal, FF025 = TotValExtAuto, FF026 = TotIncSteAV_P1, FF027 = TotValSteAV_P1, FF028 = TotIncSteAV_P2, FF029 = TotValSteAV_P2,
        FF030 = TotIncSteAB_P1, FF031 = TotValSteAB_P1, FF032 = TotIncSteAB_P2, FF033 = TotValSteAB_P2, FF034 = TotIncDetAB_P1,
        FF035 = TotValDetAB_P1, FF036 = TotIncDetAB_P2, FF037 = TotValDetAB_P2, FF038 = TotIncSteBBB, FF039 = TotValSteBBB, FF040 = TotIncSteBBV,
        FF041 = TotValSteBBV, FF042 = ForceDA1, ICT_26 = TotIncSteAV_P1, ICT_27 = TotValSteAV_P1, ICT_28 = TotIncSteAV_P2, ICT_29 = TotValSteAV_P2,
        Field_284 = Tot284, Itm05_Val = Tot400, ICT_Itm038 = TotIncSteBBB, ICT_Itm040 = TotIncSteBBV, SecuritiesValueBusinessP1 = TotValSteAB_P1,
        SecuritiesValueBusinessP2 = TotValSteAB_P2, SecuritiesIncomeBusinessP1 = TotIncSteAB_P1, SecuritiesIncomeBusinessP2 = TotIncSteAB_P2
    }

    /// <summary> EFrm_CHN_INC </summary>
    public enum EFrm_CHN_INC
    {
        /// <summary>
        /// MainSalary to IncWorkPlace take 1 to 26. The travel rows are 3 to 6, the food rows 7 to
        /// 9, the main expense rows 10 to 16, the side expense rows 17 to 21, TotJobCost 22 and
        /// FabiTravel 23.
        /// </summary>
        None,
        MainSalary,
        SideSalary,
        TrainTravel,
        BikeTravel,
        MotoTravel,
        TotTravel,
        FoodPartial,
        FoodRegular,
        FoodShift,
        MainExpReal,
        MainExpCalc,
        MainExpEdit,
        MainExpFlat,
        MainExpCost,
        WeekExpenses,
        EductionFlat,
        SideExpReal,
        SideExpCalc,
        SideExpEdit,
        SideExpFlat,
        SideExpCost,
        TotJobCost,
        FabiTravel,
        IncProfesssion,
        IncEmployer,
        IncWorkPlace,
        /// <summary>
        /// The digits in many aliases follow the values. INC_SumN is N for 3 to 9, and INC_CostCk
        /// is 10 + k, so INC_CostC6 is 16. INC_Exchange1 to INC_Exchange4 are 20 to 23, and
        /// INC_VenturingI1 and INC_VenturingI2 are 18 and 19.
        /// </summary>
        _1 = MainSalary, _2 = SideSalary, _23 = FabiTravel, INC_Cost = MainExpReal, INC_Sum3 = TrainTravel, INC_Sum4 = BikeTravel,
        INC_Sum5 = MotoTravel, INC_Sum6 = TotTravel, INC_Sum7 = FoodPartial, INC_Sum8 = FoodRegular, INC_Sum9 = FoodShift, INC_CostC1 = MainExpCalc,
        INC_CostC2 = MainExpEdit, INC_CostC3 = MainExpFlat, INC_CostC4 = MainExpCost, INC_CostC5 = WeekExpenses, INC_CostC6 = EductionFlat,
        INC_Control = SideSalary, JobExpenses = TotJobCost, HN_INC_val10 = MainExpReal, HN_INC_val17 = SideExpReal, INC_Stalarie = MainSalary,
        INC_Exchange1 = SideExpFlat, INC_Exchange2 = SideExpCost, INC_Exchange3 = TotJobCost, INC_Exchange4 = FabiTravel, INC_Venturing = SideExpReal,
        INC_VenturingI1 = SideExpCalc, INC_VenturingI2 = SideExpEdit, INC_ExchangeInfo1 = IncProfesssion, INC_ExchangeInfo2 = IncEmployer,
        INC_ExchangeInfo3 = IncWorkPlace,
        // VM_ZHN_HBA1's F10220NN is the member of value NN and VM_ZHN_HBA2 reads the same rows in the same order: the job-expense
        // rows 201-220 as their eCH-0119 export names them (their total sums 6-9, 13-16, 20, 21 as TotJobCost does)
        F1022003 = TrainTravel, F1022004 = BikeTravel, F1022005 = MotoTravel, F1022006 = TotTravel, F1022007 = FoodPartial,
        F1022008 = FoodRegular, F1022009 = FoodShift, F1022013 = MainExpFlat, F1022014 = MainExpCost, F1022015 = WeekExpenses,
        /// <summary>
        /// The Net aliases cover the same fourteen values as the F10220NN names (3 to 9, 13 to 16
        /// and 20 to 22) in the same order, from NetSalary_1 at 3 to NetOwnBefEx at 22.
        /// </summary>
        F1022016 = EductionFlat, F1022020 = SideExpFlat, F1022021 = SideExpCost, F1022022 = TotJobCost, NetSalary_1 = TrainTravel,
        NetOwnBicycle = BikeTravel, NetPublicOwn = MotoTravel, NetSelfStudy = TotTravel, NetInsurance = FoodPartial, NetCareeCode = FoodRegular,
        NetUnionFees = FoodShift, NetCareePen = MainExpFlat, NetCareeSup = MainExpCost, NetCertCost = WeekExpenses, NetEduAllow = EductionFlat,
        NetAllow = SideExpFlat, NetOwnUse = SideExpCost, NetOwnBefEx = TotJobCost,
        // VM_ZHN_HFP's texts (profession, employer, workplace); _NN_* is the member of value NN: the effective-cost boxes that
        // VM_ZHN_MCX/SCX read, which the import ticks from rows 39 and 50
        T2M_BVGNP1 = IncProfesssion, T2M_BVGNP2 = IncEmployer, T2M_BVGNP3 = IncWorkPlace, _10_Netto_Einkommen = MainExpReal,
        /// <summary>
        /// CHK_USE_EMPLOYEE and CHK_NET_SALARY give 10 and 17, the values of _10_Netto_Einkommen
        /// and _17_Netto_Vermoegen. A switch may label only one name of each pair.
        /// </summary>
        _17_Netto_Vermoegen = SideExpReal, CHK_USE_EMPLOYEE = MainExpReal, CHK_NET_SALARY = SideExpReal
    }

    /// <summary>
    /// The first ten values repeat the CHL INF layout: FrmTitle at 1, then SecTitN at 2N and
    /// SecTxtN at 2N + 1. The copy and TXT_MORE names take 10 to 15, and _00N gives N for N from 1
    /// to 9.
    /// </summary>
    public enum EFrm_CHN_INF
    {
        None,
        FrmTitle,
        SecTit1,
        SecTxt1,
        SecTit2,
        SecTxt2,
        SecTit3,
        SecTxt3,
        SecTit4,
        SecTxt4,
        CopyBez1, CopyBez2, CopyVal1, CopyVal2, TXT_MORE_REMARK, TXT_MORE_CAPTION,
        _001 = FrmTitle, _002 = SecTit1, _003 = SecTxt1, _004 = SecTit2, _005 = SecTxt2, _006 = SecTit3, _007 = SecTxt3, _008 = SecTit4,
        _009 = SecTxt4, ItmCTitel1 = SecTit1, ItmCTitel2 = SecTit2, ItmCTitel3 = SecTit3
    }

    /// <summary>
    /// Remark is a second name for FrmTitle, 1, and INF_PERS_NAME_VORNAME takes 2.
    /// </summary>
    public enum EFrm_CHN_OWN
    {
        None,
        FrmTitle,
        INF_PERS_NAME_VORNAME,
        Remark = FrmTitle
    }

    /// <summary> EFrm_CHN_PGY </summary>
    public enum EFrm_CHN_PGY
    {
        /// <summary>
        /// TotHomeAlimonyR to PaymentSum take 1 to 26. TotVPmax611 to TotVPmax615 are 10 to 14,
        /// TotVPmax 15, NumPgyInh 17, TariffCH 18, TariffZH 19, and the four HasTable flags 20 to
        /// 23.
        /// </summary>
        None,
        TotHomeAlimonyR,
        TotChldAlimonyR,
        TotHomeAlimonyP,
        TotChldAlimonyP,
        TotChildCare,
        TotChildInh,
        TotChildOut,
        TotSupport,
        TotPartner,
        TotVPmax611,
        TotVPmax612,
        TotVPmax613,
        TotVPmax614,
        TotVPmax615,
        TotVPmax,
        TotDeduction,
        NumPgyInh,
        TariffCH,
        TariffZH,
        SibInh_HasTable,
        SibOut_HasTable,
        SupInh_HasTable,
        SupOut_HasTable,
        Name1AlimonyR,
        Name2AlimonyR,
        PaymentSum,
        // 014's names by what they read: HVP's premium lines 013-017 the maxima 611 (partner) and 612 (single), 613, 614
        // (state only) and 615 (federal only); the tax calculations the ZH and federal tariffs and the federal child count
        TGruben1 = TotVPmax611, TGruben2 = TotVPmax612, TGruben3 = TotVPmax613, tuPZSZ = TotVPmax614, TRagenN = TotVPmax615,
        CtBsChurch = TariffZH, EValCalcDfi = TariffZH, CtBsCommune = TariffCH, EValCalcDfn = TariffCH,
        CtBsCanton = NumPgyInh, EValCalcRel = NumPgyInh, qtyFedFactor = NumPgyInh,
        /// <summary>
        /// _1, _2, _24 and _25 match their values. Four aliases share 17 (NbrChildren, CtBsCanton,
        /// EValCalcRel, qtyFedFactor), and Tariff, popTariffCH, CtBsCommune and EValCalcDfn share
        /// 18. A switch or dictionary over this type sees each of these groups as one value.
        /// </summary>
        _1 = TotHomeAlimonyR, _2 = TotChldAlimonyR, _24 = Name1AlimonyR, _25 = Name2AlimonyR, Tariff = TariffCH, NbrCare = TotChldAlimonyR,
        CCInpMin = TotVPmax613, Interval = TotHomeAlimonyR, ChildHome = TotChildInh, OutSupVal = TotSupport, CCInpTotal = TotVPmax,
        CCInpAmount = TotVPmax614, NbrAlimonyP = TotChldAlimonyP, NbrAlimonyR = TotHomeAlimonyP, NbrChildSum = TotDeduction, NbrChildren = NumPgyInh,
        NonParental = TotChildCare, TableSibInh = SibInh_HasTable, TableSibOut = SibOut_HasTable, TableSupInh = SupInh_HasTable,
        TableSupOut = SupOut_HasTable, popTariffCH = TariffCH, popTariffZH = TariffZH, OutChaInhVal = TotChildInh, OutChaOutVal = TotChildOut,
        OutExtILLval = TotChildCare, ChildExternal = TotChildOut, PartnerFixVal = TotPartner, SocialPartner = TotPartner,
        AlimonyPartner = TotHomeAlimonyP, CCInpFedAmount = TotVPmax615, AlimonyChildren = TotChldAlimonyP, SupportedPerson = TotSupport,
        OutProflatCplVal = TotVPmax611, OutProflatSglVal = TotVPmax612
    }

    /// <summary> EFrm_ZHL_HPB </summary>
    public enum EFrm_ZHL_HPB
    {
        /// <summary>
        /// DteK0 to PosFBT take 1 to 15. Ln gives value n for every L name, but 6 (TotK) and 13
        /// (TotE) have no L name and appear only as DAT_Nbr_PLD and DAT_Nbr_K79.
        /// </summary>
        None,
        DteK0,
        PosK1,
        PosK2,
        PosK3,
        PosK4,
        TotK,
        TotKZH,
        PosE1,
        TxtE2,
        PosE2,
        TxtE3,
        PosE3,
        TotE,
        TotEZH,
        PosFBT,
        L1 = DteK0, L2 = PosK1, L3 = PosK2, L4 = PosK3, L5 = PosK4, L7 = TotKZH, L8 = PosE1, L9 = TxtE2, L10 = PosE2, L11 = TxtE3, L12 = PosE3,
        /// <summary>
        /// Each value from 1 to 15 has exactly one DAT_ or LBL_ alias. The two LBL_Val_ names sit
        /// on the text items 9 and 11, just below the DAT_Nbr_ names of the same suffix at 10 and
        /// 12.
        /// </summary>
        L14 = TotEZH, L15 = PosFBT, DAT_Nbr_ENT = PosK1, DAT_Nbr_ERN = PosK2, DAT_Nbr_HFD = PosK3, DAT_Nbr_K79 = TotE, DAT_Nbr_K80 = TotEZH,
        DAT_Nbr_KAN = PosE2, DAT_Nbr_KBE = PosE3, DAT_Nbr_KHP = PosK4, DAT_Nbr_PLD = TotK, DAT_Nbr_PSD = TotKZH, DAT_Nbr_STD = PosE1,
        DAT_Num_ERT = PosFBT, DAT_Txt_EDE = DteK0, LBL_Val_KAN = TxtE2, LBL_Val_KBE = TxtE3
    }

    /// <summary> EFrm_ZHL_HSE </summary>
    public enum EFrm_ZHL_HSE
    {
        /// <summary>
        /// Val100 to Val1100 take 1 to 38, with text items placed just before their values: Txt212
        /// is 3 and Val212 is 4.
        /// </summary>
        None,
        Val100,
        Val211,
        Txt212,
        Val212,
        Val213,
        Val214,
        Txt215,
        Val215,
        Val216,
        Val217,
        Val218,
        Val219,
        Val2110,
        Val220,
        Val221,
        Val222a,
        Val222b,
        Txt223,
        Val223,
        Val224,
        Val230,
        Val300,
        Val411,
        Val412,
        Val413,
        Txt414,
        Val414,
        Val421,
        Val422,
        Val423,
        Val430,
        Val500,
        Val600,
        Val700,
        Val800,
        Val900,
        Val1000,
        Val1100,
        /// <summary>
        /// These names and the next four lines take 39 to 67 in the order listed, and no alias
        /// refers to them.
        /// </summary>
        Ziff5_1, Ziff5_2, Ziff2_1_1, Ziff2_1_4, Ziff2_1_8, Ziff2_4_2, Ziff4_1_1, Ziff4_1_2, Total_EL_IV, Ziff5_1_Text, Rentenanteile, Verlustanteil,
        Ziff2_1_4_Text, Total_EL_I_II_IV, Ziff6_1_Verluste, Ziff2_1_1_Reserven, Ziff2_4_1_Reserven, Ziff4_3_Total_Abzuege, Anteil_ANr_3200_606608,
        Ziff2_4_3_Liegenschaft, Ziff6_2_Saldo_Verluste, Beteiligungsertraege_30, Beteiligungsertraege_55, Anteil_ANr_3200_500510_608,
        Ziff6_2_Saldo_Verluste_ANr, alte_Deklartion_Anteil_ANr, Ziff2_4_3_Liegenschaft_Text, alte_Deklaration_ANr_3200_656,
        Ziff8_steuerbare_Einkuenfte_ANr,
        /// <summary>
        /// Item_N gives N for every N from 1 to 38, so Item_22 is Val300, 22, and Item_38 is
        /// Val1100, 38. HSE1, HSE24 and HSE25 match in the same way.
        /// </summary>
        HSE1 = Val100, HSE24 = Val412, HSE25 = Val413, Item_1 = Val100, Item_2 = Val211, Item_3 = Txt212, Item_4 = Val212, Item_5 = Val213,
        Item_6 = Val214, Item_7 = Txt215, Item_8 = Val215, Item_9 = Val216, Item_10 = Val217, Item_11 = Val218, Item_12 = Val219, Item_13 = Val2110,
        Item_14 = Val220, Item_15 = Val221, Item_16 = Val222a, Item_17 = Val222b, Item_18 = Txt223, Item_19 = Val223, Item_20 = Val224,
        Item_21 = Val230, Item_22 = Val300, Item_23 = Val411, Item_24 = Val412, Item_25 = Val413, Item_26 = Txt414, Item_27 = Val414,
        Item_28 = Val421, Item_29 = Val422, Item_30 = Val423, Item_31 = Val430, Item_32 = Val500, Item_33 = Val600, Item_34 = Val700,
        Item_35 = Val800, Item_36 = Val900, Item_37 = Val1000, Item_38 = Val1100, _1_L_SIE = Val100,
        _33_costs_allocated_after_the_application_of_legislation = Val600,
        /// <summary>
        /// Where these names carry a position, it equals the value: Pos21 is Val230, 21, Pos31 is
        /// Val430, 31, and Pos33 and _33_costs_... are both Val600, 33.
        /// </summary>
        Pos01_Summe_1_19_Anlage_HSEinkünfte = Val100, Dat_i_2b_Spalte_7 = Val213, AA_Amortissement = Val218, Pos21_Summewie_31 = Val230,
        Pos31_SummeAnzuwendenden_Steuersaetzen = Val430, Pos33_Allgemeiner_Steuersatz_Pos31abzueglichLf_Steuersatz_ohneLohnst = Val600,
        /// <summary>
        /// Val700 (34) has four aliases, Val800 (35) and Val900 (36) have three or more each, and
        /// Val1100 (38) has three. BSz here is 38, unrelated to the BSz of the RGS enum, which is
        /// 7.
        /// </summary>
        Zl4054 = Val700, WerbKst = Val700, HsePropC2 = Val700, TAW_EINKADMIN_GESAMTBETRAG = Val700, LPR_35 = Val800, KinderKst = Val800,
        HsePropC3 = Val800, TAX_SAETZE_GESAMTERGEBNIS = Val800, TotalKst = Val900, HsePropC4 = Val900, TAX_SAETZE_DURCHSCHNITT = Val900,
        BSz = Val1100, HseChrTax = Val1100, TAX_NACH_DBST_TARIFEXT_ANZ = Val1100
    }

    /// <summary> EFrm_ZHL_HSF </summary>
    public enum EFrm_ZHL_HSF
    {
        None,
        /// <summary>
        /// The three HeadQuarter and four SideBranche items take 1 to 7, and HSFn gives n. The HSF
        /// and contact names on the next two lines take 8 to 21.
        /// </summary>
        HeadQuarter1,
        HeadQuarter2,
        HeadQuarter3,
        SideBranche1,
        SideBranche2,
        SideBranche3,
        SideBranche4,
        HSFForm, HSFStkr, HSFStker, HSFPersNm, HSFPersVn, HSFPersTit, HSFStkrLfd, Firmenwort_, Firma_PLZOrt, Firma_StrHNr, GefOrtg_Name, Tel__Fax____,
        GefOrtg_PLZOrt, GefOrtg_StrHNr,
        HSF1 = HeadQuarter1, HSF2 = HeadQuarter2, HSF3 = HeadQuarter3, HSF4 = SideBranche1, HSF5 = SideBranche2, HSF6 = SideBranche3,
        HSF7 = SideBranche4
    }

    /// <summary> EFrm_ZHL_HSK </summary>
    public enum EFrm_ZHL_HSK
    {
        None,
        /// <summary>
        /// Val1201 to Val2300 take 1 to 45, and HSKn gives n for all 45. Prc1204 at 4 sits between
        /// Val1203 at 3 and Val1204 at 5, so the number in a name is not its value.
        /// </summary>
        Val1201,
        Val1202,
        Val1203,
        Prc1204,
        Val1204,
        Val1205,
        Val1206,
        Val1207,
        Val1208,
        Val1209,
        Txt1210,
        Val1210,
        Txt1211,
        Val1211,
        Val1212,
        Val1213,
        Val1213p,
        Val1213n,
        Val1300,
        Val1401,
        Val1402,
        Val1403,
        Val1404,
        Txt1405,
        Val1405,
        Val1406,
        Txt1501,
        Val1501,
        Txt1502,
        Val1502,
        Txt1503,
        Val1503,
        Txt1504,
        Val1504,
        Txt1505,
        Val1505,
        Val1440x,
        Val1600,
        Val1700,
        Val1800,
        Val1900,
        Val2000,
        Val2100,
        Val2200,
        Val2300,
        /// <summary>
        /// These names and the next two lines take 46 to 76 in the order listed, and no alias
        /// refers to them.
        /// </summary>
        _CE, _FR, _GR, _GV, _YC, _YP, _Cap, _Wagon, _CarNum, _Driver, _OrgZip, _Capital, _CarUnit, _OrgName, _TotPart,
        _Trailer, _FreightF, _FreightS, _OrgPlace, _WagonText, _Apartment1, _Apartment2, _Apartment3, _Apartment4,
        _Apartment5, _AddSpaceHome, _Apartment1Text, _Apartment2Text, _Apartment3Text, _Apartment4Text, _Apartment5Text,
        HSK1 = Val1201, HSK2 = Val1202, HSK3 = Val1203, HSK4 = Prc1204, HSK5 = Val1204, HSK6 = Val1205, HSK7 = Val1206, HSK8 = Val1207,
        HSK9 = Val1208, HSK10 = Val1209, HSK11 = Txt1210, HSK12 = Val1210, HSK13 = Txt1211, HSK14 = Val1211, HSK15 = Val1212, HSK16 = Val1213,
        HSK17 = Val1213p, HSK18 = Val1213n, HSK19 = Val1300, HSK20 = Val1401, HSK21 = Val1402, HSK22 = Val1403, HSK23 = Val1404, HSK24 = Txt1405,
        HSK25 = Val1405, HSK26 = Val1406, HSK27 = Txt1501, HSK28 = Val1501, HSK29 = Txt1502, HSK30 = Val1502, HSK31 = Txt1503, HSK32 = Val1503,
        HSK33 = Txt1504, HSK34 = Val1504, HSK35 = Txt1505, HSK36 = Val1505, HSK37 = Val1440x, HSK38 = Val1600, HSK39 = Val1700, HSK40 = Val1800,
        HSK41 = Val1900, HSK42 = Val2000, HSK43 = Val2100, HSK44 = Val2200, HSK45 = Val2300, Item_2 = Val1202, Item_9 = Val1208, Item_10 = Val1209,
        /// <summary>
        /// The leading digit of each underscore alias here equals its value:
        /// _1_proceeds_from_taxable_activity is 1 and _8_depreciation is 8. HrsMin is Val1300, 19,
        /// distinct from the HrsMin of the STFE enum, which is 4.
        /// </summary>
        _6_employee_sa = Val1205, _7_other_costs = Val1206, _2_other_income = Val1202, _8_depreciation = Val1207, _5_director_sa_and_fees = Val1204,
        _1_proceeds_from_taxable_activity = Val1201,
        HrsMin = Val1300, HrsStfeTot = Val1600, RZ_Details = Val1600, Zl3046 = Val2000, Zl3047 = Val2100,
        Steuer = Val2300, TAX_QST_TOTAL = Val2300, PrsInvNKt = Val2300
    }

    /// <summary> EFrm_ZHL_HSR </summary>
    public enum EFrm_ZHL_HSR
    {
        /// <summary>
        /// Val221a to Chk232 take 1 to 14. MemoNote is set to 21, so 15 to 20 have no name;
        /// AttachList follows at 22, and _YE to _Purpose take 23 to 38.
        /// </summary>
        None,
        Val221a,
        Txt221b,
        Val221c,
        Val221d,
        Val222a,
        Txt222b,
        Val222c,
        Val222d,
        Val223a,
        Txt223b,
        Val223c,
        Val223d,
        Chk231,
        Chk232,
        MemoNote = 21,
        AttachList,
        _YE, _YR, _OrgNo, _Mul1On, _Mul2On, _Address, _Org1Add, _Org2Add, _Org3Add, _Org4Add, _Org5Add, _Org6Add, _Org7Add, _Org8Add, _OrgName,
        _Purpose,
        /// <summary>
        /// Item_4, Item_8 and Item_12 give the d values 4, 8 and 12. Bmk_21_Spalte_1 and
        /// Bmk_22_Spalte_1 give MemoNote, 21, and AttachList, 22.
        /// </summary>
        Item_4 = Val221d, Item_8 = Val222d, Item_12 = Val223d, Bmk_21_Spalte_1 = MemoNote, Bmk_22_Spalte_1 = AttachList, Dat_i_2_Spalte_5 = Val221a,
        Dat_i_4_Spalte_5 = Val221c, Dat_i_4_Spalte_6 = Val221d, Dat_i_6_Spalte_5 = Val222a, Dat_i_7_Spalte_5 = Val222c, Dat_i_7_Spalte_6 = Val222d,
        Dat_i_9_Spalte_5 = Val223a, RefNo_2_Spalte_5 = Txt221b, RefNo_6_Spalte_5 = Txt222b, RefNo_9_Spalte_5 = Txt223b, Dat_b_12_Spalte_1 = Chk231,
        Dat_b_14_Spalte_1 = Chk232, Dat_i_10_Spalte_5 = Val223c, Dat_i_10_Spalte_6 = Val223d
    }

    /// <summary> EFrm_ZHL_HVS </summary>
    public enum EFrm_ZHL_HVS
    {
        /// <summary>
        /// The header items take 1 to 11. The A part runs from PosA10, set to 15, to TotA9 at 38,
        /// and the B part from PosB100, set to 41, to TotB15 at 52. MemoNote and AttachList take 61
        /// and 62. As a result 12 to 14, 39, 40 and 53 to 60 have no name.
        /// </summary>
        None,
        ClubName,
        ClubDescr1,
        ClubDescr2,
        ClubDescr3,
        HeadQuarter1,
        HeadQuarter2,
        HeadQuarter3,
        SideBranche1,
        SideBranche2,
        SideBranche3,
        SideBranche4,
        PosA10 = 15,
        PosA21,
        PosA22,
        PosA23,
        TxtA24,
        PosA24,
        TotA2,
        TotA3,
        PosA41,
        PosA42,
        PosA43,
        PosA44,
        TxtA45,
        PosA45,
        TxtA46,
        PosA46,
        TotA4,
        TotA5,
        TotA6,
        TotA7,
        TotA8,
        PosA91,
        PosA92,
        TotA9,
        PosB100 = 41,
        PosB111,
        PosB112,
        TotB11,
        PosB121,
        PosB122,
        TxtB123,
        PosB123,
        TotB12,
        TotB13,
        TotB14,
        TotB15,
        MemoNote = 61,
        AttachList,
        /// <summary>
        /// VJR_Nr_JahrNN gives NN for 1 to 11, covering all header items.
        /// </summary>
        Bmk_1__A4 = MemoNote, Bmk_2__A4 = AttachList, VJR_Nr_A4__VJ = TxtA46, VJR_Nr_Jahr01 = ClubName, VJR_Nr_Jahr02 = ClubDescr1,
        VJR_Nr_Jahr03 = ClubDescr2, VJR_Nr_Jahr04 = ClubDescr3, VJR_Nr_Jahr05 = HeadQuarter1, VJR_Nr_Jahr06 = HeadQuarter2,
        VJR_Nr_Jahr07 = HeadQuarter3, VJR_Nr_Jahr08 = SideBranche1, VJR_Nr_Jahr09 = SideBranche2, VJR_Nr_Jahr10 = SideBranche3,
        VJR_Nr_Jahr11 = SideBranche4, VJR_Nr_A1A4_1__EJ = TxtB123, VJR_Nr_A1A4_1__VJ = TxtA24, VJR_Nr_A2A3A4__VJ = TxtA45,
        Dat_i_03_Spalte_5_VJ = PosA10, Dat_i_03_Spalte_9_EJ = PosB100, Dat_i_04_Spalte_5_VJ = PosA21, Dat_i_05_Spalte_5_VJ = PosA22,
        Dat_i_05_Spalte_9_EJ = PosB111, Dat_i_06_Spalte_5_VJ = PosA23, Dat_i_06_Spalte_9_EJ = PosB112, Dat_i_07_Spalte_5_VJ = PosA24,
        Dat_i_08_Spalte_5_VJ = TotA2, Dat_i_08_Spalte_9_EJ = TotB11, Dat_i_09_Spalte_5_VJ = TotA3, Dat_i_10_Spalte_5_VJ = PosA41,
        Dat_i_11_Spalte_5_VJ = PosA42, Dat_i_12_Spalte_5_VJ = PosA43, Dat_i_12_Spalte_9_EJ = PosB121, Dat_i_13_Spalte_5_VJ = PosA44,
        Dat_i_14_Spalte_5_VJ = PosA45, Dat_i_14_Spalte_9_EJ = PosB122, Dat_i_15_Spalte_5_VJ = PosA46, Dat_i_16_Spalte_5_VJ = TotA4,
        Dat_i_17_Spalte_5_VJ = TotA5, Dat_i_17_Spalte_9_EJ = PosB123, Dat_i_18_Spalte_5_VJ = TotA6, Dat_i_20_Spalte_5_VJ = PosA91,
        Dat_i_20_Spalte_9_EJ = TotB12, Dat_i_21_Spalte_5_VJ = PosA92, Dat_i_22_Spalte_5_VJ = TotA9, Sum_18_Spalte_9_RG_VJ = TotA7,
        Sum_19_Spalte_9_RG_VJ = TotA8, Sum_20_Spalte_9_EK_VJ = TotB13, Sum_21_Spalte_9_EK_VJ = TotB14, Sum_22_Spalte_9_EK_VJ = TotB15
    }

    /// <summary> EFrm_ZHL_HWA </summary>
    public enum EFrm_ZHL_HWA
    {
        /// <summary>
        /// Lines and totals alternate: Pos11 1, Pos12 2, Tot1 3, and from Tot4 on each total is
        /// followed by its Prc, ending with Tot7 21 and Prc7 22.
        /// </summary>
        None,
        Pos11,
        Pos12,
        Tot1,
        Pos21,
        Pos22,
        Tot2,
        Pos31,
        Tot3,
        Pos41,
        Tot4,
        Prc4,
        Pos51,
        Tot5,
        Prc5,
        Pos61,
        Pos62,
        Tot6,
        Prc6,
        Pos71,
        Pos72,
        Tot7,
        Prc7,
        /// <summary>
        /// These names take 23 to 33 as members of their own, not aliases of the Pos or Tot items.
        /// </summary>
        ZHL_HWA_Nettoumsatz, ZHL_HWA_Bruttoumsatz, ZHL_HWA_Warenaufwand, ZHL_HWA_Bruttogewinn1, ZHL_HWA_Eigenleistung, ZHL_HWA_Gesamtleistung,
        ZHL_HWA_Personalaufwand, ZHL_HWA_BetrieblErtraege, ZHL_HWA_Erloesminderungen, ZHL_HWA_Bestandesaenderung, ZHL_HWA_Produktionsleistung,
        /// <summary>
        /// XNN gives NN for every value from 1 to 22.
        /// </summary>
        X01 = Pos11, X02 = Pos12, X03 = Tot1, X04 = Pos21, X05 = Pos22, X06 = Tot2, X07 = Pos31, X08 = Tot3, X09 = Pos41, X10 = Tot4, X11 = Prc4,
        X12 = Pos51, X13 = Tot5, X14 = Prc5, X15 = Pos61, X16 = Pos62, X17 = Tot6, X18 = Prc6, X19 = Pos71, X20 = Pos72, X21 = Tot7, X22 = Prc7
    }

    /// <summary> EFrm_ZHL_RGD </summary>
    public enum EFrm_ZHL_RGD
    {
        /// <summary>
        /// ValIncNet is set to 5, so 4 has no name. The members after it run on to Betrag at 29,
        /// with TaxPayable 22 and TxtComment 28.
        /// </summary>
        None,
        DayCount,
        KeyBFS,
        ValIncBrt,
        ValIncNet = 5,
        ValCapNet,
        Prc3rdTax,
        Val3rdTax,
        PrcIncTax,
        PrcCapTax,
        ValIncTax,
        ValCapTax,
        TaxSimple,
        TaxCanton,
        TaxCity,
        TaxRelLeg,
        PrcCanton,
        PrcCity,
        PrcRelLeg,
        TaxReduce,
        TaxTotal,
        TaxPayable,
        ValBrtPrc,
        ValNetPrc,
        ValTotPrc,
        TaxMemo,
        ShowChart,
        TxtComment,
        Betrag,
        /// <summary>
        /// TAX_STEUERBETRAG gives TaxPayable, 22, the same value as the alias of the same name in
        /// the RGP enum.
        /// </summary>
        TAX_STEUERSATZ = ValBrtPrc, TAX_STEUERBASIS = Prc3rdTax, TAX_STEAUERTARIF = Val3rdTax, TAX_STEUERBETRAG = TaxPayable,
        TAX_HAUPTGEMEINDE = DayCount, TAX_STEUERN_KANTON = TaxCanton, TAX_DURCH_EINKOMMEN = ValIncNet, TAX_GESAMTEINKOMMEN = KeyBFS,
        TAX_STEUERN_GEMEINDE = TaxCity, TAX_SUMME_EINKUENFTE = ValIncBrt, TAX_GESAMTSTEUERBETRAG = TaxTotal, TAX_MULTIPL_UMRECHNUNG = PrcIncTax,
        TAX_STEUERSATZ_ZUNAHME = ValNetPrc, TAX_MULTPL_UMRECH_FAKTOR = PrcCapTax, TAX_STEUERN_KIRCHGEMEINDE = TaxRelLeg,
        TAX_MASSGEBENDES_EINKOMMEN = ValCapNet, TAX_TARIFLICHE_REDUKTIONEN = TaxSimple, TAX_REDUKTION_KIND_ALTER_UNTER55 = ValIncTax,
        TAX_STEUERN_KANTON_MULTIPLIKATOR = PrcCanton, TAX_REDUKTION_KIND_ALTERN_UNTERWEG = ValCapTax, TAX_STEUERN_GEMEINDE_MULTIPLIKATOR = PrcCity,
        TAX_PROZENT_VERAENDERUNG_ZUM_VORJAHR = ValTotPrc, TAX_RENTE_BVG_WIRD_GETRENNT_BESTEUERT = ShowChart,
        TAX_GESAMTSTEUERBETRAG_GEMEINDE_KANTON = TaxReduce, TAX_STEUERN_KIRCHGEMEINDE_MULTIPLIKATOR = PrcRelLeg,
        TAX_STEUERPROZENTSATZ_UNGENUEGEND_PRUEFEN = TaxMemo, TAX_RENTE_BVG_WIRD_GETRENNT_BESTEUERT_BETRAG = TxtComment
    }

    /// <summary> EFrm_ZHL_RGP </summary>
    public enum EFrm_ZHL_RGP
    {
        /// <summary>
        /// The RGP layout holds the same names at the same values as the RGD layout, 1 to 28 with 4
        /// unnamed, but has no Betrag.
        /// </summary>
        None,
        DayCount,
        KeyBFS,
        ValIncBrt,
        ValIncNet = 5,
        ValCapNet,
        Prc3rdTax,
        Val3rdTax,
        PrcIncTax,
        PrcCapTax,
        ValIncTax,
        ValCapTax,
        TaxSimple,
        TaxCanton,
        TaxCity,
        TaxRelLeg,
        PrcCanton,
        PrcCity,
        PrcRelLeg,
        TaxReduce,
        TaxTotal,
        TaxPayable,
        ValBrtPrc,
        ValNetPrc,
        ValTotPrc,
        TaxMemo,
        ShowChart,
        TxtComment,
        /// <summary>
        /// Several aliases regroup the items by position: PersonNum is DayCount, 1, PersonTax is
        /// KeyBFS, 2, and BFSNr is TaxMemo, 26.
        /// </summary>
        BFSNr = TaxMemo, TaxUnit = ValCapNet, UnitVal = Prc3rdTax, AdmRGPMin = ShowChart, BruIncome = ValIncBrt, NetIncome = ValIncNet,
        PersonNum = DayCount, PersonTax = KeyBFS, TaxBasAmt = Val3rdTax, TaxCanAmt = ValIncTax, TaxCanPrc = PrcCanton, TaxCanSel = ValTotPrc,
        TaxCanTax = TaxCanton, TaxCanTot = ValCapTax, TaxCanVal = PrcCapTax, TaxComTax = TaxCity, TaxRelTax = TaxRelLeg, TaxTotCan = TaxSimple,
        TaxTotChg = TaxPayable, TaxTotFed = ValNetPrc, TaxTotPrc = ValBrtPrc, TaxTotPrv = TaxReduce, TaxTotVal = TaxTotal, AdmMinRef1 = TxtComment,
        TaxCanRate = PrcIncTax, TaxComRate = PrcCity, TaxRelRate = PrcRelLeg, TAX_STEUERBETRAG = TaxPayable
    }

    /// <summary> EFrm_ZHL_RGR </summary>
    public enum EFrm_ZHL_RGR
    {
        /// <summary>
        /// In this layout 3 and 4 are ValIncSte and ValCapSte, and TaxTotal comes at 20. ShowChart
        /// is set to 27, leaving 25 and 26 unnamed. Converting by number from 20 to 24 therefore
        /// crosses names: 20 is TaxTotal here but TaxReduce in the RGD and RGP enums.
        /// </summary>
        None,
        DayCount,
        KeyBFS,
        ValIncSte,
        ValCapSte,
        ValIncNet,
        ValCapNet,
        Prc3rdTax,
        Val3rdTax,
        PrcIncTax,
        PrcCapTax,
        ValIncTax,
        ValCapTax,
        TaxSimple,
        TaxCanton,
        TaxCity,
        TaxRelLeg,
        PrcCanton,
        PrcCity,
        PrcRelLeg,
        TaxTotal,
        TaxAcrual,
        ValBrtPrc,
        ValNetPrc,
        ValTotPrc,
        ShowChart = 27,
        TxtComment,
    }

    /// <summary> EFrm_ZHL_RGS </summary>
    public enum EFrm_ZHL_RGS
    {
        /// <summary>
        /// This layout matches RGD for every name they share. It has no name for 4, TaxReduce or
        /// TaxMemo, so 20 and 26 have no name.
        /// </summary>
        None,
        DayCount,
        KeyBFS,
        ValIncBrt,
        ValIncNet = 5,
        ValCapNet,
        Prc3rdTax,
        Val3rdTax,
        PrcIncTax,
        PrcCapTax,
        ValIncTax,
        ValCapTax,
        TaxSimple,
        TaxCanton,
        TaxCity,
        TaxRelLeg,
        PrcCanton,
        PrcCity,
        PrcRelLeg,
        TaxTotal = 21,
        TaxPayable,
        ValBrtPrc,
        ValNetPrc,
        ValTotPrc,
        ShowChart = 27,
        TxtComment,
        /// <summary>
        /// Nr is 1, BfsNr is 2, BSz is 7 and Total is 21. The SatzX and SteuerX aliases pair the
        /// rate and tax items: SatzC is PrcCanton, 17, and SteuerC is TaxCanton, 14.
        /// </summary>
        Nr = DayCount, BSz = Prc3rdTax, Brt = ValIncBrt, Net = ValIncNet, Info = TxtComment, Verm = ValCapNet, Abzug = Val3rdTax, BfsNr = KeyBFS,
        SatzC = PrcCanton, SatzE = PrcIncTax, SatzK = PrcRelLeg, SatzP = PrcCity, SatzV = PrcCapTax, Total = TaxTotal, TaxFBE = ShowChart,
        TaxHIn = ValTotPrc, TaxInc = TaxPayable, TaxPPF = ValNetPrc, TaxPPP = ValBrtPrc, SteuerC = TaxCanton, SteuerE = ValIncTax,
        SteuerK = TaxRelLeg, SteuerP = TaxCity, SteuerS = TaxSimple, SteuerV = ValCapTax
    }

    /// <summary> EFrm_ZHL_STF </summary>
    public enum EFrm_ZHL_STF
    {
        /// <summary>
        /// Val101 to Tmp1700 take 1 to 59, and Zl1015 and Zl1016 take 60 and 61.
        /// </summary>
        None,
        Val101,
        Val201,
        Val301,
        Val302,
        Val303,
        Val304,
        Val305,
        Tot400,
        Val401,
        Tot500,
        Val601,
        Val602,
        Val603,
        Val604,
        Tot605,
        Max606,
        Val607,
        Val700,
        Tot800,
        Val800,
        Val801,
        Val802,
        Tot900,
        Tot1000,
        Prc1100,
        Has1200,
        Tot1200,
        Val1201,
        Val1202,
        Val1203,
        Tot1300,
        Val1401,
        Val1411,
        Prc1402,
        Prc1412,
        Val1403,
        Val1413,
        Val1414,
        Val1405,
        Val1406,
        Val1416,
        Val1407,
        Val1408,
        Tot1500,
        Tot1600,
        Tot1700,
        Tot1800,
        Prc1900,
        Val2000,
        Val2001,
        Val2002,
        Val2003,
        Val2004,
        Val2005,
        Tot2009,
        Tmp900,
        Tmp1300,
        Tmp1500,
        Tmp1700,
        Zl1015, Zl1016,
        /// <summary>
        /// Item_nn gives nn wherever it exists, for example Item_44 is Tot1500, 44. In the
        /// StfAnteil aliases the PosNN digits equal the value from Pos01 to Pos55:
        /// iStfAnteil_Pos09_Kennzahl is Val401, 9, and bcStfAnteil_Pos55_Kennzahl is Tot2009, 55.
        /// </summary>
        Item_23 = Tot900, Item_24 = Tot1000, Item_25 = Prc1100, Item_26 = Has1200, Item_44 = Tot1500, Item_45 = Tot1600, Item_47 = Tot1800,
        Item_48 = Prc1900, afStfAnteil_Pos32_LFhTg = Val1401, beStfAnteil_Pos58_StYerm = Tmp1300, aStfAnteil_Pos01_Kennzahl = Val101,
        bStfAnteil_Pos02_Kennzahl = Val201, cStfAnteil_Pos03_Kennzahl = Val301, dStfAnteil_Pos04_Kennzahl = Val302,
        eStfAnteil_Pos05_Kennzahl = Val303, fStfAnteil_Pos06_Kennzahl = Val304, gStfAnteil_Pos07_Kennzahl = Val305,
        hStfAnteil_Pos08_Kennzahl = Tot400, iStfAnteil_Pos09_Kennzahl = Val401, jStfAnteil_Pos10_Kennzahl = Tot500,
        kStfAnteil_Pos11_Kennzahl = Val601, lStfAnteil_Pos12_Kennzahl = Val602, mStfAnteil_Pos13_Kennzahl = Val603,
        nStfAnteil_Pos14_Kennzahl = Val604, oStfAnteil_Summe_Kennzahl = Tot605, pStfAnteil_Pos16_Kennzahl = Max606,
        qStfAnteil_Pos17_Kennzahl = Val607, sStfAnteil_Pos19_Kennzahl = Tot800, tStfAnteil_Pos20_Kennzahl = Val800,
        uStfAnteil_Pos21_Kennzahl = Val801, vStfAnteil_Pos22_Kennzahl = Val802, wStfAnteil_Pos23_Kennzahl = Tot900,
        xStfAnteil_Pos24_Kennzahl = Tot1000, aaStfAnteil_Pos27_Kennzahl = Tot1200, abStfAnteil_Pos28_Kennzahl = Val1201,
        acStfAnteil_Pos29_Kennzahl = Val1202, adStfAnteil_Pos30_Kennzahl = Val1203, aiStfAnteil_Pos35_Kennzahl = Prc1412,
        ajStfAnteil_Pos36_Kennzahl = Val1403, akStfAnteil_Pos37_Kennzahl = Val1413, alStfAnteil_Pos38_Kennzahl = Val1414,
        amStfAnteil_Pos39_Kennzahl = Val1405, anStfAnteil_Pos40_Kennzahl = Val1406, aoStfAnteil_Pos41_Kennzahl = Val1416,
        apStfAnteil_Pos42_Kennzahl = Val1407, awStfAnteil_Pos49_Kennzahl = Val2000, axStfAnteil_Pos50_Kennzahl = Val2001,
        ayStfAnteil_Pos51_Kennzahl = Val2002, azStfAnteil_Pos52_Kennzahl = Val2003, baStfAnteil_Pos53_Kennzahl = Val2004,
        bbStfAnteil_Pos54_Kennzahl = Val2005, bcStfAnteil_Pos55_Kennzahl = Tot2009, bdStfAnteil_Pos57_Kennzahl = Tmp900,
        aqStfAnteil_Pos43_Gesamt35_41 = Val1408, avStfAnteil_Pos48_Gesamt46_47 = Prc1900, bfStfAnteil_Pos59_Gesamt57_30 = Tmp1500,
        arStfAnteil_Pos44_Erhöhung_Pos31 = Tot1500, asStfAnteil_Pos45_Erhöhung_Pos33 = Tot1600, atStfAnteil_Pos46_Erhöhung_Pos59 = Tot1700,
        auStfAnteil_Pos47_Erhöhung_Pos60 = Tot1800, agStfAnteil_Pos33_Gesamt23laut_31_9 = Val1411, aeStfAnteil_Pos31_Gesamt06_22laut_31_28 = Tot1300,
        ahStfAnteil_Pos34_STFanteil_Pos25_Pos33 = Prc1402, bgStfAnteil_Pos60_nachPraemiensatzaufteilen = Tmp1700,
        rStfAnteil_Pos18_Gesamt03Pkt16u17_ausgefuellt = Val700, yStfAnteil_Pos25_StFanteil_Steuerbegünstigt_SonderSTS = Prc1100,
        zStfAnteil_Pos26_ohneSchriftJederzeitWiderruflich_Telearb = Has1200
    }

    /// <summary> EFrm_ZHL_STFA </summary>
    public enum EFrm_ZHL_STFA
    {
        /// <summary>
        /// Val100 to DifB253 take 1 to 29. Anz_F1 to Anz_F4 give 1 to 4, and both InZeitbezahlt and
        /// a12_Gesamtbetrag_der_Einkuenfte_StF give Tot800, 12.
        /// </summary>
        None,
        Val100,
        Tot100,
        Val200,
        Tot200,
        Tot300,
        Tot400,
        Txt500,
        Val500,
        Txt600,
        Val600,
        Val700,
        Tot800,
        TxtIIa,
        TxtIIb,
        TxtIIc,
        TxtIId,
        TxtIIe,
        TxtIIf,
        TxtIIg,
        TotB100,
        TotB240,
        TotBout,
        SumBpat,
        PrcB113,
        PrcB253,
        ValB113,
        ValB253,
        DifB113,
        DifB253,
        RestA = DifB253, AnzBez = Txt600, Anz_F1 = Val100, Anz_F2 = Tot100, Anz_F3 = Val200, Anz_F4 = Tot200, MB_Std = Val500, Tag_F1 = Tot300,
        Tag_F2 = Tot400, AnteilA = SumBpat, AnteilF = PrcB113, Summe_A = ValB253, Summe_F = DifB113, InPausch = Txt500, TactAnte = TotBout,
        TageBez1 = Val600, TageBez2 = Val700, Txt_Bem1 = TxtIId, Txt_Bem2 = TxtIIe, Txt_Bem3 = TxtIIf, Txt_Bem4 = TxtIIg, TneigAnte = TotB100,
        TotalAnte = TotB240, AnzTageSAV = TxtIIc, SumPauschA = TxtIIa, SumPauschF = TxtIIb, AnzZeitSaldA = PrcB253, AnzZeitSaldF = ValB113,
        InZeitbezahlt = Tot800, a12_Gesamtbetrag_der_Einkuenfte_StF = Tot800
    }

    /// <summary> EFrm_ZHL_STFB </summary>
    public enum EFrm_ZHL_STFB
    {
        /// <summary>
        /// Tot100 to NetProfit take 1 to 32.
        /// </summary>
        None,
        Tot100,
        Tot111,
        Tot113,
        Tot140,
        Tot150,
        Val161,
        Val162,
        Val181,
        Val182,
        Val183,
        Val184,
        Tot200,
        Tot210,
        Val220,
        Tot230,
        Tot231,
        Tot232,
        Tot233,
        Val210,
        Val231,
        Val232,
        Val233,
        Val240,
        Tot251,
        Tot253,
        Prc257,
        Tot280,
        Tot290,
        BoxProfit,
        Tmp150,
        Tmp290,
        NetProfit,
        /// <summary>
        /// These names and the next three lines take 33 to 70 in the order listed. Non-Latin
        /// letters are ordinary C# identifier characters, so these members number on exactly like
        /// the others.
        /// </summary>
        第行, 份_数, 项_目, 第__列, 第__行, LfdDGd, LfdDMW, SumTag, 适用__税率, TotalAT, 外币_兑换损益, Bnd2Lfnr, 人民_现汇_转入, 合计_损益_归集, 本年_损益_合计, 本年_损益_汇总, 境内所得_其他所得,
        外币_买卖价差损益, SumTageSAV, 人民_现钞_转入减少, 人民_现钞_转入增加, 人民_现钞_转出减少, 人民_现钞_转出增加, 外币_现汇_转入总额, 外币_现钞_转入减少, 外币_现钞_转入增加, 外币_现钞_转出减少, 外币_现钞_转出增加,
        人民币_买入价差_归集, 人民币_兑换外币_归集, 前__年度_亏损_转入, 外币_兑换人民币_归集, 投资方_确认损失_当年, 利润_总额_弥补前_汇算, 投资方_确认损失_结转_冲减, 查账_投资方_确认_应纳税额, 前__年度_亏损_弥补年限_年,
        投资方_确认损失_归集明细_序号,
        /// <summary>
        /// These aliases resolve into that range: the a7 alias is 57, a8 is 60, a9 is 59, a11 is 50
        /// and a32 is 70. The numbers in their names are not their values.
        /// </summary>
        a7_Gedruckt_zB_vom_LFb_Kz_353_Pos2 = 外币_现钞_转入减少, a8_Zaehler_fuer_FV_8 = 外币_现钞_转出增加, a9_Nenner_fuer_FV8 = 外币_现钞_转出减少,
        a11_Widerruf_Kz_353_Pos_4_Satz1 = 外币_买卖价差损益, a32_Telearbeit_SonderausgSteuerIII_1 = 投资方_确认损失_归集明细_序号
    }

    /// <summary> EFrm_ZHL_STFC </summary>
    public enum EFrm_ZHL_STFC
    {
        /// <summary>
        /// TotColG to EKInterest take 1 to 22. ID to AG_VerlRate take 23 to 44, and the a22 alias
        /// gives 44.
        /// </summary>
        None,
        TotColG,
        TotColJ,
        TotPosK,
        PrcColG,
        PrcColH,
        TotColGH,
        PrcColJ,
        PrcRowJ,
        PrcRowX,
        EKVJ,
        EKGJ,
        EKSUM,
        EKAVG,
        TotPosN,
        TotPosO,
        TotPosP,
        PrcPosQ,
        TotPosR,
        PrcPosS,
        TotPosPQ,
        TotPosRS,
        EKInterest,
        /// <summary>
        /// PrcALT, PrcBltDU and PrcBltRE are members here at 27, 29 and 30. In the STFD enum the
        /// same names are aliases at 31, 32 and 33.
        /// </summary>
        ID, AG_GM, Dauer, KOENr, PrcALT, AG_Dauer, PrcBltDU, PrcBltRE, TilgBetr, Tilgfrei, AG_Ertrag, AG_Faktor, AG_Jahre1, AG_Jahre2, AG_Jahre3,
        AG_Jahre4, AG_Jahre5, AG_Jahre6, AG_Jahre7, AbsKredit, AG_Prozent, AG_VerlRate,
        a22_Wert_FV8_wenn_Pos09_vorhanden = AG_VerlRate
    }

    /// <summary> EFrm_ZHL_STFD </summary>
    public enum EFrm_ZHL_STFD
    {
        /// <summary>
        /// ValCur is 1, and each pair follows it: ValOffN is 2N and ValRemN is 2N + 1, so ValOff7
        /// is 14 and ValRem10 is 21. ValFinal is 22, and the B items take 23 to 34.
        /// </summary>
        None,
        ValCur,
        ValOff1,
        ValRem1,
        ValOff2,
        ValRem2,
        ValOff3,
        ValRem3,
        ValOff4,
        ValRem4,
        ValOff5,
        ValRem5,
        ValOff6,
        ValRem6,
        ValOff7,
        ValRem7,
        ValOff8,
        ValRem8,
        ValOff9,
        ValRem9,
        ValOff10,
        ValRem10,
        ValFinal,
        TotB100,
        TotB240,
        TotBout,
        SumBpat,
        PrcB111,
        PrcB251,
        ValB111,
        ValB251,
        ValBSum,
        DifB111,
        DifB251,
        DifBpat,
        /// <summary>
        /// The Lfd aliases reach into the pair range without following N, for example LfdAgdYrA is
        /// ValOff8, 16. Pos02_BonusPraemien and PrcBltRE share DifB251, 33.
        /// </summary>
        ID5 = ValB111, LfdR = ValOff6, LfdT = ValRem5, LfdBR = ValRem3, LfdGd = ValOff3, LfdAlt = ValRem2, LfdBlt = ValRem4, LfdEid = ValCur,
        LfdNeu = ValOff5, LfdOid = ValOff1, LfdOst = ValOff2, PrcALT = ValBSum, YxNeuP = ValB251, LfdDauer = ValRem1, PrcBltDU = DifB111,
        PrcBltRE = DifB251, LfdAgdErt = TotB100, LfdAgdFct = ValFinal, LfdAgdGM0 = PrcB111, LfdAgdGM1 = TotB240, LfdAgdGM2 = TotBout,
        LfdAgdPrz = ValRem10, LfdAgdSum = SumBpat, LfdAgdYrA = ValOff8, LfdAgdYrD = ValRem7, LfdAgdYrE = ValRem6, LfdAgdYrK = ValRem9,
        LfdAgdYrR = ValOff10, LfdAgdYrT = ValOff9, LfdAgdYrV = ValRem8, LfdAgdYrZ = ValOff7, LfdMittel = ValOff4, LfdYxAgdP = PrcB251,
        Pos02_BonusPraemien = DifB251
    }

    /// <summary> EFrm_ZHL_STFE </summary>
    public enum EFrm_ZHL_STFE
    {
        None,
        /// <summary>
        /// PrcRel to Zl1504 take 1 to 9. STFE7 and HrsOth share NetCap, 7, and Val01 and Val02 give
        /// 1 and 2.
        /// </summary>
        PrcRel,
        PrcFenlevel,
        ValFEK,
        BrtCap,
        ValCap,
        RelCap,
        NetCap,
        RelAss,
        Zl1504,
        STFE7 = NetCap, Val01 = PrcRel, Val02 = PrcFenlevel, HrsBns = RelCap, HrsMin = BrtCap, HrsOth = NetCap, HrsTot = RelAss, StaffPrc = ValCap,
        StaffTot = ValFEK
    }

    /// <summary> EFrm_ZHL_STFN </summary>
    public enum EFrm_ZHL_STFN
    {
        /// <summary>
        /// None is the only member, so any other number cast into this type has no name and is
        /// rejected by Enum.IsDefined.
        /// </summary>
        None,
    }

    /// <summary> EFrm_ZHN_AGZ </summary>
    public enum EFrm_ZHN_AGZ
    {
        None,
        /// <summary>
        /// HasTable is 1 and the total is 2, and Value and Deduction both give the total. The APP,
        /// ARL and AVW enums below share this shape.
        /// </summary>
        HasTable,
        Tot324,
        Value = Tot324, Deduction = Tot324
    }

    public enum EFrm_ZHN_AMC
    {
        /// <summary>
        /// None is the only member here as well.
        /// </summary>
        None,
    }

    /// <summary> EFrm_ZHN_APP </summary>
    public enum EFrm_ZHN_APP
    {
        None,
        HasTable,
        Tot284,
        Effective = HasTable,
        Value = Tot284, Beitraege = Tot284, Deduction = Tot284
    }

    /// <summary> EFrm_ZHN_ARL </summary>
    public enum EFrm_ZHN_ARL
    {
        None,
        HasTable,
        Tot256,
        Value = Tot256, Deduction = Tot256, CheckBoxHasLines = HasTable
    }

    /// <summary> EFrm_ZHN_AVS </summary>
    public enum EFrm_ZHN_AVS
    {
        None,
        HasTable,
        /// <summary>
        /// This enum puts MaxValue at 2 and the total at 3, so Deduction is 3 here but 2 in the
        /// AGZ, APP, ARL and AVW enums.
        /// </summary>
        MaxValue,
        Tot26x,
        AvsTotChk = MaxValue, AvsTotVal = Tot26x, Deduction = Tot26x
    }

    /// <summary> EFrm_ZHN_AVW </summary>
    public enum EFrm_ZHN_AVW
    {
        None,
        HasTable,
        Tot283,
        AvwTotChk = Tot283, Deduction = Tot283
    }

    /// <summary> EFrm_ZHN_CPY </summary>
    public enum EFrm_ZHN_CPY
    {
        None,
        /// <summary>
        /// The items pair a text with the value just above it, through ValPos4 at 14. ValInc2 (15)
        /// and AssDiff (16) break the pairing, which resumes from TxtSelf (17) to ValPos8 (28).
        /// ValUsage to AssLess take 29 to 32, and TxtQB and ValQB take 33 and 34.
        /// </summary>
        TxtInc1,
        ValInc1,
        TxtVEE,
        ValVEE,
        TxtDual,
        ValDual,
        TxtPos1,
        ValPos1,
        TxtPos2,
        ValPos2,
        TxtPos3,
        ValPos3,
        TxtPos4,
        ValPos4,
        ValInc2,
        AssDiff,
        TxtSelf,
        ValSelf,
        TxtVEA,
        ValVEA,
        TxtPos5,
        ValPos5,
        TxtPos6,
        ValPos6,
        TxtPos7,
        ValPos7,
        TxtPos8,
        ValPos8,
        ValUsage,
        IKADiff,
        AssMore,
        AssLess,
        TxtQB,
        ValQB,
        /// <summary>
        /// Each ClmVal alias lies one above the ClmNbr alias of the same number: ClmNbr_9 is
        /// TxtPos2, 9, and ClmVal_9 is ValPos2, 10. ClmNbr_N equals N, except ClmNbr_2, which is 3,
        /// and ClmNbr_3, which is 5.
        /// </summary>
        VHnd_2 = IKADiff, ClmNbr_1 = TxtInc1, ClmNbr_2 = TxtVEE, ClmNbr_3 = TxtDual, ClmNbr_7 = TxtPos1, ClmNbr_9 = TxtPos2, ClmVal_9 = ValPos2,
        ClmNbr_11 = TxtPos3, ClmNbr_13 = TxtPos4, ClmNbr_17 = TxtSelf, ClmNbr_19 = TxtVEA, ClmNbr_21 = TxtPos5, ClmNbr_23 = TxtPos6,
        ClmNbr_25 = TxtPos7, ClmNbr_27 = TxtPos8, ClmNbr_33 = TxtQB, ClmVal_11 = ValPos3, ClmVal_13 = ValPos4, ClmVal_23 = ValPos6,
        ClmVal_25 = ValPos7, ClmVal_27 = ValPos8, ClmSum_1_a = ValInc2, ClmSum_1_b = AssDiff, ClmSum_2_a = ValUsage, ClmVal_1_a = ValInc1,
        ClmVal_1_b = AssMore, ClmVal_1_c = AssLess, ClmVal_2_a = ValVEE, ClmVal_3_a = ValDual, ClmVal_17_a = ValSelf, ClmVal_19_a = ValVEA,
        ClmVal_33_a = ValQB, ClmVal_7_a_1 = ValPos1, ClmVal_21_a_1 = ValPos5
    }

    /// <summary> EFrm_ZHN_DAT </summary>
    public enum EFrm_ZHN_DAT
    {
        None,
        /// <summary>
        /// Txt4150 to Val150 take 1 to 10. Val460 is set to 12, leaving 11 unnamed. The memo lines
        /// end at 23, and at_beg is set to 28, so 24 to 27 have no name and at_beg to at_wig take
        /// 28 to 35.
        /// </summary>
        Txt4150,
        Txt4155,
        NumDAX,
        NumBank,
        NumPGY,
        ValINT,
        ValAVG,
        Val390,
        Val398,
        Val150,
        Val460 = 12,
        ChkCommon,
        Txt09a,
        Txt09b,
        ChkUS,
        TxtSSN,
        LocStart,
        LocEnd,
        MemoLine1,
        MemoLine2,
        MemoLine3,
        MemoLine4,
        at_beg = 28, at_end, at_fkt, at_rb1, at_rb2, at_rv1, at_rv2, at_wig,
        // VM_ZHN_PRS reads these on VM_ZHN_HFP's view: its text items
        C1 = (int)EFrm_ZHN_HFP.TxtC1, C2 = (int)EFrm_ZHN_HFP.TxtC2, P1 = (int)EFrm_ZHN_HFP.TxtP1, P2 = (int)EFrm_ZHN_HFP.TxtP2,
        /// <summary>
        /// FT0NN gives NN wherever it exists; 10 and 11 have no FT name. The C000 and C010 names
        /// give the value in their last two digits, for example C000017 is TxtSSN, 17, and C010010
        /// is Val150, 10.
        /// </summary>
        FT001 = Txt4150, FT002 = Txt4155, FT003 = NumDAX, FT004 = NumBank, FT005 = NumPGY, FT006 = ValINT, FT007 = ValAVG, FT008 = Val390,
        FT009 = Val398, FT012 = Val460, FT013 = ChkCommon, FT014 = Txt09a, FT015 = Txt09b, FT016 = ChkUS, FT017 = TxtSSN, FT018 = LocStart,
        FT019 = LocEnd, FT020 = MemoLine1, FT021 = MemoLine2, FT022 = MemoLine3, FT023 = MemoLine4, C000001 = Txt4150, C000002 = Txt4155,
        C000014 = Txt09a, C000015 = Txt09b, C000017 = TxtSSN, C000018 = LocStart, C000019 = LocEnd, C000020 = MemoLine1, C000021 = MemoLine2,
        C000022 = MemoLine3, C000023 = MemoLine4, C010003 = NumDAX, C010004 = NumBank, C010005 = NumPGY, C010006 = ValINT, C010007 = ValAVG,
        C010008 = Val390, C010009 = Val398, C010010 = Val150, C010012 = Val460, C010013 = ChkCommon, C010016 = ChkUS
    }

    /// <summary> EFrm_ZHN_EAI </summary>
    public enum EFrm_ZHN_EAI
    {
        None,
        HasTable,
        Tot13x,
        _2 = Tot13x, Amount = Tot13x, PlausK = Tot13x, ManualEntry = HasTable
    }

    /// <summary> EFrm_ZHN_EEO </summary>
    public enum EFrm_ZHN_EEO
    {
        None,
        HasTable,
        Tot14x,
        _2 = Tot14x, Amount = Tot14x, PlausB = Tot14x, ManualEntry = HasTable
    }

    /// <summary> EFrm_ZHN_EFK </summary>
    public enum EFrm_ZHN_EFK
    {
        None,
        HasTable,
        Tot14x,
        _2 = Tot14x, Amount = Tot14x, ManualEntry = HasTable
    }

    /// <summary> EFrm_ZHN_EKA </summary>
    public enum EFrm_ZHN_EKA
    {
        None,
        HasTable,
        Tot164,
        _2 = Tot164, ValChk = Tot164, GesamtS = Tot164
    }

    /// <summary> EFrm_ZHN_ERP </summary>
    public enum EFrm_ZHN_ERP
    {
        None,
        HasTable,
        Tot13x,
        _2 = Tot13x, Amount = Tot13x, ManualEntry = HasTable
    }

    /// <summary> EFrm_ZHN_HAB </summary>
    public enum EFrm_ZHN_HAB
    {
        None,
        /// <summary>
        /// ChkMain to TxtPrsL3 take 1 to 12. DteBYear1 is set to 14, leaving 13 unnamed. The items
        /// then run without gaps through EstValNet at 74, with EstInterest at 29 and Tot1780 at 61.
        /// </summary>
        ChkMain,
        ChkSide,
        TotMain,
        TotSide,
        Val1695,
        TxtName,
        TxtSubL1,
        TxtSubL2,
        TxtBranch,
        TxtPrsL1,
        TxtPrsL2,
        TxtPrsL3,
        DteBYear1 = 14,
        DteBYear2,
        Pos0101a,
        Pos0101b,
        Pos0102a,
        Pos0102b,
        Pos0103a,
        Pos0103b,
        Pos0104a,
        Pos0104b,
        Val1800,
        Val1801,
        Val1802,
        Txt1802,
        Lst1802,
        EstInterest,
        Val1810,
        Val1811,
        Val1812,
        Txt1813,
        Val1813,
        Val1814,
        Txt1815,
        Val1815,
        Sgn1815,
        Prt1815,
        Val1740,
        Val1741,
        Val1742,
        Txt1743,
        Val1743,
        Tot1750,
        Val1850,
        Val1851,
        Val1852a,
        Val1852b,
        Val1771,
        Val1855a,
        Val1855b,
        Val1860,
        Val1861,
        Val1865a,
        Val1865b,
        Val1865c,
        Val1866,
        Sgn1866,
        Prt1866,
        Tot1780,
        Val1852,
        Val1867,
        Sgn1867,
        Prt1867,
        Tot1790,
        Val1795,
        EstValStart,
        EstValInc,
        EstValDec,
        EstValBrt,
        EstValOff,
        EstPrcOff,
        EstValNet,
        /// <summary>
        /// These names and the next three lines take 75 onward in the order listed, and no alias
        /// below refers to them.
        /// </summary>
        월세액, 자녀세액, 출산양육세액, hab_abh, hab_ac1, hab_ac2, hab_acd, hab_acf, hab_acg, hab_ach, hab_aci, hab_acl, hab_acm, hab_acn, hab_acv,
        hab_anz, hab_arc, hab_cod, hab_eds, hab_grd, hab_lue, hab_num, hab_otr, hab_rtc, hab_rtv, hab_sds, hab_sum, hab_vol, hvw_hfk, hvw_hfr,
        hvw_smt, hvw_sum, 연금저축보험료, 장애가족공제1, hab_schl, 배우자공제종류1, 배우자공제종류2, WePayAll_24, 주택임차차입금원리금상환액,
        /// <summary>
        /// The digits in these aliases match their values: AB042 is Val1742, 42, AB050 is Val1771,
        /// 50, Itm61_Val is Tot1780, 61, and Itm55_AclT is Val1865a, 55.
        /// </summary>
        _3 = TotMain, _4 = TotSide, AB042 = Val1742, AB050 = Val1771, WdEntry = EstValInc, BvgBuyIn = Val1795, Itm61_Val = Tot1780,
        UidNumber = Val1695, AvsContrib = Val1741, DebtsTotal = Val1865a, IncomeMain = TotMain, IncomeSide = TotSide, Itm26_Ap0T = Val1802,
        Itm55_AclT = Val1865a, AhvReserves = Val1852, AssetsTotal = Val1852a, CostProdEnd = Pos0101b, CompanyLine1 = TxtName, CompanyLine2 = TxtSubL1,
        CompanyLine3 = TxtSubL2, DeclValueEnd = Pos0102b, PensionBuyIn = Val1795, UnderEvalEnd = Pos0103b, WdDebitEntry = EstValDec,
        WdValueFYEnd = EstValNet, AhvDebtsTotal = Val1865c, BusinessPlace = TxtPrsL3, CostProdStart = Pos0101a, GrossRevenues = Val1800,
        NetProfitLoss = Val1810, AhvAssetsTotal = Val1852b, BusinessSector = TxtBranch, ChargingInKind = Val1814, DeclValueStart = Pos0102a,
        UnderEvalStart = Pos0103a, WdValueFYBegin = EstValStart, CostMaterialUse = Val1801, FisYearLastDay2 = DteBYear2, FurtherCharging = Val1813,
        UnderEvalPrcEnd = Pos0104b, AssetsSecurities = Val1771, EquityDebtsTotal = Val1865b, FisYearFirstDay2 = DteBYear1, InterestDebtText = Txt1802,
        AhvInvestedEquity = Tot1790, DebtsBalanceSheet = Val1860, FurtherCorrection = Val1815, FurtherDeductions = Val1743,
        IncomeSubTotalAHV = Val1740, InterestDebtOther = Lst1802, UnderEvalPrcStart = Pos0104a, WdBookedWritedown = EstValOff,
        AhvDiffRepartition = Val1867, AssetsBalanceSheet = Val1850, ChargingCashPayout = Val1811, DebtsReservesTaxed = Val1861,
        EquityDiffTaxValue = Val1866, EquityNoSecurities = Tot1780, InterestDebtSheetG = EstInterest, AssetsReservesTaxed = Val1851,
        FurtherChargingText = Txt1813, DeductionPersonalAHV = Val1741, FurtherCorrectionAbs = Prt1815, IdentityPartnerLine1 = TxtPrsL1,
        IdentityPartnerLine2 = TxtPrsL2, AhvDiffRepartitionAbs = Prt1867, EquityDiffTaxValueAbs = Prt1866, FurtherCorrectionSign = Sgn1815,
        FurtherCorrectionText = Txt1815, FurtherDeductionsText = Txt1743, AhvDiffRepartitionSign = Sgn1867, DeductionGrossEarnings = Val1742,
        EquityDiffTaxValueSign = Sgn1866, InterestDebtProfitLoss = Val1802, WdValueBeforeWritedown = EstValBrt, AssetsTotalNoSecurities = Val1855a,
        ChargingPersonalColumns = Val1812, IncomeSelfEmployedTotal = Tot1750, EquityAssetsNoSecurities = Val1855b,
        WdPercentBusinessProperty = EstPrcOff,
        // EST's debt interest per person (x3l12_i/x4l12_i) refers to it; HAB takes it into its "Schuldzinsen Lsch «G»"
        ImmNo_x = EstInterest
    }

    /// <summary> EFrm_ZHN_HAU </summary>
    public enum EFrm_ZHN_HAU
    {
        None,
        /// <summary>
        /// HasTable is 1, TotCost 2 and TotSelf 3. HAU_2 and HAU_3 match their values, and RSST99h1
        /// to RSST99h3 give 1 to 3.
        /// </summary>
        HasTable,
        TotCost,
        TotSelf,
        HAU_2 = TotCost, HAU_3 = TotSelf, RSST99h1 = HasTable, RSST99h2 = TotCost, RSST99h3 = TotSelf
    }

    /// <summary> EFrm_ZHN_HAV </summary>
    public enum EFrm_ZHN_HAV
    {
        None,
        /// <summary>
        /// Up to DteBYear2 at 15 this layout matches the HAB enum, including the unnamed 13.
        /// ChkMethod takes 16, and Pos0101a is set to 18, leaving 17 unnamed. From there the shared
        /// names differ in value from HAB: Pos0101a is 18 here but 16 there, and Val1741 is 72 here
        /// but 41 there.
        /// </summary>
        ChkMain,
        ChkSide,
        TotMain,
        TotSide,
        Val1695,
        TxtName,
        TxtSubL1,
        TxtSubL2,
        TxtBranch,
        TxtPrsL1,
        TxtPrsL2,
        TxtPrsL3,
        DteBYear1 = 14,
        DteBYear2,
        ChkMethod,
        Pos0101a = 18,
        Pos0101b,
        Pos0102a,
        Pos0102b,
        Pos0103a,
        Pos0103b,
        Pos0104a,
        Pos0104b,
        Tot3204a,
        Tot3205,
        Val1700,
        Val1701,
        Val1702,
        Val1703,
        Val1704,
        Val1705,
        Val1706,
        Val1707,
        Val1710,
        Pos0501,
        Pos0502,
        Pos0503,
        Pos0504,
        Pos0505,
        Pos0506,
        Pos0507,
        Val1719,
        Val1720,
        Val1721,
        Val1722,
        Val1723,
        Txt1724,
        Val1724,
        Txt1725,
        Val1725,
        Val1730a,
        Val1730b,
        Pos0901,
        Pos0902,
        Pos0903,
        Pos0904,
        Pos0905,
        Pos0906a,
        Pos0906b,
        Txt0906c,
        Pos0906d,
        Pos0907,
        Pos0908,
        Pos0909a,
        Pos0909b,
        Pos0910,
        Val1739a,
        Val1739b,
        Val1740,
        Val1741,
        Val1742,
        Txt1743,
        Val1743,
        Tot1750,
        Val1755,
        Val1756,
        Val1757,
        Val1758,
        Val1759,
        Val1760,
        Val1761,
        Val1762,
        Val1763,
        Val1764,
        Val1765,
        Val1766,
        Val1770a,
        Val1770b,
        Val1771,
        Tot3204b,
        Tot1780,
        Val1770c,
        Tot3204c,
        Val1773,
        Tot1790,
        Val1795,
        EstValStart,
        EstValInc,
        EstValDec,
        EstValBrt,
        EstValOff,
        EstPrcOff,
        EstValNet,
        /// <summary>
        /// These names and the next five lines take 106 onward, after EstValNet at 105, and no
        /// alias refers to them.
        /// </summary>
        주업태, 결정신청, 공제한도, 구분기호, 업종코드, 자발개폐, Summe, 설립연월일, 소득구분1, 적용명2호, 최초승인일, Suddat, 가업승계재산, 단서7과27, 중소기업감면, 중소추가고용, 지구이구고용, 지구이구비율, 탄력근로전체, 사업자등록번호,
        중소기업지원1, 중소기업지원2, 중소기업지원3, 중소기업지원4, 중소기업지원5, HFAfeld3, HFAfeld4, HFAfeld5, HFAfeld6, HFAfeld7, HFAfeld8, HFAfeld9,
        고용위기감면세액, 고용유지감면세액, 고용재난감면세액, 고용증대감면세액, 임시투자세액공제, 중소기업근로공제, HFAfeld10, HFAfeld11, HFAfeld12, HFAfeld13, HFAfeld14, HFAfeld15, HFAfeld16,
        Sonstige2, 사회보험료감면세액, 청년15이후입사한도, 청년15이후중복차감, 환경보전설치기간산입, antragsArt1, antragsArt2, antragsArt3, 중소기업이지구역법인명, WeBackAll_30, 청년15이후10이상입사,
        Anlage_KapInv, 전기사업법시행전사업설치자, zugewSonstigKinder, Anlage_Veraeussergn, KorrekturAnlageKSpar, Anlage_PrVeraeussergn, KorrekturAnlageKSpar2,
        LaufendeKapitalerträge,
        /// <summary>
        /// HAV_N gives N for every HAV_ name from 1 to 105. Only 13 and 17, which have no member,
        /// lack a HAV_ name. AV073, AV091, Itm93_Val, Itm26_Ap0T and Itm27_Ap1T also match their
        /// values: 73, 91, 93, 26 and 27.
        /// </summary>
        _3 = TotMain, _4 = TotSide, AV073 = Val1742, AV091 = Val1771, HAV_1 = ChkMain, HAV_2 = ChkSide, HAV_3 = TotMain, HAV_4 = TotSide,
        HAV_5 = Val1695, HAV_6 = TxtName, HAV_7 = TxtSubL1, HAV_8 = TxtSubL2, HAV_9 = TxtBranch, HAV_10 = TxtPrsL1, HAV_11 = TxtPrsL2,
        HAV_12 = TxtPrsL3, HAV_14 = DteBYear1, HAV_15 = DteBYear2, HAV_16 = ChkMethod, HAV_18 = Pos0101a, HAV_19 = Pos0101b, HAV_20 = Pos0102a,
        HAV_21 = Pos0102b, HAV_22 = Pos0103a, HAV_23 = Pos0103b, HAV_24 = Pos0104a, HAV_25 = Pos0104b, HAV_26 = Tot3204a, HAV_27 = Tot3205,
        HAV_28 = Val1700, HAV_29 = Val1701, HAV_30 = Val1702, HAV_31 = Val1703, HAV_32 = Val1704, HAV_33 = Val1705, HAV_34 = Val1706,
        HAV_35 = Val1707, HAV_36 = Val1710, HAV_37 = Pos0501, HAV_38 = Pos0502, HAV_39 = Pos0503, HAV_40 = Pos0504, HAV_41 = Pos0505,
        HAV_42 = Pos0506, HAV_43 = Pos0507, HAV_44 = Val1719, HAV_45 = Val1720, HAV_46 = Val1721, HAV_47 = Val1722, HAV_48 = Val1723,
        HAV_49 = Txt1724, HAV_50 = Val1724, HAV_51 = Txt1725, HAV_52 = Val1725, HAV_53 = Val1730a, HAV_54 = Val1730b, HAV_55 = Pos0901,
        HAV_56 = Pos0902, HAV_57 = Pos0903, HAV_58 = Pos0904, HAV_59 = Pos0905, HAV_60 = Pos0906a, HAV_61 = Pos0906b, HAV_62 = Txt0906c,
        HAV_63 = Pos0906d, HAV_64 = Pos0907, HAV_65 = Pos0908, HAV_66 = Pos0909a, HAV_67 = Pos0909b, HAV_68 = Pos0910, HAV_69 = Val1739a,
        HAV_70 = Val1739b, HAV_71 = Val1740, HAV_72 = Val1741, HAV_73 = Val1742, HAV_74 = Txt1743, HAV_75 = Val1743, HAV_76 = Tot1750,
        HAV_77 = Val1755, HAV_78 = Val1756, HAV_79 = Val1757, HAV_80 = Val1758, HAV_81 = Val1759, HAV_82 = Val1760, HAV_83 = Val1761,
        HAV_84 = Val1762, HAV_85 = Val1763, HAV_86 = Val1764, HAV_87 = Val1765, HAV_88 = Val1766, HAV_89 = Val1770a, HAV_90 = Val1770b,
        HAV_91 = Val1771, HAV_92 = Tot3204b, HAV_93 = Tot1780, HAV_94 = Val1770c, HAV_95 = Tot3204c, HAV_96 = Val1773, HAV_97 = Tot1790,
        HAV_98 = Val1795, HAV_99 = EstValStart, HAV_100 = EstValInc, HAV_101 = EstValDec, HAV_102 = EstValBrt, HAV_103 = EstValOff,
        HAV_104 = EstPrcOff, HAV_105 = EstValNet, BvgBuyIn = Val1795, Itm93_Val = Tot1780, AvsContrib = Val1741, Itm26_Ap0T = Tot3204a,
        Itm27_Ap1T = Tot3205,
        // HAU's cost and private-share totals refer to them (HAV_65 and HAV_66 take those totals)
        RSSF99h1 = Pos0908, RSSF99h2 = Pos0909a
    }
}
