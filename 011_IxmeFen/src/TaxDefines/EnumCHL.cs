/*
 * Numbers the items of each form in this group as integer enum values. None is 0, and the items
 * follow from 1 in declaration order. The alias names after them are bound to those members, so
 * one item can be reached under several naming schemes while its number stays the same. If the
 * base list is reordered, the aliases follow their members, but an item number already stored
 * elsewhere would then point to a different item. ERow_CHL_FEK differs: it indexes rows from 0 and
 * has no None member.
 */
using System;

namespace IxmeFen.TaxDefines
{
    // [EFrm_ ...... ] : Enum Form
    // [CHL] : Kanton Zurich --[EFrm_CHL_...]

    public enum EFrm_CHL_AAB : int
    {
        /// <summary>
        /// A form with no items yet. Only None (0) is named, so Enum.IsDefined holds for 0 alone,
        /// and any other value cast to this type prints as a bare number.
        /// </summary>
        None = default
    }

    public enum EFrm_CHL_ARB : int
    {
        None = default
    }

    public enum EFrm_CHL_AVR : int
    {
        None = default,
        /// <summary>
        /// NumStatements is 1, and AVR_01 names the same value, so both refer to the single item of
        /// this form.
        /// </summary>
        NumStatements,
        AVR_01 = NumStatements
    }

    public enum EFrm_CHL_FBK : int
    {
        None = default
    }

    public enum EFrm_CHL_FBT : int
    {
        None = default,
        Pos107,
        Pos108,
        Pos207N,
        Pos207O,
        Pos301A,
        Pos301B,
        Pos302,
        /// <summary>
        /// FBT_01 to FBT_07 follow the base items in order, so FBT_0n equals n: FBT_05 = Pos301A =
        /// 5. The remaining aliases reuse some of those values; for example Item_6 = Pos301B = 6
        /// and ErsterBestand = Pos107 = 1.
        /// </summary>
        FBT_01 = Pos107, FBT_02 = Pos108, FBT_03 = Pos207N, FBT_04 = Pos207O, FBT_05 = Pos301A, FBT_06 = Pos301B, FBT_07 = Pos302, Item_6 = Pos301B, Pos05_BMG_Steuer_Sachbezugswerte = Pos301A, ErsterBestand = Pos107, LetzterBestand = Pos108
    }

    /// <summary>The rows of the FEK table (17, in this order); TLine_CHL_FEK weights each row's amount.</summary>
    public enum ERow_CHL_FEK : int
    {
        /// <summary>
        /// No None member is declared, so the first row, Extern, is 0 and is also
        /// default(ERow_CHL_FEK). An unset field of this type therefore reads as Extern, not as an
        /// empty row. The last row, ActivityCoefficient, is 16.
        /// </summary>
        Extern, Agent, ForeignAgent, FreelanceMale, FreelanceFemale, VeterinaryServices, Midwifery, DastURealtor,
        TaxAdvisory, NotaryFunctions, NurseSisterMale, NurseSisterFemale, Engineer, Gleispeciality, OtherActivity,
        OtherIncime, ActivityCoefficient
    }

    public enum EFrm_CHL_FEK : int
    {
        None = default,

        IsFinance,
        TotAssets,
        TotCredits,
        ValOverflow,
        TotOverflow,

        //for template xml parameters
        ValOwnCredits,
        ValOrdCredits,
        PrcOwnInterest,
        PrcOrdInterest,
        ValOwnInterest,
        ValOrdInterest,
        TxtOwnCredits,
        TxtOrdCredits,
        TotFlowCredits,
        TotFlowInterest,
        // VM_ZHL_FEK's items in order (bool, K1 and string cells fall on the flag, rates and texts); FEKNN and Item_NN = the member of value NN
        CB3_XPRZ_ANW_B = IsFinance, BetrieblEk = TotAssets, BetrieblEkFz = TotCredits, PrivatEk = ValOverflow, PrivatEkTb = TotOverflow, PrivatVv = ValOwnCredits, ShareKap = ValOrdCredits, PrivatEkRf = PrcOwnInterest,
        /// <summary>
        /// FEK14 and Item_15 repeat values already named in this list: TotFlowCredits is 14 and
        /// TotFlowInterest is 15, so FEK14 equals SumHiddenEk and Item_15 equals SumHiddenRf.
        /// </summary>
        BetrieblSk = PrcOrdInterest, BetrieblVv = ValOwnInterest, PrivatEkFz = ValOrdInterest, ValPrxEk = TxtOwnCredits, ValPrxRf = TxtOrdCredits, SumHiddenEk = TotFlowCredits, SumHiddenRf = TotFlowInterest, FEK14 = TotFlowCredits, Item_15 = TotFlowInterest
    }

