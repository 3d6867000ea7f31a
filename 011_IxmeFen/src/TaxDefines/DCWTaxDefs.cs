/*
 * Numbers the cells of a set of tax form sheets, one enum per sheet, and lays the names that other
 * readers use for those cells over the same numbers. Each enum first lists its cells from None =
 * 0, so a cell's value is its position in that list. Later blocks only add aliases, whose values
 * come from references back to that list, and members with explicit integers name cells the list
 * lacks. The enums share no state and are independent of one another, so one name in two enums,
 * such as CalTax, can carry different values.
 */
using IxmeFen.TaxDefines;
using System.Windows;
using System.Windows.Controls;

namespace IxmeFen.TaxDefines
{
    /// <summary>
    /// Cells of the HBA sheet: a base list of 32 slots (values 1 to 32) followed by several alias
    /// sets onto them. Because many names share one value, Enum.ToString or Enum.GetName on such a
    /// value may return any one of its names, so text made from a value need not match the name
    /// used in code. A switch also cannot list two names of one value as separate case labels.
    /// </summary>
    public enum EFrm_ZHN_HBA
    {
        /// <summary>
        /// None takes 0, the value of an unset field or default(EFrm_ZHN_HBA), so an unset cell
        /// reference reads as None rather than as a real cell.
        /// </summary>
        None,
        /// <summary>
        /// Members without an initializer take the previous value plus one: Val201 = 1 up to Val213
        /// = 9, Val2860 = 10, and only then Val214 = 11. Numeric order follows this list, not the
        /// number in the name. Inserting a member anywhere here would shift every later value and
        /// every alias that refers to them.
        /// </summary>
        Val201, Val202, Val204, Val205, Val206, Val208, Val210, Val212, Val213, Val2860,
        /// <summary>
        /// DaysShift = 15 closes the amounts; Val220 just before it is 14, the value that
        /// _14_Sum_Total, JobExpTotal and EWE1A_HFP all resolve to.
        /// </summary>
        Val214, Val216, Val217, Val220,  DaysShift,
        /// <summary>
        /// The six text cells take 16 to 21 in the order written, Txt201 = 16 through Txt217 = 21.
        /// </summary>
        Txt201, Txt202, Txt206, Txt210, Txt213, Txt217,
        /// <summary>
        /// MotoReason1..4 take 22 to 25, and the seven Moto/Fabi flags that follow take 26 to 32,
        /// so FabiMany = 32 is the highest value in this enum.
        /// </summary>
        MotoReason1, MotoReason2, MotoReason3, MotoReason4,
        MotoAuto, MotoBike, MotoLease, MotoMany, FabiAuto, FabiBike, FabiMany,
        // 014 names: F0212NNN and _NN_* are the member of value NNN; VM_ZHN_HBA2's cells follow the same 32 slots in order
        _01_Des_Zeitungen = Val201, _02_Des_Zweitwohnung = Val202, _03_Des_Verpflegung = Val204,
        /// <summary>
        /// _15_Tag_Schichtarbeit is written between _06 and _07 yet equals DaysShift = 15. Only an
        /// alias's initializer sets its value, not its place in the source. Every alias here has an
        /// initializer, so none of them moves the implicit count of the base list.
        /// </summary>
        _04_Ent_Verpflegung = Val205, _05_Ent_Schichtarbeit = Val206, _06_Ent_Schichtarbeit_Tage = Val208,
        _15_Tag_Schichtarbeit = DaysShift, _07_Net_JobCosts = Val210, _08_Sum_JobCostsFlat = Val212,
        _09_Sum_JobCostsReal = Val213, _10_Tag_Aufenthalt = Val2860, _12_Net_IncomeR = Val216,
        _13_Sum_Schichtarbeit = Val217, _14_Sum_Total = Val220, _22_Job2Sideline = MotoReason1,
        _23_Sideline2Job = MotoReason2, _24_Job2StayInCanton = MotoReason3, _25_Zuzug = MotoReason4,
        /// <summary>
        /// The F0212NNN block names all 32 slots, from F0212001 = Val201 = 1 to F0212032 = FabiMany
        /// = 32. The _NN_ set above leaves 11, 16 to 21, 26, 27 and 29 to 32 without a name.
        /// </summary>
        _28_Vehicle2jobExpanses = MotoLease, F0212001 = Val201, F0212002 = Val202, F0212003 = Val204,
        F0212004 = Val205, F0212005 = Val206, F0212006 = Val208, F0212007 = Val210, F0212008 = Val212,
        F0212009 = Val213, F0212010 = Val2860, F0212011 = Val214, F0212012 = Val216, F0212013 = Val217,
        F0212014 = Val220, F0212015 = DaysShift, F0212016 = Txt201, F0212017 = Txt202, F0212018 = Txt206,
        F0212019 = Txt210, F0212020 = Txt213, F0212021 = Txt217, F0212022 = MotoReason1, F0212023 = MotoReason2,
        F0212024 = MotoReason3, F0212025 = MotoReason4, F0212026 = MotoAuto, F0212027 = MotoBike, F0212028 = MotoLease,
        /// <summary>
        /// The Amount/Owner/Remark/Confirm names form a further full set over the same 32 values.
        /// AmountSalary = 1 through AmountDeduction = 14 and AmountDeductAdd = 15, then OwnerName
        /// and OwnerItCode = 16, 17 and RemarkText1..4 = 18..21. ConfirmPublish, ConfirmSelf,
        /// ConfirmYoung and OwnerSelf take 22..25, and OwnerBicycle through OwnerOther4 take
        /// 26..32.
        /// </summary>
        F0212029 = MotoMany, F0212030 = FabiAuto, F0212031 = FabiBike, F0212032 = FabiMany, AmountSalary = Val201,
        AmountRPdAl = Val202, AmountEdRPd = Val204, AmountLoans = Val205, AmountEduLoans = Val206,
        AmountRApiPro = Val208, AmountEduBounty = Val210, AmountEduSupport = Val212, AmountEduRefund = Val213,
        AmountRPdEdAll = Val2860, AmountJobOther = Val214, AmountJobRefund = Val216, AmountInflation = Val217,
        AmountDeduction = Val220, AmountDeductAdd = DaysShift, OwnerName = Txt201, OwnerItCode = Txt202,
        RemarkText1 = Txt206, RemarkText2 = Txt210, RemarkText3 = Txt213, RemarkText4 = Txt217,
        ConfirmPublish = MotoReason1, ConfirmSelf = MotoReason2, ConfirmYoung = MotoReason3, OwnerSelf = MotoReason4,
        OwnerBicycle = MotoAuto, OwnerTransport = MotoBike, OwnerReasons = MotoLease, OwnerOther1 = MotoMany,
        /// <summary>
        /// The MAX names reach only DaysShift (15) and the seven flags: MAX19c3_HBA = MotoAuto = 26
        /// up to MAX19c9_HBA = FabiMany = 32, the digit in the name running in step with the value.
        /// </summary>
        OwnerOther2 = FabiAuto, OwnerOther3 = FabiBike, OwnerOther4 = FabiMany, MAX2av_HBA = DaysShift,
        MAX19c3_HBA = MotoAuto, MAX19c4_HBA = MotoBike, MAX19c5_HBA = MotoLease, MAX19c6_HBA = MotoMany,
        /// <summary>
        /// JobExpTotal adds one more name for 14. With Val220, _14_Sum_Total, F0212014,
        /// AmountDeduction and EWE1A_HFP below, that value carries six names in all.
        /// </summary>
        MAX19c7_HBA = FabiAuto, MAX19c8_HBA = FabiBike, MAX19c9_HBA = FabiMany, JobExpTotal = Val220,
        // VM_ZHN_INC's names: the three travel rows its subtotal caps and the total its own total refers to
        HBA1_Auto = Val201, HBA2_Auto = Val202, FLA1_Auto = Val204, EWE1A_HFP = Val220,
        // import names (SteXTImport.HTB.HBX.LSX.LEX GroupXTNat_HBX): the sheet's amount rows 15..50 in form order less the sums 205
        // and 220 (rows 39 and 50 flag the two effective amounts as VM_ZHN_HBA reads them), the texts beside 201, 202,
        // 206, 210, row 35's one-column day count and the four reason boxes of rows 58..61
        EDIT_DESC_2 = Txt201, EDIT_WORK_DAYS_1 = Val201, EDIT_DESC_3 = Txt202, EDIT_WORK_DAYS_2 = Val202,
        /// <summary>
        /// The import names do not follow value order: EDIT_DESC_2 = Txt201 = 16 comes before
        /// EDIT_DESC_1 = Txt210 = 19, and EDIT_FACT_WEEKS = DaysShift = 15 sits among values 5 to
        /// 11. Txt213 (20), Txt217 (21) and the flags 26 to 32 get no EDIT name.
        /// </summary>
        EDIT_EXTRA_KM_MAIN_DAYS = Val204, EDIT_DESC_4 = Txt206, EDIT_EXTRA_KM_HB_BASE = Val206, EDIT_YEAR_COUNT = Val208,
        EDIT_DESC_1 = Txt210, EDIT_FACT_WEEKS = DaysShift, EDIT_EXTRA_KM_HB_COUNT = Val210, EDIT_EXTRA_FOOD_BASE = Val212,
        EDIT_EXTRA_FOOD_COUNT = Val213, EDIT_EXTRA_ACCOM_BASE = Val2860, EDIT_EXTRA_ACCOM_COUNT = Val214,
        EDIT_OTHER_BASE = Val216, EDIT_OTHER_COUNT = Val217, EDIT_OUTSIDE_HB_AFTER_2017_1 = MotoReason1,
        EDIT_OUTSIDE_HB_AFTER_2017_2 = MotoReason2, EDIT_OUTSIDE_HB_AFTER_2017_3 = MotoReason3,
        EDIT_OUTSIDE_HB_AFTER_2017_4 = MotoReason4,

    };
    /// <summary>
    /// Cells of the HBB sheet in page order, None = 0 through TxtMemoc = 302, with no explicit
    /// value anywhere in the base list, so each cell's value is its count from the start. Alias
    /// sets follow: numeric names, the Chk/Five names for the header cells, and the per-page import
    /// names.
    /// </summary>
    public enum EFrm_ZHN_HBB
    {
        None,
        /// <summary>
        /// The ten header cells come first: ChkMain to ChkP2 = 1..4, TotMainP1..TotSideP2 = 5..8
        /// and FakAmountP1/P2 = 9, 10. DteYearEnd = 11 and Pos0101 = 12 then start the sheet lines.
        /// </summary>
        ChkMain, ChkSide, ChkP1, ChkP2, TotMainP1, TotMainP2, TotSideP1, TotSideP2, FakAmountP1, FakAmountP2,
        DteYearEnd, Pos0101, Pos010201, Pos010202, Pos010203, Pos010204, Pos010205, Pos010206, Pos010207, Pos010208,
        /// <summary>
        /// Sum0103 = 24 follows Pos010211 = 23 and Sum0105 = 30 follows Pos010404 = 29, with
        /// Tot0106 = 31 after it. The text cell Txt010404 = 28 sits just before its amount
        /// Pos010404 = 29.
        /// </summary>
        Pos010209, Pos010210, Pos010211, Sum0103, Pos010401, Pos010402, Pos010403, Txt010404, Pos010404, Sum0105, Tot0106,
        /// <summary>
        /// The page-2 grid is laid out row by row: the three label cells Txt020La..Lc = 32..34,
        /// then the a/b/c cells of row 0201 (35..37) and 0202 (38..40), then Sum0203a..c = 41..43.
        /// </summary>
        Txt020La, Txt020Lb, Txt020Lc, Pos0201a, Pos0201b, Pos0201c, Pos0202a, Pos0202b, Pos0202c, Sum0203a, Sum0203b, Sum0203c,
        /// <summary>
        /// From section 03 on, the trailing letter is the column. Rows 030101 to 030104 carry only
        /// a and e and take two values each (Pos030101a = 45, Pos030101e = 46). Rows 030105 onward
        /// carry a to e and take five (Pos030105a = 53 to Pos030105e = 57).
        /// </summary>
        Pos0204, Pos030101a, Pos030101e, Pos030102a, Pos030102e, Pos030103a, Pos030103e, Pos030104a, Pos030104e,
        Pos030105a, Pos030105b, Pos030105c, Pos030105d, Pos030105e,
        /// <summary>
        /// Txt030107 = 63 precedes the five cells of its row (64..68); Txt030204 = 106 does the
        /// same for Pos030204a..e = 107..111.
        /// </summary>
        Pos030106a, Pos030106b, Pos030106c, Pos030106d, Pos030106e, Txt030107,
        Pos030107a, Pos030107b, Pos030107c, Pos030107d, Pos030107e, Pos030108a, Pos030108b, Pos030108c, Pos030108d, Pos030108e,
        Pos030109a, Pos030109b, Pos030109c, Pos030109d, Pos030109e, Pos030110a, Pos030110b, Pos030110c, Pos030110d, Pos030110e,
        Pos030111a, Pos030111b, Pos030111c, Pos030111d, Pos030111e, Sum030112a, Sum030112b, Sum030112c, Sum030112d, Sum030112e,
        /// <summary>
        /// Rows 030201 to 030203 have a, b, c and e but no d, four values each (94..105). Their sum
        /// row Sum030205 has all five columns (112..116), and Tot0303a/e = 117, 118 carry only a
        /// and e.
        /// </summary>
        Pos030201a, Pos030201b, Pos030201c, Pos030201e, Pos030202a, Pos030202b, Pos030202c, Pos030202e,
        Pos030203a, Pos030203b, Pos030203c, Pos030203e, Txt030204, Pos030204a, Pos030204b, Pos030204c, Pos030204d, Pos030204e,
        Sum030205a, Sum030205b, Sum030205c, Sum030205d, Sum030205e, Tot0303a, Tot0303e,
        Pos030401a, Pos030401b, Pos030401c, Pos030401d, Pos030401e,
        Pos030402a, Pos030402b, Pos030402c, Pos030402d, Pos030402e,
        Pos030403a, Pos030403b, Pos030403c, Pos030403d, Pos030403e,
        Pos030404a, Pos030404b, Pos030404c, Pos030404d, Pos030404e,
        Sum030405a, Sum030405b, Sum030405c, Sum030405d, Sum030405e,
        /// <summary>
        /// Section 0305 is single-column, and each Sum directly follows the lines before it, e.g.
        /// Sum030502 = 146 after Pos030501 = 144 and Pos030502 = 145.
        /// </summary>
        Pos030501, Pos030502, Sum030502, Pos030503, Pos030504, Pos030505, Pos030506, Sum030506, Sum030507,
        Num030508, Val030508, Pos030508, Num030509, Val030509, Pos030509, Num030510, Val030510, Pos030510,
        Num030511, Val030511, Pos030511, Pos030512, Sum030512, Sum030513, Pos030514, Pos030515, Pos030516, Pos030517,
        Pos030518, Pos030519, Pos030520, Sum030520, Sum030521, Pos030522, Pos030523, Sum030523, Sum030524, Pos030525,
        Pos030526, Sum030526, Sum030527, Pos030601, Pos030602, Sum030602, Pos030603, Pos030604, Pos030605, Pos030606,
        Pos030607, Pos030608, Pos030609, Pos030610, Sum030610, Sum030611, Num030612, Pos030612, Prc030613, Val030613,
        Pos030613, Sum030613, Pos030614, Pos030615, Pos030616, Pos030617, Pos030618, Sum030618, Pos030619, Pos030620, Sum030621,
        /// <summary>
        /// Tot030703 = 215 also answers to _215, and Pos030704 = 216 is the last cell of section 3.
        /// </summary>
        Pos030701, Pos030702, Tot030703, Pos030704,
        Pos0401, Pos0402a, Pos0402b,
        Pos040201, Pos040202, Pos040203, Pos040204, Pos040205,
        /// <summary>
        /// Section 0501 repeats one shape six times: a Txt label, then three amounts a, b, c
        /// (Txt050101 = 225, Pos050101a..c = 226..228). The column sums Sum050107a..c = 249..251
        /// close it.
        /// </summary>
        Txt050101, Pos050101a, Pos050101b, Pos050101c,
        Txt050102, Pos050102a, Pos050102b, Pos050102c,
        Txt050103, Pos050103a, Pos050103b, Pos050103c,
        Txt050104, Pos050104a, Pos050104b, Pos050104c,
        Txt050105, Pos050105a, Pos050105b, Pos050105c,
        Txt050106, Pos050106a, Pos050106b, Pos050106c, Sum050107a, Sum050107b, Sum050107c,
        /// <summary>
        /// Section 0502 is all Num cells apart from two text/number pairs (Txt050209a/b with
        /// Num050209a/b, 260..263), the text Txt050217 = 271 and the sum Sum050218 = 273.
        /// </summary>
        Num050201, Num050202, Num050203, Num050204, Num050205, Num050206, Num050207, Num050208,
        Txt050209a, Num050209a, Txt050209b, Num050209b, Num050210, Num050211, Num050212, Num050213, Num050214, Num050215, Num050216,
        Txt050217, Num050217, Sum050218, Num050219, Num050220, Num050221,
        /// <summary>
        /// The Chk blocks hold boolean cells. 0503 has six (277..282) plus the text Txt0503f = 283
        /// after its last box, 0504 has six (284..289) and 0505 has two (290, 291).
        /// </summary>
        Chk0503a, Chk0503b, Chk0503c, Chk0503d, Chk0503e, Chk0503f, Txt0503f,
        Chk0504a, Chk0504b, Chk0504c, Chk0504d, Chk0504e, Chk0504f,
        Chk0505a, Chk0505b,
        /// <summary>
        /// The Txt/Val and Txt/Chk pairs 292..299 precede the three memo texts. TxtMemoc = 302 is
        /// the highest value here, and every alias below resolves to a value between 1 and 302.
        /// </summary>
        Txt050501, Val050501, Txt050502, Val050502,
        Txt050601, Chk050601, Txt050602, Chk050602,
        TxtMemoa, TxtMemob, TxtMemoc,
        // 014 names: HBB_ItmNNN, _NNN and FHNNN are the member of value NNN
        FH003 = ChkP1, FH027 = Pos010403, FH210 = Pos030619, HBB_Itm012 = Pos0101, HBB_Itm013 = Pos010201,
        HBB_Itm014 = Pos010202, HBB_Itm015 = Pos010203, HBB_Itm016 = Pos010204, HBB_Itm017 = Pos010205,
        HBB_Itm018 = Pos010206, HBB_Itm019 = Pos010207, HBB_Itm020 = Pos010208, HBB_Itm021 = Pos010209,
        HBB_Itm022 = Pos010210, HBB_Itm023 = Pos010211, HBB_Itm024 = Sum0103, HBB_Itm025 = Pos010401,
        HBB_Itm026 = Pos010402, HBB_Itm027 = Pos010403, HBB_Itm028 = Txt010404, HBB_Itm029 = Pos010404,
        HBB_Itm030 = Sum0105, HBB_Itm031 = Tot0106, HBB_Itm032 = Txt020La, HBB_Itm033 = Txt020Lb,
        HBB_Itm034 = Txt020Lc, HBB_Itm035 = Pos0201a, HBB_Itm036 = Pos0201b, HBB_Itm037 = Pos0201c,
        HBB_Itm038 = Pos0202a, HBB_Itm039 = Pos0202b, HBB_Itm040 = Pos0202c, HBB_Itm041 = Sum0203a,
        HBB_Itm042 = Sum0203b, HBB_Itm043 = Sum0203c, HBB_Itm044 = Pos0204, HBB_Itm045 = Pos030101a,
        HBB_Itm046 = Pos030101e, HBB_Itm047 = Pos030102a, HBB_Itm048 = Pos030102e, HBB_Itm049 = Pos030103a,
        HBB_Itm050 = Pos030103e, HBB_Itm051 = Pos030104a, HBB_Itm052 = Pos030104e, HBB_Itm053 = Pos030105a,
        HBB_Itm054 = Pos030105b, HBB_Itm055 = Pos030105c, HBB_Itm056 = Pos030105d, HBB_Itm057 = Pos030105e,
        HBB_Itm058 = Pos030106a, HBB_Itm059 = Pos030106b, HBB_Itm060 = Pos030106c, HBB_Itm061 = Pos030106d,
        HBB_Itm062 = Pos030106e, HBB_Itm063 = Txt030107, HBB_Itm064 = Pos030107a, HBB_Itm065 = Pos030107b,
        HBB_Itm066 = Pos030107c, HBB_Itm067 = Pos030107d, HBB_Itm068 = Pos030107e, HBB_Itm069 = Pos030108a,
        HBB_Itm070 = Pos030108b, HBB_Itm071 = Pos030108c, HBB_Itm072 = Pos030108d, HBB_Itm073 = Pos030108e,
        HBB_Itm074 = Pos030109a, HBB_Itm075 = Pos030109b, HBB_Itm076 = Pos030109c, HBB_Itm077 = Pos030109d,
        HBB_Itm078 = Pos030109e, HBB_Itm079 = Pos030110a, HBB_Itm080 = Pos030110b, HBB_Itm081 = Pos030110c,
        HBB_Itm082 = Pos030110d, HBB_Itm083 = Pos030110e, HBB_Itm084 = Pos030111a, HBB_Itm085 = Pos030111b,
        HBB_Itm086 = Pos030111c, HBB_Itm087 = Pos030111d, HBB_Itm088 = Pos030111e, HBB_Itm089 = Sum030112a,
        HBB_Itm090 = Sum030112b, HBB_Itm091 = Sum030112c, HBB_Itm092 = Sum030112d, HBB_Itm093 = Sum030112e,
        HBB_Itm094 = Pos030201a, HBB_Itm095 = Pos030201b, HBB_Itm096 = Pos030201c, HBB_Itm097 = Pos030201e,
        HBB_Itm098 = Pos030202a, HBB_Itm099 = Pos030202b, HBB_Itm100 = Pos030202c, HBB_Itm101 = Pos030202e,
        HBB_Itm102 = Pos030203a, HBB_Itm103 = Pos030203b, HBB_Itm104 = Pos030203c, HBB_Itm105 = Pos030203e,
        HBB_Itm106 = Txt030204, HBB_Itm107 = Pos030204a, HBB_Itm108 = Pos030204b, HBB_Itm109 = Pos030204c,
        HBB_Itm110 = Pos030204d, HBB_Itm111 = Pos030204e, HBB_Itm112 = Sum030205a, HBB_Itm113 = Sum030205b,
        HBB_Itm114 = Sum030205c, HBB_Itm115 = Sum030205d, HBB_Itm116 = Sum030205e, HBB_Itm117 = Tot0303a,
        HBB_Itm118 = Tot0303e, HBB_Itm119 = Pos030401a, HBB_Itm120 = Pos030401b, HBB_Itm121 = Pos030401c,
        HBB_Itm122 = Pos030401d, HBB_Itm123 = Pos030401e, HBB_Itm124 = Pos030402a, HBB_Itm125 = Pos030402b,
        HBB_Itm126 = Pos030402c, HBB_Itm127 = Pos030402d, HBB_Itm128 = Pos030402e, HBB_Itm129 = Pos030403a,
        HBB_Itm130 = Pos030403b, HBB_Itm131 = Pos030403c, HBB_Itm132 = Pos030403d, HBB_Itm133 = Pos030403e,
        HBB_Itm134 = Pos030404a, HBB_Itm135 = Pos030404b, HBB_Itm136 = Pos030404c, HBB_Itm137 = Pos030404d,
        HBB_Itm138 = Pos030404e, HBB_Itm139 = Sum030405a, HBB_Itm140 = Sum030405b, HBB_Itm141 = Sum030405c,
        HBB_Itm142 = Sum030405d, HBB_Itm143 = Sum030405e, HBB_Itm144 = Pos030501, HBB_Itm145 = Pos030502,
        HBB_Itm146 = Sum030502, HBB_Itm147 = Pos030503, HBB_Itm148 = Pos030504, HBB_Itm149 = Pos030505,
        HBB_Itm150 = Pos030506, HBB_Itm151 = Sum030506, HBB_Itm152 = Sum030507, HBB_Itm153 = Num030508,
        HBB_Itm154 = Val030508, HBB_Itm155 = Pos030508, HBB_Itm156 = Num030509, HBB_Itm157 = Val030509,
        HBB_Itm158 = Pos030509, HBB_Itm159 = Num030510, HBB_Itm160 = Val030510, HBB_Itm161 = Pos030510,
        HBB_Itm162 = Num030511, HBB_Itm163 = Val030511, HBB_Itm164 = Pos030511, HBB_Itm165 = Pos030512,
        HBB_Itm166 = Sum030512, HBB_Itm167 = Sum030513, HBB_Itm168 = Pos030514, HBB_Itm169 = Pos030515,
        HBB_Itm170 = Pos030516, HBB_Itm171 = Pos030517, HBB_Itm172 = Pos030518, HBB_Itm173 = Pos030519,
        HBB_Itm174 = Pos030520, HBB_Itm175 = Sum030520, HBB_Itm176 = Sum030521, HBB_Itm177 = Pos030522,
        HBB_Itm178 = Pos030523, HBB_Itm179 = Sum030523, HBB_Itm180 = Sum030524, HBB_Itm181 = Pos030525,
        HBB_Itm182 = Pos030526, HBB_Itm183 = Sum030526, HBB_Itm184 = Sum030527, HBB_Itm185 = Pos030601,
        HBB_Itm186 = Pos030602, HBB_Itm187 = Sum030602, HBB_Itm188 = Pos030603, HBB_Itm189 = Pos030604,
        HBB_Itm190 = Pos030605, HBB_Itm191 = Pos030606, HBB_Itm192 = Pos030607, HBB_Itm193 = Pos030608,
        HBB_Itm194 = Pos030609, HBB_Itm195 = Pos030610, HBB_Itm196 = Sum030610, HBB_Itm197 = Sum030611,
        HBB_Itm198 = Num030612, HBB_Itm199 = Pos030612, HBB_Itm200 = Prc030613, HBB_Itm201 = Val030613,
        HBB_Itm202 = Pos030613, HBB_Itm203 = Sum030613, HBB_Itm204 = Pos030614, HBB_Itm205 = Pos030615,
        HBB_Itm206 = Pos030616, HBB_Itm207 = Pos030617, HBB_Itm208 = Pos030618, HBB_Itm209 = Sum030618,
        HBB_Itm210 = Pos030619, HBB_Itm211 = Pos030620, HBB_Itm212 = Sum030621, HBB_Itm213 = Pos030701,
        HBB_Itm214 = Pos030702, HBB_Itm215 = Tot030703, HBB_Itm216 = Pos030704, HBB_Itm217 = Pos0401,
        HBB_Itm218 = Pos0402a, HBB_Itm219 = Pos0402b, HBB_Itm220 = Pos040201, HBB_Itm221 = Pos040202,
        HBB_Itm222 = Pos040203, HBB_Itm223 = Pos040204, HBB_Itm224 = Pos040205, HBB_Itm225 = Txt050101,
        HBB_Itm226 = Pos050101a, HBB_Itm227 = Pos050101b, HBB_Itm228 = Pos050101c, HBB_Itm229 = Txt050102,
        HBB_Itm230 = Pos050102a, HBB_Itm231 = Pos050102b, HBB_Itm232 = Pos050102c, HBB_Itm233 = Txt050103,
        HBB_Itm234 = Pos050103a, HBB_Itm235 = Pos050103b, HBB_Itm236 = Pos050103c, HBB_Itm237 = Txt050104,
        HBB_Itm238 = Pos050104a, HBB_Itm239 = Pos050104b, HBB_Itm240 = Pos050104c, HBB_Itm241 = Txt050105,
        HBB_Itm242 = Pos050105a, HBB_Itm243 = Pos050105b, HBB_Itm244 = Pos050105c, HBB_Itm245 = Txt050106,
        HBB_Itm246 = Pos050106a, HBB_Itm247 = Pos050106b, HBB_Itm248 = Pos050106c, HBB_Itm249 = Sum050107a,
        HBB_Itm250 = Sum050107b, HBB_Itm251 = Sum050107c, HBB_Itm252 = Num050201, HBB_Itm253 = Num050202,
        HBB_Itm254 = Num050203, HBB_Itm255 = Num050204, HBB_Itm256 = Num050205, HBB_Itm257 = Num050206,
        HBB_Itm258 = Num050207, HBB_Itm259 = Num050208, HBB_Itm260 = Txt050209a, HBB_Itm261 = Num050209a,
        HBB_Itm262 = Txt050209b, HBB_Itm263 = Num050209b, HBB_Itm264 = Num050210, HBB_Itm265 = Num050211,
        HBB_Itm266 = Num050212, HBB_Itm267 = Num050213, HBB_Itm268 = Num050214, HBB_Itm269 = Num050215,
        HBB_Itm270 = Num050216, HBB_Itm271 = Txt050217, HBB_Itm272 = Num050217, HBB_Itm273 = Sum050218,
        HBB_Itm274 = Num050219, HBB_Itm275 = Num050220, HBB_Itm276 = Num050221, HBB_Itm277 = Chk0503a,
        HBB_Itm278 = Chk0503b, HBB_Itm279 = Chk0503c, HBB_Itm280 = Chk0503d, HBB_Itm281 = Chk0503e,
        HBB_Itm282 = Chk0503f, HBB_Itm283 = Txt0503f, HBB_Itm284 = Chk0504a, HBB_Itm285 = Chk0504b,
        HBB_Itm286 = Chk0504c, HBB_Itm287 = Chk0504d, HBB_Itm288 = Chk0504e, HBB_Itm289 = Chk0504f,
        HBB_Itm290 = Chk0505a, HBB_Itm291 = Chk0505b, HBB_Itm292 = Txt050501, HBB_Itm293 = Val050501,
        HBB_Itm294 = Txt050502, HBB_Itm295 = Val050502, HBB_Itm296 = Txt050601, HBB_Itm297 = Chk050601,
        HBB_Itm298 = Txt050602, HBB_Itm299 = Chk050602, HBB_Itm300 = TxtMemoa, HBB_Itm301 = TxtMemob,
        /// <summary>
        /// The four totals and the two Fak amounts have two numeric spellings each: _5.._10 and
        /// HBB_Five01..06 both cover 5 to 10. So HBB_Five05 and _9 are the same cell, FakAmountP1.
        /// </summary>
        HBB_Itm302 = TxtMemoc, _5 = TotMainP1, _6 = TotMainP2, _7 = TotSideP1, _8 = TotSideP2, _9 = FakAmountP1,
        _10 = FakAmountP2, _31 = Tot0106, _215 = Tot030703, HBB_ChkMain = ChkMain, HBB_ChkSide = ChkSide,
        HBB_ChkP1 = ChkP1, HBB_ChkP2 = ChkP2, HBB_Five01 = TotMainP1, HBB_Five02 = TotMainP2, HBB_Five03 = TotSideP1,
        /// <summary>
        /// HBB_Forward_Date and the import name BB1_PE1future both resolve to DteYearEnd = 11.
        /// </summary>
        HBB_Five04 = TotSideP2, HBB_Five05 = FakAmountP1, HBB_Five06 = FakAmountP2, HBB_Forward_Date = DteYearEnd,
        // SteXT import names (Hilfsblatt B pages 1 to 4, SteXTImport.BB1/BB2/BB3/BB4): the cell that each XT row and column
        // stands for; the XT columns VJ, 67%, Bew and Total are the columns a, b, c and e
        BB1_PE1future = DteYearEnd, BB1_PE1question1 = Pos0101, BB1_P1R1P1_1gruendung = Pos010201,
        BB1_P1R1P1_2fusion = Pos010202, BB1_P1R1P1_3liquidation = Pos010203, BB1_P1R1P1_4verschmelzung = Pos010204,
        BB1_P1R1P1_5spaltung = Pos010205, BB1_P1R1P1_6umwandlung = Pos010206, BB1_P1R1P1_7transferSitz = Pos010207,
        BB1_P1R1P1_8anderes = Pos010208, BB1_P1R1P1_9nation = Pos010209, BB1_P1R1P1_10ZHsitz = Pos010210,
        BB1_P1R1P1_11kapital = Pos010211, BB1_P1R2reingewinn = Pos010401, BB1_P1R3reinverlust = Pos010402,
        BB1_P2Abschreibungen = Pos010403, BB1_P2FirmenWohnungText = Txt010404, BB1_P2FirmenWohnung = Pos010404,
        /// <summary>
        /// The nine bt names run across the page-2 grid row by row: bt1..bt3 are the labels
        /// Txt020La..Lc (32..34), bt4..bt6 are row 0201 a/b/c (35..37), and bt7..bt9 are row 0202
        /// (38..40). The same name endings therefore recur in each row.
        /// </summary>
        BB1_bt1_schuldenName = Txt020La, BB1_bt2_schuldenSchulden = Txt020Lb, BB1_bt3_schuldenZins = Txt020Lc,
        BB1_bt4_schuldenName = Pos0201a, BB1_bt5_schuldenSchulden = Pos0201b, BB1_bt6_schuldenZins = Pos0201c,
        BB1_bt7_schuldenName = Pos0202a, BB1_bt8_schuldenSchulden = Pos0202b, BB1_bt9_schuldenZins = Pos0202c,
        /// <summary>
        /// BB1_page2chk and BB1_page5chk name ChkMain = 1 and ChkP1 = 3; ChkSide (2) and ChkP2 (4)
        /// have no import name.
        /// </summary>
        BB1_P4stillegung = Pos0204, BB1_page2chk = ChkMain, BB1_page5chk = ChkP1, txPos__1_1_1_ALP_VJ__1 = Pos030101a,
        txPos__1_1_1_ALP_Total_ = Pos030101e, txPos__1_1_2_ALP_VJ__1 = Pos030102a,
        txPos__1_1_2_ALP_Total_ = Pos030102e, txPos__1_1_3_ALP_VJ__1 = Pos030103a,
        txPos__1_1_3_ALP_Total_ = Pos030103e, txPos__1_1_4_ALP_VJ__1 = Pos030104a,
        /// <summary>
        /// No BB or txPos name points at a d column, so cells such as Pos030105d = 56 and
        /// Pos030107d = 67 are reached only through their base or HBB_Itm names.
        /// </summary>
        txPos__1_1_4_ALP_Total_ = Pos030104e, txPos_1_1_11_ALP_VJ__1 = Pos030105a, txPos_1_1_11_ALP_67P_2 = Pos030105b,
        txPos_1_1_11_ALP_Bew__3 = Pos030105c, txPos_1_1_11_ALP_Total_ = Pos030105e,
        txPos__1_1_12_ALP_VJ__1 = Pos030106a, txPos__1_1_12_ALP_67P_2 = Pos030106b,
        txPos__1_1_12_ALP_Bew__3 = Pos030106c, txPos__1_1_12_ALP_Total_ = Pos030106e, poLiPos10_Name = Txt030107,
        poLiPos10_ALP_VJ__1 = Pos030107a, poLiPos10_ALP_67P_2 = Pos030107b, poLiPos10_ALP_Bew__3 = Pos030107c,
        poLiPos10_ALP_Total_ = Pos030107e, txPos_1_2_1__ALP_VJ__1 = Pos030108a, txPos_1_2_1__ALP_67P_2 = Pos030108b,
        txPos_1_2_1__ALP_Bew__3 = Pos030108c, txPos_1_2_1__ALP_Total_ = Pos030108e,
        txPos_1_2_2__ALP_VJ__1 = Pos030109a, txPos_1_2_2__ALP_67P_2 = Pos030109b, txPos_1_2_2__ALP_Bew__3 = Pos030109c,
        txPos_1_2_2__ALP_Total_ = Pos030109e, txPos_1_2_4____ALP_VJ__1 = Pos030110a,
        txPos_1_2_4____ALP_67P_2 = Pos030110b, txPos_1_2_4____ALP_Bew__3 = Pos030110c,
        txPos_1_2_4____ALP_Total_ = Pos030110e, txPos_1_3_in_ALP_VJ__1 = Pos030111a,
        txPos_1_3_in_ALP_67P_2 = Pos030111b, txPos_1_3_in_ALP_Bew__3 = Pos030111c,
        txPos_1_3_in_ALP_Total_ = Pos030111e, txPos_1_4_1_2_ALP_VJ__1 = Pos030201a,
        /// <summary>
        /// For rows 030201 to 030203 the import names reach a, b and c but not e, so 97, 101 and
        /// 105 have no import name. poLiPos21 below reaches a, b, c and e of row 030204.
        /// </summary>
        txPos_1_4_1_2_AP_67P_2 = Pos030201b, txPos_1_4_1_2_AP_Bew__3 = Pos030201c, txPos_1_4_2__ALP_VJ__1 = Pos030202a,
        txPos_1_4_2__ALP_67P_2 = Pos030202b, txPos_1_4_2__ALP_Bew__3 = Pos030202c,
        txPos__1_4_3__ALP_VJ__1 = Pos030203a, txPos__1_4_3__ALP_67P_2 = Pos030203b,
        txPos__1_4_3__ALP_Bew__3 = Pos030203c, poLiPos21_Name = Txt030204, poLiPos21_ALP_VJ__1 = Pos030204a,
        poLiPos21_ALP_67P_2 = Pos030204b, poLiPos21_ALP_Bew__3 = Pos030204c, poLiPos21_ALP_Total_ = Pos030204e,
        /// <summary>
        /// Rows 030401 to 030404 and their sum row 030405 are reached in columns a, b and e only;
        /// the c and d cells of that block have no import name.
        /// </summary>
        txPos_1_5_7__ALP_VJ__1 = Pos030401a, txPos_1_5_7__ALP_AP_67P_2 = Pos030401b,
        txPos_1_5_7__ALP_Total_ = Pos030401e, txPos_1_5_8__ALP_VJ__1 = Pos030402a,
        txPos_1_5_8__ALP_AP_67P_2 = Pos030402b, txPos_1_5_8__ALP_Total_ = Pos030402e,
        txPos_1_5_9__ALP_VJ__1 = Pos030403a, txPos_1_5_9__ALP_AP_67P_2 = Pos030403b,
        txPos_1_5_9__ALP_Total_ = Pos030403e, txPos_1_5_10_ALP_VJ__1 = Pos030404a, txPos_1_5_10_AP_67P_2 = Pos030404b,
        txPos_1_5_10_ALP_Total_ = Pos030404e, txPos_1_5_12__ALP_VJ__1 = Sum030405a,
        txPos_1_5_12__ALP_AP_67P_2 = Sum030405b, txPos_1_5_12__ALP_Total_ = Sum030405e,
        txPos_1_5_1___ALP_Total_ = Pos030501, txPos_1_5_2__ALP_Total_ = Pos030502, txPos_1_5_3__ALP_Total_ = Pos030503,
        txPos_1_5_4__ALP_Total_ = Pos030504, txPos_1_5_5__ALP_Total_ = Pos030505, txPos_1_5_6__ALP_Total_ = Pos030506,
        poLiPos44_ALP_Anz_ = Num030508, poLiPos44_ALP_Ertrag_ = Val030508, poLiPos44_ALP_Total_ = Pos030508,
        poLiPos45_ALP_Anz_ = Num030509, poLiPos45_ALP_Ertrag_ = Val030509, poLiPos45_ALP_Total_ = Pos030509,
        poLiPos46_ALP_Anz_ = Num030510, poLiPos46_ALP_Ertrag_ = Val030510, poLiPos46_ALP_Total_ = Pos030510,
        poLiPos47_ALP_Anz_ = Num030511, poLiPos47_ALP_Ertrag_ = Val030511, poLiPos47_ALP_Total_ = Pos030511,
        /// <summary>
        /// Total10_ALP_Total_ is Pos030512 = 165. The B3 names then reach single cells from
        /// Pos030514 to Pos030704, leaving out Pos030515, Val030613, Pos030701, Pos030702 and every
        /// Sum and Tot cell.
        /// </summary>
        Total10_ALP_Total_ = Pos030512, B3_UwBerAuswintB6 = Pos030514, B3_UwBerAuswintB9B10B12 = Pos030516,
        B3_ZeichKompli1B = Pos030517, B3_ZeichKompli2B = Pos030518, B3_ZeichKompli3B = Pos030519,
        B3_ZeichKompli4B = Pos030520, B3_PachtRohbeda1B = Pos030522, B3_PachtRohbeda2B = Pos030523,
        B3_PachtAkonto1B = Pos030525, B3_PachtAkonto2B = Pos030526, B3_AnimalZugB = Pos030601,
        B3_AnimalTragB = Pos030602, B3_AnimalLegebB = Pos030603, B3_AnimalLegaB = Pos030604,
        B3_AnimalMastB = Pos030605, B3_AnimalZuchtB = Pos030606, B3_AnimalMaterB = Pos030607, B3_WoodMatB = Pos030608,
        B3_WoodSaleB = Pos030609, B3_WoodSaleMatB = Pos030610, B3_FeinstB = Num030612, B3_FeinstMwPromDB = Pos030612,
        B3_FeinstPromB = Prc030613, B3_FeinstMwPGefB = Pos030613, B3_FeinstMwGPromB = Pos030614,
        B3_SelbstversHofArbB = Pos030615, B3_SelbstversHofKostB = Pos030616, B3_HofladArbB = Pos030617,
        B3_HofladKostB = Pos030618, B3_AufenthaltsoekonomBetrag = Pos030619, B3_UnterrichtsoekonomBetrag = Pos030620,
        /// <summary>
        /// Sections 04 and 05 mix numbering styles. HBB_B004_1..HBB_B011_1 run over
        /// Pos0401..Pos040205 (217..224). In the 0501 block the labels and c amounts take
        /// HBB_BNNN_1 names, while the a and b amounts take HBB_036..HBB_047.
        /// </summary>
        B3_VerlustPrivatePachtl = Pos030704, HBB_B004_1 = Pos0401, HBB_B005_1 = Pos0402a, HBB_B006_1 = Pos0402b,
        HBB_B007_1 = Pos040201, HBB_B008_1 = Pos040202, HBB_B009_1 = Pos040203, HBB_B010_1 = Pos040204,
        HBB_B011_1 = Pos040205, HBB_B012_1 = Txt050101, HBB_036 = Pos050101a, HBB_037 = Pos050101b,
        HBB_B015_1 = Pos050101c, HBB_B016_1 = Txt050102, HBB_038 = Pos050102a, HBB_039 = Pos050102b,
        HBB_B019_1 = Pos050102c, HBB_B020_1 = Txt050103, HBB_040 = Pos050103a, HBB_041 = Pos050103b,
        HBB_B023_1 = Pos050103c, HBB_B024_1 = Txt050104, HBB_042 = Pos050104a, HBB_043 = Pos050104b,
        HBB_B028_1 = Pos050104c, HBB_B029_1 = Txt050105, HBB_044 = Pos050105a, HBB_045 = Pos050105b,
        HBB_B033_1 = Pos050105c, HBB_B034_1 = Txt050106, HBB_046 = Pos050106a, HBB_047 = Pos050106b,
        /// <summary>
        /// HBB_A050..A061 and HBB_049..057 cover the Num cells of section 0502, not its texts or
        /// Sum050218. The number in one naming style says nothing about another: HBB_A050 is 252
        /// while HBB_Itm050 is 50.
        /// </summary>
        HBB_B037_1 = Pos050106c, HBB_A050 = Num050201, HBB_A051 = Num050202, HBB_A052 = Num050203,
        HBB_A053 = Num050204, HBB_A054 = Num050205, HBB_A055 = Num050206, HBB_A056 = Num050207, HBB_A057 = Num050208,
        HBB_A058 = Num050209a, HBB_A059 = Num050209b, HBB_A060 = Num050210, HBB_049 = Num050211, HBB_050 = Num050212,
        HBB_051 = Num050213, HBB_052 = Num050214, HBB_053 = Num050215, HBB_054 = Num050216, HBB_055 = Num050217,
        HBB_056 = Num050219, HBB_057 = Num050220, HBB_A061 = Num050221, HBB_A062 = Chk0503a, HBB_A063 = Chk0503b,
        HBB_A064 = Chk0503c, HBB_A065 = Chk0503d, HBB_A067 = Chk0503e, HBB_A068 = Chk0503f, HBB_A069 = Chk0504a,
        HBB_A070 = Chk0504b, HBB_A071 = Chk0504c, HBB_A072 = Chk0504d, HBB_A073 = Chk0504e, HBB_A074 = Chk0504f,
        HBB_A075 = Chk0505a, HBB_A076 = Chk0505b, HBB_A077 = Txt050501, HBB_A078 = Val050501, HBB_A079 = Txt050502,
        HBB_A080 = Val050502, HBB_A081 = Txt050601, HBB_A082 = Chk050601, HBB_A083 = Txt050602, HBB_A084 = Chk050602,
        /// <summary>
        /// HBB_A086 = TxtMemob = 301 is the last import name; TxtMemoc (302) and Txt0503f (283)
        /// have none.
        /// </summary>
        HBB_A085 = TxtMemoa, HBB_A086 = TxtMemob
    };
    /// <summary>
    /// Cells of the HBG sheet, listed with no explicit value, so None = 0 through TxtMemoc = 227.
    /// The alias blocks below add numeric names for a few totals, _148.._226 import names for page
    /// 3, and page 2/3 import names.
    /// </summary>
    public enum EFrm_ZHN_HBG
    {
        None,
        /// <summary>
        /// The eight header cells ChkMain..TotSideP2 take 1..8, the same values as in EFrm_ZHN_HBB.
        /// HBG has no FakAmount pair, so Pos010101a already takes 9.
        /// </summary>
        ChkMain, ChkSide, ChkP1, ChkP2, TotMainP1, TotMainP2, TotSideP1, TotSideP2,
        /// <summary>
        /// Page 1 has two blocks. Rows with columns a and b take 9..20, each Sum following its
        /// rows. Rows with a to d take 21..48, where Sum010204 and Sum010207 take four values each.
        /// </summary>
        Pos010101a, Pos010101b, Pos010102a, Pos010102b, Pos010103a, Pos010103b, Sum010104a, Sum010104b,
        Pos010105a, Pos010105b, Sum010106a, Sum010106b,
        Pos010201a, Pos010201b, Pos010201c, Pos010201d, Pos010202a, Pos010202b, Pos010202c, Pos010202d, Pos010203a, Pos010203b, Pos010203c, Pos010203d,
        Sum010204a, Sum010204b, Sum010204c, Sum010204d,
        Pos010205a, Pos010205b, Pos010205c, Pos010205d, Pos010206a, Pos010206b, Pos010206c, Pos010206d,
        Sum010207a, Sum010207b, Sum010207c, Sum010207d,
        /// <summary>
        /// Page 2 interleaves lines and their subtotals, so subtotal values fall between entry
        /// values: Pos0201b03 = 56, Sum0201b03 = 57, Pos0201b04 = 58.
        /// </summary>
        Pos0201a01, Pos0201a02, Pos0201a03, Pos0201a04, Sum0201a,
        Pos0201b01, Pos0201b02, Pos0201b03, Sum0201b03, Pos0201b04, Pos0201b05, Sum0201b05, Pos0201b06, Pos0201b07, Sum0201b07,
        Pos0201c, Pos0201d, Sum0201d,
        /// <summary>
        /// Lines e01 to e04 are Num/Val/Pos triples, 67..78, followed by Pos0201e05 = 79 and
        /// Sum0201e = 80.
        /// </summary>
        Num0201e01, Val0201e01, Pos0201e01, Num0201e02, Val0201e02, Pos0201e02, Num0201e03, Val0201e03, Pos0201e03,
        Num0201e04, Val0201e04, Pos0201e04, Pos0201e05, Sum0201e,
        Pos0201f01, Pos0201f02, Sum0201f,
        /// <summary>
        /// Txt0201g04 = 87 precedes its amount Pos0201g04 = 88, and Sum0201g = 89 follows.
        /// </summary>
        Pos0201g01, Pos0201g02, Pos0201g03, Txt0201g04, Pos0201g04, Sum0201g,
        Pos0201h, Sum0201h,
        Pos0201i01, Pos0201i02, Pos0201i03, Pos0201i04, Sum0201i,
        Sum0201j,
        /// <summary>
        /// Sum0201k04 = 102 and Sum0201k = 103 both sit in the k block, and Tot0201 = 104 follows
        /// them.
        /// </summary>
        Pos0201k01, Pos0201k02, Pos0201k03, Pos0201k04, Sum0201k04, Sum0201k,
        Tot0201,
        Pos0202b01, Pos0202b02, Pos0202b03, Sum0202b03, Pos0202b04, Pos0202b05, Pos0202b06, Sum0202b07,
        Pos0202c01, Pos0202c02, Pos0202c03, Pos0202c04, Pos0202c05, Sum0202c05, Pos0202d,
        Pos0202e01, Pos0202e02, Pos0202e03, Pos0202e04, Sum0202e04, Sum0202e,
        /// <summary>
        /// Line f03 pairs Num0202f03 = 128 with Pos0202f03 = 129. Line f04 pairs the percentage
        /// cell Prc0202f04 = 130 with Pos0202f04 = 131, and Sum0202f04 = 132 follows.
        /// </summary>
        Pos0202f01, Pos0202f02, Num0202f03, Pos0202f03, Prc0202f04, Pos0202f04, Sum0202f04,
        Pos0202g01, Pos0202g02, Sum0202g02, Pos0202h,
        /// <summary>
        /// The three i lines are Txt/Pos pairs 137..142. Then come Sum0202i03 = 143, Tot0202 = 144,
        /// Pos020301/02 = 145, 146 and Tot0203 = 147.
        /// </summary>
        Txt0202i01, Pos0202i01, Txt0202i02, Pos0202i02, Txt0202i03, Pos0202i03, Sum0202i03, Tot0202,
        Pos020301, Pos020302, Tot0203,
        /// <summary>
        /// Page 3 repeats one shape six times: a label and three amounts a/b/c, from Txt030101 =
        /// 148 to Pos030106c = 171. The sums Sum030107a..c = 172..174 follow.
        /// </summary>
        Txt030101, Pos030101a, Pos030101b, Pos030101c,
        Txt030102, Pos030102a, Pos030102b, Pos030102c,
        Txt030103, Pos030103a, Pos030103b, Pos030103c,
        Txt030104, Pos030104a, Pos030104b, Pos030104c,
        Txt030105, Pos030105a, Pos030105b, Pos030105c,
        Txt030106, Pos030106a, Pos030106b, Pos030106c, Sum030107a, Sum030107b, Sum030107c,
        /// <summary>
        /// The Num030201..Num030210 and Num030301..Num030310 runs hold numeric cells with labelled
        /// pairs in between: Txt030207 = 181 with Num030207 = 182, and Txt030309a/b with
        /// Num030309a/b = 194..197.
        /// </summary>
        Num030201, Num030202, Num030203, Num030204, Num030205, Num030206, Txt030207, Num030207,
        Sum030208, Num030209, Num030210, Num030301, Num030302, Num030303, Num030304, Num030305, Num030306,
        Num030307, Num030308, Txt030309a, Num030309a, Txt030309b, Num030309b, Num030310,
        /// <summary>
        /// Pos030401..Pos030407 take 199..205. Then come Chk030501..05 = 206..210 with the text
        /// Txt030506 = 211, Chk030601..05 = 212..216, and the Txt/Val and Txt/Chk pairs 217..224.
        /// </summary>
        Pos030401, Pos030402, Pos030403, Pos030404, Pos030405, Pos030406, Pos030407,
        Chk030501, Chk030502, Chk030503, Chk030504, Chk030505, Txt030506,
        Chk030601, Chk030602, Chk030603, Chk030604, Chk030605,
        Txt030701, Val030701, Txt030702, Val030702,
        Txt030801, Chk030801, Txt030802, Chk030802,
        /// <summary>
        /// TxtMemoc = 227 is the last cell; every alias below resolves into 5..226.
        /// </summary>
        TxtMemoa, TxtMemob, TxtMemoc,
        // 014 names: _NNN are the member of value NNN
        _5 = TotMainP1, _6 = TotMainP2, _7 = TotSideP1, _8 = TotSideP2,
        _147 = Tot0203,
        // import names: _NNN are the member of value NNN (text/number/check kinds agree)
        _148 = Txt030101, _151 = Pos030101c, _152 = Txt030102, _155 = Pos030102c, _156 = Txt030103, _159 = Pos030103c,
        _160 = Txt030104, _163 = Pos030104c, _164 = Txt030105, _167 = Pos030105c, _168 = Txt030106, _171 = Pos030106c,
        /// <summary>
        /// The run from _185 = Num030210 on is continuous. The page-3 sums 172..174 and the cells
        /// 175..184 before Num030210 have no _NNN name.
        /// </summary>
        _185 = Num030210, _186 = Num030301, _187 = Num030302, _188 = Num030303, _189 = Num030304, _190 = Num030305,
        _191 = Num030306, _192 = Num030307, _193 = Num030308, _194 = Txt030309a, _195 = Num030309a, _196 = Txt030309b,
        _197 = Num030309b, _198 = Num030310, _199 = Pos030401, _200 = Pos030402, _201 = Pos030403, _202 = Pos030404,
        _203 = Pos030405, _204 = Pos030406, _205 = Pos030407, _206 = Chk030501, _207 = Chk030502, _208 = Chk030503,
        /// <summary>
        /// Txt030506 = 211 between the two check rows has no _NNN name, and neither has TxtMemoc =
        /// 227.
        /// </summary>
        _209 = Chk030504, _210 = Chk030505, _212 = Chk030601, _213 = Chk030602, _214 = Chk030603, _215 = Chk030604,
        _216 = Chk030605, _217 = Txt030701, _218 = Val030701, _219 = Txt030702, _220 = Val030702, _221 = Txt030801, _222 = Chk030801,
        _223 = Txt030802, _224 = Chk030802, _225 = TxtMemoa, _226 = TxtMemob,
        // import names of Hilfsblatt G pages 2 and 3 (SteXTImport.BG2/.BG3) at the positions their notes name, in sheet
        // order: page 2's 2.1.j end stock and 2.1.k opening stock are the lines i (added) and k (subtracted:
        // Sum0201k = Sum0201j - Sum0201k04); rows 24..27, columns 2/5/9, are the count/rate/amount lines e01..e04
        BG2_2_1_a_0_9_Kul_Ack_txt1 = Pos0201a01, BG2_2_1_a_0_9_Kul_Reb_txt1 = Pos0201a02,
        BG2_2_1_a_0_9_Kul_Wal_txt1 = Pos0201a03, BG2_2_1_a_0_9_Kul_Gru_txt1 = Pos0201a04,
        BG2_2_1_b_0_9_Tis_Rin_txt1 = Pos0201b01, BG2_2_1_b_0_9_Tis_Rin_txt2 = Pos0201b02,
        BG2_2_1_b_0_9_Tis_Rin_txt3 = Pos0201b03, BG2_2_1_b_0_9_Tis_Sch_txt1 = Pos0201b04,
        BG2_2_1_b_0_9_Tis_Sch_txt2 = Pos0201b05, BG2_2_1_b_0_9_Tis_Hue_txt1 = Pos0201b06,
        BG2_2_1_b_0_9_Tis_Hue_txt2 = Pos0201b07, BG2_4_0_a_0_9_Lkw_Lstw_txt1 = Pos0201c, BG2_4_0_a_0_9_Lkw_Lstw_txt2 = Pos0201d,
        /// <summary>
        /// For each e line the names ending Miet, Kap and Ver map in that order to the Num, Val and
        /// Pos cell: BG2_5_1_a_u_b_Wol_Miet_txt1 = 67, _Kap_txt1 = 68, _Ver_txt1 = 69.
        /// </summary>
        BG2_5_1_a_u_b_Wol_Miet_txt1 = Num0201e01, BG2_5_1_a_u_b_Wol_Kap_txt1 = Val0201e01, BG2_5_1_a_u_b_Wol_Ver_txt1 = Pos0201e01,
        BG2_5_1_c_0_9_Whg_Nut_Miet_txt = Num0201e02, BG2_5_1_c_0_9_Whg_Nut_Kap_txt = Val0201e02,
        BG2_5_1_c_0_9_Whg_Nut_Ver_txt = Pos0201e02, BG2_5_2_a_u_b_Lwh_Miet_txt1 = Num0201e03,
        BG2_5_2_a_u_b_Lwh_Kap_txt1 = Val0201e03, BG2_5_2_a_u_b_Lwh_Ver_txt1 = Pos0201e03,
        BG2_5_2_c_0_9_Lwh_Nut_Miet_txt = Num0201e04, BG2_5_2_c_0_9_Lwh_Nut_Kap_txt = Val0201e04,
        BG2_5_2_c_0_9_Lwh_Nut_Ver_txt = Pos0201e04, BG2_8_0_0_9_Sum_Ein_txt1 = Pos0201e05,
        BG2_8_2_a_0_9_Sal_Beh_txt1 = Pos0201f01, BG2_8_2_b_0_9_Sal_Ueb_txt1 = Pos0201f02,
        BG2_8_3_0_9_Geg_Bei_txt1 = Pos0201g01, BG2_9_0_0_9_Ihg_Fin_txt1 = Pos0201g02, BG2_10_0_0_9_Rel_Fua_txt1 = Pos0201g03,
        /// <summary>
        /// BG2_11_0_0_0_9_Wbk is the label Txt0201g04 = 87, and BG2_11_2_0_0_9_Rep_Zah_txt1 is
        /// Pos0201h = 90, a cell after the g block.
        /// </summary>
        BG2_11_0_0_0_9_Wbk = Txt0201g04, BG2_11_1_0_9_Ava_Kas_txt1 = Pos0201g04, BG2_11_2_0_0_9_Rep_Zah_txt1 = Pos0201h,
        BG2_12_1_a_0_9_Vib_Rin_txt1 = Pos0201i01, BG2_12_1_b_0_9_Vib_Sch_txt1 = Pos0201i02,
        BG2_12_1_c_0_9_Vib_Hue_txt1 = Pos0201i03, BG2_12_1_e_0_9_Vib_Vor_txt1 = Pos0201i04,
        BG2_12_2_a_0_9_Vab_Rin_txt1 = Pos0201k01, BG2_12_2_b_0_9_Vab_Sch_txt1 = Pos0201k02,
        BG2_12_2_c_0_9_Vab_Hue_txt1 = Pos0201k03, BG2_12_2_e_0_9_Vab_Vor_txt1 = Pos0201k04,
        BG3_Pflanzenbau_Saatgut = Pos0202b01, BG3_Pflanzenbau_Hagelvers = Pos0202b02, BG3_Pflanzenbau_uebrK = Pos0202b03,
        BG3_Pflanzenbau_Tbschm = Pos0202b04, BG3_Pflanzenbau_Rep = Pos0202b05, BG3_Pflanzenbau_ArbDritter = Pos0202b06,
        BG3_Kosten_Rind = Pos0202c01, BG3_Kosten_Schwein = Pos0202c02, BG3_Kosten_Huhn = Pos0202c03,
        BG3_Tierhaltung_Tierarzt = Pos0202c04, BG3_Tierhaltung_uebrK = Pos0202c05, BG3_Betriebsunterhalt_Kost = Pos0202d,
        BG3_Abschr_Maschinen = Pos0202e01, BG3_Abschr_Obst = Pos0202e02, BG3_Abschr_Gebaeude = Pos0202e03,
        BG3_Abschr_Pflanzen = Pos0202e04, BG3_ArbVerbr_Barl = Pos0202f01, BG3_ArbVerbr_Sozial = Pos0202f02,
        BG3_ArbVerbr_Verpfleg_Anz = Num0202f03, BG3_ArbVerbr_Verpfleg = Pos0202f03, BG3_ArbVerbr_Eigenmiet_Anz = Prc0202f04,
        BG3_ArbVerbr_Eigenmiet = Pos0202f04, BG3_FinAusw_Zins = Pos0202g01, BG3_FinAusw_Pacht = Pos0202g02,
        /// <summary>
        /// The BG3_g9 names pair Text1..3 with Total1..3 on the Txt/Pos cells of the three i lines,
        /// 137..142.
        /// </summary>
        BG3_Soziales_AHV = Pos0202h, BG3_g9_Text1 = Txt0202i01, BG3_g9_Total1 = Pos0202i01, BG3_g9_Text2 = Txt0202i02,
        BG3_g9_Total2 = Pos0202i02, BG3_g9_Text3 = Txt0202i03, BG3_g9_Total3 = Pos0202i03
    };
    /// <summary>
    /// Cells of the HFA sheet. The base list is numbered implicitly except for Val292 = 19, and it
    /// puts the second-person and i/j/k lines at its end (83..97) rather than beside their
    /// first-person lines. The alias blocks give most cells several names.
    /// </summary>
    public enum EFrm_ZHN_HFA
    {
        None,
        /// <summary>
        /// Val220 = 1 through Val280d1 = 17 follow one another, with Val2561 = 7 between Val256 = 6
        /// and Val260 = 8.
        /// </summary>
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
        /// Val292 = 19 leaves 18 with no member, so Enum.IsDefined returns false for
        /// (EFrm_ZHN_HFA)18. Every implicit member after Val292 counts on from 19.
        /// </summary>
        Val292 = 19,
        Val283,
        /// <summary>
        /// Chk283 = 21 follows Val283 = 20, as Chk290 = 34 later follows Val290 = 33.
        /// </summary>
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
        /// <summary>
        /// The result cells Tot199 = 35 to Tot310 = 38 follow the deduction lines, with Val310KK =
        /// 39 next. Tot350 = 42 and Tot390 = 47 close the later blocks.
        /// </summary>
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
        /// <summary>
        /// RefIncP1/P2 = 51, 52, NetIncP1/P2 = 53, 54 and DblWork = 55 separate the value cells
        /// from the Tax block.
        /// </summary>
        RefIncP1,
        RefIncP2,
        NetIncP1,
        NetIncP2,
        DblWork,
        /// <summary>
        /// Tax220 = 56 to Tax390 = 82 run alongside the value lines but not one to one. There is no
        /// Tax cell for 2561, 262, 263, 310KK, 394, 396 or 398. Tax299 = 72 comes before Tax199 =
        /// 73, the reverse of Tot199 = 35 and Tot299a = 36.
        /// </summary>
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
        /// The second-person cells and the i/j/k lines take 83..97, so the two persons of one line
        /// are far apart: Val280a1 = 14 but Val280a2 = 83. A member appended after Val284k2 without
        /// an initializer would take 98 and become a second name of WA_EigenP1.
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
        // 014 names: VM_ZHN_HFA's cells in the order above (EDV code beside each); _NNN, HFA_NNN, FANNN are the member of value NNN
        DeductJobExPers1 = Val220, DeductJobExPers2 = Val240, DeductAmountInt = Val250, DeductAmountMntd = Val254,
        DeductAmountMntc = Val255, DeductAmount4Art = Val256, DeductAmount4Rnt = Val2561, DeductPens3aP1 = Val260,
        DeductPens3aP2 = Val261, Deduct3aP1Amount = Val262, Deduct3aP2Amount = Val263, DeductInsurance = Val270,
        DeductInsuKv = Val280, InsuAvsRegP1S = Val280a1, InsuAvsRegP2S = Val280a2, InsuBuyRegP1S = Val280b1,
        InsuBuyRegP2S = Val280b2, InsuAvsRegP1F = Val280c1, InsuAvsRegP2F = Val280c2, InsuBuyRegP1F = Val280d1,
        InsuBuyRegP2F = Val280d2, InsuBuyBuyP1F = Val280e1, InsuBuyBuyP2F = Val280e2, DeductEduMgmt = Val292,
        DeductAssMgmt = Val283, AssMgmtFlt = Chk283, DeductHandCap = Val3160, DeductOtherAmnt = Val284,
        OtherP1Party = Val284a, OtherP1Realized = Val284b1, OtherP2Realized = Val284b2, OtherPatents = Val284c,
        OtherP1StafAmt = Val284d1, OtherP2StafAmt = Val284d2, OtherFreeSam = Val284e, OtherP1RealHid = Val284f1,
        OtherP2RealHid = Val284f2, OtherLotteryInput = Val284g, OtherOtherAmount = Val284h,
        OtherP1Gemeinnutz = Val284i1, OtherP2Gemeinnutz = Val284i2, OtherP1FireSoldEx = Val284j1,
        OtherP2FireSoldEx = Val284j2, OtherP1NbuInsure = Val284k1, OtherP2NbuInsure = Val284k2, Deduct376 = Val376,
        Deduct290 = Val290, DeductDoubleEarner = Chk290, RsltTaxableIncome = Tot199, RsltSocAllow = Tot299a,
        RsltTaxableRes = Tot299b, RsltTaxableStat = Tot310, RsltCharityLimit = Val310KK, DeductSocBurden = Val320,
        DeductSocPublic = Val324, RsltSocial = Tot350, SocialChildInsd = Val370, SocialChildOutsd = Val372,
        SocialPersonAux = Val374, DeductSocAmnt = Val365, SocialIncomeOverall = Tot390, SocialIncomeOthCt = Val394,
        SocialIncomeAbroad = Val396, Result396000 = Val398, IncomeTotalP1 = RefIncP1, IncomeTotalP2 = RefIncP2,
        IncomeNetP1 = NetIncP1, IncomeNetP2 = NetIncP2, DoubleEarnerCalc = DblWork, TaxJobExPers1 = Tax220,
        TaxJobExPers2 = Tax240, TaxAmountInt = Tax250, TaxAmountMntd = Tax254, TaxAmountMntc = Tax255,
        TaxAmount4Art = Tax256, TaxPens3aP1 = Tax260, TaxPens3aP2 = Tax261, TaxInsurance = Tax270, TaxInsuKv = Tax280,
        TaxEduMgmt = Tax292, TaxAssMgmt = Tax283, TaxHandCap = Tax3160, TaxOtherAmnt = Tax284, TaxDeductTotal = Tax299,
        TaxIncomeTotal = Tax199, TaxNetIncome = Tax310, TaxSocBurden = Tax320, TaxSocPublic = Tax324,
        TaxRsltSocial = Tax350, TaxChildInsd = Tax370, TaxChildOutsd = Tax372, TaxPersonAux = Tax374,
        TaxSocAmnt = Tax365, TaxTaxable = Tax390, Val_260 = Val260, Val_261 = Val261, Val_262 = Val262,
        /// <summary>
        /// The EDV-styled names follow a line number, not the value: Val_020 is Val283 = 20 and
        /// Val_283 is Chk283 = 21, while Val_260..Val_263 are 8..11. Val280a1 (14) also answers to
        /// HFA_14, AhvContributionP1 and SelfAhv, and Val280b1 (15) to HFA_15, PensionBuyInP1 and
        /// SelfBvg.
        /// </summary>
        Val_263 = Val263, Val_020 = Val283, Val_283 = Chk283, HFA_14 = Val280a1, HFA_83 = Val280a2, HFA_15 = Val280b1,
        HFA_84 = Val280b2, AhvContributionP1 = Val280a1, AhvContributionP2 = Val280a2, PensionBuyInP1 = Val280b1,
        PensionBuyInP2 = Val280b2, SelfAhv = Val280a1, PartSelfAhv = Val280a2, SelfBvg = Val280b1,
        /// <summary>
        /// CalTax here is Val284h = 31. The same name is Val163 = 46 in EFrm_ZHN_HFE and Val416 = 8
        /// in EFrm_ZHN_HFV, so a name string alone does not identify a cell without its enum.
        /// </summary>
        PartSelfBvg = Val280b2, FA028 = Val284e, _34 = Chk290, Value13 = Val280, Value23 = Val284,
        CalTax = Val284h,
        // VM_ZHN_AMC's names (ValAHV23 also VM_ZHN_APP's: the [284] party cell its total feeds), else by the labels of VM_ZHN_HFA's
        // cells: block 13 the [280] cells without (G) and the [284] cells of the same name; block 23's other AHV/BVG names the (G)
        // cells (BVG-Einkauf: the one without); no own cell for BGE23 (taken as P1 Teil Grundstückgew.); ValSum23 the [284] sum
        ValAHV13 = Val280c1, ValAHV13b = Val280c2, ValBVG13 = Val280d1, ValBVG13b = Val280d2, ValBVGE13 = Val280e1, ValBVGE13b = Val280e2,
        /// <summary>
        /// ValAHV23 resolves to Val284a = 24, which also carries ValPart13, OtherP1Party and
        /// Itm24_AppR. BGE23 is Val284f1 = 29, and ValSum23 is Val284 = 23, the same as Value23.
        /// </summary>
        ValPart13 = Val284a, ValBeteil13 = Val284e, ValLotter13 = Val284g, ValOther13 = Val284h, ValAHV23 = Val284a, ValAHV23b = Val280a2,
        ValBVG23 = Val280b1, ValBVG23b = Val280b2, ValBVGE23 = Val280e1, ValBVGE23b = Val280e2, ValBeteil23 = Val284e, ValLotter23 = Val284g,
        ValOther23 = Val284h, Institution23 = Val284i1, Liquidation23 = Val284b1, Qualified23 = Val284c, Liquidation23b = Val284b2,
        BGE23 = Val284f1, Feuerwehr23 = Val284j1, NBU23 = Val284k1, ValSum23 = Val284,
        // VM_ZHN_IKA.MaintainFormulas's names: ItmNN_* is the member of value NN (its sums agree: IncSalP1 = 1 + 3, IncSalP2 = 2 + 4)
        Itm01_JobT = Val220, Itm02_AocT = Val240, Itm03_BizT = Val250, Itm04_PsiF = Val254, Itm05_PsiN = Val255,
        Itm06_SslN = Val256, Itm08_PasC = Val260, Itm09_AL4 = Val261, Itm12_CtlC = Val270, Itm13_ClpL = Val280,
        Itm19_AvgS = Val292, Itm20_AvwR = Val283, Itm22_HkkC = Val3160, Itm23_FenlevelR = Val284, Itm24_AppR = Val284a,
        Itm32_EmmN = Val376, Itm33_A177 = Val290, Itm36_QcaB = Tot299a, Itm40_RvrEFin = Val320, Itm41_AprB = Val324,
        Itm43_AicSt = Val370, Itm44_AicMd = Val372, Itm45_AicWa = Val374,
        // VM_ZHN_CPY's names: its vInputHFAnn reads the member of value nn (the rows it feeds agree)
        ESt_A3 = Val220, ESt_A4 = Val240, ESt_3 = Val250, Sa_1 = Val254, Sa_1_Prv = Val255, Sa_2 = Val256,
        Sa_4 = Val260, Sa_4_Prv = Val261, ESt_51 = Val270, ESt_52 = Val280, Kap_52 = Val292, Kap_54 = Val283,
        Kap_53 = Val3160, Kap_8 = Val284, Vm_1 = Val284c, Vm_3 = Val376, Vm_3_Prv = Val290, Vm_16 = Tot310,
        Vm_18 = Val320, Vm_18_Prv = Val324, Vm_19 = Tot350, Vm_19_Prv = Val370, Vm_31 = Val372, Vm_31_Prv = Val374,
        Vm_4 = Tot390,
        // 014 names by the EDV line they carry
        NetIncome = Tot310, Value324 = Val324, F0121001 = Val220, AlimonyPaidSum = Val255, ChildrenInhSum = Val370,
        ChildrenOutSum = Val372, SupportPersonSum = Val374,
        // VM_ZHN_QBP: C010NNN is the member of value NNN (qualified holdings, private)
        C010026 = Val284c,
        // new: cells 014 reads that no member stood for (no view sets them up yet)
        WA_EigenP1 = 98, WA_EigenP2 = 99, GenossNeben = 100, WeSumAm_8 = 101, WeSumPl_8 = 102, WeSumAm_17 = 103,
        WeSumPl_17 = 104, CCalcPercentageRate = 114, CH_Tuvs24 = 117, ExPartnerCounted = 119, ExPartnerReduced = 120,
        EValSteuernStaat = 125, PosVal006 = 134,
        // the cells of this form that 014's readers mean: the sources' totals this form sums (DBT/EST interest 250,
        // HVP 270, HBA P2 240, WBK 292, PGY 254/255/376/365, HLG/QBB/STF per-person 284 lines: the P1 cell),
        // VM_ZHN_HFP's BVG amounts of P1/P2 ([280] BVG cells), VM_ZHN_HKK's 5 % share (310KK), taxable income
        // for the rate (390) and in the canton (398) as the tax previews (RGP/RGD/RGS) and the send status read them
        AnteilNenner_F3 = Val250, kRentTotal_n = Val250, HFP_PayS = Val280d1, HFP_PayP = Val280d2, HFP_BgdS = Val280b1,
        HFP_BgdP = Val280b2, HFP_OthS = Val280e1, HFP_OthP = Val280e2, CCalcPercentageShare = Val310KK, R25 = Val284b1,
        TuFLK3 = Val270, AlimonyRecSum = Val254, DisabledPersonSum = Val376, PartnerFixSum = Val365,
        PartialTaxation = Val284i1, EVal991 = Tot390, EValKirchensteuern = Val398, TOT_164_129 = Val284d1,
        EigentumNr = Val398, PersonalToTar = Val240, TarGrPaTa = Val292, idContributionExemption = Tot390,
        idMaxNetFortune = Val398, TaxVal159 = Tot390, PosVal009 = Val398,
        SumAbzugHkbA_26 = Val3160, Value24 = Val256,
        // import names (SteXTImport.Records.Shape.VAL.STE fills them with its HFA 260, 261 and 280 values)
        HFA_SchuldZ = Val260, HFA_Versich = Val261, HFA_Abzug = Val280,
        // import names (SteXTImport.HFA): fNN_* is the member of value NN (rows 15/17/23/31/47 agree with its HFA 260/261/280/284/324 values, f21 CostAssets with Chk283)
        f01_TxJaU = Val220, f02_ChdJa = Val240, f03_GagJa = Val250, f04_IndJa = Val254, f05_IndCh = Val255, f06_Jobxx = Val256,
        f08_Batex = Val260, f09_Natxx = Val261, f12_EduK1 = Val270, f13_Du_Pr = Val280, f19_Cap_X = Val292, f20_JobE1 = Val283,
        f21_Asset = Chk283, f22_SocEx = Val3160, f23_Dept2 = Val284, f32_TaxP1 = Val376, f33_AliP1 = Val290, f40_TxS10 = Val320,
        f41_TxS20 = Val324, f43_Souce = Val370, f44_Tip1xJa = Val372, f45_Tip2xJa = Val374, f46_Over_F = Val365, f48_Under_U = Val394,
        f49_EffxxxU = Val396,
        // new: a text (Co23 Beruf Bez) while member 16 is a number cell
        f16_Bez_A = 136
    }
    /// <summary>
    /// Cells of the HFE sheet, with three explicit jumps in the base list (Val134 = 33, Lst163 =
    /// 50, Val164 = 55), so several values below 94 have no member. The alias blocks give most
    /// lines numeric, Itm, ZVE and import names.
    /// </summary>
    public enum EFrm_ZHN_HFE
    {
        None,
        /// <summary>
        /// Val100..Val123 take 1..8, the four AHV/IV check boxes take 9..12, Val130/Val131 take 13,
        /// 14, and Val960..Val967 fill 15..22.
        /// </summary>
        Val100,Val101,Val102,Val103,Val120,Val121,Val122,Val123,Chk130AHV,Chk130IV,Chk131AHV,Chk131IV,
        /// <summary>
        /// Val134 = 33 leaves 23..32 without a member, so casting any of those numbers gives an
        /// undefined value. Each implicit member after it counts on from 33 until the next explicit
        /// number.
        /// </summary>
        Val130,Val131,Val960,Val961,Val962,Val963,Val964,Val965,Val966,Val967,Val134 = 33,Val135,
        /// <summary>
        /// Txt163 = 47 and then Lst163 = 50 leave 48 and 49 without a member. Val104 = 51 and
        /// Val105 = 52 follow here rather than beside Val103 = 4.
        /// </summary>
        Val136,Val137,Val140,Val141,Val142,Val143,Val150,Val151,Val160,Val161,Val162,Val163,Txt163,Lst163 = 50,
        /// <summary>
        /// Val164 = 55 skips 54 after ChkFabi = 53. Val180 = 56 to Val199 = 63 run on, then
        /// ValBrtP1/P2 = 64, 65, DateBizLiq = 66 and the two name texts 67, 68.
        /// </summary>
        Val104,Val105,ChkFabi,Val164 = 55,Val180,Val181,Val183,Val184,Val185,Val186,Val188,Val199,
        ValBrtP1,ValBrtP2,DateBizLiq,Name1AlimonyR,Name2AlimonyR,
        /// <summary>
        /// Tax100 = 69 to Tax199 = 93 follow only the value lines that have a Tax partner. None
        /// exists for 104, 105, 135, 137, 151, 180 to 185 or the 960s.
        /// </summary>
        Tax100,Tax101,Tax102,Tax103,Tax120,Tax121,Tax122,Tax123,Tax130,Tax131,Tax134,Tax136,
        Tax140,Tax141,Tax142,Tax143,Tax150,Tax160,Tax161,Tax162,Tax163,Tax164,Tax186,Tax188,Tax199,
        // 014 names: _NNN, HFE_NNN, FENNN are the member of value NNN (EDV codes in VM_ZHN_HFE agree); the rest by the EDV line they carry
        FE041 = Val150, HFE_5 = Val120, HFE_6 = Val121, HFE_7 = Val122, HFE_8 = Val123, _1 = Val100, _2 = Val101,
        _3 = Val102, _4 = Val103, _5 = Val120, _6 = Val121, _7 = Val122, _8 = Val123, _13 = Val130, _14 = Val131,
        _33 = Val134, _34 = Val135, _35 = Val136, _36 = Val137, _37 = Val140, _38 = Val141, _39 = Val142, _40 = Val143,
        _41 = Val150, _42 = Val151, _43 = Val160, _44 = Val161, _45 = Val162, _045 = Val162, _46 = Val163,
        _47 = Txt163, _50 = Lst163, _51 = Val104, _52 = Val105, _53 = ChkFabi, _55 = Val164, _56 = Val180,
        _57 = Val181, _58 = Val183, _59 = Val184, _60 = Val185, _61 = Val186, _62 = Val188, _63 = Val199,
        _64 = ValBrtP1, _65 = ValBrtP2, _66 = DateBizLiq, _67 = Name1AlimonyR, _68 = Name2AlimonyR, _69 = Tax100,
        _70 = Tax101, _71 = Tax102, _72 = Tax103, _73 = Tax120, _74 = Tax121, _75 = Tax122, _76 = Tax123, _77 = Tax130,
        _78 = Tax131, _79 = Tax134, _80 = Tax136, _81 = Tax140, _82 = Tax141, _83 = Tax142, _84 = Tax143, _85 = Tax150,
        _86 = Tax160, _87 = Tax161, _88 = Tax162, _89 = Tax163, _90 = Tax164, _91 = Tax186, _92 = Tax188, _93 = Tax199,
        /// <summary>
        /// Val120..Val123 (5..8) are heavily aliased. Besides _5.._8 and HFE_5..8 they carry
        /// HFE_Six181..184, HAB/HAB2/HABSide/HABSide2 and the P1/P2 Selbst names, plus
        /// SelfMain..PartSelfSide and ZVE_E..ZVE_F_Prv below.
        /// </summary>
        HFE_Six181 = Val120, HFE_Six182 = Val121, HFE_Six183 = Val122, HFE_Six184 = Val123, HFE_Five01 = Val142,
        HFE_Five02 = Val143, HAB = Val120, HAB2 = Val121,
        HABSide = Val122, HABSide2 = Val123, P1InkSelbstP1 = Val120, P1WfhSelbstP1 = Val122, P2InkSelbstP1 = Val121,
        P2WfhSelbstP1 = Val123, CalTax = Val163,
        // VM_ZHN_IKA.MaintainFormulas's names: ItmNN_* is the member of value NN (its sums agree: IncSalP1 = 1 + 3, IncSalP2 = 2 + 4)
        Itm01_SalT = Val100, Itm02_IctT = Val101, Itm03_HbsT = Val102, Itm04_AvwT = Val103, Itm05_DbtH = Val120,
        Itm06_DbtC = Val121, Itm07_DbtEI = Val122, Itm08_DbtES = Val123, Itm13_IncBpe = Val130, Itm14_RedBpe = Val131,
        Itm33_RedAZA = Val134, Itm34_RedZPP = Val135, Itm35_RedPeA = Val136, Itm36_RedChH = Val137,
        Itm37_RedChC = Val140, Itm38_RedST1 = Val141, Itm39_RedST2 = Val142, Itm40_RedHKK = Val143,
        Itm41_RedHVP = Val150, Itm43_RedNAV = Val160, Itm44_RedChl = Val161, Itm45_RedSup = Val162,
        Itm46_RedNAF = Val163, Itm55_RedAuX = Val164, Itm61_Fenlevel1T = Val186, Itm62_Fenlevel2T = Val188,
        Itm63_Fenlevel3T = Val199,
        // VM_ZHN_CPY's names, by the comparison rows they feed (salary, business, pensions, ALV, securities, alimony, other, property, total)
        ZVE = Val100, ZVE_Prv = Val101, ZVE_A = Val102, ZVE_A_Prv = Val103, ZVE_E = Val120, ZVE_E_Prv = Val121,
        ZVE_F = Val122, ZVE_F_Prv = Val123, ZVE_G = Val130, ZVE_G_Prv = Val131, ZVE_H = Val134, ZVE_H_Prv = Val135,
        ZVE_B_1 = Val136, ZVE_B_2 = Val137, ZVE_B_a = Val140, ZVE_B_a_Prv = Val141, ZVE_B_b = Val142,
        ZVE_B_b_Prv = Val143, ZVE_B_c = Val150, ZVE_B_c_Prv = Val160, ZVE_C1 = Val161, ZVE_C1_Prv = Val162,
        ZVE_C2 = Val163, ZVE_C2_Prv = Val164, ZVE_D = Val186, ZVE_D_Prv = Val188, ZVE_AF = Val199,
        // 014 names by the EDV line they carry (ERP: P1/P2 lines 130/131, 134/136, 140/141, 142/143)
        TAX_I__NAC_1_EIC_AHV_I_I_I_HP = Val130, TAX_I__NAC_2_EIC_AHV_I_I_I_EP = Val131,
        TAX_R__NEC_1_ESO_ERP_I_I_V_HP = Val134, TAX_R__NEC_2_ESO_ERP_I_I_V_EP = Val136,
        TAX_U__NEU_1_ENK_EEO_I_I_H_IV_HP = Val140, TAX_U__NEU_2_ENK_EEO_I_I_H_IV_EP = Val141,
        TAX_V__NEV_1_EFK_KKZ_I_I_V_HP = Val142, TAX_V__NEV_2_EFK_KKZ_I_I_V_EP = Val143, SelfMain = Val120,
        /// <summary>
        /// The English names group by person: IncomeP1/P2 = 64, 65, EmplIncomeP1/P2 = 1, 2 and
        /// SelfIncomeP1/P2 = 5, 6. IncomeTotal is Val199 = 63, and IncomeTaxTotal and TaxVal199 are
        /// Tax199 = 93.
        /// </summary>
        PartSelfMain = Val121, SelfSide = Val122, PartSelfSide = Val123, IncomeTotal = Val199, IncomeTaxTotal = Tax199,
        IncomeP1 = ValBrtP1, IncomeP2 = ValBrtP2, EmplIncomeP1 = Val100, EmplIncomeP2 = Val101, SelfIncomeP1 = Val120,
        SelfIncomeP2 = Val121, Val_164 = Val164, TaxVal199 = Tax199, Grs43Jamount = Val160, Grs44Jamount = Val161,
        ChildrenInhNames = Name1AlimonyR, ChildrenOutNames = Name2AlimonyR,
        // new: cells 014 reads that no member stood for (no view sets them up yet)
        WeMark_7D = 94, tuFLKP = 97, TuFLKD = 98,
        // VM_ZHN_EST's two rent totals (its Tot186, Tot188 feed 186, 188; 188 is eCH-0119's other-properties total); VM_ZHN_INC's
        // salaries (lines 100-103) and FABI add-backs (104, 105); the tax sheets' separately taxed 151 (their Val151Ste, which line
        // 151 shows) and total 199 (their m_hfeVal199); the AVS sheet's earned income of P1/P2
        k0240_n = Val186, k0241_n = Val188, MAX19b1_HBA1 = Val100, MAX19b2_HBA2 = Val101, MAX19d1_Moto1 = Val102,
        MAX19d2_Moto2 = Val103, MAX19d3_MotoB = Val104, MAX19d4_MotoC = Val105, MAX19Eb1_Fabi1 = Val104, EValYrRedKirche = Val151,
        EValYrSteuer = Val199, rgxLowestInvest = Val151, idHomeFlexEquNormal = Val199, FincNet = Val151, Val_263 = ValBrtP1,
        Val_264 = ValBrtP2,
        // import name (EDV 150)
        HFE150C = Val150,
        // import names (SteXTImport.HFE) by the export rows: 3/5 salary, 7/9 business, 19/21 the AHV/IV pension rows (EAI table P1/P2),
        // 23-25/27-29 the pension rows of P1/P2 (134/136), 31-37 the EEO/EFK rows, 40-52 lines 150-164 in order (50: text and value of 163),
        // 56-64 the property rows (186), 68 line 188
        PEM_SalP1 = Val100, PEM_SalP2 = Val101, PEM_BusP1 = Val120, PEM_BusP2 = Val121, PEM_Rent = Val130, PEM_SecRent = Val131,
        PEC_Inc = Val134, VPC_Dec = Val136, PEC_InsSigP1 = Val140, PEC_InsSigP2 = Val141, PEC_InsSigP3 = Val142, PEC_InsSigP4 = Val143,
        PEM_Voch = Val150, PEM_VIncP2 = Val151, PEM_VIncP3 = Val160, PEM_VIncP4 = Val161, PEM_VIncP5 = Val162, VPM_Nogcap = Txt163,
        PEC_Comments = Val163, PEM_Chld = Val164, PEC_Total = Val186, PEM_TotalGa = Val188,
        // new: export rows 11-17 (AHV, IV, ALV, pension plan and its text), for which the form has no line
        PEM_AHV = 113, PEM_IV = 114, PEM_ALV = 115, PEM_PensPlan = 116, PEM_PensPlanTxt = 117

    }
    /// <summary>
    /// Per-person job and pension-fund cells: the base list has 1..5, MailAdr takes 6 and four
    /// person texts take 7..10. Every alias resolves into 1..5.
    /// </summary>
    public enum EFrm_ZHN_HFP
    {
        None,
        /// <summary>
        /// HasPkFonds = 1 and ChkPkFonds = 5 enclose the texts Professsion, Employer and WorkPlace
        /// = 2, 3, 4.
        /// </summary>
        HasPkFonds,
        Professsion,
        Employer,
        WorkPlace,
        ChkPkFonds,
        // 014 names: VM_ZHN_HFP's cells by kind (two flags, three texts); _N is the member of value N
        MinPFR = HasPkFonds, MaxPFR = ChkPkFonds, Txt_Yr = Professsion, Txt_Cn = Employer, Txt_Fe = WorkPlace,
        _3 = Employer, _04_Res_Person = WorkPlace,
        /// <summary>
        /// MailAdr = 6 is the next value the base list would hand out after ChkPkFonds = 5, so a
        /// base member appended without an initializer would share it.
        /// </summary>
        MailAdr = 6,
        // VM_ZHN_PRS's eCH-0119 job, employer, place of work and pension flag; VM_ZHN_AVS's pension-fund flag (3a rule)
        WColGender = Professsion, WColCongregation = Employer, WColEthnProfession = WorkPlace, WColLegalName = HasPkFonds,
        Prs_ZHN = HasPkFonds,
        // import names: PNN is the member of value NN (the flag, the two texts)
        P02 = Professsion, P01 = HasPkFonds, P03 = Employer, P04 = WorkPlace,
        // new: VM_ZHN_PRS's person texts of the children and persons (EFrm_ZHN_DAT's C1/C2/P1/P2 read on this view)
        TxtC1 = 7, TxtC2, TxtP1, TxtP2

    }
    /// <summary>
    /// Wealth sheet cells: the base list runs implicitly from Val400 = 1 to ChkAList = 43, and
    /// explicit values from 44 upward name cells outside it.
    /// </summary>
    public enum EFrm_ZHN_HFV
    {
        None,
        /// <summary>
        /// Text cells sit beside their amounts in the same run (Txt404 = 2, Val404 = 3; Txt416 = 7,
        /// Val416 = 8). Val9020 = 9 falls between Val416 and Val420 = 10 despite its larger number.
        /// </summary>
        Val400,Txt404,Val404,Val406,Val412,Val414,Txt416,Val416,Val9020,
        Val420,Val421,Val422,Val430,Tot460,Val470,Tot490,Val494,Val496,Val498,Val510,Val516,Val519,
        /// <summary>
        /// TxtMemo = 23 and the seven TxtA texts 24..30 come before the twelve check boxes
        /// ChkA01..ChkA12 = 31..42 and ChkAList = 43.
        /// </summary>
        TxtMemo,TxtA05,TxtA07,TxtA08,TxtA09,TxtA10,TxtA11,TxtA12,
        ChkA01,ChkA02,ChkA03,ChkA04,ChkA05,ChkA06,ChkA07,ChkA08,ChkA09,ChkA10,ChkA11,ChkA12,ChkAList,
        // 014 names: ItmNN_*, FVNNN, HFV_NN, _NNN are the member of value NN (EDV codes in VM_ZHN_HFV agree)
        HFV_13 = Val430, Itm01_Val = Val400, Itm02_Txt = Txt404, Itm03_Val = Val404, Itm04_Val = Val406,
        Itm05_Val = Val412, Itm06_Val = Val414, Itm07_Txt = Txt416, Itm08_Val = Val416, Itm09_Val = Val9020,
        Itm10_Val = Val420, Itm11_Val = Val421, Itm12_Val = Val422, Itm13_Val = Val430, Itm14_Val = Tot460,
        Itm15_Val = Val470, Itm16_Val = Tot490, Itm17_Val = Val494, Itm18_Val = Val496, Itm19_Val = Val498,
        Itm20_Val = Val510, Itm21_Val = Val516, Itm22_Val = Val519, Itm23_Txt = TxtMemo, Itm24_Txt = TxtA05,
        Itm25_Txt = TxtA07, Itm26_Txt = TxtA08, Itm27_Txt = TxtA09, Itm28_Txt = TxtA10, Itm29_Txt = TxtA11,
        Itm30_Txt = TxtA12, Itm31_Txt = ChkA01, Itm32_Txt = ChkA02, Itm33_Txt = ChkA03, Itm34_Txt = ChkA04,
        Itm35_Txt = ChkA05, Itm36_Txt = ChkA06, Itm37_Txt = ChkA07, Itm38_Txt = ChkA08, Itm39_Txt = ChkA09,
        Itm40_Txt = ChkA10, Itm41_Txt = ChkA11, Itm42_Txt = ChkA12, Itm43_Chk = ChkAList, FV001 = Val400,
        /// <summary>
        /// Value20..Value22 are Val510, Val516 and Val519 = 20..22; SelfEquity is Val430 = 13 and
        /// DebtsBusiness is Val470 = 15.
        /// </summary>
        _006 = Val414, CalTax = Val416, VBMCalTax = Val404, Value412 = Val412, Value406 = Val406, Value20 = Val510,
        Value21 = Val516, Value22 = Val519, SelfEquity = Val430, DebtsBusiness = Val470,
        // VM_ZHN_IKA.MaintainFormulas's names: ItmNN_* is the member of value NN (its sums agree: IncSalP1 = 1 + 3, IncSalP2 = 2 + 4)
        Itm01_MvsT = Val400, Itm03_OfcT = Val404, Itm06_PasB = Val414, Itm13_SslNX = Val430, Itm14_MskH = Tot460,
        Itm15_MskC = Val470,
        // VM_ZHN_CPY's names: its vInputHFVnn reads the member of value nn (the rows it feeds agree)
        Vm_6_a1 = Val400, Vm_13_a = Val404, Vm_13_c = Val406, Vm_13_c_Prv = Val412, Kap_52_b2 = Val414,
        Beg_19_i = Val416, Beg_19_i_Prv = Val9020, Beg_19_iii = Val420, Beg_19_iii_Prv = Val421, Beg_28 = Val422,
        Beg_28_Prv = Val430, Fre_entered = Tot460, Fre_entered_Prv = Val470, Oth_1 = Tot490, Bus_162 = Val510,
        Bus_163 = Val516, Pfa_140 = Val519,
        // 014's names by what they read: the EST totals z4-z6 and z8 (Tot420-Tot422, Tot470; eCH-0119 commercial value
        // 420 + 421, capitalized value 422), the DBT debts (470), the rate-determining wealth (490) and the wealth taxable
        // in ZH (498, clamped at 0) of the tax calculations and the send summary
        HausftmVermZw_F15 = Val470, kGrundsteuerEinheiten_n = Val420, kmv_n = Val421, Berechneter_Wert_fuer_Immobilientyp = Val422,
        Grundsteuer_Einheiten_nach_Mieteinnahmen = Val470, EVermoegensteuer_EKSTeuer = Tot490, E_EDF_Berechnungsgrundlage = Val498,
        EigentumNr = Val498, rgxMaxPropertyShare = Tot490, idWealthContributionExemption = Val498, TaxVal115 = Tot490, TaxVal118 = Val498,
        // new: cells 014 reads that no member stood for (no view sets them up yet)
        WeFinal_28 = 44, Betrag_Immobilientyp_Wohnung_Haus = 50, ParkRateSum = 54,
        // import name (EDV 400)
        HFV400 = Val400,
        // import names (SteXTImport.HFV) by the export rows the table pieces fill: 3 securities (400), 5 VBM (404), VLV sums (406),
        // 13 VFZ (412), 15 MEK (414), 17 MSV (416), 19-47 the property, total, debt and net lines in order, 55/60/62 the VKL/VEE/VEA totals
        ValKanton = Val400, ValDauer = Val404, TxtDauer = Txt404, VSLV = Val406, ValBeschaeft = Val412, ValMobiliar = Val414,
        ValPensions = Val416, TxtPensions = Txt416, SteSchGLand1 = Val420, SteSchGLand2 = Val421, SteSchGLand2Ist = Val422,
        SteSchGLand2IstS = Val430, SteSchGLand2Soll = Tot460, SteSchGLand3 = Val470, SteSchGLand3STW = Tot490,
        SteSchGLand3STW2 = Val494, SteVzlLand = Val510, SteVzlLandE2 = Val516, SteVzlLandEAT = Val519, SteSchgLandBem = TxtMemo,
        // new: the texts of export rows 74-77, which no text cell stands for
        SteSchgLand4 = 59, SteSchgLand4B = 60, SteSchgLand5 = 61, SteSchgLand6 = 62, SteSchgLand6B = 63, SteSchgLand7 = 64,
        SteSchgLand8 = 65, SteSchgLand8B = 66, SteSchgLand8S = 67, SteSchgLand9S = 68

    }
    /// <summary>
    /// Cells of the HKB sheet: three text/amount pairs (1..6) and the two amounts Pos3120a/b = 7,
    /// 8. Four more pairs take 9..16, then Txt3150 = 17, Pos3150a/b = 18, 19, and Tot3155 = 20,
    /// Txt3103 = 21, Tot3103 = 22.
    /// </summary>
    public enum EFrm_ZHN_HKB
    {
        None,
        Txt3100,Pos3100,Txt3101,Pos3101,Txt3102,Pos3102,Pos3120a,Pos3120b,
        Txt3130,Pos3130,Txt3131,Pos3131,Txt3132,Pos3132,Txt3133,Pos3133,
        Txt3150,Pos3150a,Pos3150b,Tot3155,Txt3103,Tot3103,
        // 014 names: VM_ZHN_HKB's cells in order
        StrPerson1 = Txt3100, BetInsuAb1_1 = Pos3100, StrPerson2 = Txt3101, BetInsuAb1_2 = Pos3101,
        StrPerson3 = Txt3102, BetInsuAb1_3 = Pos3102, SumAltAbHap_1 = Pos3120a, SumAltAbHap_2 = Pos3120b,
        StrInsu1_4 = Txt3130, BetInsu1_4 = Pos3130, StrHaft1_5 = Txt3131, BetHaft1_5 = Pos3131,
        StrAufenthKost1_6 = Txt3132, BetAufenthKost1_6 = Pos3132, StrAnderPosi1_9 = Txt3133, BetAnderPosi1_9 = Pos3133,
        StrAnderPosi3_12 = Txt3150, ZHSum_3 = Pos3150a, ZHSum_4 = Pos3150b, IstAbzugHkba_5 = Tot3155,
        SumNetto_5 = Txt3103, IstAbzugHkbb_6 = Tot3103,
        DeductCost = Tot3155, DeductFlat = Tot3103
    }
    /// <summary>
    /// Cells of the HKK sheet with no explicit value. Pos300 = 1 stands alone, then text/amount
    /// cells alternate from Txt301 = 2 to Pos312 = 19, and the totals run up to Tot320 = 28.
    /// </summary>
    public enum EFrm_ZHN_HKK
    {
        None,
        Pos300,Txt301,Pos301,Txt302,Pos302,Txt303,Pos303,Txt304,Pos304,Txt305,Pos305,Txt307,Pos307,
        Txt308,Pos308,Txt311,Pos311,Txt312,Pos312,Pos314,Txt315,Pos315,Pos317a,Pos317b,Pos318a,
        Pos318b,Tot313, Tot320,
        // 014 names: VM_ZHN_HKK's cells in order
        CInFranchise = Pos300, TInFranchise = Txt301, CInDoctor = Pos301, TInDoctor = Txt302, CInDentist = Pos302,
        TInDentist = Txt303, CInNursingStaff = Pos303, TInNursingStaff = Txt304, CInHospital = Pos304,
        TInHospital = Txt305, CInTherapy = Pos305, TInFreeText = Txt307, CInFreeTextAmount = Pos307,
        TInFreeTextAmount = Txt308, CEAInsurance = Pos308, TEAInsurance = Txt311, CEACostOfLiving = Pos311,
        TEAFreeText = Txt312, CEAFreeTextAmount = Pos312, CTotalAmountExpenses = Pos314, TTotalAmountExpenses = Txt315,
        CTotalAmountExpensesFlatrate = Pos315, CInTotalAmount = Pos317a, CInTotalAmountFlatrate = Pos317b,
        CEATotalAmount = Pos318a, CEATotalAmountFlatrate = Pos318b, CCalcTotalAmountExpenses = Tot313,
        /// <summary>
        /// DeductTotal and CCalcDeduction both resolve to Tot320 = 28, the last base cell.
        /// </summary>
        CCalcDeduction = Tot320, DeductTotal = Tot320,
        // new: the import's texts of reimbursed and not reimbursed costs (SteXTImport.HVV.TWM.HVP.HKV, GroupXTNat_HKV), which no cell stands for
        UebrigeVergKK_Bez = 29, UebrigeVergKK_Verg = 30, UebrigeVergKK_VergKasse = 31, Ausgang_VergKrankenkasse = 32,
        /// <summary>
        /// These texts take 29..36 explicitly, starting one past Tot320. A base member appended
        /// after Tot320 without an initializer would take 29 and share it with UebrigeVergKK_Bez.
        /// </summary>
        UebrigeAusgabenKK = 33, NichtVergKK_Bez = 34, Ausgang_NichtVergKrankenkasse = 35, Ausgang_Urlaubskasse = 36
    }
    /// <summary>
    /// Cells of the HLG sheet: seven texts (1..7), ValUID = 8, DteBYear1/2 = 9, 10 and ChkMethod =
    /// 11. Txt01Lsch, Dte01Sale and Txt0207 take 12..14, then Val0401..Val0417 = 15..31 and
    /// Val0501..Val0509 = 32..40.
    /// </summary>
    public enum EFrm_ZHN_HLG
    {
        None,
        TxtName, TxtSubL1, TxtSubL2, TxtBranch,TxtPrsL1, TxtPrsL2, TxtPrsL3,
        ValUID, DteBYear1, DteBYear2, ChkMethod,Txt01Lsch, Dte01Sale, Txt0207,
        Val0401, Val0402, Val0403, Val0404,Val0405, Val0406, Val0407, Val0408,Val0409, Val0410, Val0411, Val0412,Val0413, Val0414, Val0415, Val0416,Val0417,
        Val0501,Val0502,Val0503,Val0504,Val0505,Val0506,Val0507,Val0508,Val0509,
        // 014 names: RNN and _NN are the member of value NN
        R01 = TxtName, R02 = TxtSubL1, R03 = TxtSubL2, R04 = TxtBranch, R05 = TxtPrsL1, R06 = TxtPrsL2, R07 = TxtPrsL3,
        R08 = ValUID, R09 = DteBYear1, R10 = DteBYear2, R11 = ChkMethod, R12 = Txt01Lsch, R13 = Dte01Sale,
        R14 = Txt0207, R15 = Val0401, R16 = Val0402, R17 = Val0403, R18 = Val0404, R19 = Val0405, R20 = Val0406,
        R21 = Val0407, R22 = Val0408, R23 = Val0409, R24 = Val0410, R25 = Val0411, R26 = Val0412, R27 = Val0413,
        R28 = Val0414, R29 = Val0415, R30 = Val0416, R31 = Val0417, R32 = Val0501, R33 = Val0502, R34 = Val0503,
        R35 = Val0504, R36 = Val0505, R37 = Val0506, R38 = Val0507, R39 = Val0508, R40 = Val0509, _10 = DteBYear2,
        // import names: FldNN is the member of value NN (its text/date/number kinds agree)
        Fld01 = TxtName, Fld02 = TxtSubL1, Fld03 = TxtSubL2, Fld04 = TxtBranch, Fld05 = TxtPrsL1, Fld06 = TxtPrsL2,
        Fld07 = TxtPrsL3, Fld09 = DteBYear1, Fld10 = DteBYear2, Fld11 = ChkMethod, Fld12 = Txt01Lsch,
        Fld13 = Dte01Sale, Fld14 = Txt0207, Fld15 = Val0401, Fld16 = Val0402, Fld17 = Val0403, Fld18 = Val0404,
        Fld19 = Val0405, Fld20 = Val0406, Fld21 = Val0407, Fld22 = Val0408, Fld23 = Val0409, Fld24 = Val0410,
        Fld25 = Val0411, Fld26 = Val0412, Fld27 = Val0413, Fld36 = Val0505, Fld38 = Val0507
    }
    /// <summary>
    /// Fifty cells of the HPB sheet, numbered 1..50 in order with one numeric alias each.
    /// Per-person cells come in pairs of consecutive values, e.g. ValIncP1 = 15 and ValIncP2 = 16.
    /// </summary>
    public enum EFrm_ZHN_HPB
    {
        None,
        TxtFrom, DteMove, IsInterim,TxtLastTax, TxtMemo1, TxtMemo2,HasPkFondsP1, HasPkFondsP2,
        ProfesssionP1, ProfesssionP2, EmployerP1, EmployerP2, WorkPlaceP1, WorkPlaceP2,
        ValIncP1, ValIncP2, ValIncRent, ValIncIct, ValIncFenlevel, ValIncEst, ValCstEst, SubTotEst, ValTotEst,
        TotIncBrt, ValJobTravel, ValJobFood, ValJobExp, SubTotJob, ValTotJob,
        ValRedHVP, ValRedDBT, ValRedAlmny, ValRedFenlevel, TotRed, ValTotInc, ValTotRed,
        TotIncNet, LblIncNet, NumDayCount, TotIncBase,
        ValPropMove, ValPropEst, ValPropFenlevel, SubTotProp, ValTotProp,
        ValDbtEst, ValDbtFenlevel, SubTotDbt, ValTotDbt,
        TotPropNet,
        // 014 names: _NNN is the member of value NNN
        _001 = TxtFrom, _002 = DteMove, _003 = IsInterim, _004 = TxtLastTax, _005 = TxtMemo1, _006 = TxtMemo2,
        _007 = HasPkFondsP1, _008 = HasPkFondsP2, _009 = ProfesssionP1, _010 = ProfesssionP2, _011 = EmployerP1,
        _012 = EmployerP2, _013 = WorkPlaceP1, _014 = WorkPlaceP2, _015 = ValIncP1, _016 = ValIncP2, _017 = ValIncRent,
        _018 = ValIncIct, _019 = ValIncFenlevel, _020 = ValIncEst, _021 = ValCstEst, _022 = SubTotEst,
        _023 = ValTotEst, _024 = TotIncBrt, _025 = ValJobTravel, _026 = ValJobFood, _027 = ValJobExp, _028 = SubTotJob,
        _029 = ValTotJob, _030 = ValRedHVP, _031 = ValRedDBT, _032 = ValRedAlmny, _033 = ValRedFenlevel, _034 = TotRed,
        _035 = ValTotInc, _036 = ValTotRed, _037 = TotIncNet, _038 = LblIncNet, _039 = NumDayCount, _040 = TotIncBase,
        _041 = ValPropMove, _042 = ValPropEst, _043 = ValPropFenlevel, _044 = SubTotProp, _045 = ValTotProp,
        _046 = ValDbtEst, _047 = ValDbtFenlevel, _048 = SubTotDbt, _049 = ValTotDbt, _050 = TotPropNet
    }
    /// <summary>
    /// Premium cells of the HVP sheet. Pos601..Pos607 take 1..7, Txt601, Txt602, Txt603 and Txt605
    /// take 8..11, and Max604 and Max611..Max616 take 12..18. Count613..Count615 = 19..21, Tot270 =
    /// 22 and MaxAuto = 23 follow.
    /// </summary>
    public enum EFrm_ZHN_HVP
    {
        None,
        Pos601, Pos602, Pos603, Pos604, Pos605, Pos606, Pos607, 
        Txt601, Txt602, Txt603, Txt605, Max604, Max611, Max612, Max613, Max614, Max615, Max616,
        Count613, Count614, Count615, Tot270, MaxAuto,
        // 014 names: VM_ZHN_HVP's cells in order (its comments number them HVP_001..023)
        TuLPRI = Pos601, tuLUNF = Pos602, tuLZUS = Pos603, Tuvs04 = Pos604, tuFZWS = Pos605, Tuvs06 = Pos606,
        Tuvs07 = Pos607, tuFLKP = Txt601, tuFLK3 = Txt602, TuFLKD = Txt603, TuFLKO = Txt605, TuBMND = Max604,
        TuP02P = Max611, Tuvs14 = Max612, TuRZ47 = Max613, Tuvs16 = Max614, Tuvs17 = Max615, Tuvs18 = Max616,
        TARZ77 = Count613, TARZ75 = Count614, TARZ74 = Count615, CH_Tuvs22 = Tot270, Tuvs23 = MaxAuto,
        /// <summary>
        /// DeductTotal, CH_Tuvs22 and PraemienZinsenKapitalAbzug all resolve to Tot270 = 22.
        /// </summary>
        DeductTotal = Tot270,
        // import names (SteXTImport.HVV.TWM.HVP.HKV, GroupXTNat_HVP): premiums 1-5 with the texts of 601-603/605 (604 has none), the flag of the bool cell,
        // then the next premium cells and the deduction total
        Prämie_1 = Pos601, Prämie_1Bezeichnung = Txt601, Prämie_2 = Pos602, Prämie_2Bezeichnung = Txt602, Prämie_3 = Pos603,
        Prämie_3Bezeichnung = Txt603, Prämie_4 = Pos604, Prämie_5 = Pos605, Prämie_5Bezeichnung = Txt605, Prämie1und2Total = Max604,
        VorsorgueberTodEO = Pos606, Versicherungspraemien = Pos607, PraemienZinsenKapitalAbzug = Tot270,
        // new: no cell for them
        PraemienZinsen = 24, PraemienZinsenKapital = 25
    }
    /// <summary>
    /// Cells of the IKA sheet: Recalc = 1 and IsActive = 2, text cells 3..23, Tot394..Tot496 =
    /// 24..27 and the country and canton columns 28..46. Explicit values from 47 add the name texts
    /// and ToCheck.
    /// </summary>
    public enum EFrm_ZHN_IKA
    {
        None,
        Recalc, IsActive, AssTxt1, AssTxt2, DbtTxt1, DbtTxt2, DbtTxt3, DbtTxt4, DbtTxt5, DbtTxt6,
        EqtNoRate, EqtRate, IncTxt1, IncTxt2, IncTxt3, IncTxt4, IncTxt5, RedTxt1, RedTxt2, RedTxt3, RedTxt4, RedTxt5, RedTxt6,
        Tot394, Tot396, Tot494, Tot496,
        /// <summary>
        /// LrColCountry0..6 take 28..34 and LrRevInterest, LrRepValSubP and LrRepValSubG take
        /// 35..37. LrColCanton0..7 take 38..45, and LrColTotal = 46 is the last implicit base
        /// value.
        /// </summary>
        LrColCountry0, LrColCountry1, LrColCountry2, LrColCountry3, LrColCountry4, LrColCountry5, LrColCountry6, LrRevInterest, LrRepValSubP, LrRepValSubG, LrColCanton0, LrColCanton1, LrColCanton2, LrColCanton3, LrColCanton4, LrColCanton5, LrColCanton6, LrColCanton7, LrColTotal,
        // 014 names; ItmNN_Val is the member of value NN
        LrFrmRecalc = Recalc, cIsActive = IsActive, LrEqtNoRate = EqtNoRate, sEqtRate = EqtRate, cCTot394 = Tot394,
        cCTot396 = Tot396, cCTot494 = Tot494, cCTot496 = Tot496, IncomeOthCanton = Tot394, IncomeAbroad = Tot396,
        Itm26_Val = Tot494, Itm27_Val = Tot496,
        // new: the import's name texts and review flag (SteXTImport.Nat.IKA), which no cell stands for
        Name01_1 = 47, Name01_2, Name02_1, Name02_2, Name03_1, Name03_2, Name04_1, Name05_1, Name05_2, Name06_1, Name06_2,
        Name09_1, Name09_2, Name10_2, ToCheck
    }
    /// <summary>
    /// Three cells: the flag HasTable = 1 and the totals Tot162 = 2 and Tot414 = 3. _002 and _2 are
    /// two spellings of Tot162.
    /// </summary>
    public enum EFrm_ZHN_MEK
    {
        None,
        HasTable,
        Tot162, Tot414,
        // 014 names; _NNN, ItmNN_Val are the member of value NNN
        _001 = HasTable, _002 = Tot162, _003 = Tot414, _2 = Tot162, Itm03_Val = Tot414,
    }
    /// <summary>
    /// Four cells: HasTable = 1 and the totals Tot163 = 2, Tot284 = 3 and Tot416 = 4. Effective
    /// resolves to HasTable, not to a total, and Deduction resolves to Tot284 = 3.
    /// </summary>
    public enum EFrm_ZHN_FENLEVEL
    {
        None,
        HasTable,
        Tot163, Tot284, Tot416,
        // 014 names (the totals carried to HFE 163, HFA 284, HFV 416); _N, ItmNN_Val are the member of value N
        Total163 = Tot163, Total284 = Tot284, Total416 = Tot416, HFE_C = Tot163, HFA_C = Tot284, HFV_C = Tot416,
        /// <summary>
        /// HFE_C, HFA_C and HFV_C here are 2, 3 and 4; the same three names exist in EFrm_ZHN_MSE
        /// with the values 1, 2 and 3.
        /// </summary>
        _1 = HasTable, _2 = Tot163, Itm04_Val = Tot416, Deduction = Tot284, Effective = HasTable
    }
    /// <summary>
    /// Twelve total cells of the MSE sheet, TotMain = 1 to EstInterest = 12, each with at least one
    /// alias. WeNeedAm_34 = 13 follows the last one.
    /// </summary>
    public enum EFrm_ZHN_MSE
    {
        None,
        TotMain, TotSide, TotAHV, TotBVG, TotInterest, TotLiab, TotEqty, IctInc, IctVal, EstDiffTax, EstDiffRep, EstInterest,
        // 014 names: VM_ZHN_MSE's cells in the order of its labels; _N and SENNN are the member of value N
        HFE_C = TotMain, HFA_C = TotSide, HFV_C = TotAHV, ITC_C = TotBVG, ITP_C = TotInterest, ESC_C = TotLiab,
        ESD_C = TotEqty, ESE_C = IctInc, ESF_C = IctVal, ESG2_C = EstDiffTax, ESH2_C = EstDiffRep,
        ESI2_C = EstInterest, SE008 = IctInc, SE009 = IctVal, _1 = TotMain, _2 = TotSide,
        /// <summary>
        /// Itm05_HkkT, Itm06_HkkT and Itm07_Txt are TotInterest = 5, TotLiab = 6 and TotEqty = 7,
        /// so these Itm numbers also equal their values.
        /// </summary>
        AvsContrib = TotAHV, BvgBuyIn = TotBVG, Itm07_Txt = TotEqty, Itm05_HkkT = TotInterest, Itm06_HkkT = TotLiab,
        WeNeedAm_34 = 13,

    }
    /// <summary>
    /// Cells of the QBB sheet. ValP01..ValP04 = 1..4 come with TotP4799 = 5 and ValL01 = 6 with
    /// TotL4798 = 7, then Tot4799 = 8 and ValPart..TotLiabs = 9..12. Deduction and
    /// DeductionPartialTax both resolve to TotP4799 = 5.
    /// </summary>
    public enum EFrm_ZHN_QBB
    {
        None,
        ValP01, ValP02, ValP03, ValP04, TotP4799,
        ValL01, TotL4798,
        Tot4799,
        ValPart, ValEqty, TotAsset, TotLiabs,
        // 014 names: VM_ZHN_QBB's cells in order
        SegmentEarnings = ValP01, FinancingCosts = ValP02, AdministrationCosts = ValP03, ClearAmount = ValP04,
        DeductionPartialTax = TotP4799, SegmentDeficits = ValL01, ChargingPartialTax = TotL4798,
        PartialTaxBalance = Tot4799, OperationalAssets = ValPart, OutsideCapital = ValEqty, TotalAssets = TotAsset,
        TotalPassive = TotLiabs, Deduction = TotP4799
    }
    /// <summary>
    /// Three cells: TotQBP = 1, Rate4599 = 2 and Tot4599 = 3. QB001 and C010001 name the first,
    /// C010003 and Deduction the third, and Rate4599 has no alias. C010026 in EFrm_ZHN_HFA has the
    /// same prefix but is Val284c = 26 of that enum.
    /// </summary>
    public enum EFrm_ZHN_QBP
    {
        None,
        TotQBP, Rate4599, Tot4599,
        // 014 names: QBNNN, C010NNN are the member of value NNN
        QB001 = TotQBP, C010001 = TotQBP, C010003 = Tot4599, Deduction = Tot4599
    }
    /// <summary>
    /// Cells of the RGD sheet, implicit from DayCount = 1 to TxtComment = 45. The next block starts
    /// explicitly at idYear = 47 and counts on to rgxTaxBalance = 52, and ChildMove = 58 stands
    /// alone.
    /// </summary>
    public enum EFrm_ZHN_RGD
    {
        None,
        DayCount,
        TariffCH, TariffZH,
        KeyBFS, KeySection, KeyRel1, KeyRel2,
        /// <summary>
        /// Val390Ste = 8, ValPerson = 9 and Val390Rate = 10 come first, then Val398Ste/Tax = 11, 12
        /// and the four 151 cells 13..16, so TaxSimple is 17.
        /// </summary>
        Val390Ste, ValPerson, Val390Rate,
        Val398Ste, Val398Tax, 
        Val151Ste, Val151Base, Val151Rate, Val151Tax,
        TaxSimple,
        /// <summary>
        /// Unused1 = 19 holds its place between Val490Ste = 18 and Val490Rate = 20; removing it
        /// would shift Val490Rate and every later implicit cell down by one.
        /// </summary>
        Val490Ste, Unused1, Val490Rate,
        Val498Ste, Val498Tax,
        /// <summary>
        /// TaxCanton..TaxRelP2 = 23..26 and PrcCanton..PrcRelP2 = 27..30 are parallel runs of four,
        /// so each Prc cell is its Tax cell plus four, e.g. PrcCity = 28 for TaxCity = 24.
        /// </summary>
        TaxCanton, TaxCity, TaxRelP1, TaxRelP2, PrcCanton, PrcCity, PrcRelP1, PrcRelP2, TaxPerson, TaxTotal, 
        VatReduce, TaxReduce, TaxPayable, 
        NumPGY, PgyReduce,
        ValBrtPrc, ValNetPrc, ValTotPrc, ValNewPrc,
        VatMemo, TaxMemo,
        ShowChart, TxtComment,
        // 46 stays free: VM_ZHN_RGD sets up EFrm_ZHN_RGP.qtyTaxBaseAdjST (46) on this view too
        idYear = 47, rgxTaxCredit, inpTaxAdjust, ptgFedFactor, rgxTaxPersonFed, rgxTaxBalance,
        // 014 names (VM_ZHN_RGD's cells by block: tariff, keys, income 390/398, dividends 151, wealth 490/498, canton/city/church tax and rates); _NN is the member of value NN
        idTarFed = TariffCH, idTarZH = TariffZH, popMunicipality = KeyBFS, popCityCode = KeySection,
        inpKonfessionP1 = KeyRel1, inpKonfessionP2 = KeyRel2, qtyIncomeRate = Val390Ste, qtyPersonRate = ValPerson,
        qtyIncomeStep = Val390Rate, qtyIncomeTax = Val398Ste, rgxTaxIncome = Val398Tax, qtyIncomeDiv = Val151Ste,
        qtyRateDiv = Val151Rate, rgxTaxDiv = Val151Tax, rgxTaxState = TaxSimple, qtyWealthRate = Val490Ste,
        qtyWealthStep = Val490Rate, qtyWealthTax = Val498Ste, rgxTaxWealth = Val498Tax, rgxTaxCanton = TaxCanton,
        rgxTaxCity = TaxCity, rgxTaxRelP1 = TaxRelP1, rgxTaxRelP2 = TaxRelP2, ptgTaxMulCanton = PrcCanton,
        ptgTaxMulCity = PrcCity, ptgTaxMulRelP1 = PrcRelP1, ptgTaxMulRelP2 = PrcRelP2, rgxTaxPerson = TaxPerson,
        rgxTaxTotal = TaxTotal, ptgRateIncome = ValBrtPrc, ptgRateTaxable = ValNetPrc, ptgRateShare = ValTotPrc,
        ptgRateMarginal = ValNewPrc, qtyTarifCodeP1 = VatMemo, qtyTarifCodeP2 = TaxMemo, valTarifPersonP1 = ShowChart,
        valTarifPersonP2 = TxtComment, _13 = Val151Ste,
        // FrmViewVM's eCH-0119 receipt: the rounded taxable/rate income, qualified dividends, taxable/rate wealth
        TaxIncOX = Val398Ste, Inc_QB = Val390Ste, TaxInc_QB = Val151Ste, TaxInc_QBAsset = Val490Ste, LowInc_QBAsset = Val498Ste,
        // new: the import's CDS value (no cell for it)
        ChildMove = 58

    }
}
