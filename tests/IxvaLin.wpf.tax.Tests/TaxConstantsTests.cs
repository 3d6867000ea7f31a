/*
 * Checks that TaxConstants answers every constant the Zurich return forms ask for, in each year
 * from 2019 up to eTaxFormYear.MaxYear. Each lookup goes through the local Get. Get turns a
 * NotImplementedException into a text naming the getter, the member and the year, so one run lists
 * every gap instead of stopping at the first. The next-year arrays are asked for year + 1, and two
 * values are then pinned to exact amounts.
 */
using IxmeFen.Defines;
using IxmeFen.WpfTax;
using static IxmeFen.WpfTax.ETaxConst;

public class TaxConstantsTests
{
    // every TaxConstants call of 011/014 by the getter and member its caller uses (VM_ZHN_INC's ETax* groups by their members);
    // the provisional calculations (VM_ZHN_RGP, VM_ZHL_RGP) ask for the year after the return's
    static readonly ETaxConst[] Common = { AgzMaxPrc, AgzMinWage, AssetWriteOffPrc, CA2H_InheritAdverse, CA2H_InheritParent, CA2H_InheritPartner,
        CA2H_InheritPositive, CA2H_NaturalIncome, Ct00051_ZH_Avg_Days_In_Month, DayRateFoodFull, DayRateFoodPart, EffortInCentCar, EffortInCentMotorbike,
        EquityRate, EstCostFlatRate, EstValProfitPrc, EweMainActivity, FixDisRateDeaf, FixDisRateHigh, FixDisRateKidney, FixDisRateLow, FixDisRateMid,
        FurMax, IctSBEMinorNumPrc, IctSBEMinorOffPrc, IctSBEProfitPrc, JobBikeFlat, MaxAgeChildCare, MinAgeChildCare, MotoDays, PrsLegalAge,
        RedJobExpMainMax, RedJobExpMainMin, RedJobExpMainPrc, RedJobExpSideMax, RedJobExpSideMin, RedJobExpSidePrc, RedMaxEducation, RedPensionPrc,
        TaxYearDays, TotYearFoodFull, TotYearFoodPart, WariantFactor1, ZHN_HartFactor, ZHN_HartPercent, ZHN_HartTot, ZHN_VwPflege, ZHN_VwVermoegen,
        AgrarNaturalOwnTeen, AgrarNaturalOwnChild, AgrarNaturalOwnInfant, AgrarNaturalOwnAdult, limitDblInColumn };
    /// <summary>
    /// Asked through GetCanton for canton ZH. Members that also appear in Federal are looked up by
    /// both getters.
    /// </summary>
    static readonly ETaxConst[] Canton = { Beteiligung, CantonFixRate, Cst0004, FixHvpChild, FixHvpSupport, FixTaxChild, FixTaxSupport, HFP_Minimum,
        IdFactorCfg, IdFactorSp, IwBaseDiv, IwPercMin, JobMaxTravel, LegAssetRate, LegIncomeRate, MehCanton, PfCapChiMin, PfOutExtIllMax,
        PfOutMonMaxPartner, PfOutMonMaxSingle, PfOutMonMinPartner, PfOutMonMinSingle, PfOutProChaMax, PfOutProHomMax, PfOutSupHomMax, RateCanton,
        RateCantonFed, RateCantonInc, RbpMaxPolitics, RbpMaxPoliticsP, RedMaxChildCare, Rqp_ZH112, Rqp_ZH115, SchCanton, SteCanton,
        TaxExemptYmaxRelZH, TaxExemptYmaxStateZH, TaxInvestMiscRateZH, TaxTarifCantonMultiply, limitMaxDblIn };
    static readonly ETaxConst[] Federal = { Beteiligung, Cst0004, FedCCGrossMax, FixHvpChild, FixHvpSupport, FixTaxChild, FixTaxSupport, HFP_Minimum,
        IdMinBase, JobMaxTravel, LegIncomeRate, PfCapChiMin, PfExCouMax, PfOutExtIllMax, PfOutMonMaxPartner, PfOutMonMaxSingle, PfOutMonMinPartner,
        PfOutMonMinSingle, PfOutProChaMax, PfOutProHomMax, PfOutSupHomMax, RateCantonFed, RbpMaxPoliticsFD, RedMaxChildCare, Rqp_ZH115, SteCanton,
        TaxCorpRateExcessFactor, TaxDeduction, limitMaxDblIn, limitMinDblIn };
    /// <summary>
    /// Asked for the year after the loop's year, so at MaxYear the tables must also hold MaxYear +
    /// 1.
    /// </summary>
    static readonly ETaxConst[] CantonNextYear = { EZH_KFUSS, EZH_SRATE, EZH_SRATE_WE, EZH_SRATE_WK, TaxCom, TaxE, TaxRel };
    /// <summary>
    /// Also asked for year + 1, through GetFederal.
    /// </summary>
    static readonly ETaxConst[] FederalNextYear = { EDFX_SBASE, TaxE };

    [Fact]
    public void EveryFormConstantOfAZurichReturnHasItsValue()
    {
        // Collects texts such as "GetCanton(TaxE, 2025)" so that the final assertion shows every
        // gap at once.
        var missing = new List<string>();
        // Only NotImplementedException is caught and the looked-up value is discarded. Any other
        // exception fails the test at once.
        void Get(string kind, ETaxConst member, int year, Func<double> get)
        {
            try { get(); }
            catch (NotImplementedException) { missing.Add($"{kind}({member}, {year})"); }
        }
        // The upper bound comes from casting the enum member MaxYear to its number.
        for (var year = 2019; year <= (int)eTaxFormYear.MaxYear; year++)
        {
            var y = year;
            foreach (var c in Common) Get("GetCommon", c, y, () => TaxConstants.GetCommon(c, y));
            foreach (var c in Canton) Get("GetCanton", c, y, () => TaxConstants.GetCanton(c, y, EAdm1CH.ZH));
            foreach (var c in Federal) Get("GetFederal", c, y, () => TaxConstants.GetFederal(c, y));
            foreach (var c in CantonNextYear) Get("GetCanton", c, y + 1, () => TaxConstants.GetCanton(c, y + 1, EAdm1CH.ZH));
            foreach (var c in FederalNextYear) Get("GetFederal", c, y + 1, () => TaxConstants.GetFederal(c, y + 1));
        }
        Assert.Empty(missing);
        // the pillar-3a maximum with a pension fund (BVV 3 Art. 7: 6883 for 2021/2022) that VM_ZHN_AVS caps at, and the federal
        // deduction for married persons (DBG Art. 35 Abs. 1 lit. c: 2600) that VM_ZHN_PGY labels and grants a couple
        Assert.Equal(6883.0, TaxConstants.GetCommon(ZHN_HartTot, 2022));
        Assert.Equal(2600.0, TaxConstants.GetFederal(FedCCGrossMax, 2022));
    }
}
