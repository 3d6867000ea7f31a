/*
 * Declares the selectors used with forms. EFormInput holds one byte with modes named Edit, Print,
 * Check, Pdf and CaptureOCR. EFrmCol picks which value column of a form line is meant. EFrmZHL and
 * EFrmZHN number the pages and page groups of the two form groups. In those two enums every value
 * except None is written out, so a member can be added without moving the others, but the two
 * enums reuse the same numbers for different pages. Several page series are laid out so that a
 * page's number is a fixed base less its index.
 */
namespace IxmeFen.TaxDefines
{
    public enum EFormInput : byte
    {
        /// <summary>
        /// The five modes are 0 to 4. None is the same value as Edit, and Printer the same as
        /// Print, so a test against None is also true for Edit.
        /// </summary>
        Edit = default,
        Print,
        Check,
        Pdf,
        CaptureOCR,
        None = Edit, Printer = Print
    }
    public enum EFrmCol : int
    {
        /// <summary>
        /// Common to All are 1 to 5. The previous-year slots sit below zero, Prv1 = -1 to Prv3 =
        /// -3, so slot n of the years before is -n, and only these members are negative.
        /// </summary>
        None = default,
        Common,
        State,
        Fed,
        Duple,
        All,
        Prv1 = -1,
        Prv2 = -2,
        Prv3 = -3,
        // 014 name: the state column (FrmItm.SCol)
        SCol = State,
        // import names (SteXTImport.Records.Shape.VAL.STE writes its S values to the first, F values to the second)
        HFA_Mietzins_v = State, HFA_Eigentum_v = Fed,
        // import names by the cell they fill (FrmItm: C, S, F, then the years before P1..P3); one-value cells:
        Amount = Common, C1 = Common, COL_B_DATA = Common, Col00 = Common, Col1 = Common, Haupt = Common, I001 = Common,
        Inhalt = Common, P1 = Common, Single = Common, Spa1 = Common, Summe = Common, ValTxt = Common, Value = Common,
        Value01 = Common, Value1 = Common, Value_1 = Common, Zahl = Common, _01 = Common, _Val = Common, cVal = Common,
        cbRev = Common,
        // the S and F of one line (SteXTImport.HFA reads S from column 13, F from 14; the HFV amounts stand in SCol)
        COL_C_ADD = State, Col01 = State, Col2 = State, Left = State, ValDbl = State, Value_2 = State, _Val2 = State,
        COL_D_ADD = Fed, Col02 = Fed, Col3 = Fed, Right = Fed, Value_3 = Fed, _Val3 = Fed,
        // the years before (SteXTImport.HFE rebuilds them as -(slot + 1), SteXTImport.HFA marks Late18 as -3)
        Late16 = Prv1, ValDbl1 = Prv1, ValP1 = Prv1, Late17 = Prv2, ValDblLast2 = Prv2, ValP2 = Prv2,
        /// <summary>
        /// ValTotal shares -3 with Prv3, and Null is None, 0.
        /// </summary>
        Late18 = Prv3, ValDblLast3 = Prv3, ValTotal = Prv3, Null = None
    }

    public enum EFrmZHL : int
    {
        None = default,

        /// <summary>
        /// The data pages take negative numbers from -11 to -41, and the forms take positive ones
        /// from 101 up. Group entries such as SteIKA = -110 are also negative.
        /// </summary>
        DatPRS = -11,  // [#PRS01|#PRS02|#PRS03...]

        DatINC = -21,
        DatDAA = -31,
        DatDAR = -32,
        DatDZR = -41,

        SteHSF = 101,
        SteHSE = 102,
        SteHSK = 103,
        SteHSR = 104,

        SteIKA1 = 106,
        SteIKA2 = 107,
        SteIKA3 = 108,
        SteIKA4 = 109,
        /// <summary>
        /// SteIKA, the group of pages 106 to 109, is -110, the negated number after its last part.
        /// SteHVS (-125 after 121 to 124), SteH03 (-184 after 181 to 183) and SteH11 (-189 after
        /// 186 to 188) use the same layout, while SteSTFB = 318 after 316 and 317 stays positive.
        /// </summary>
        SteIKA = -110,

