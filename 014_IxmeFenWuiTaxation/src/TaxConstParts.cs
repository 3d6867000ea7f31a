using IxmeFen.WpfTax;

namespace IxmeFen.WuiTaxation
{
    // The groups of tax constants the income form reads (cast to ETaxConst for TaxConstants).

    /// <summary>Flat job expenses: main job (3 %, 2000..4000), side job (20 %, 800..2400), further education.</summary>
    public enum ETaxFlat
    {
        CostLocationP = ETaxConst.RedJobExpMainPrc, CostLocationMin = ETaxConst.RedJobExpMainMin, CostLocationMax = ETaxConst.RedJobExpMainMax,
        OtherCostP = ETaxConst.RedJobExpSidePrc, OtherCostMin = ETaxConst.RedJobExpSideMin, OtherCostMax = ETaxConst.RedJobExpSideMax,
        EducationCostMax = ETaxConst.RedMaxEducation
    }

    /// <summary>Bicycle flat, meals at own cost / reduced (per year), meals per day full / part.</summary>
    public enum ETaxCost
    {
        MaxCost = ETaxConst.JobBikeFlat, MealsSelf = ETaxConst.TotYearFoodFull, MealsOther = ETaxConst.TotYearFoodPart,
        MealsMainCost = ETaxConst.DayRateFoodFull, MealsHourCost = ETaxConst.DayRateFoodPart
    }

    /// <summary>The travel expense cap (canton and federal).</summary>
    public enum ETaxDistance
    {
        Distance1 = ETaxConst.JobMaxTravel
    }

    /// <summary>Days of the tax year, working days, the meal rate per shift day.</summary>
    public enum ETaxJobs
    {
        MaxDays = ETaxConst.TaxYearDays, MaxWorkDays = ETaxConst.MotoDays, TravelSelfPrc = ETaxConst.DayRateFoodFull
    }

    /// <summary>The share of the meal caps for the main job.</summary>
    public enum ETaxEwe
    {
        MainActivity = ETaxConst.EweMainActivity
    }
}
