namespace IxmeFen.TaxDefines
{
    // [ECol_ ...... ] : Enum Column LaTex Document
    // [ZHN] --> [CPY|PGY|INC|EST|DBT|PDT|....] : ZivilstandsEigenschaften , (blankform)

    // [ECol_ZHN_ ***] : Enum Column ZH & NG

    // [HFA|HFE|HFP|HFV]
    // [HBA1|HBA2] : third Person
    // [HBB|HBG]
    // [HKK|HKB]
    // [HAB|HAA|HAR]
    // [HAV]
    // [HLG]
    // [...]

    // [AGZ|APP|..]



    public enum ECol_ZHN_AGZ : int
    {
        /// <summary>
        /// Column codes start at 10 or 11 and leave gaps, so the number is taken as a column
        /// position, not as an index.
        /// </summary>
        None = default,

        Date = 11,
        Description = 14,
        Filler = 16,
        ValDeduct = 18,
        // 014 names: TCalc_ZHN_AGZ's columns by kind and order
        DateBeginD = Date, CodeT1 = Description, CodeT2 = Filler, MoneyMW = ValDeduct, totDaysEarned = ValDeduct,
        employmentPeriods = Date,
        // import names
        AGF_Value = ValDeduct, Insured = Description, Birthdate = Date, Amount = ValDeduct
    }

    public enum ECol_ZHN_APP : int
    {
        None = default,

        Date = 11,
        Description = 14,
        /// <summary>
        /// A negative code marks the same column slot as its positive form, here 16 as in the AGZ
        /// schedule, and keeps it apart from a real value column.
        /// </summary>
        Filler = -16,
        ValDeduct = 18,
        // 014 names: TCalc_ZHN_APP's columns by kind and order
        DateBeginD = Date, CodeT1 = Description, CodeSrcT1 = Filler, MoneyMW = ValDeduct,
        totMonthsQualifying = ValDeduct, authorityName = Description, Amount = ValDeduct
    }

    public enum ECol_ZHN_ARL : int
    {
        None = default,

        Date = 11,
        Description = 14,
        ValAmount = 16,
        ValDeduct = 18,
        // 014 names: TCalc_ZHN_ARL's columns by kind and order
        DateBeginD = Date, CodeT1 = Description, MoneyMW = ValAmount, BeginIndexI = ValDeduct, balDays = ValAmount,
        totalBalDays = ValDeduct, authority = Date, Amount = ValDeduct,
        // import names: fNN_* is the column of value NN
        f16_Lohn = ValAmount, f18_NatU = ValDeduct
    }

    public enum ECol_ZHN_AVS : int
    {
        None = default,

        Date = 11,
        Description = 14,
        Filler = -16,
        ValDeduct = 18,
        // 014 names: TCalc_ZHN_AVS's columns by kind and order
        DateBeginD = Date, CodeT1 = Description, CodeSrcT1 = Filler, MoneyMW = ValDeduct, Amount = ValDeduct,
        Aggregate = ValDeduct, Voluntary_Abs = ValDeduct, Value = ValDeduct
    }

    public enum ECol_ZHN_AVW : int
    {
        None = default,

        /// <summary>
        /// Ten is the only code below 11 among these schedules.
        /// </summary>
        DocETax = 10,
        Date = 11,
        Description = 14,
        Filler = -16,
        ValDeduct = 18,
        // 014 names: TCalc_ZHN_AVW's columns by kind and order
        BemessungQ = DocETax, DateBeginD = Date, CodeT1 = Description, CodeSrcT1 = Filler, MoneyMW = ValDeduct,
        AvwTotVal = ValDeduct, Field_282 = ValDeduct
    }

    /// <summary>
    /// Codes 1 to 37 are contiguous and follow the running order of sums: each IncSum or AssSum
    /// comes right after the items it gathers.
    /// </summary>
    public enum ECol_ZHN_CPY : int
    {
        None = default,

        IncSalP1 = 1,
        IncSalP2 = 2,
        IncBizP1 = 3,
        IncBizP2 = 4,
        IncRent = 5,
        IncAmend = 6,
        IncAlmny = 7,
        IncIct = 8,
        IncEst = 9,
        IncFenlevel = 10,
        /// <summary>
        /// IncSum1 at 11 sits after the incomes numbered 1 to 10.
        /// </summary>
        IncSum1 = 11,

