using System;

namespace IxmeFen.WpfTax
{
	#region //// Delegates ////
	/// <summary>
	/// Computes a cell's new value from its current value plus extra parameters and the cells it
	/// depends on.
	/// </summary>
	public delegate TValue CalcFunc<TValue>(TValue curValue, object[] calcParams, ITaxCell[] calcCells);
	#endregion

	#region //// Enums ////
	/// <summary>
	/// Evaluate = -1 sits below None so it stays apart from the person selectors P0..All, which
	/// count up from 1.
	/// </summary>
	public enum EPrsCol
	{
		Evaluate = -1, None = 0x00, P0, P1, P2, Px, All
	}
	/// <summary>
	/// Members count up from None = 0 with no explicit values, so adding a constant anywhere but
	/// the end renumbers all later ones.
	/// </summary>
	public enum ETaxConst
	{
		None = 0x00,
		MotoDays, CalcDays, PrsLegalAge, RedQBPRate, VATRate,
		JobBikeFlat, JobMaxTravel, CentRateAuto, CentRateBike,
		DayRateFoodFull, DayRateFoodPart, DayRateFoodWeek,
		TotYearFoodFull, TotYearFoodPart, TotYearFoodWeek,
		RedEducationFlatRate, RedJobExpMainMin, RedJobExpMainMax, RedJobExpMainPrc, RedJobExpSideMin, RedJobExpSideMax, RedJobExpSidePrc,
		Red3aMaxEmpVal, Red3aMaxBizVal, Red3aMaxBizPrc,
		RedPensionPrc,
		AwbRedFactor, AwbRedMaximum,
		RedMaxEducation, RedDoubleWorkMin, RedDoubleWorkMax,
		RedSelfHealthRate, RedMinDonationVal, RedMaxDonationPrc,
		FixHvpTwoIsPk, FixHvpTwoNoPk, FixHvpOneIsPk, FixHvpOneNoPk, FixHvpChild, FixHvpSupport,
		MinAgeChildCare, MaxAgeChildCare, RedMaxChildCare,
		FixTaxChild, FixTaxSupport, FixTaxPartner,
		TaxRedDividend, FixTaxPrsSingle, FixTaxPrsMarried, TaxDeduction,
		LiqBuyFictRate,
		FixDisRateLow, FixDisRateMid, FixDisRateHigh, FixDisRateDeaf, FixDisRateKidney,
		EstCostFlatRate, EstValProfitPrc, AssetWriteOffPrc,
		IctSBEProfitPrc, IctSBEMinorNumPrc, IctSBEMinorOffPrc,
		IkaEqtInterestRate,
		AgrarNaturalOwnInfant, AgrarNaturalOwnChild, AgrarNaturalOwnTeen, AgrarNaturalOwnAdult, AgrarNatural3rd,
		LegIncomeRate, LegAssetRate,
		CantonFixRate,
		RedPolMaxValSingle, RedPolMaxValMarried, RedPolMaxVal
	}
	public enum ETaxDict
	{ 
		None = 0x00, Prs, Val, Tbl, Tot 
	}
	/// <summary>
	/// Holds the bit positions of ECellFmts: member n pairs with flag 1 &lt;&lt; n, e.g. ShowZero =
	/// 4 pairs with 0x0010; both enums must be changed together.
	/// </summary>
	internal enum ECellFmt : byte
	{
		None = 0x00,
		ColCommon, ColState, ColFed, ShowZero, HasRecent, BoxFont, VoidData, TblStop,
		LstChoice, LstNoZero, LstLocales, LstSorted, LstData, LstCountry
	}
	[Flags]
	public enum ECellFmts : uint
	{
		None = 0x00000000,
		ColCommon = 0x0002, ColState = 0x0004, ColFed = 0x0008,
		ShowZero = 0x0010, HasRecent = 0x0020, BoxFont = 0x0040, VoidData = 0x0080,
		TblStop = 0x0100, LstChoice = 0x0200, LstNoZero = 0x0400, LstLocales = 0x0800,
		LstSorted = 0x1000, LstData = 0x2000, LstCountry = 0x4000,
		/// <summary>
		/// Combined masks: letters name the column set (A all, C common, D state and federal, S
		/// state, F federal), and a trailing R adds HasRecent.
		/// </summary>
		ColAR = ColCommon | ColState | ColFed | HasRecent, ColA_ = ColCommon | ColState | ColFed,
		ColCR = ColCommon | HasRecent, ColC_ = ColCommon,
		ColDR = ColState | ColFed | HasRecent, ColD_ = ColState | ColFed,
		ColSR = ColState | HasRecent, ColS_ = ColState,
		ColFR = ColFed | HasRecent, ColF_ = ColFed,
		/// <summary>
		/// Z = ShowZero, B = BoxFont, V = VoidData; an underscore marks an omitted flag, and D
		/// marks a mask without VoidData.
		/// </summary>
		FmtZBV = ShowZero | BoxFont | VoidData, FmtZBD = ShowZero | BoxFont, FmtZ_D = ShowZero, FmtZ_V = ShowZero | VoidData,
		Fmt_BV = BoxFont | VoidData, Fmt_BD = BoxFont, Fmt__V = VoidData, Fmt__D = None,
		/// <summary>
		/// I = LstChoice plus LstNoZero, Z = LstChoice only, L = LstLocales, S = LstSorted.
		/// </summary>
		LstILS = LstChoice | LstNoZero | LstLocales | LstSorted, LstIL_ = LstChoice | LstNoZero | LstLocales,
		LstI__ = LstChoice | LstNoZero, LstI_S = LstChoice | LstNoZero | LstSorted,
		LstZLS = LstChoice | LstLocales | LstSorted, LstZL_ = LstChoice | LstLocales,
		LstZ_S = LstChoice | LstSorted, LstZ__ = LstChoice
	}
	[Flags]
	public enum ECellState : uint
	{
		None = 0x00000000,
		Referenced = 0x0002, Forwarded = 0x0004, TaskItem = 0x0008,
		MarkZero = 0x0010, HasData = 0x0020, ManualEntry = 0x0040, ManualOverwrite = 0x0080,
		HasRecent = 0x0100, WrongFormat = 0x0200, NotValid = 0x0400,
		HasCalc = 0x0800,
		/// <summary>
		/// 0x2000 is left unused between ReadOnly and IsMenuOpen.
		/// </summary>
		ReadOnly = 0x1000, IsMenuOpen = 0x4000, IsDropOpen = 0x8000,
		DataChanged = 0x10000, RequestFocus = 0x20000,
		CalcTChange = 0x40000, CalcTipped = 0x80000, ENotCalcAble = 0x100000, IsHint = 0x200000
	}
	/// <summary>
	/// Values must match the Button style IDs they are compared with, so they may not be
	/// renumbered.
	/// </summary>
	public enum EMenuType  // IDs == Button.Style !!!
	{
		None = 0x00, Link = 0x01, Edit = 0x02, Calc = 0x03
	}
	public enum ETaxValCheck : byte
	{ 
		EqualTo = 0x00, NotEqualTo = 0x01, GreaterThan = 0x02, LessThen = 0x03, gt = GreaterThan, Equal = EqualTo
	}
	public enum ETaxValString
	{
		Dec0_0_Prc = 0x00, Dec0_00_Prc = 0x01, Dec0_000_Prc = 0x02, Dec0_0000_Prc = 0x03,
        Dec0_00_Pml = 0x04, Dec0_00 = 0x05, Prc0_000_ = 0x06, Integer = 0x07
	}
	public enum ETaxToggle : byte
	{
		None = 0x00, Val1 = 0x01, Val2 = 0x02, Val3 = 0x03, Val4 = 0x04, Val5 = 0x05, Val6 = 0x06, Val7 = 0x07, Val8 = 0x08, Val9 = 0x09
	}
	public enum ETblDepth
	{
		Root = 0x00, Sub = 0x01, Virt = 0x02
	}
	#endregion

	#region //// Interfaces ////
	public interface ICalcCheckCtor
	{	// Calc. Check Constructor Helper:
		void UseEmpty ( );
		void UseCells ( params ITaxCell[ ] calcCells );
	}
	public interface ICalcFuncCtor
	{	// Calc. Function Constructor Helper:
		void UseEmpty ( );
		void UseCells ( params ITaxCell[ ] calcCells );
	}
	public interface ITaxAnnexItem                                     // Generic Annex Data
	{
		string DisplayName { get; }
		bool IsValid { get; }
		bool AnnexListed { get; }
		void EvalData ( );
	}
	#endregion
}
