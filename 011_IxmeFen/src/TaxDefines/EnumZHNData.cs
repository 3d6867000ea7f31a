namespace IxmeFen.TaxDefines
{
    /// <summary>
    /// Values after General are implicit, so DatINC is 1 and the count goes up by one.
    /// </summary>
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
        /// SteFEK is set to 17, which is already where the implicit count arrives after SteHWA at
        /// 16, so the members after it do not move.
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
        SteSTFE
    }

    /// <summary>
    /// All values are implicit, so inserting a member renumbers every later one, including stored
    /// data that carries them.
    /// </summary>
    public enum EDatZHN : int
    {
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
        DetINF,

        SteSTF,
        DetAMC
    }
}