        RedJob = 12,
        RedDbt = 13,
        RedAlmmy = 14,
        Red3rd = 15,
        RedHVP = 16,
        RedCare = 17,
        RedDual = 18,
        RedFenlevel = 19,
        /// <summary>
        /// IncSum2 at 20 follows the reductions numbered 12 to 19.
        /// </summary>
        IncSum2 = 20,

        RedHKK = 21,
        RedAGZ = 22,
        IncSum3 = 23,

        RedChldIn = 24,
        RedChldOut = 25,
        RedSupp = 26,
        IncTot = 27,

        AssEst = 28,
        AssBiz = 29,
        AssIct = 30,
        AssVLV = 31,
        AssVFZ = 32,
        AssFenlevel = 33,
        AssSum1 = 34,

        DbtTot = 35,
        AssSum2 = 36,
        IKADiff = 37,
        // 014 names: VM_ZHN_CPY's 37 rows in order
        ClmNbr_1 = IncSalP1, ClmNbr_3 = IncSalP2, ClmNbr_7 = IncBizP1, ClmNbr_9 = IncBizP2, ClmNbr_11 = IncRent,
        ClmNbr_13 = IncAmend, ClmNbr_17 = IncAlmny, ClmNbr_19 = IncIct, ClmNbr_21 = IncEst, ClmNbr_23 = IncFenlevel,
        ClmNbr_25 = IncSum1, ClmNbr_27 = RedJob, ClmNbr_33 = RedDbt, ClmVal_1_a = RedAlmmy, ClmVal_3_a = Red3rd,
        ClmVal_7_a_1 = RedHVP, ClmVal_9 = RedCare, ClmVal_11 = RedDual, ClmVal_13 = RedFenlevel, ClmSum_1_a = IncSum2,
        ClmSum_1_b = RedHKK, ClmVal_17_a = RedAGZ, ClmVal_19_a = IncSum3, ClmVal_21_a_1 = RedChldIn,
        ClmVal_23 = RedChldOut, ClmVal_25 = RedSupp, ClmSum_2_a = IncTot, ClmVal_1_b = AssEst, ClmVal_1_c = AssBiz,
        ClmVal_7_b = AssIct, ClmVal_9_a = AssVLV, ClmVal_11_a = AssVFZ, ClmVal_13_a = AssFenlevel,
        ClmVal_21_b = AssSum1, ClmVal_23_a = DbtTot, ClmVal_33_a = AssSum2, ClmSum_2_b = IKADiff
    }

    public enum ECol_ZHN_EAI : int
    {
        None = default,

        Description = 11,
        /// <summary>
        /// Filler -12 leaves column 12 empty between the description and the later value columns.
        /// </summary>
        Filler = -12,
        RentType = 17,
        ValIncome = 18,
        // 014 names: TCalc_ZHN_EAI's columns by kind and order; _NN is the column of value NN
        DateBeginD = Description, CodeT1 = Filler, MoneyR = RentType, MoneyMW = ValIncome, ED130 = ValIncome,
        Total = ValIncome, _17 = RentType,
        // import names: the AHV/IV rent type and the amount of the pension row
        V151M_InsInc = RentType, V151P_OtherCst = ValIncome
    }

    public enum ECol_ZHN_EEO : int
    {
        None = default,

        Description = 11,
        Filler = -12,
        ValIncome = 18,
        // 014 names: TCalc_ZHN_EEO's columns by kind and order; PNN_* is the column of value NN
        DsTypeR = Description, CodeT1 = Filler, MoneyMW = ValIncome, ED140 = ValIncome, Total = ValIncome,
        P11_Name = Description, P18_Dues = ValIncome
    }

    public enum ECol_ZHN_EFK : int
    {
        None = default,

        Description = 11,
        Filler = -12,
        ValIncome = 18,
        // 014 names: TCalc_ZHN_EFK's columns by kind and order; PNN_* is the column of value NN
        DsTypeR = Description, CodeT1 = Filler, MoneyMW = ValIncome, ED142 = ValIncome, Total = ValIncome,
        P11_Name = Description, P18_Dues = ValIncome
    }

