/*
 * Numbers the columns of two layouts, and the short names after each base list share values with
 * its members. ECol_ZHL_STFN puts All at -1, below None = 0, so ValA starts at 1.
 */
using System;

namespace IxmeFen.TaxDefines
{
    // [ECol_ ...... ] : Enum Column LaTex Document
    // [ZHL] --> [STF*] : ZivilstandsCode , (steuerjahr)

    public enum ECol_ZHL_STFE : int
    {
        None = default,

        // StEr1
        Val3rd,

        // StEr2
        ValLic,
        ValTorteza,
        ValFenlevel,
        ValDbt,

        TotRel,
        TotAss,
        TotCap,
        Bns = ValTorteza, Hlt = TotCap, Hlz = ValDbt, Hrs = Val3rd, Mmt = TotAss, Oth = ValFenlevel, Prc = ValLic, Tot = TotRel
    }

    public enum ECol_ZHL_STFN : int
    {
        All = -1,

        // StEr1
        None = default,
        ValA,
        ValB,
        TotB,

        ValC,
        ValD,
        TotD,
        名_称, Staff, HrsAdj, HrsHsp,
        IncCoLab = ValB, IncArbeit = ValD, IncFreude = ValC, IncFamilie = ValA, IncGesetze = TotB, OffsetRabatt = TotD
    }
}
