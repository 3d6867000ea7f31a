using System.Collections.Immutable;

namespace IxmeFen.TaxDefines
{
    /// <summary> EFrm_CHL_INC </summary>
    public enum EFrm_CHL_INC
    {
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
        NewEarning,
        NewStatuary,
        NewVoluntary,
        NewOther,
        TaxAccrual,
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
        DeficitTot,
        DeductTot,
        AssignTot,
        RemainTot,
        PeriodTot,
    }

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
    }

    /// <summary> EFrm_CHL_R25 </summary>
    public enum EFrm_CHL_R25
    {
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
    }

    /// <summary> EFrm_CHN_AAB </summary>
    public enum EFrm_CHN_AAB
    {
        None,
        DteBYear1,
        DteBYear2,
    }

    /// <summary> EFrm_CHN_ARB </summary>
    public enum EFrm_CHN_ARB
    {
        None,
        DteBYear1,
        DteBYear2,
    }

    /// <summary> EFrm_CHN_DBT </summary>
    public enum EFrm_CHN_DBT
    {
        None,
        Tot250,
        /// <summary>
        /// Tot470 is pinned to 3, so the value 2 has no name in this enum; code that casts a stored
        /// number back to this type can get an unnamed value.
        /// </summary>
        Tot470 = 3,
    }

    /// <summary> EFrm_CHN_EST </summary>
    public enum EFrm_CHN_EST
    {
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
        /// HAV1_ValStart is pinned to 10 and the Tot members before it end at 8, so 9 has no name;
        /// every later member counts on from 10, so inserting a member anywhere after this line
        /// moves all the numbers that follow.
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
        /// <summary>
        /// The MSE groups hold only RepVal, DiffTax, DiffRep and Interest, not the full set of the
        /// HAV and HAB groups; MSE1_RepVal follows HAB2_Interest at 51, so it is 52.
        /// </summary>
        MSE1_RepVal,
        MSE1_DiffTax,
        MSE1_DiffRep,
        MSE1_Interest,
        MSE2_RepVal,
        MSE2_DiffTax,
        MSE2_DiffRep,
        MSE2_Interest,
    }

    /// <summary> EFrm_CHN_ICT </summary>
    public enum EFrm_CHN_ICT
    {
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
    }

    /// <summary> EFrm_CHN_INC </summary>
    public enum EFrm_CHN_INC
    {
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
    }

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
    }

    public enum EFrm_CHN_OWN
    {
        None,
        FrmTitle,
    }

    /// <summary> EFrm_CHN_PGY </summary>
    public enum EFrm_CHN_PGY
    {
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
    }

    /// <summary> EFrm_ZHL_HPB </summary>
    public enum EFrm_ZHL_HPB
    {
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
    }

    /// <summary> EFrm_ZHL_HSE </summary>
    public enum EFrm_ZHL_HSE
    {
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
    }

    /// <summary> EFrm_ZHL_HSF </summary>
    public enum EFrm_ZHL_HSF
    {
        None,
        HeadQuarter1,
        HeadQuarter2,
        HeadQuarter3,
        SideBranche1,
        SideBranche2,
        SideBranche3,
        SideBranche4,
    }

    /// <summary> EFrm_ZHL_HSK </summary>
    public enum EFrm_ZHL_HSK
    {
        None,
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
    }

    /// <summary> EFrm_ZHL_HSR </summary>
    public enum EFrm_ZHL_HSR
    {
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
        /// <summary>
        /// MemoNote is pinned to 21 while Chk232 is 14, so 15 to 20 have no name; keeping the value
        /// 21 lets members be added before it without moving MemoNote and AttachList.
        /// </summary>
        MemoNote = 21,
        AttachList,
    }

    /// <summary> EFrm_ZHL_HVS </summary>
    public enum EFrm_ZHL_HVS
    {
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
        /// <summary>
        /// PosA10 is pinned to 15, so 12 to 14 have no name after SideBranche4, which is 11.
        /// </summary>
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
        /// <summary>
        /// PosB100 is pinned to 41 and TotA9 is 37, leaving 38 to 40 without a name.
        /// </summary>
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
        /// <summary>
        /// MemoNote is pinned to 61 and TotB15 is 52, leaving 53 to 60 without a name; MemoNote and
        /// AttachList keep their numbers if members are added to the B block.
        /// </summary>
        MemoNote = 61,
        AttachList,
    }

    /// <summary> EFrm_ZHL_HWA </summary>
    public enum EFrm_ZHL_HWA
    {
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
    }

    /// <summary> EFrm_ZHL_RGD </summary>
    public enum EFrm_ZHL_RGD
    {
        None,
        DayCount,
        KeyBFS,
        ValIncBrt,
        /// <summary>
        /// ValIncNet is pinned to 5 and follows ValIncBrt at 3, so 4 has no name; the same gap is
        /// found in EFrm_ZHL_RGP and EFrm_ZHL_RGS, which keeps ValIncNet and the members after it
        /// at equal numbers in all three enums.
        /// </summary>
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
    }

    /// <summary> EFrm_ZHL_RGP </summary>
    public enum EFrm_ZHL_RGP
    {
        None,
        DayCount,
        KeyBFS,
        ValIncBrt,
        /// <summary>
        /// ValIncNet is pinned to 5 here as in EFrm_ZHL_RGD, leaving 4 without a name.
        /// </summary>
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
    }

    /// <summary> EFrm_ZHL_RGR </summary>
    public enum EFrm_ZHL_RGR
    {
        None,
        DayCount,
        KeyBFS,
        /// <summary>
        /// Unlike the other RG enums, this one has ValIncSte and ValCapSte at 3 and 4 and no gap,
        /// so ValIncNet still comes out at 5; the members that follow keep the same numbers as the
        /// other RG enums as far as PrcRelLeg at 19.
        /// </summary>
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
        /// <summary>
        /// TaxTotal here is 20 rather than 21 as in EFrm_ZHL_RGS, because no TaxReduce member sits
        /// before it; from here on the numbers differ from those in the other RG enums.
        /// </summary>
        TaxTotal,
        TaxAcrual,
        ValBrtPrc,
        ValNetPrc,
        ValTotPrc,
        /// <summary>
        /// ShowChart is pinned to 27 while ValTotPrc is 25, so 26 has no name; pinning it puts
        /// ShowChart and TxtComment at the same numbers as in EFrm_ZHL_RGS.
        /// </summary>
        ShowChart = 27,
        TxtComment,
    }

    /// <summary> EFrm_ZHL_RGS </summary>
    public enum EFrm_ZHL_RGS
    {
        None,
        DayCount,
        KeyBFS,
        ValIncBrt,
        /// <summary>
        /// ValIncNet is pinned to 5, leaving 4 without a name, as in EFrm_ZHL_RGD and EFrm_ZHL_RGP.
        /// </summary>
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
        /// <summary>
        /// TaxTotal is pinned to 21 while PrcRelLeg is 19, so 20 has no name; this keeps TaxTotal
        /// and TaxPayable at the same numbers as in EFrm_ZHL_RGD, where TaxReduce takes 20.
        /// </summary>
        TaxTotal = 21,
        TaxPayable,
        ValBrtPrc,
        ValNetPrc,
        ValTotPrc,
        /// <summary>
        /// ShowChart is pinned to 27 while ValTotPrc is 25, so 26 has no name; ShowChart and
        /// TxtComment then sit at the same numbers as in EFrm_ZHL_RGR.
        /// </summary>
        ShowChart = 27,
        TxtComment,
    }

    /// <summary> EFrm_ZHL_STF </summary>
    public enum EFrm_ZHL_STF
    {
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
    }

    /// <summary> EFrm_ZHL_STFA </summary>
    public enum EFrm_ZHL_STFA
    {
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
    }

    /// <summary> EFrm_ZHL_STFB </summary>
    public enum EFrm_ZHL_STFB
    {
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
    }

    /// <summary> EFrm_ZHL_STFC </summary>
    public enum EFrm_ZHL_STFC
    {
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
    }

    /// <summary> EFrm_ZHL_STFD </summary>
    public enum EFrm_ZHL_STFD
    {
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
    }

    /// <summary> EFrm_ZHL_STFE </summary>
    public enum EFrm_ZHL_STFE
    {
        None,
        PrcRel,
        PrcFenlevel,
        ValFEK,
        BrtCap,
        ValCap,
        RelCap,
        NetCap,
        RelAss,
    }

    /// <summary> EFrm_ZHL_STFN </summary>
    public enum EFrm_ZHL_STFN
    {
        None,
    }

    /// <summary> EFrm_ZHN_AGZ </summary>
    public enum EFrm_ZHN_AGZ
    {
        None,
        HasTable,
        Tot324,
    }

    public enum EFrm_ZHN_AMC
    {
        None,
    }

    /// <summary> EFrm_ZHN_APP </summary>
    public enum EFrm_ZHN_APP
    {
        None,
        HasTable,
        Tot284,
    }

    /// <summary> EFrm_ZHN_ARL </summary>
    public enum EFrm_ZHN_ARL
    {
        None,
        HasTable,
        Tot256,
    }

    /// <summary> EFrm_ZHN_AVS </summary>
    public enum EFrm_ZHN_AVS
    {
        None,
        HasTable,
        MaxValue,
        Tot26x,
    }

    /// <summary> EFrm_ZHN_AVW </summary>
    public enum EFrm_ZHN_AVW
    {
        None,
        HasTable,
        Tot283,
    }

    /// <summary> EFrm_ZHN_CPY </summary>
    public enum EFrm_ZHN_CPY
    {
        None,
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
    }

    /// <summary> EFrm_ZHN_DAT </summary>
    public enum EFrm_ZHN_DAT
    {
        None,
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
        /// <summary>
        /// Val460 is pinned to 12 while Val150 is already 11, so this pin leaves no gap; it keeps
        /// Val460 at 12 even if a member is added before it.
        /// </summary>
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
    }

    /// <summary> EFrm_ZHN_EAI </summary>
    public enum EFrm_ZHN_EAI
    {
        None,
        HasTable,
        Tot13x,
    }

    /// <summary> EFrm_ZHN_EEO </summary>
    public enum EFrm_ZHN_EEO
    {
        None,
        HasTable,
        Tot14x,
    }

    /// <summary> EFrm_ZHN_EFK </summary>
    public enum EFrm_ZHN_EFK
    {
        None,
        HasTable,
        Tot14x,
    }

    /// <summary> EFrm_ZHN_EKA </summary>
    public enum EFrm_ZHN_EKA
    {
        None,
        HasTable,
        Tot164,
    }

    /// <summary> EFrm_ZHN_ERP </summary>
    public enum EFrm_ZHN_ERP
    {
        None,
        HasTable,
        Tot13x,
    }

    /// <summary> EFrm_ZHN_HAB </summary>
    public enum EFrm_ZHN_HAB
    {
        None,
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
        /// <summary>
        /// DteBYear1 is pinned to 14 while TxtPrsL3 is 12, so 13 has no name; EFrm_ZHN_HAV uses the
        /// same layout, so the two enums match member for member from None through DteBYear2.
        /// </summary>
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
        /// <summary>
        /// The Est members repeat the field order of the HAV and HAB groups in EFrm_CHN_EST from
        /// ValStart to ValNet; EstInterest is kept apart above, after Lst1802.
        /// </summary>
        EstValStart,
        EstValInc,
        EstValDec,
        EstValBrt,
        EstValOff,
        EstPrcOff,
        EstValNet,
    }

    /// <summary> EFrm_ZHN_HAU </summary>
    public enum EFrm_ZHN_HAU
    {
        None,
        HasTable,
        TotCost,
        TotSelf,
    }

    /// <summary> EFrm_ZHN_HAV </summary>
    public enum EFrm_ZHN_HAV
    {
        None,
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
        /// <summary>
        /// DteBYear1 is pinned to 14, leaving 13 without a name, which matches EFrm_ZHN_HAB.
        /// </summary>
        DteBYear1 = 14,
        DteBYear2,
        ChkMethod,
        /// <summary>
        /// Pos0101a is pinned to 18 while ChkMethod is 16, so 17 has no name; in EFrm_ZHN_HAB,
        /// Pos0101a follows DteBYear2 and is 16, so the Pos members no longer share numbers across
        /// the two enums.
        /// </summary>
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
        /// <summary>
        /// The Est members close the enum in the same order as in EFrm_ZHN_HAB, from EstValStart to
        /// EstValNet, though at different numbers.
        /// </summary>
        EstValStart,
        EstValInc,
        EstValDec,
        EstValBrt,
        EstValOff,
        EstPrcOff,
        EstValNet,
    }
}