    public enum ECol_ZHN_EKA : int
    {
        None = default,

        Description = 11,
        Filler = -12,
        Months = 17,
        ValIncome = 18,
        // 014 names: TCalc_ZHN_EKA's columns by kind and order; _NN, PNN_* are the column of value NN
        DsTypeR = Description, CodeT1 = Filler, DataT1ER = Months, MoneyMW = ValIncome, ValTot = ValIncome,
        Label = ValIncome, _17 = Months, P17_Price = Months
    }

    public enum ECol_ZHN_ERP : int
    {
        None = default,

        Description = 11,
        ValAmount = 16,
        RentRate = 17,
        ValIncome = 18,
        // 014 names: TCalc_ZHN_ERP's columns by kind and order; _NN is the column of value NN
        DsTypeR = Description, BeginIndexI = ValAmount, FitRateK4 = RentRate, EndIndexT = ValIncome, ED134 = ValIncome,
        Total = ValIncome, _16 = ValAmount, _17 = RentRate, _18 = ValIncome,
        // import names
        Amount = ValAmount, RentType = RentRate,
        // new: the import's pension start year and the commuting entries ShapeXTNat_STE puts here (number, vehicle or
        // journeys enum, number), which no pension column stands for
        Year = 19, ErW_Origin = 20, ErW_Destin = 21, ErW_Count = 22
    }

    /// <summary>
    /// These enums hold only None, so zero is their only defined value.
    /// </summary>
    public enum ECol_ZHN_HAB : int
    {
        None = default
    }

    public enum ECol_ZHN_HAU : int
    {
        None = default,

        Date = 11,
        Description = 14,
        ValSelf = 16,
        ValCost = 18,
        // 014 names: TCalc_ZHN_HAU's columns by kind and order
        DateOfDeath = Date, Heir = Description, Succession = ValSelf, PercHeritage = ValCost, RGST99F = ValSelf,
        RGST99D = ValCost, RGST99B = Date,
        // new: the import's child, birth date and disability (GroupXTNat_AXK), which the heirs' columns do not hold
        bezKind = 19, Geburtsdatum = 20, Behinderung = 21
    }

    public enum ECol_ZHN_HAV : int
    {
        None = default
    }

    public enum ECol_ZHN_HBA : int
    {
        None = default
    }

    public enum ECol_ZHN_HBB : int
    {
        None = default
    }

    public enum ECol_ZHN_HBG : int
    {
        None = default
    }

    public enum ECol_ZHN_HFA : int
    {
        None = default
    }

    public enum ECol_ZHN_HFE : int
    {
        None = default
    }

    public enum ECol_ZHN_HFP : int
    {
        None = default
    }

    public enum ECol_ZHN_HFV : int
    {
        None = default
    }

    public enum ECol_ZHN_HKB : int
    {
        None = default,

        LastName = 11,
        FirstName = 12,
        Location = 13,
        Disability = 14,

        /// <summary>
        /// Position codes start at 21 and leave 15 to 20 unused after the name columns ending at
        /// 14.
        /// </summary>
        Pos3100 = 21,
        Pos3101 = 22,
        Pos3102 = 23,
        Pos3120a = 24,
        Pos3120b = 25,
        Pos3130 = 26,
        Pos3131 = 27,
        Pos3132 = 28,
        Pos3133 = 29,
        Pos3150a = 30,
        Pos3150b = 31,
        Tot3155 = 32,
        Cmb3103 = 33,
        Tot3103 = 34,
        // 014 names: KM02_I01_02_000GNN is the column of value G*10+NN; totals by form line
        KM02_I01_02_000101 = LastName, KM02_I01_02_000102 = FirstName, KM02_I01_02_000103 = Location,
        KM02_I01_02_000104 = Disability, KM02_I01_02_000201 = Pos3100, KM02_I01_02_000202 = Pos3101,
        KM02_I01_02_000203 = Pos3102, KM02_I01_02_000204 = Pos3120a, KM02_I01_02_000205 = Pos3120b,
        KM02_I01_02_000206 = Pos3130, KM02_I01_02_000207 = Pos3131, KM02_I01_02_000208 = Pos3132,
        KM02_I01_02_000209 = Pos3133, KM02_I01_02_000210 = Pos3150a, KM02_I01_02_000211 = Pos3150b,
        KM02_I01_02_000212 = Tot3155, KM02_I01_02_000213 = Cmb3103, KM02_I01_02_000214 = Tot3103, Netto1 = Pos3100,
        Netto2 = Pos3101, Netto3 = Pos3102, Betrag1 = Pos3130, Betrag2 = Pos3131, Betrag3 = Pos3132, Betrag4 = Pos3133,
        Total = Tot3155

    }