        StePB1 = 111,
        StePB2 = 112,
        SteHPB = -115,

        SteHVL = 116,
        SteHVR = 118,

        SteHVS1 = 121,
        SteHVS2 = 122,
        SteHVS3 = 123,
        SteHVS4 = 124,
        SteHVS = -125,

        SteHWA = 131,
        SteFHI = 135,
        SteFD3 = 138,
        SteFD4 = 139,
        SteHDZ = -140,

        SteFBT = 141,

        /// <summary>
        /// SteBKX is 142, and its six pages SteBK1 to SteBK6 are -143 to -148, the negated numbers
        /// that follow it.
        /// </summary>
        SteBKX = 142,
        SteBK1 = -143,
        SteBK2 = -144,
        SteBK3 = -145,
        SteBK4 = -146,
        SteBK5 = -147,
        SteBK6 = -148,

        SteFEK = 151,
        SteHVJ = 156,

        /// <summary>
        /// SteHAA is 161 here as in EFrmZHN, but SteHAR is 171 here and 166 there. The number 171
        /// is SteHAR in this enum and SteHLG1 in EFrmZHN, so values must not be cast between the
        /// two.
        /// </summary>
        SteHAA = 161,
        SteAA = -162,
        SteHAA1 = -163,
        SteHAA2 = -164,

        SteHAR = 171,
        SteAR = -172,
        SteHAR1 = -173,
        SteHAR2 = -174,

        SteH031 = 181,
        SteH032 = 182,
        SteH033 = 183,
        SteH03 = -184,

        SteH111 = 186,
        SteH112 = 187,
        SteH113 = 188,
        SteH11 = -189,

        SteR25 = 191,

        SteRGR = 200,
        SteRGP = 201,
        SteRGD = 202,
        SteRGS = 204,

        /// <summary>
        /// DetINF is 250 here but 3600 in EFrmZHN.
        /// </summary>
        DetINF = 250,

        SteSTF1 = 301,
        SteSTF2 = 302,
        SteSTF = -303,

        SteSTFA = 311,

        SteSTFB1 = 316,
        SteSTFB2 = 317,
        SteSTFB = 318,

        SteSTFC1 = 331,
        SteSTFC2 = 332,
        SteSTFC3 = 333,
        SteSTFC = -334,

        SteSTFD = 341,
        SteSTFE = 351,
        SteSTFN = 360,
        SteSTFN1 = -361,
        SteSTFN2 = -362,
        SteSTFN3 = -363,
        // 014's jump targets of VM_ZHL_FEK (read nowhere yet)
        AKP_ZHG = 152, AKP_AKG = 153
    }

    public enum EFrmZHN : int
    {
        None = default,

        DatPRS = -11,  // [#PRS01|#PRS02|#PRS03...]

        DatPGY = -12,

        /// <summary>
        /// DatPRS is -11 in both page enums, but DatINC is -20 here and -21 in EFrmZHL, while -21
        /// here is DatINC1.
        /// </summary>
        DatINC = -20,
        DatINC1 = -21,
        DatINC2 = -22,

        DatICT = -31,
        DatEST = -51,
        DatDBT = -61,

        SteHFP = 101,
        SteHFE = 102,
        SteHFA = 103,
        SteHFV = 104,

        SteIKA1 = 106,
        SteIKA2 = 107,
        SteIKA3 = 108,
        SteIKA4 = 109,

        SteCPY = 112,

        SteHBA = 114,
        SteHBA1 = 115,
        SteHBA2 = 116,

        SteHVP = 118,

        SteHKK = 121,
        SteHKB = 122,

        SteWBK = 131,

        SteHAB1 = 141,
        SteHAB2 = 142,
        SteAB = -145,
        SteAB1 = -146,
        SteAB2 = -147,

