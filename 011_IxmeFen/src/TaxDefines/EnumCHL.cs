using System;

namespace IxmeFen.TaxDefines
{
    // [EFrm_ ...... ] : Enum Form
    // [CHL] : Kanton Zurich --[EFrm_CHL_...]

    public enum EFrm_CHL_AAB : int
    {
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
        /// The first member after None takes 1 by implicit numbering.
        /// </summary>
        NumStatements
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
        Pos302
    }

    /// <summary>The rows of the FEK table (17, in this order); TLine_CHL_FEK weights each row's amount.</summary>
    public enum ERow_CHL_FEK : int
    {
        Extern, Agent, ForeignAgent, FreelanceMale, FreelanceFemale, VeterinaryServices, Midwifery, DastURealtor,
        TaxAdvisory, NotaryFunctions, NurseSisterMale, NurseSisterFemale, Engineer, Gleispeciality, OtherActivity,
        OtherIncime, ActivityCoefficient
    }

    public enum EFrm_CHL_FEK : int
    {
        None = default,

        /// <summary>
        /// These values are implicit from 1, so inserting a member shifts the template parameters
        /// after it.
        /// </summary>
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
        TotFlowInterest
    }

    public enum EFrm_CHL_FHI : int
    {
        None = default,
        TxtA41,
        TxtA42
    }

    /// <summary>
    /// H03 and H11 list the same members in the same order, so a change to one must be made the
    /// same way in the other for equal values.
    /// </summary>
    public enum EFrm_CHL_H03 : int
    {
        None = default,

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

        /// <summary>
        /// TitOverflow and TitNoOverflow come last, at 22 and 23.
        /// </summary>
        TitOverflow,
        TitNoOverflow
    }

    public enum EFrm_CHL_H11 : int
    {
        None = default,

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
        TitNoOverflow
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
        /// <summary>
        /// The trailing comma after PreValCH is allowed and gives it no value of its own.
        /// </summary>
        PreValCH,
    }

    public enum EFrm_CHL_HVL : int
    {
        None = default,
        NumStatements
    }

    public enum EFrm_CHL_IKA : int
    {
        None = default,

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

        /// <summary>
        /// Tmp5a3 and Pos5d3 come last and take the two highest values.
        /// </summary>
        Tmp5a3,
        Pos5d3
    }
}