    public enum ECol_ZHN_HKK : int
    {
        None = default,

        LastName = 11,
        FirstName = 12,
        Location = 13,

        /// <summary>
        /// Txt315 at 32 comes right before Pos315 at 33, so text and value share the same position.
        /// </summary>
        Pos300 = 21,
        Pos301 = 22,
        Pos302 = 23,
        Pos303 = 24,
        Pos304 = 25,
        Pos305 = 26,
        Pos307 = 27,
        Pos308 = 28,
        Pos311 = 29,
        Pos312 = 30,
        Pos314 = 31,
        Txt315 = 32,
        Pos315 = 33,
        Pos317a = 34,
        Pos317b = 35,
        Pos318a = 36,
        Pos318b = 37,
        // 014 names: KM02_I01_02_000GNN is the column of value G*10+NN (TCalc_ZHN_HKK's text/number kinds agree); the totals by form line
        KM02_I01_02_000101 = LastName, KM02_I01_02_000102 = FirstName, KM02_I01_02_000103 = Location,
        KM02_I01_02_000201 = Pos300, KM02_I01_02_000202 = Pos301, KM02_I01_02_000203 = Pos302,
        KM02_I01_02_000204 = Pos303, KM02_I01_02_000205 = Pos304, KM02_I01_02_000206 = Pos305,
        KM02_I01_02_000207 = Pos307, KM02_I01_02_000208 = Pos308, KM02_I01_02_000209 = Pos311,
        KM02_I01_02_000210 = Pos312, KM02_I01_02_000211 = Pos314, KM02_I01_02_000212 = Txt315,
        KM02_I01_02_000213 = Pos315, KM02_I01_02_000214 = Pos317a, KM02_I01_02_000215 = Pos317b,
        KM02_I01_02_000216 = Pos318a, KM02_I01_02_000217 = Pos318b, ExpFranchise = Pos300, ExpDoctor = Pos301,
        ExpDentist = Pos302, ExpNursingStaff = Pos303, ExpHospital = Pos304, ExpTherapy = Pos305, ExpFreeText = Pos307,
        AlwInsurance = Pos308, AlwCostOfLiving = Pos311, AlwFreeText = Pos312, Flatrate = Pos315,
        // new: the import's columns of its NatKKTabelle, which no column stands for
        Zeike = 38, LAName = 39, Strasse = 40, Prämie = 41, Jan = 42, Feb = 43, Mae = 44, Apr = 45, Mai = 46, Jun = 47, Jul = 48,
        Aug = 49, Sep = 50, Total = 51
    }

    public enum ECol_ZHN_HLG : int
    {
        None = default,

        /// <summary>
        /// Codes run without gaps from 1 to 21, two check fields and then the value fields.
        /// </summary>
        Chk0101 = 1,
        Chk0102 = 2,
        Val0201 = 3,
        Val0202 = 4,
        Val0203 = 5,
        Val0204 = 6,
        Val0205 = 7,
        Val0206 = 8,
        Val0207 = 9,
        Val0208 = 10,
        Val0209 = 11,
        Val0210 = 12,
        Val0211 = 13,
        Val0212 = 14,
        Val0213 = 15,
        Val0214 = 16,