        SteHAV1 = 151,
        SteHAV2 = 152,
        SteAV = -155,
        SteAV1 = -156,
        SteAV2 = -157,

        SteHAA = 161,
        SteAA = -162,
        SteAA1 = -163,
        SteAA2 = -164,

        SteHAR = 166,
        SteAR = -167,
        SteAR1 = -168,
        SteAR2 = -169,

        SteHLG1 = 171,
        SteHLG2 = 172,
        SteLG = -175,
        SteLG1 = -176,
        SteLG2 = -177,

        SteBB1 = 181,
        SteBB2 = 182,
        SteBB3 = 183,
        SteBB4 = 184,
        SteBB = -185,

        SteBG1 = 186,
        SteBG2 = 187,
        SteBG3 = 188,
        SteBG4 = 189,
        SteBG = -190,

        StePB1 = 195,
        StePB2 = 196,
        StePB3 = 197,
        SteHPB = -199,

        SteRGP = 201,
        SteRGD = 202,
        SteRGS = 204,

        SteB2D = 208,

        SteSTF = 301,
        SteSTAF = -310,
        SteSTF1 = -311,
        SteSTF2 = -312,

        /// <summary>
        /// SteSVZ is 1000 and its pages are -1001 to -1003. _SVZ is computed as -SteSVZ = -1000,
        /// and subtracting page index 2 from it gives -1002 = SteSVZ2.
        /// </summary>
        SteSVZ = 1000,
        SteSVZ1 = -1001,
        SteSVZ2 = -1002,
        SteSVZ3 = -1003,

        /// <summary>
        /// _WVX is computed from SteWVX, so it is -1103, and page indexes 1 to 12 give -1104 to
        /// -1115, which are SteWV1 to SteWV12. The page members are literals, so changing SteWVX
        /// alone would move the base but not the pages.
        /// </summary>
        SteWVT = 1101,
        SteWVL = 1102,
        SteWVX = 1103,
        SteWV1 = -1104,
        SteWV2 = -1105,
        SteWV3 = -1106,
        SteWV4 = -1107,
        SteWV5 = -1108,
        SteWV6 = -1109,
        SteWV7 = -1110,
        SteWV8 = -1111,
        SteWV9 = -1112,
        SteWV10 = -1113,
        SteWV11 = -1114,
        SteWV12 = -1115,

        SteDAT1 = 1168,
        SteDAT2 = 1169,
        SteDAT = -1170,
        SteDAL = 1171,
        SteDAX = 1172,
        /// <summary>
        /// SteDAX = 1172, so _DAX is -1172, and indexes 1 to 3 give SteDA1 to SteDA3, -1173 to
        /// -1175.
        /// </summary>
        SteDA1 = -1173,
        SteDA2 = -1174,
        SteDA3 = -1175,

        SteQBP = 1181,
        SteQBB1 = 1191,
        SteQBB2 = 1192,
        SteQB = -1195,
        SteQB1 = -1196,
        SteQB2 = -1197,

        SteEEX = 1201,   // EreigniseEigentum
        SteECX = 1202,   // EreigniseEigentumDatails
        DetLCX = 1203,   // LastenCode
        SteESV = 1220,   // EreigniseSchuldVerkauf
        SteESV1 = -1221,   // EreigniseSchuldVerkauf
        SteESV2 = -1222,   // EreigniseSchuldVerkauf
        SteESV3 = -1223,   // EreigniseSchuldVerkauf
        SteESV4 = -1224,   // EreigniseSchuldVerkauf
        SteESV5 = -1225,   // EreigniseSchuldVerkauf

        SteESR = 1230,   // EreigniseSchuldRVSchluss
        SteESR1 = -1231,   // EreigniseSchuldRVSchluss
        SteESR2 = -1232,   // EreigniseSchuldRVSchluss
        SteESR3 = -1233,   // EreigniseSchuldRVSchluss
        SteESR4 = -1234,   // EreigniseSchuldRVSchluss
        SteESR5 = -1235,   // EreigniseSchuldRVSchluss

