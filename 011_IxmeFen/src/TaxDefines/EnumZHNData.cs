/*
 * Identifies the data sets of the two form groups as integers. EDatZHL and EDatZHN each list their
 * base data sets first, followed by many alias names, each bound to one base member, so a data set
 * can be reached under other naming schemes. The two enums number independently: DatINC is 1 in
 * EDatZHL but 2 in EDatZHN, so a value means nothing without its enum type.
 */
namespace IxmeFen.TaxDefines
{
    public enum EDatZHL : int
    {
        General = default,

        DatINC,
        DatDAA,
        DatDAR,
        DatDZR,

        SteHSF,
        SteHSE,
        SteHSK,
        SteHSR,
        SteHVL,
        SteFBT,
        SteFBK,
        SteIKA,
        SteFHI,
        SteHDZ,
        SteHWA,
        /// <summary>
        /// SteFEK is pinned to 17, which leaves 16 without a name after SteHWA = 15. Everything
        /// after SteFEK counts on from 17, giving SteHPB = 18 and SIN = 36. Removing the literal
        /// would move SteFEK and all later members down by one.
        /// </summary>
        SteFEK = 17,
        SteHPB,
        SteHVS,
        SteH03,
        SteH11,
        SteR25,

        SteRGR,
        SteRGP,
        SteRGD,
        SteRGS,

        DetINF,

        SteSTF,
        SteSTFA,
        SteSTFB,
        SteSTFC,
        SteSTFD,
        SteSTFE,
        /// <summary>
        /// DIR, Codes and SIN are 34, 35 and 36 and have no aliases.
        /// </summary>
        DIR, Codes, SIN,
        // 014 names for the same form data (the form enum each is read with)
        AAB = DatDAA, ARB = DatDAR, ADM = DetINF, prvChecklst = DetINF, Calc = SteHSE, AKP_Bilanz = SteHSE,
        Antr = SteHSE, HSE = SteHSE, LPR_HSE = SteHSE, Ste = SteHSE, HSK = SteHSK, AKP_Kopfzeilen = SteHSK,
        FBE = SteHSK, ZHL_HSK = SteHSK, _HSK = SteHSK, HS = SteHSR, ZHL_HSR = SteHSR, _HSR = SteHSR, HSF = SteHSF,
        ZHLKEI = SteHSF, HauptStatInfo = SteHSF, HVS = SteHVS, FBet_BetrG = SteFBT, Anka = SteFBT, CHL_FBT = SteFBT,
        ZHLFBS = SteFBT, CHL_FEK = SteFEK, FEK = SteFEK, AKP_Eigenkapital = SteFEK, ZHL = DatINC, INC = DatINC,
        CHL_INC = DatINC, gZHL_Frm_INC = DatINC, Eink = DatINC, _INC = DatINC, ZHLFRM = DatINC, Kerzeil = DatINC,
        IKA = SteIKA, Ermi = SteIKA, ZHL_IKA = SteIKA, dtdProvisions = SteIKA, gZHL_Frm_HDZ = SteHDZ, Annex7c = SteHDZ,
        Data_DatHDZ = SteHDZ, dbStatisticsDetails = SteHDZ, gZHL_Frm_FHI = SteFHI, Data_DatFHI = SteFHI,
        gZHL_Frm_HVL = SteHVL, gZHL_Frm_HPB = SteHPB, QPB1 = SteHPB, I_020_Frm_H03 = SteH03, H03 = SteH03,
        I_021_Frm_H11 = SteH11, Data_DatH11 = SteH11, I_022_Frm_R25 = SteR25, ZHLH25 = SteR25, HWA = SteHWA,
        /// <summary>
        /// STE is SteRGD (25) here, while Ste above is SteHSE (6). The two names differ only by
        /// case and are distinct members.
        /// </summary>
        RGS = SteRGS, STE = SteRGD, QRG1 = SteRGD, SGT = SteRGP, AufteilungStfAnteile = SteSTF, ZHL_STF = SteSTF,
        STF = SteSTF, Addr_Worker = SteSTFA, SteueraufteilungA = SteSTFA,
        FIN_BND_WERTE = SteSTFB, SteueraufteilungB = SteSTFB, Sum_Worker = SteSTFB, STFC_Prm = SteSTFC,
        SteueraufteilungC = SteSTFC, STFD_Prm = SteSTFD, SteueraufteilungD = SteSTFD, STAF = SteSTFE, STFEr1 = SteSTFE,
        AdmRGP = SteRGP, AdmHSE = SteHSE, AdmHSK = SteHSK
    }

    public enum EDatZHN : int
    {
        /// <summary>
        /// No member of EDatZHN has an explicit number, so General is 0 and the rest count up by
        /// one, from DatPGY = 1 to VZR = 58. Any insertion renumbers every later member and every
        /// alias bound to it.
        /// </summary>
        General = default,

        DatPGY,
        DatINC,
        DatICT,
        DatEST,
        DatDBT,