        Val0301 = 17,
        Val0302 = 18,
        Val0303 = 19,
        Val0304 = 20,
        Val0305 = 21,
        // 014 names: CNNN is the column of value NNN
        C001 = Chk0101, C002 = Chk0102, C003 = Val0201, C004 = Val0202, C005 = Val0203, C006 = Val0204, C007 = Val0205,
        C008 = Val0206, C009 = Val0207, C010 = Val0208, C011 = Val0209, C012 = Val0210, C013 = Val0211, C014 = Val0212,
        C015 = Val0213, C016 = Val0214, C017 = Val0301, C018 = Val0302, C019 = Val0303, C020 = Val0304, C021 = Val0305,
        // the federal/cantonal results (VM_ZHN_HLG: FCol follows C016, SCol C021)
        DeductFederal = Val0214, DeductCanton = Val0305,
        // import names: PosNN is the column of value NN
        Pos01 = Chk0101, Pos02 = Chk0102, Pos03 = Val0201, Pos04 = Val0202, Pos05 = Val0203, Pos06 = Val0204,
        Pos07 = Val0205, Pos08 = Val0206, Pos09 = Val0207, Pos10 = Val0208, Pos12 = Val0210, Pos13 = Val0211,
        Pos15 = Val0213, Pos17 = Val0301, Pos18 = Val0302, Pos19 = Val0303, Pos20 = Val0304
    }

    public enum ECol_ZHN_HVP : int
    {
        None = default
    }

    /// <summary>
    /// Codes 1 to 94 are contiguous, so removing a member would shift nothing, but reusing a number
    /// would join two fields.
    /// </summary>
    public enum ECol_ZHN_IKA : int
    {
        None = default,

        Country = 1,
        Canton = 2,
        EstProfit = 3,

        TaxValSrc = 4,
        TaxValSrcP = 5,
        TaxValSrcG = 6,
        RepValSrc = 7,

        TaxValMain = 8,
        RepValAdd = 9,
        TaxSrcAddP = 10,
        TaxSrcAddG = 11,
        RepValSubP = 12,
        RepValSubG = 13,

        AssIct = 14,
        AssBiz = 15,
        AssHbs = 16,
        AssPos1 = 17,
        AssPos2 = 18,
        AssFenlevel = 19,
        AssTot = 20,
        AssPrc = 21,

        DbtSte = 22,
        DbtBiz = 23,
        DbtPos1 = 24,
        DbtPos2 = 25,
        DbtSum1 = 26,
        DbtPos3 = 27,
        DbtPos4 = 28,
        DbtSum2 = 29,
        DbtPos5 = 30,
        DbtPos6 = 31,
        DbtPos7 = 32,
        DbtTot = 33,

        IncHbs = 34,
        IncIct = 35,
        RedAvw = 36,
        IncDbtB = 37,
        EqtTot = 38,
        EqtInt1 = 39,

        IncPos1 = 40,
        IncPos2 = 41,
        IncTot1 = 42,
        IncLoss1 = 43,
        IncSum1 = 44,
        RedDbtP = 45,
        RedDbtB = 46,

        IncPos3 = 47,
        IncSum2 = 48,
        IncLoss2 = 49,

        EqtInt2 = 50,
        IncLoss3 = 51,
        IncSum3 = 52,
        IncSalP1 = 53,
        IncSalP2 = 54,
        IncBizP1 = 55,
        IncBizP2 = 56,
        IncPos4 = 57,
        IncPos5 = 58,
        IncRent = 59,
        IncFenlevel = 60,

        RedJobP1 = 61,
        RedJobP2 = 62,
        Red3rd = 63,
        RedPens = 64,
        RedPos1 = 65,
        RedPos2 = 66,

        IncSum4 = 67,
        IncSum5 = 68,

        IncLoss4 = 69,
        IncSum6 = 70,
        PrcSum6 = 71,

        RedAliH = 72,
        RedAliC = 73,

        RedDual = 74,
        RedStudy = 75,
        RedHKK = 76,
        RedHVP = 77,
        RedAPP = 78,
        RedAGZ = 79,
        RedPos3 = 80,
        RedPos4 = 81,
        RedFenlevel = 82,

        IncSum7 = 83,
        IncLoss5 = 84,
        IncSum8 = 85,
        PrcSum8 = 86,
        RedChld = 87,
        RedSupp = 88,
        RedCare = 89,
        RedPos5 = 90,
        RedPos6 = 91,