    public enum EFrm_CHL_FHI : int
    {
        None = default,
        TxtA41,
        TxtA42,
        /// <summary>
        /// Both alias pairs point at the two text items, so FHI_Lk1 and Frm_Adrs1 are 1, and
        /// FHI_Lk2 and Frm_Adrs2 are 2.
        /// </summary>
        FHI_Lk1 = TxtA41, FHI_Lk2 = TxtA42, Frm_Adrs1 = TxtA41, Frm_Adrs2 = TxtA42
    }

    public enum EFrm_CHL_H03 : int
    {
        None = default,

        /// <summary>
        /// The 22 items run from Dossier = 1 to TitNoOverflow = 22 in declaration order, and the
        /// Fld_NN aliases rely on that order. Inserting an item here renumbers everything after it.
        /// </summary>
        Dossier,
        RefTel,
        RefName,
        DteMeeting,
        DteDividend,
        IsNonRatio,

        BrtDividend,
        VatDividend,
        VatRetained,
        VatHolding,
        VatPayable,

        IsReDirect,
        IsReIndirect,
        DteRePurchase,

        TitNumStart,
        TitPrcStart,
        TitBuys,
        TitSale,
        TitNumEnd,
        TitPrcEnd,

        TitOverflow,
        TitNoOverflow,
        // Fld_NN = the member of value NN; the import's items in the form's order by cell type
        Fld_01 = Dossier, Fld_02 = RefTel, Fld_03 = RefName, Fld_04 = DteMeeting, Fld_05 = DteDividend, Fld_06 = IsNonRatio, Fld_07 = BrtDividend, Fld_08 = VatDividend, Fld_09 = VatRetained, Fld_10 = VatHolding, Fld_11 = VatPayable, Fld_12 = IsReDirect, Fld_13 = IsReIndirect, Fld_14 = DteRePurchase, Fld_15 = TitNumStart, Fld_16 = TitPrcStart, Fld_17 = TitBuys, Fld_18 = TitSale, Fld_19 = TitNumEnd, Fld_20 = TitPrcEnd, Fld_21 = TitOverflow, Fld_22 = TitNoOverflow,
        /// <summary>
        /// This naming covers 18 of the 22 items. VatRetained, VatHolding, VatPayable and TitNumEnd
        /// (9, 10, 11 and 19) have no name in it, and TaxRcvDivVal skips to TitPrcEnd = 20.
        /// </summary>
        Identnum = Dossier, NameShort = RefTel, NameLegal = RefName, DateCreate = DteMeeting, DateChange = DteDividend, NoTradable = IsNonRatio, NominalDouble = BrtDividend, NominalCapitalPayed = VatDividend, DividendP = IsReDirect, DividendT = IsReIndirect,
        DateT = DteRePurchase, TaxCapPayVal = TitNumStart, TaxCapPayPrc = TitPrcStart, TaxBrtDivVal = TitBuys, TaxCapVal = TitSale, TaxRcvDivVal = TitPrcEnd, OwnNetDebitValueOnly = TitOverflow, OwnNetDebit = TitNoOverflow
    }

    public enum EFrm_CHL_H11 : int
    {
        None = default,

        /// <summary>
        /// The item list repeats EFrm_CHL_H03 member for member, so each H11 item has the same
        /// number as the H03 item of the same name.
        /// </summary>
        Dossier,
        RefTel,
        RefName,
        DteMeeting,
        DteDividend,
        IsNonRatio,

        BrtDividend,
        VatDividend,
        VatRetained,
        VatHolding,
        VatPayable,

        IsReDirect,
        IsReIndirect,
        DteRePurchase,

        TitNumStart,
        TitPrcStart,
        TitBuys,
        TitSale,
        TitNumEnd,
        TitPrcEnd,