        /// <summary>
        /// Each of the three 31-member series here is its base less the index: SteEE17 is -1300 -
        /// 17 = -1317, and SteEC and DetLC use -1400 and -1500 the same way.
        /// </summary>
        SteEE0 = -1300,
        SteEE1 = -1301,
        SteEE2 = -1302,
        SteEE3 = -1303,
        SteEE4 = -1304,
        SteEE5 = -1305,
        SteEE6 = -1306,
        SteEE7 = -1307,
        SteEE8 = -1308,
        SteEE9 = -1309,
        SteEE10 = -1310,
        SteEE11 = -1311,
        SteEE12 = -1312,
        SteEE13 = -1313,
        SteEE14 = -1314,
        SteEE15 = -1315,
        SteEE16 = -1316,
        SteEE17 = -1317,
        SteEE18 = -1318,
        SteEE19 = -1319,
        SteEE20 = -1320,
        SteEE21 = -1321,
        SteEE22 = -1322,
        SteEE23 = -1323,
        SteEE24 = -1324,
        SteEE25 = -1325,
        SteEE26 = -1326,
        SteEE27 = -1327,
        SteEE28 = -1328,
        SteEE29 = -1329,
        SteEE30 = -1330,

        SteEC0 = -1400,
        SteEC1 = -1401,
        SteEC2 = -1402,
        SteEC3 = -1403,
        SteEC4 = -1404,
        SteEC5 = -1405,
        SteEC6 = -1406,
        SteEC7 = -1407,
        SteEC8 = -1408,
        SteEC9 = -1409,
        SteEC10 = -1410,
        SteEC11 = -1411,
        SteEC12 = -1412,
        SteEC13 = -1413,
        SteEC14 = -1414,
        SteEC15 = -1415,
        SteEC16 = -1416,
        SteEC17 = -1417,
        SteEC18 = -1418,
        SteEC19 = -1419,
        SteEC20 = -1420,
        SteEC21 = -1421,
        SteEC22 = -1422,
        SteEC23 = -1423,
        SteEC24 = -1424,
        SteEC25 = -1425,
        SteEC26 = -1426,
        SteEC27 = -1427,
        SteEC28 = -1428,
        SteEC29 = -1429,
        SteEC30 = -1430,

        DetLC0 = -1500,
        DetLC1 = -1501,
        DetLC2 = -1502,
        DetLC3 = -1503,
        DetLC4 = -1504,
        DetLC5 = -1505,
        DetLC6 = -1506,
        DetLC7 = -1507,
        DetLC8 = -1508,
        DetLC9 = -1509,
        DetLC10 = -1510,
        DetLC11 = -1511,
        DetLC12 = -1512,
        DetLC13 = -1513,
        DetLC14 = -1514,
        DetLC15 = -1515,
        DetLC16 = -1516,
        DetLC17 = -1517,
        DetLC18 = -1518,
        DetLC19 = -1519,
        DetLC20 = -1520,
        DetLC21 = -1521,
        DetLC22 = -1522,
        DetLC23 = -1523,
        DetLC24 = -1524,
        DetLC25 = -1525,
        DetLC26 = -1526,
        DetLC27 = -1527,
        DetLC28 = -1528,
        DetLC29 = -1529,
        DetLC30 = -1530,

        DetPDT = 2000,

        // [CHL] : N/A
        DetPDX = 2010,
        /// <summary>
        /// DetPDX01 to DetPDX12 are -2011 to -2022, the negated base 2010 plus the index.
        /// </summary>
        DetPDX01 = -2011,
        DetPDX02 = -2012,
        DetPDX03 = -2013,
        DetPDX04 = -2014,
        DetPDX05 = -2015,
        DetPDX06 = -2016,
        DetPDX07 = -2017,
        DetPDX08 = -2018,
        DetPDX09 = -2019,
        DetPDX10 = -2020,
        DetPDX11 = -2021,
        DetPDX12 = -2022,

