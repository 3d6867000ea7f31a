using IxmeFen.TaxDefines;
using System.Windows;
using System.Windows.Controls;

namespace IxmeFen.TaxDefines
{
    /// <summary>
    /// Field numbers for one form; each enum value addresses one form entry, so values must stay
    /// stable. None is 0, the default of an unset field. Inserting or reordering members shifts
    /// every later number.
    /// </summary>
    public enum EFrm_ZHN_HBA
    {
        None,
        Val201, Val202, Val204, Val205, Val206, Val208, Val210, Val212, Val213, Val2860,
        Val214, Val216, Val217, Val220,  DaysShift,
        Txt201, Txt202, Txt206, Txt210, Txt213, Txt217,
        MotoReason1, MotoReason2, MotoReason3, MotoReason4,
        MotoAuto, MotoBike, MotoLease, MotoMany, FabiAuto, FabiBike, FabiMany
    };
    /// <summary>
    /// The suffixes a to e mark parallel columns of one form line, such as Pos030105a to
    /// Pos030105e; Pos, Sum and Tot entries of the same line sit side by side.
    /// </summary>
    public enum EFrm_ZHN_HBB
    {
        None,
        ChkMain, ChkSide, ChkP1, ChkP2, TotMainP1, TotMainP2, TotSideP1, TotSideP2, FakAmountP1, FakAmountP2,
        DteYearEnd, Pos0101, Pos010201, Pos010202, Pos010203, Pos010204, Pos010205, Pos010206, Pos010207, Pos010208,
        Pos010209, Pos010210, Pos010211, Sum0103, Pos010401, Pos010402, Pos010403, Txt010404, Pos010404, Sum0105, Tot0106,
        Txt020La, Txt020Lb, Txt020Lc, Pos0201a, Pos0201b, Pos0201c, Pos0202a, Pos0202b, Pos0202c, Sum0203a, Sum0203b, Sum0203c,
        Pos0204, Pos030101a, Pos030101e, Pos030102a, Pos030102e, Pos030103a, Pos030103e, Pos030104a, Pos030104e,
        Pos030105a, Pos030105b, Pos030105c, Pos030105d, Pos030105e,
        Pos030106a, Pos030106b, Pos030106c, Pos030106d, Pos030106e, Txt030107,
        Pos030107a, Pos030107b, Pos030107c, Pos030107d, Pos030107e, Pos030108a, Pos030108b, Pos030108c, Pos030108d, Pos030108e,
        Pos030109a, Pos030109b, Pos030109c, Pos030109d, Pos030109e, Pos030110a, Pos030110b, Pos030110c, Pos030110d, Pos030110e,
        Pos030111a, Pos030111b, Pos030111c, Pos030111d, Pos030111e, Sum030112a, Sum030112b, Sum030112c, Sum030112d, Sum030112e,
        Pos030201a, Pos030201b, Pos030201c, Pos030201e, Pos030202a, Pos030202b, Pos030202c, Pos030202e,
        Pos030203a, Pos030203b, Pos030203c, Pos030203e, Txt030204, Pos030204a, Pos030204b, Pos030204c, Pos030204d, Pos030204e,
        Sum030205a, Sum030205b, Sum030205c, Sum030205d, Sum030205e, Tot0303a, Tot0303e,
        Pos030401a, Pos030401b, Pos030401c, Pos030401d, Pos030401e,
        Pos030402a, Pos030402b, Pos030402c, Pos030402d, Pos030402e,
        Pos030403a, Pos030403b, Pos030403c, Pos030403d, Pos030403e,
        Pos030404a, Pos030404b, Pos030404c, Pos030404d, Pos030404e,
        Sum030405a, Sum030405b, Sum030405c, Sum030405d, Sum030405e,
        /// <summary>
        /// Num, Val and Pos triples such as Num030508, Val030508 and Pos030508 belong to one line;
        /// keep the three together and in this order.
        /// </summary>
        Pos030501, Pos030502, Sum030502, Pos030503, Pos030504, Pos030505, Pos030506, Sum030506, Sum030507,
        Num030508, Val030508, Pos030508, Num030509, Val030509, Pos030509, Num030510, Val030510, Pos030510,
        Num030511, Val030511, Pos030511, Pos030512, Sum030512, Sum030513, Pos030514, Pos030515, Pos030516, Pos030517,
        Pos030518, Pos030519, Pos030520, Sum030520, Sum030521, Pos030522, Pos030523, Sum030523, Sum030524, Pos030525,
        Pos030526, Sum030526, Sum030527, Pos030601, Pos030602, Sum030602, Pos030603, Pos030604, Pos030605, Pos030606,
        Pos030607, Pos030608, Pos030609, Pos030610, Sum030610, Sum030611, Num030612, Pos030612, Prc030613, Val030613,
        Pos030613, Sum030613, Pos030614, Pos030615, Pos030616, Pos030617, Pos030618, Sum030618, Pos030619, Pos030620, Sum030621,
        Pos030701, Pos030702, Tot030703, Pos030704,
        Pos0401, Pos0402a, Pos0402b,
        Pos040201, Pos040202, Pos040203, Pos040204, Pos040205,
        Txt050101, Pos050101a, Pos050101b, Pos050101c,
        Txt050102, Pos050102a, Pos050102b, Pos050102c,
        Txt050103, Pos050103a, Pos050103b, Pos050103c,
        Txt050104, Pos050104a, Pos050104b, Pos050104c,
        Txt050105, Pos050105a, Pos050105b, Pos050105c,
        Txt050106, Pos050106a, Pos050106b, Pos050106c, Sum050107a, Sum050107b, Sum050107c,
        Num050201, Num050202, Num050203, Num050204, Num050205, Num050206, Num050207, Num050208,
        Txt050209a, Num050209a, Txt050209b, Num050209b, Num050210, Num050211, Num050212, Num050213, Num050214, Num050215, Num050216,
        Txt050217, Num050217, Sum050218, Num050219, Num050220, Num050221,
        Chk0503a, Chk0503b, Chk0503c, Chk0503d, Chk0503e, Chk0503f, Txt0503f,
        Chk0504a, Chk0504b, Chk0504c, Chk0504d, Chk0504e, Chk0504f,
        Chk0505a, Chk0505b,
        Txt050501, Val050501, Txt050502, Val050502,
        Txt050601, Chk050601, Txt050602, Chk050602,
        TxtMemoa, TxtMemob, TxtMemoc
    };
    /// <summary>
    /// Follows the same numbering rules as EFrm_ZHN_HBB: each member's value is its position after
    /// None, so changes belong only at the end.
    /// </summary>
    public enum EFrm_ZHN_HBG
    {
        None,
        ChkMain, ChkSide, ChkP1, ChkP2, TotMainP1, TotMainP2, TotSideP1, TotSideP2,
        Pos010101a, Pos010101b, Pos010102a, Pos010102b, Pos010103a, Pos010103b, Sum010104a, Sum010104b,
        Pos010105a, Pos010105b, Sum010106a, Sum010106b,
        Pos010201a, Pos010201b, Pos010201c, Pos010201d, Pos010202a, Pos010202b, Pos010202c, Pos010202d, Pos010203a, Pos010203b, Pos010203c, Pos010203d,
        Sum010204a, Sum010204b, Sum010204c, Sum010204d,
        Pos010205a, Pos010205b, Pos010205c, Pos010205d, Pos010206a, Pos010206b, Pos010206c, Pos010206d,
        Sum010207a, Sum010207b, Sum010207c, Sum010207d,
        Pos0201a01, Pos0201a02, Pos0201a03, Pos0201a04, Sum0201a,
        Pos0201b01, Pos0201b02, Pos0201b03, Sum0201b03, Pos0201b04, Pos0201b05, Sum0201b05, Pos0201b06, Pos0201b07, Sum0201b07,
        Pos0201c, Pos0201d, Sum0201d,
        Num0201e01, Val0201e01, Pos0201e01, Num0201e02, Val0201e02, Pos0201e02, Num0201e03, Val0201e03, Pos0201e03,
        Num0201e04, Val0201e04, Pos0201e04, Pos0201e05, Sum0201e,
        Pos0201f01, Pos0201f02, Sum0201f,
        Pos0201g01, Pos0201g02, Pos0201g03, Txt0201g04, Pos0201g04, Sum0201g,
        Pos0201h, Sum0201h,
        Pos0201i01, Pos0201i02, Pos0201i03, Pos0201i04, Sum0201i,
        Sum0201j,
        Pos0201k01, Pos0201k02, Pos0201k03, Pos0201k04, Sum0201k04, Sum0201k,
        Tot0201,
        Pos0202b01, Pos0202b02, Pos0202b03, Sum0202b03, Pos0202b04, Pos0202b05, Pos0202b06, Sum0202b07,
        Pos0202c01, Pos0202c02, Pos0202c03, Pos0202c04, Pos0202c05, Sum0202c05, Pos0202d,
        Pos0202e01, Pos0202e02, Pos0202e03, Pos0202e04, Sum0202e04, Sum0202e,
        Pos0202f01, Pos0202f02, Num0202f03, Pos0202f03, Prc0202f04, Pos0202f04, Sum0202f04,
        Pos0202g01, Pos0202g02, Sum0202g02, Pos0202h,
        Txt0202i01, Pos0202i01, Txt0202i02, Pos0202i02, Txt0202i03, Pos0202i03, Sum0202i03, Tot0202,
        Pos020301, Pos020302, Tot0203,
        Txt030101, Pos030101a, Pos030101b, Pos030101c,
        Txt030102, Pos030102a, Pos030102b, Pos030102c,
        Txt030103, Pos030103a, Pos030103b, Pos030103c,
        Txt030104, Pos030104a, Pos030104b, Pos030104c,
        Txt030105, Pos030105a, Pos030105b, Pos030105c,
        Txt030106, Pos030106a, Pos030106b, Pos030106c, Sum030107a, Sum030107b, Sum030107c,
        Num030201, Num030202, Num030203, Num030204, Num030205, Num030206, Txt030207, Num030207,
        Sum030208, Num030209, Num030210, Num030301, Num030302, Num030303, Num030304, Num030305, Num030306,
        Num030307, Num030308, Txt030309a, Num030309a, Txt030309b, Num030309b, Num030310,
        Pos030401, Pos030402, Pos030403, Pos030404, Pos030405, Pos030406, Pos030407,
        Chk030501, Chk030502, Chk030503, Chk030504, Chk030505, Txt030506,
        Chk030601, Chk030602, Chk030603, Chk030604, Chk030605,
        Txt030701, Val030701, Txt030702, Val030702,
        Txt030801, Chk030801, Txt030802, Chk030802,
        TxtMemoa, TxtMemob, TxtMemoc,
    };
    /// <summary>
    /// Members from None to Val280d1 take the implicit values 0 to 17.
    /// </summary>
    public enum EFrm_ZHN_HFA
    {
        None,
        Val220,
        Val240,
        Val250,
        Val254,
        Val255,
        Val256,
        Val2561,
        Val260,
        Val261,
        Val262,
        Val263,
        Val270,
        Val280,
        Val280a1,
        Val280b1,
        Val280c1,
        Val280d1,
        /// <summary>
        /// The explicit 19 leaves 18 unused, and every following member counts on from 19. Dropping
        /// the assignment would shift Val283 and all later values down by one.
        /// </summary>
        Val292 = 19,
        Val283,
        Chk283,
        Val3160,
        Val284,
        Val284a,
        Val284b1,
        Val284c,
        Val284d1,
        Val284e,
        Val284f1,
        Val284g,
        Val284h,
        Val376,
        Val290,
        Chk290,
        Tot199,
        Tot299a,
        Tot299b,
        Tot310,
        Val310KK,
        Val320,
        Val324,
        Tot350,
        Val370,
        Val372,
        Val374,
        Val365,
        Tot390,
        Val394,
        Val396,
        Val398,
        RefIncP1,
        RefIncP2,
        NetIncP1,
        NetIncP2,
        DblWork,
        Tax220,
        Tax240,
        Tax250,
        Tax254,
        Tax255,
        Tax256,
        Tax260,
        Tax261,
        Tax270,
        Tax280,
        Tax292,
        Tax283,
        Tax3160,
        Tax284,
        Tax376,
        Tax290,
        Tax299,
        Tax199,
        Tax310,
        Tax320,
        Tax324,
        Tax350,
        Tax370,
        Tax372,
        Tax374,
        Tax365,
        Tax390,
        /// <summary>
        /// These second-person variants come after the Tax entries rather than beside their
        /// first-person pairs, so the existing values before them stay unchanged. New members also
        /// belong at the end.
        /// </summary>
        Val280a2,
        Val280b2,
        Val280c2,
        Val280d2,
        Val280e1,
        Val280e2,
        Val284b2,
        Val284d2,
        Val284f2,
        Val284i1,
        Val284i2,
        Val284j1,
        Val284j2,
        Val284k1,
        Val284k2,
    }
    /// <summary>
    /// Explicit values below leave gaps, so a member's number is not its position in the list.
    /// </summary>
    public enum EFrm_ZHN_HFE
    {
        None,
        Val100,Val101,Val102,Val103,Val120,Val121,Val122,Val123,Chk130AHV,Chk130IV,Chk131AHV,Chk131IV,
        /// <summary>
        /// Val100 to Val967 take the values 1 to 22. Val134 = 33 leaves 23 to 32 unused, and Val135
        /// continues at 34.
        /// </summary>
        Val130,Val131,Val960,Val961,Val962,Val963,Val964,Val965,Val966,Val967,Val134 = 33,Val135,
        /// <summary>
        /// Val135 to Txt163 run from 34 to 47. Lst163 = 50 leaves 48 and 49 unused.
        /// </summary>
        Val136,Val137,Val140,Val141,Val142,Val143,Val150,Val151,Val160,Val161,Val162,Val163,Txt163,Lst163 = 50,
        /// <summary>
        /// Val104, Val105 and ChkFabi take 51 to 53. Val164 = 55 leaves 54 unused, and Val180
        /// continues at 56.
        /// </summary>
        Val104,Val105,ChkFabi,Val164 = 55,Val180,Val181,Val183,Val184,Val185,Val186,Val188,Val199,
        /// <summary>
        /// ValBrtP1 follows Val199 at 64, and the Tax entries continue the implicit count from
        /// there.
        /// </summary>
        ValBrtP1,ValBrtP2,DateBizLiq,Name1AlimonyR,Name2AlimonyR,
        Tax100,Tax101,Tax102,Tax103,Tax120,Tax121,Tax122,Tax123,Tax130,Tax131,Tax134,Tax136,
        Tax140,Tax141,Tax142,Tax143,Tax150,Tax160,Tax161,Tax162,Tax163,Tax164,Tax186,Tax188,Tax199
    }
    /// <summary>
    /// Professsion is spelled this way, and references use that spelling; renaming the member means
    /// renaming every reference to it.
    /// </summary>
    public enum EFrm_ZHN_HFP
    {
        None,
        HasPkFonds,
        Professsion,
        Employer,
        WorkPlace,
        ChkPkFonds,
    }
    public enum EFrm_ZHN_HFV
    {
        None,
        Val400,Txt404,Val404,Val406,Val412,Val414,Txt416,Val416,Val9020,
        Val420,Val421,Val422,Val430,Tot460,Val470,Tot490,Val494,Val496,Val498,Val510,Val516,Val519,
        TxtMemo,TxtA05,TxtA07,TxtA08,TxtA09,TxtA10,TxtA11,TxtA12,
        ChkA01,ChkA02,ChkA03,ChkA04,ChkA05,ChkA06,ChkA07,ChkA08,ChkA09,ChkA10,ChkA11,ChkA12,ChkAList
    }
    /// <summary>
    /// Txt and Pos pairs share a line number, with the text label placed just before its amount.
    /// </summary>
    public enum EFrm_ZHN_HKB
    {
        None,
        Txt3100,Pos3100,Txt3101,Pos3101,Txt3102,Pos3102,Pos3120a,Pos3120b,
        Txt3130,Pos3130,Txt3131,Pos3131,Txt3132,Pos3132,Txt3133,Pos3133,
        Txt3150,Pos3150a,Pos3150b,Tot3155,Txt3103,Tot3103
    }
    public enum EFrm_ZHN_HKK
    {
        None,
        Pos300,Txt301,Pos301,Txt302,Pos302,Txt303,Pos303,Txt304,Pos304,Txt305,Pos305,Txt307,Pos307,
        Txt308,Pos308,Txt311,Pos311,Txt312,Pos312,Pos314,Txt315,Pos315,Pos317a,Pos317b,Pos318a,
        Pos318b,Tot313, Tot320
    }
    public enum EFrm_ZHN_HLG
    {
        None,
        TxtName, TxtSubL1, TxtSubL2, TxtBranch,TxtPrsL1, TxtPrsL2, TxtPrsL3,
        ValUID, DteBYear1, DteBYear2, ChkMethod,Txt01Lsch, Dte01Sale, Txt0207,
        Val0401, Val0402, Val0403, Val0404,Val0405, Val0406, Val0407, Val0408,Val0409, Val0410, Val0411, Val0412,Val0413, Val0414, Val0415, Val0416,Val0417,
        Val0501,Val0502,Val0503,Val0504,Val0505,Val0506,Val0507,Val0508,Val0509,
    }
    /// <summary>
    /// The P1 and P2 members come in pairs for two persons. The Val, SubTot and ValTot groups
    /// follow the order of the summary's income, deduction, property and debt blocks.
    /// </summary>
    public enum EFrm_ZHN_HPB
    {
        None,
        /// <summary>
        /// Professsion is spelled the same way as in EFrm_ZHN_HFP; keep the two spellings identical
        /// if either is renamed.
        /// </summary>
        TxtFrom, DteMove, IsInterim,TxtLastTax, TxtMemo1, TxtMemo2,HasPkFondsP1, HasPkFondsP2,
        ProfesssionP1, ProfesssionP2, EmployerP1, EmployerP2, WorkPlaceP1, WorkPlaceP2,
        ValIncP1, ValIncP2, ValIncRent, ValIncIct, ValIncFenlevel, ValIncEst, ValCstEst, SubTotEst, ValTotEst,
        TotIncBrt, ValJobTravel, ValJobFood, ValJobExp, SubTotJob, ValTotJob,
        ValRedHVP, ValRedDBT, ValRedAlmny, ValRedFenlevel, TotRed, ValTotInc, ValTotRed,
        TotIncNet, LblIncNet, NumDayCount, TotIncBase,
        ValPropMove, ValPropEst, ValPropFenlevel, SubTotProp, ValTotProp,
        ValDbtEst, ValDbtFenlevel, SubTotDbt, ValTotDbt,
        TotPropNet,
    }
    public enum EFrm_ZHN_HVP
    {
        None,
        Pos601, Pos602, Pos603, Pos604, Pos605, Pos606, Pos607, 
        Txt601, Txt602, Txt603, Txt605, Max604, Max611, Max612, Max613, Max614, Max615, Max616,
        Count613, Count614, Count615, Tot270, MaxAuto
    }
    public enum EFrm_ZHN_IKA
    {
        None,
        Recalc, IsActive, AssTxt1, AssTxt2, DbtTxt1, DbtTxt2, DbtTxt3, DbtTxt4, DbtTxt5, DbtTxt6,
        EqtNoRate, EqtRate, IncTxt1, IncTxt2, IncTxt3, IncTxt4, IncTxt5, RedTxt1, RedTxt2, RedTxt3, RedTxt4, RedTxt5, RedTxt6,
        Tot394, Tot396, Tot494, Tot496
    }
    /// <summary>
    /// HasTable comes first so that the totals keep their values 2 and up.
    /// </summary>
    public enum EFrm_ZHN_MEK
    {
        None,
        HasTable,
        Tot162, Tot414
    }
    /// <summary>
    /// Shares its layout with EFrm_ZHN_MEK: HasTable is 1 and the totals follow it.
    /// </summary>
    public enum EFrm_ZHN_FENLEVEL
    {
        None,
        HasTable,
        Tot163, Tot284, Tot416
    }
    public enum EFrm_ZHN_MSE
    {
        None,
        TotMain, TotSide, TotAHV, TotBVG, TotInterest, TotLiab, TotEqty, IctInc, IctVal, EstDiffTax, EstDiffRep, EstInterest
    }
    public enum EFrm_ZHN_QBB
    {
        None,
        ValP01, ValP02, ValP03, ValP04, TotP4799,
        ValL01, TotL4798,
        Tot4799,
        ValPart, ValEqty, TotAsset, TotLiabs
    }
    public enum EFrm_ZHN_QBP
    {
        None,
        TotQBP, Rate4599, Tot4599,
    }
    /// <summary>
    /// The values of the tax calculation entries follow the order in which they are listed here.
    /// </summary>
    public enum EFrm_ZHN_RGD
    {
        None,
        DayCount,
        TariffCH, TariffZH,
        KeyBFS, KeySection, KeyRel1, KeyRel2,
        Val390Ste, ValPerson, Val390Rate,
        Val398Ste, Val398Tax, 
        Val151Ste, Val151Base, Val151Rate, Val151Tax,
        TaxSimple,
        /// <summary>
        /// Unused1 holds its place so that Val490Rate and every later member keep their numbers;
        /// removing it would shift them all down by one.
        /// </summary>
        Val490Ste, Unused1, Val490Rate,
        Val498Ste, Val498Tax,
        /// <summary>
        /// The Tax and Prc entries pair up in the same order: canton, city, then the religious tax
        /// for P1 and P2.
        /// </summary>
        TaxCanton, TaxCity, TaxRelP1, TaxRelP2, PrcCanton, PrcCity, PrcRelP1, PrcRelP2, TaxPerson, TaxTotal, 
        VatReduce, TaxReduce, TaxPayable, 
        NumPGY, PgyReduce,
        ValBrtPrc, ValNetPrc, ValTotPrc, ValNewPrc,
        VatMemo, TaxMemo,
        ShowChart, TxtComment
    }
}