        TitOverflow,
        TitNoOverflow,
        // Fld_NN = the member of value NN; the import's items in the form's order by cell type
        Fld_01 = Dossier, Fld_02 = RefTel, Fld_03 = RefName, Fld_04 = DteMeeting, Fld_05 = DteDividend, Fld_06 = IsNonRatio, Fld_07 = BrtDividend, Fld_08 = VatDividend, Fld_09 = VatRetained, Fld_10 = VatHolding, Fld_11 = VatPayable, Fld_12 = IsReDirect, Fld_13 = IsReIndirect, Fld_14 = DteRePurchase, Fld_15 = TitNumStart, Fld_16 = TitPrcStart, Fld_17 = TitBuys, Fld_18 = TitSale, Fld_19 = TitNumEnd, Fld_20 = TitPrcEnd, Fld_21 = TitOverflow, Fld_22 = TitNoOverflow,
        /// <summary>
        /// The Frm_ names skip the same four items (9, 10, 11 and 19). Frm_FillH1 and Frm_FillH2
        /// sit between Frm_Fill10 (16) and Frm_Fill13 (20) as 17 and 18.
        /// </summary>
        Frm_Adrs1 = Dossier, Frm_Adrs2 = RefTel, Frm_Adrs3 = RefName, Frm_Date1 = DteMeeting, Frm_Date2 = DteDividend, Frm_Bool1 = IsNonRatio, Frm_Fill41 = BrtDividend, Frm_Fill42 = VatDividend, Frm_Fill51 = IsReDirect, Frm_Fill52 = IsReIndirect,
        Frm_Fill8 = DteRePurchase, Frm_Fill9 = TitNumStart, Frm_Fill10 = TitPrcStart, Frm_FillH1 = TitBuys, Frm_FillH2 = TitSale, Frm_Fill13 = TitPrcEnd, Frm_Fill14 = TitOverflow, Frm_Fill15 = TitNoOverflow
    }

    public enum EFrm_CHL_HDZ : int
    {
        None = default,

        ChkA1,
        TxtB1,
        TxtB2,

        BrtTotA,
        BrtPrcA,
        BrtTotCH,
        BrtPrcCH,

        NetTotA,
        NetPrcA,
        NetTotCH,
        NetPrcCH,

        Pos51,
        Tot5,
        Pos61,
        Tot6,

        Pre1,
        Pre2,
        Pre3,
        Pre4,
        Pre5,
        Pre6,
        Pre7,
        PreTot,

        PrePrcA,
        PreValA,
        PreValCH,
        // VM_ZHL_HDZ's items in order (the percentages fall on the C01 cells); Item_NN = the member of value NN; import names
        RGT_But_VZG = ChkA1, LBL_Txt_BEG = TxtB1, LBL_Txt_END = TxtB2, DAT_Txt_PLD = BrtTotA, DAT_Val_PLD = BrtPrcA, DAT_Txt_PSD = BrtTotCH, DAT_Val_PSD = BrtPrcCH, DAT_Txt_REP = NetTotA, DAT_Val_REP = NetPrcA, DAT_Txt_VRG = NetTotCH, DAT_Val_VRG = NetPrcCH,
        DAT_Txt_WRB = Pos51, LBL_Txt_ERN = Tot5, LBL_Txt_ENT = Pos61, DAT_Txt_DIF = Tot6, LBL_Val_PLD = Pre1, LBL_Val_PSD = Pre2, LBL_Val_REP = Pre3, LBL_Val_VRG = Pre4, LBL_Val_KML = Pre5, LBL_Val_ERN = Pre6, LBL_Val_ENT = Pre7,
        /// <summary>
        /// Item_15 and the Frm_ names reuse existing values: Item_15 = Tot6 = 15, Frm_There = ChkA1
        /// = 1, and Frm_Fill1 and Frm_Fill2 are 2 and 3.
        /// </summary>
        DAT_Txt_KML = PreTot, DAT_Val_KML = PrePrcA, DAT_Txt_HFD = PreValA, DAT_Txt_STD = PreValCH, Item_15 = Tot6, Frm_There = ChkA1, Frm_Fill1 = TxtB1, Frm_Fill2 = TxtB2,
        numMergerAccounting = Pre1, numEmolumentAccounting = Pre2, numOtherYESAccounting = Pre3, numPrivateUsageAccounting = Pre4, numumRevenueAdditionsAccounting = Pre5, numumDepreciationAccounting = Pre6, numGiftsAccounting = Pre7
    }

    public enum EFrm_CHL_HVL : int
    {
        None = default,
        NumStatements
    }

    public enum EFrm_CHL_IKA : int
    {
        None = default,

        /// <summary>
        /// The base items take 1 to 55 in declaration order, from Txt1a5 = 1 to Pos5d3 = 55.
        /// Aliases such as IKA8 = Pos2b = 8 and Item_40 = Tot6 = 40 carry these numbers in their
        /// names, so the order must not change.
        /// </summary>
        Txt1a5,
        Txt1a6,
        Txt1a7,
        Txt1b5,
        Prc1cZH,

        Pos2a,
        Prc2b,
        Pos2b,
        Mode,