        // [CHL] : N/A
        DetJOBS = 2100,
        DetJOB11 = -2101,
        DetJOB12 = -2102,
        DetJOB21 = -2151,
        DetJOB22 = -2152,

        // [CHL] : N/A
        DetWEEK = 2200,
        DetWEEK11 = -2201,
        DetWEEK12 = -2202,
        DetWEEK21 = -2251,
        DetWEEK22 = -2252,

        // [CHL] : N/A
        DetSIDE = 2300,
        DetSIDE1 = -2301,
        DetSIDE2 = -2302,

        // [CHL] : N/A
        DetMCX = 2400,
        /// <summary>
        /// The two MC series are 50 apart. Page n of the first series is -(2400 + n) and page n of
        /// the second is -(2450 + n), so DetMC207 = -2457. The SC, JOB and WEEK series use the same
        /// split.
        /// </summary>
        DetMC101 = -2401,
        DetMC102 = -2402,
        DetMC103 = -2403,
        DetMC104 = -2404,
        DetMC105 = -2405,
        DetMC106 = -2406,
        DetMC107 = -2407,
        DetMC108 = -2408,
        DetMC109 = -2409,
        DetMC110 = -2410,
        DetMC111 = -2411,
        DetMC112 = -2412,
        DetMC201 = -2451,
        DetMC202 = -2452,
        DetMC203 = -2453,
        DetMC204 = -2454,
        DetMC205 = -2455,
        DetMC206 = -2456,
        DetMC207 = -2457,
        DetMC208 = -2458,
        DetMC209 = -2459,
        DetMC210 = -2460,
        DetMC211 = -2461,
        DetMC212 = -2462,

        // [CHL] : N/A
        DetSCX = 2500,
        DetSC101 = -2501,
        DetSC102 = -2502,
        DetSC103 = -2503,
        DetSC104 = -2504,
        DetSC105 = -2505,
        DetSC106 = -2506,
        DetSC107 = -2507,
        DetSC108 = -2508,
        DetSC109 = -2509,
        DetSC110 = -2510,
        DetSC111 = -2511,
        DetSC112 = -2512,
        DetSC201 = -2551,
        DetSC202 = -2552,
        DetSC203 = -2553,
        DetSC204 = -2554,
        DetSC205 = -2555,
        DetSC206 = -2556,
        DetSC207 = -2557,
        DetSC208 = -2558,
        DetSC209 = -2559,
        DetSC210 = -2560,
        DetSC211 = -2561,
        DetSC212 = -2562,

        // [CHL] : N/A
        DetHAU = 2660,
        DetHAU1 = -2661,
        DetHAU2 = -2662,

        /// <summary>
        /// DetHAU, DetERP, DetAVS and DetMSE are each followed by two pages at the negated base
        /// plus one and plus two; for example, DetAVS1 = -3231.
        /// </summary>
        DetERP = 3120,
        DetERP1 = -3121,
        DetERP2 = -3122,

        DetEKA = 3150,
        DetARL = 3220,

        DetAVS = 3230,
        DetAVS1 = -3231,
        DetAVS2 = -3232,

        DetAVW = 3240,
        DetAPP = 3250,
        DetAGZ = 3260,
        DetAMC = 3270,
        DetVBM = 3310,
        DetVLV = 3320,
        DetVFZ = 3330,
        DetVKL = 3340,

        DetMSE = 3510,
        DetMSE1 = -3511,
        DetMSE2 = -3512,

        DetMEK = 3520,
        DetFENLEVEL = 3530,
        DetOWN = 3540,

        /// <summary>
        /// DetINF, 3600, is the last page here. The page-range bases after it are computed from
        /// earlier members and add no page of their own.
        /// </summary>
        DetINF = 3600,
        // 014 bases of page ranges (a page is the base less its index)
        _00175 = -SteLG, _SVZ = -SteSVZ, _WVX = -SteWVX, _DAX = -SteDAX
    }
}