        IncSum9 = 92,

        RedAuto = 93,
        IncTot = 94,
        // 014 names: cXxx is Xxx; ColNN_Val is the column of value NN
        cCanton = Canton, cEstProfit = EstProfit, cTaxValSrc = TaxValSrc, cTaxValSrcP = TaxValSrcP,
        cTaxValSrcG = TaxValSrcG, cRepValSrc = RepValSrc, cTaxValMain = TaxValMain, cRepValAdd = RepValAdd,
        cTaxSrcAddP = TaxSrcAddP, cTaxSrcAddG = TaxSrcAddG, cRepValSubP = RepValSubP, cRepValSubG = RepValSubG,
        cAssIct = AssIct, cAssBiz = AssBiz, cAssHbs = AssHbs, cAssPos1 = AssPos1, cAssPos2 = AssPos2,
        cAssFenlevel = AssFenlevel, cAssTot = AssTot, cAssPrc = AssPrc, cDbtSte = DbtSte, cDbtBiz = DbtBiz,
        cDbtPos1 = DbtPos1, cDbtPos2 = DbtPos2, cDbtSum1 = DbtSum1, cDbtPos3 = DbtPos3, cDbtPos4 = DbtPos4,
        cDbtSum2 = DbtSum2, cDbtPos5 = DbtPos5, cDbtPos6 = DbtPos6, cDbtPos7 = DbtPos7, cDbtTot = DbtTot,
        cIncHbs = IncHbs, cIncIct = IncIct, cRedAvw = RedAvw, cIncDbtB = IncDbtB, cEqtTot = EqtTot, cEqtInt1 = EqtInt1,
        cIncPos1 = IncPos1, cIncPos2 = IncPos2, cIncTot1 = IncTot1, cIncLoss1 = IncLoss1, cIncSum1 = IncSum1,
        cRedDbtP = RedDbtP, cRedDbtB = RedDbtB, cIncPos3 = IncPos3, cIncSum2 = IncSum2, cIncLoss2 = IncLoss2,
        cEqtInt2 = EqtInt2, cIncLoss3 = IncLoss3, cIncSum3 = IncSum3, cIncSalP1 = IncSalP1, cIncSalP2 = IncSalP2,
        cIncBizP1 = IncBizP1, cIncBizP2 = IncBizP2, cIncPos4 = IncPos4, cIncPos5 = IncPos5, cIncRent = IncRent,
        cIncFenlevel = IncFenlevel, cRedJobP1 = RedJobP1, cRedJobP2 = RedJobP2, cRed3rd = Red3rd, cRedPens = RedPens,
        cRedPos1 = RedPos1, cRedPos2 = RedPos2, cIncSum4 = IncSum4, cIncSum5 = IncSum5, cIncLoss4 = IncLoss4,
        cIncSum6 = IncSum6, cPrcSum6 = PrcSum6, cRedAliH = RedAliH, cRedAliC = RedAliC, cRedDual = RedDual,
        cRedStudy = RedStudy, cRedHKK = RedHKK, cRedHVP = RedHVP, cRedAPP = RedAPP, cRedAGZ = RedAGZ,
        cRedPos3 = RedPos3, cRedPos4 = RedPos4, cRedFenlevel = RedFenlevel, cIncSum7 = IncSum7, cIncLoss5 = IncLoss5,
        cIncSum8 = IncSum8, cPrcSum8 = PrcSum8, cRedChld = RedChld, cRedSupp = RedSupp, cRedCare = RedCare,
        cRedPos5 = RedPos5, cRedPos6 = RedPos6, cIncSum9 = IncSum9, cRedAuto = RedAuto, cIncTot = IncTot,
        cCountr = Country, Col09_Val = RepValAdd,
        // import names: ValNN/ValueNN is the column of value NN (all input positions)
        Val24 = DbtPos1, Val25 = DbtPos2, Val35 = IncIct, Val36 = RedAvw, Val40 = IncPos1, Val41 = IncPos2,
        Val47 = IncPos3, Val53 = IncSalP1, Val54 = IncSalP2, Val55 = IncBizP1, Val56 = IncBizP2, Val57 = IncPos4,
        Val58 = IncPos5, Val59 = IncRent, Val60 = IncFenlevel, Val61 = RedJobP1, Val62 = RedJobP2, Val63 = Red3rd,
        Val65 = RedPos1, Val66 = RedPos2, Val69 = IncLoss4, Val80 = RedPos3, Val81 = RedPos4, Val84 = IncLoss5,
        Val87 = RedChld, Val88 = RedSupp, Val89 = RedCare, Val90 = RedPos5, Value14 = AssIct, Value15 = AssBiz,
        Value17 = AssPos1,
        // import name: the two-letter canton code
        CType = Canton
    }