        Txt3d,
        Prc3zh,
        Prc3k1,
        Prc3k2,
        Prc3ch,

        Prc4zh,
        Prc4k1,
        Prc4k2,
        Prc4ch,

        Pos5a1,
        Prc5b,
        Pos5b,
        Tot5c,

        Prc5d1,
        Pos5d1,
        Chk5d2,
        Pos5d2,
        Tot5d3,

        Prc5e1,
        Pos5e1,
        Chk5e2,
        Pos5e2,
        Tot5e3,

        Pos6a,
        Pos6b,
        Pos6c,
        Pos6d,
        Pos6e,
        Pos6f,
        Pos6g,
        Tot6,

        // h5-24
        Tot1d,
        Pos1dZH,
        Prc1dZH,

        Pos2c,
        Prc2d,
        Pos2d,
        Pos2e,

        Pos5a2,
        Pos5a3,
        Tot5a4,
        Pos5d4,
        Pos5d5,
        Tot5d6,

        Tmp5a3,
        /// <summary>
        /// Pos5d3 = 55 is the last item, so the literal values declared at the end start at 56 and
        /// none of them collides with an item.
        /// </summary>
        Pos5d3,
        // VM_ZHL_IKA's items in order and by cell type: Kz2000-2003 the texts, ZlNNNN from Zl2001 the members after them, the 2020 block (SUM_ABC1-5, Zl2061-2069) from Tot1d on
        Kz2000 = Txt1a5, Kz2001 = Txt1a6, Kz2002 = Txt1a7, Kz2003 = Txt1b5, Zl2001 = Prc1cZH, Zl2002 = Pos2a, Zl2003 = Prc2b, Zl2004 = Pos2b, Zl2005 = Mode, Kz2004 = Txt3d, Zl2006 = Prc3zh, Zl2007 = Prc3k1, Zl2008 = Prc3k2, Zl2009 = Prc3ch,
        Zl2010 = Prc4zh, Zl2011 = Prc4k1, Zl2012 = Prc4k2, Zl2013 = Prc4ch, Zl2014 = Pos5a1, Zl2015 = Prc5b, Zl2016 = Pos5b, Zl2017 = Tot5c, Zl2018 = Prc5d1, Zl2019 = Pos5d1, Zl2020 = Chk5d2, Zl2021 = Pos5d2, Zl2022 = Tot5d3,
        Zl2023 = Prc5e1, Zl2024 = Pos5e1, Zl2025 = Chk5e2, Zl2026 = Pos5e2, Zl2027 = Tot5e3, Zl2028 = Pos6a, Zl2029 = Pos6b, Zl2030 = Pos6c, Zl2031 = Pos6d, Zl2032 = Pos6e, Zl2033 = Pos6f, Zl2034 = Pos6g, Zl2035 = Tot6, Zl2036 = Pos5d3,
        /// <summary>
        /// The 2020 block begins at Tot1d = 41, mapping SUM_ABC1 to SUM_ABC3 onto 41 to 43. Zl2036
        /// points back to Pos5d3 = 55, after Zl2035 = Tot6 = 40.
        /// </summary>
        SUM_ABC1 = Tot1d, SUM_ABC2 = Pos1dZH, SUM_ABC3 = Prc1dZH, Zl2061 = Pos2c, Zl2062 = Prc2d, Zl2063 = Pos2d, Zl2064 = Pos2e, Zl2065 = Pos5a2, Zl2066 = Pos5a3, Zl2067 = Tot5a4, SUM_ABC4 = Pos5d4, SUM_ABC5 = Pos5d5, Zl2068 = Tot5d6, Zl2069 = Tmp5a3,
        // IKAnn, Item_nn and PosNN_* = the member of value nn; import names
        IKA8 = Pos2b, IKA47 = Pos2e, Item_27 = Tot5d3, Item_32 = Tot5e3, Item_40 = Tot6, Item_53 = Tot5d6, Pos49_Telearbeit_Einkuenfte = Pos5a3,
        /// <summary>
        /// These names reuse text items and Mode: column3 to column5 are 1 to 3, column9 is Txt3d =
        /// 10, numPenaltyPaymentAdmin is 4 and numPCConformityLabel is 9.
        /// </summary>
        column3 = Txt1a5, column4 = Txt1a6, column5 = Txt1a7, column9 = Txt3d, numPenaltyPaymentAdmin = Txt1b5, numPCConformityLabel = Mode,
        // imported period amounts the form has no item for
        column1s = 56, column1t = 57, column1u = 58, column1v = 59, column2s = 60, column2t = 61, numfcConformityLabel = 62
    }
}
