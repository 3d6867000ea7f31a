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
        ValDeduct = 18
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
        ValDeduct = 18
    }

    public enum ECol_ZHN_ARL : int
    {
        None = default,

        Date = 11,
        Description = 14,
        ValAmount = 16,
        ValDeduct = 18
    }

    public enum ECol_ZHN_AVS : int
    {
        None = default,

        Date = 11,
        Description = 14,
        Filler = -16,
        ValDeduct = 18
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
        ValDeduct = 18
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
        IKADiff = 37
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
        ValIncome = 18
    }

    public enum ECol_ZHN_EEO : int
    {
        None = default,

        Description = 11,
        Filler = -12,
        ValIncome = 18
    }

    public enum ECol_ZHN_EFK : int
    {
        None = default,

        Description = 11,
        Filler = -12,
        ValIncome = 18
    }

    public enum ECol_ZHN_EKA : int
    {
        None = default,

        Description = 11,
        Filler = -12,
        Months = 17,
        ValIncome = 18
    }

    public enum ECol_ZHN_ERP : int
    {
        None = default,

        Description = 11,
        ValAmount = 16,
        RentRate = 17,
        ValIncome = 18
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
        ValCost = 18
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
        Tot3103 = 34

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
        Pos318b = 37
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
        Val0305 = 21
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
        IncTot = 94
    }

    public enum ECol_ZHN_MEK : int
    {
        None = default,

        Date = 11,
        ShareType = 12,
        Address = 14,
        Progeny = 15,
        ValIncome = 16,
        ValProperty = 18
    }

    public enum ECol_ZHN_FENLEVEL : int
    {
        None = default,

        Date = 11,
        Description = 14,
        ValIncome = 16,
        ValDeduct = 17,
        ValProperty = 18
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
        ValEqty = 18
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

        Tot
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
        ValProperty = 18
    }

    public enum ECol_ZHN_VEA : int
    {
        None = default,

        Type = 11,
        Date = 14,
        Receiver = 15,
        Address = 16,
        Progeny = 17,
        ValProperty = 18
    }

    public enum ECol_ZHN_VEE : int
    {
        None = default,

        Type = 11,
        Date = 14,
        Origin = 15,
        Address = 16,
        Progeny = 17,
        ValProperty = 18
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
        ValProperty = 18
    }

    public enum ECol_ZHN_VKL : int
    {
        None = default,

        Type = 11,
        Date = 13,
        Description = 15,
        ValProperty = 18
    }

    public enum ECol_ZHN_VLV : int
    {
        None = default,

        Description = 11,
        YearStart = 12,
        YearEnd = 13,
        ValAmount = 15,
        ValProperty = 18
    }

    public enum ECol_ZHN_WBK : int
    {
        None = default,

        Description = 11,
        ValAmountP1 = 17,
        ValAmountP2 = 18
    }

    /// <summary>
    /// Backed by byte, so at most 256 values fit.
    /// </summary>
    public enum EDA1Type_ZHN_ICT : byte
    {
        None = default,
        Dividend,
        Interest,
        Rent
    }
}