    public enum ECol_ZHN_MEK : int
    {
        None = default,

        Date = 11,
        ShareType = 12,
        Address = 14,
        Progeny = 15,
        ValIncome = 16,
        ValProperty = 18,
        // 014 names: TCalc_ZHN_MEK's columns by kind and order
        Val1460 = ValIncome, Val1480 = ValProperty,
        Num1208 = Date,
        // import name (as FENLEVEL, VEA, VEE)
        Steuerwert = ValProperty
    }

    public enum ECol_ZHN_FENLEVEL : int
    {
        None = default,

        Date = 11,
        Description = 14,
        ValIncome = 16,
        ValDeduct = 17,
        ValProperty = 18,
        // 014 names: income/deduction/property columns (carried to HFE 163, HFA 284, HFV 416); _NN is the column of value NN
        ServTime = Date, DedAmount = ValIncome, DedDeduct = ValDeduct, DedFortune = ValProperty, RefNum = ValIncome,
        CalExp = ValDeduct, CalExpTax = ValProperty, Label = Description, _16 = ValIncome, Amount = ValDeduct,
        // import names (HFE 163, HFA 284)
        Steuerwert = ValProperty, FENLEVEL_Buffer_V = ValIncome, FENLEVEL_Result_Post17 = ValDeduct,
        Insured = Description, Birthdate = Date
    }

    public enum ECol_ZHN_MSE : int
    {
        None = default,

        Description = 11,
        ValIncMain = 12,
        ValIncSide = 13,
        ValSubAHV = 14,
        ValSubBVG = 15,
        ValInterest = 16,
        ValLiab = 17,
        ValEqty = 18,
        // 014 names: VM_ZHN_MSE's total columns in order
        Descript = Description, Retinc = ValIncMain, EinkNei = ValIncSide, EinkBes = ValSubAHV,
        AufwandNorm = ValSubBVG, BKVKosten = ValInterest, SteurwertNetto = ValLiab, SteurwertRR = ValEqty,
        Label = Description,
        // import name: an account's label (ShapeXTNat_AccNE); new: its income, which no column stands for
        Title = Description, Value = 19
    }

    /// <summary>
    /// Members after None take implicit numbers, Val01 to Val13 as 1 to 13, then Sum 14, Bce 15 and
    /// Tot 16.
    /// </summary>
    public enum ECol_ZHN_QBB : int
    {
        None = default,

        // QBP
        Val01,
        Val02,
        Val03,
        Val04,
        Val05,
        Val06,
        Val07,
        Val08,
        Val09,
        Val10,
        Val11,
        Val12,
        Val13,

        Sum,
        Bce,

        Tot,
        // 014 names: VM_ZHN_QBB's columns in order (13 values, then sum, balance, total)
        OperationalRevenue = Val01, InvestmentRevenueDividend = Val02, InvestmentRevenueAmortization = Val03,
        InvestmentRevenueTransfer = Val04, InvestmentRevenueBookEntry = Val05, InvestmentRevenueAcrual = Val06,
        RemainingRevenue = Val07, OperationalCosts = Val08, FinancingCosts = Val09, InvestmentCostsWriteoff = Val10,
        InvestmentCostsAcrual = Val11, InvestmentCostsTransfer = Val12, RemainingCosts = Val13,
        ProfitLossOperational = Sum, SegmentBalance = Bce, Total = Tot
    }

    public enum ECol_ZHN_QBP : int
    {
        None = default
    }