        SteHFP,
        SteHFE,
        SteHFA,
        SteHFV,
        SteHBA,
        SteHBA1,
        SteHBA2,
        SteWBK,
        SteHVP,
        SteHKK,
        SteHKB,
        SteHLG,
        SteHAB,
        SteHAA,
        SteHAR,
        SteHAV,
        DetHAU,
        SteHBB,
        SteHBG,
        SteWVT,
        SteDAT,
        SteQBP,
        SteQBB,
        SteIKA,
        SteCPY,
        SteRGP,
        SteRGD,
        SteRGS,
        SteHPB,

        DetMSE,
        DetEAI,
        DetERP,
        DetEEO,
        DetEFK,
        DetEKA,
        DetARL,
        DetAVS,
        DetAVW,
        DetAPP,
        DetAGZ,
        DetFENLEVEL,
        DetMEK,
        DetVBM,
        DetVLV,
        DetVFZ,
        DetVKL,
        DetVEE,
        DetVEA,
        DetOWN,
        /// <summary>
        /// DetINF is 55, the value carried in the name _055_ZHN_INF below.
        /// </summary>
        DetINF,

        SteSTF,
        DetAMC,
        VZR,
        // 014 names for the same form data (the form enum each is read with)
        AGZ = DetAGZ, AMC = DetAMC, APP = DetAPP, ARL = DetARL, AVS = DetAVS, AVW = DetAVW, Assets = SteHFA,
        Aufgeld = DetVEA, CHN0 = DatINC, CPY = SteCPY, DBT = DatDBT, DIS_KK2 = SteHFA, DIS_KKO = SteHKK,
        DatZeAbzug = DatDBT, ECalcZHA = SteRGP, EInpHFA = SteHFE, EInpPYM = DatICT, EInpPZB = DatPGY, EInpWFV = SteHFV,
        EInpXFS = SteHFA, EKA = DetEKA, EST = DatEST, EST_C = DatEST, EasyTaxAab = SteHAA, EasyTaxDat = DatINC,
        FA0 = SteHFP, FENLEVEL = DetFENLEVEL, FENLEVEL_C = DetFENLEVEL, FFR = DatICT, Fen = SteHFE,
        ForeignWithholding = SteQBP, Form01184 = SteHFA, Form01191 = SteQBB, Frm0001 = DatPGY, Frm0003 = DatICT,
        Frm0007 = SteHFE, Frm0008 = SteHFA, Frm0009 = SteHFV, Frm0018 = SteHAB, Frm0021 = SteHAV, Frm0025 = SteWVT,
        Frm0026 = SteDAT, Frm0027 = SteQBP, Frm0035 = DetMSE, FrmZHN_MEK = DetMEK, HA0 = SteWVT, HAB = SteHAB,
        HAU = DetHAU, HAV = SteHAV, HBA = SteHBA, HBA2 = SteHBA, HFA = SteHFA, HFA2 = SteHFA, HFA_164 = SteHFA,
        HFA_C = SteHFA, HFC = DatICT, HFE = SteHFE, HFE_C = SteHFE, HFP = SteHFP, HFP_3 = SteHFP, HFP_4 = SteHFE,
        HFV = SteHFV, HFV_C = SteHFV, HKB = SteHKB, HKK = SteHKK, HLG = SteHLG, HVP = SteHVP, HVers = SteHFV,
        Had = SteHFA, HausFremA_F6 = SteHFA, HausFremV_F7 = SteHFV, HfAdrInit = SteHFP, HfEpqInit = SteHFE,
        HfIpqInit = SteHFA, HfPgyMain = DatPGY, ICT = DatICT, IKA = SteIKA, INC = DatINC, INC_Main = DatINC,
        INC_Tips = SteHBA, ITC_C = DatICT, Ict = DatICT, Kapitalverkehrsteuer = DetVKL, MEK = DetMEK, MSE = DetMSE,
        MSE_C = DetMSE, MiscExpenses = DetMSE, MiscNetAmounts = SteHAB, MiscSummarySheet = SteHAV,
        Miscellaneous = SteHBB, OWN_C = DetOWN, OverpaidTaxes = SteDAT, PGY = DatPGY, Personalien = SteHFE,
        Pgen = DatPGY, Pkh = SteHFA, Prg = DatPGY, QBB = SteQBB, QBP = SteQBP, RBP = DetAPP, RSST20h0 = SteHAR,
        RSST21h0 = SteHAV, RSST22h0 = DetHAU, Rgs = SteRGS, STF = SteSTF, STF_000 = SteSTF, SecuritiesSummary = SteWVT,
        Sek = DatICT, SheetAHAB = SteHAB, SheetEST = DatEST, SheetHFA = SteHFA, SheetHFE = SteHFE, SheetHFV = SteHFV,
        SheetICT = DatICT, T02InfoP1 = SteHFE, T04TotOthInc = SteHFA, T33DetlOthInc = SteRGD, Tuvs = SteHVP,
        Uebertraege = DetVEE, VBM = DetVBM, VBM_C = DetVBM, VEA = DetVEA, VEE = DetVEE, VFZ = DetVFZ, VKL = DetVKL,
        VLV = DetVLV, VM_ZHN_HFV = SteHFV, VM_ZHN_VEA = DetVEA, VM_ZHN_VEE = DetVEE, VM_ZHN_VFZ = DetVFZ,
        VM_ZHN_VKL = DetVKL, VM_ZHN_VLV = DetVLV, Vsp = SteHFE, WBK = SteWBK, WBK_6 = SteWBK,
        WertschriftenVerzeichnis = SteHFV, ZHHctHFA = SteHFA, ZHKTRHKB = SteHKB, ZHN_6223 = SteHFA, ZHN_6225 = DatINC,
        ZHN_6338 = SteHBA, ZHN_ALL = SteHFE, ZHN_DAB = DatICT, ZHN_ERP1 = DetEAI, ZHN_ERP2 = DetERP, ZHN_ERP3 = DetEEO,
        ZHN_ERP4 = DetEFK, ZHN_HBB = SteHBB, ZHN_HFE = SteHFE, Zh15 = SteHFA, Zh16 = SteHFV, _00008 = SteHFA,
        /// <summary>
        /// Several names carry their member's number as a prefix, such as _001_CHN = DatPGY = 1,
        /// _017_HLG = SteHLG = 17 and _046_FENLEVEL = DetFENLEVEL = 46. This match holds only while
        /// the base order is kept.
        /// </summary>
        _00017 = SteHLG, _001_CHN = DatPGY, _002_CHN = DatINC, _003_HFI = DatICT, _004_CHN = DatEST,
        _007_ZHN_HFE = SteHFE, _009_ZHN_HFV = SteHFV, _017_HLG = SteHLG, _018_HAB = SteHAB, _021_HAV = SteHAV,
        _023_HBB = SteHBB, _024_HBG = SteHBG, _02_CHN_INC = DatINC, _031_RGP = SteRGP, _032_RGD = SteRGD,
        _033_RGS = SteRGS, _034_ZHN_HPB = SteHPB, _035_MSE = DetMSE, _036_EAI = DetEAI, _037_ERP = DetERP,
        _038_EEO = DetEEO, _039_EFK = DetEFK, _040_EKA = DetEKA, _046_FENLEVEL = DetFENLEVEL, _047_MEK = DetMEK,
        _047_ZHN_MEK = DetMEK, _051_MSE = DetMSE, _055_ZHN_INF = DetINF, _061_IkL = SteHFP,
        _06_HFP_ZKind_Erwerb = SteHFP, _100_HFE = SteHFE, _108_GaP = SteHFA, _10_HBA_Uebrig = SteHBA,
        _ANLAGE_KIND = DetEKA, _ANLAGE_V = DetEAI, _ANLAGE_V_AUS = DetAPP, _ANLAGE_V_WK = DetEEO, _D_HBG = SteHBG,
        _D_HFE = SteHFE, dbcHFA = SteHFA, dbcHFE = SteHFE, dbcHFV = SteHFV, dbcNCT = DatICT, dbcPGY = DatPGY,
        dbcRGD = SteRGD, dbcRGP = SteRGP,
        // import names for the same form data (the form enum each writes)
        Exe = DetINF, prvChecklis = DetINF, prvLiAbLe1 = SteHFE, prvLiVeVm = SteHFV, zhn_HFA = SteHFA,
        NatWertschriftenmiete = SteWBK, NatVersicherungPrivat = SteHVP, NatKrankenkasse = SteHKK, DAT_ZPS2 = DetOWN,
        DAT_ZPS3 = SteHBA, DAT_ZHN_HBA = SteHBA, DAT_ZHN_INC = DatINC, VAP = SteWVT, DAP = SteDAT, AF1 = SteHAB,
        SSO_STE = SteHAV, L_B_AAB = SteHAA, L_B_ARB = SteHAR, CH2025 = SteHBB, DataTax = SteHBB, NatPfl = SteHBB,
        SteV_211 = SteHBB, BG2 = SteHBG, Nat = SteHBG, B = SteHBG, TaxFF = SteHLG, Rgd = SteRGD,
        /// <summary>
        /// Est is an alias of SteIKA (29), separate from EST, which is DatEST (4). Names that
        /// differ only by case are distinct members here.
        /// </summary>
        Est = SteIKA, P13_Nat_HFP = SteHFP,
        // import name (SteXTImport.Records.Shape.VAL.STE writes HFA cells under it)
        ERP = SteHFA,
        // import names: the AF2/AV1 pages write EFrm_ZHN_HAB/HAV cells, the life-insurance sums EFrm_ZHN_HFV.VSLV (406)
        AF2BEBZ = SteHAB, AV1HUAZ = SteHAV, VEREINFACHTESVERFAHREN = SteHFV,
        // import name: the HVV page fills the comparison's four positive and four negative text/amount pairs (items 7-14, 21-28)
        NatVersicherungVeranlagt = SteCPY
    }
}