    public enum ECol_ZHN_STF : int
    {
        None = default
    }

    public enum ECol_ZHN_VBM : int
    {
        None = default,

        Description = 11,
        Location = 14,
        ValProperty = 18,
        // 014 names
        Descript = Description, DedAmount = ValProperty, RefNum = ValProperty, Label = Description,
        // import name: the amount
        ScLfs = ValProperty
    }

    public enum ECol_ZHN_VEA : int
    {
        None = default,

        Type = 11,
        Date = 14,
        Receiver = 15,
        Address = 16,
        Progeny = 17,
        ValProperty = 18,
        // 014 names
        AufBrhoId = Type, AufBrhVam = ValProperty, valT = ValProperty, Steuerwert = ValProperty, Value = Date,
        // import name: the text beside the date and value
        ValueText = Receiver
    }

    public enum ECol_ZHN_VEE : int
    {
        None = default,

        Type = 11,
        Date = 14,
        Origin = 15,
        Address = 16,
        Progeny = 17,
        ValProperty = 18,
        // 014 names
        UebTypeId = Type, UebTyp510 = ValProperty, valT = ValProperty, Steuerwert = ValProperty, Value = Date,
        // import names: the toggle picks the type; the text beside the date and value
        ToggleVal = Type, ValueText = Origin,
        // new: no second text column for it
        Desc = 19
    }

    public enum ECol_ZHN_VFZ : int
    {
        None = default,

        Description = 11,
        IssueYear = 12,
        BuyYear = 13,
        BuyValue = 14,
        /// <summary>
        /// ValCalc at -15 stands in slot 15 in the negative form, which the AGZ comment above
        /// describes.
        /// </summary>
        ValCalc = -15,
        ValProperty = 18,
        // 014 names: ColNN_* is the column of value NN
        NameFaZeId = Description, Col11_Txt = Description, Col12_Txt = IssueYear, Col14_Val = BuyValue,
        b_Val_411 = ValCalc, valT = ValProperty, mmddT = Description,
        // import names
        Desc = Description, SSteuerwert = ValProperty,
        // new: the import's income values of an account, which no column stands for
        BGIst = 19, BGSoll = 20
    }

    public enum ECol_ZHN_VKL : int
    {
        None = default,

        Type = 11,
        Date = 13,
        Description = 15,
        ValProperty = 18,
        // 014 names; _NN is the column of value NN
        KapAntl = Type, KapTot510 = ValProperty, _15 = Description, valT = ValProperty, typeT = Type,
        // import names (as VEA, VEE); PNN_* is the column of value NN; the toggle picks the type
        Steuerwert = ValProperty, P15_Institute = Description, ToggleVal = Type
    }

    public enum ECol_ZHN_VLV : int
    {
        None = default,

        Description = 11,
        YearStart = 12,
        YearEnd = 13,
        ValAmount = 15,
        ValProperty = 18,
        // 014 names (the import's fields carry the same names: Description, YearStart, YearEnd, ValAmount, ValProperty)
        VerName = Description, valT = ValProperty, typeT = Description, BEZEICHNUNG = Description,
        JAHR_VON = YearStart, JAHR_BIS = YearEnd, BETRAG_FIX = ValAmount, BETRAG_NEB = ValProperty
    }

    public enum ECol_ZHN_WBK : int
    {
        None = default,

        Description = 11,
        ValAmountP1 = 17,
        ValAmountP2 = 18,
        // 014 names
        WebKrzl = Description, Remark = Description, PayForOwn = ValAmountP1, PayForChild = ValAmountP2,
        BezeichnungFonds = Description,
        // new: the import's gross yield and holding of a fund (GroupXTNat_TWM), which the cost columns do not hold
        BruttoertragPeriode = 19, VermögensstandErtragsdatum = 20
    }

    /// <summary>
    /// Backed by byte, so at most 256 values fit.
    /// </summary>
    public enum EDA1Type_ZHN_ICT : byte
    {
        None = default,
        Dividend,
        Interest,
        Rent,
        // import name: set when a DA-1 or US amount is present, as ValorPdfResult sets Dividend
        M02 = Dividend
    }
}
