/*
 * Declares the calculation delegate, the enums for person columns, tax constants, cell formats and
 * states, value checks and table depth, and small interfaces for building calculations and annex
 * items. ECellFmt numbers the single cell-format options, and ECellFmts turns each one into a bit,
 * so ECellFmts.X equals 1 << (int)ECellFmt.X; the named combinations OR those bits together.
 * ECellState is a separate bit set. Aliases share a primary member's number throughout, so parsing
 * any alias gives that member's value.
 */
using System;

namespace IxmeFen.WpfTax
{
	#region //// Delegates ////
	/// <summary>
	/// Generic over the value type, so one signature serves every value kind. The function receives
	/// the current value together with its parameters and input cells, and returns a TValue of the
	/// same type.
	/// </summary>
	public delegate TValue CalcFunc<TValue>(TValue curValue, object[] calcParams, ITaxCell[] calcCells);
	#endregion

	#region //// Enums ////
	public enum EPrsCol
	{
		/// <summary>
		/// Evaluate = -1 sits below None = 0, followed by P0 = 1, P1 = 2, P2 = 3, Px = 4 and All =
		/// 5. C1..C3 alias P0..P2, and Spouse and F alias P2. P1P2 is All = 5, not 2 | 3, because
		/// the enum is not [Flags].
		/// </summary>
		Evaluate = -1, None = 0x00, P0, P1, P2, Px, All,
		C1 = P0, C2 = P1, C3 = P2, Person1 = P1, COL_B_PRSB = P1, Spouse = P2, cGPe = P1, M = P1, F = P2, Inhalt = P0, Value01 = P0, cVal = P0, P1P2 = All
	}
	/// <summary>
	/// The primary constants are numbered implicitly from MotoDays = 1 in declaration order, so
	/// inserting one moves every later constant. Each alias name takes a primary's number and adds
	/// none of its own.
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
		RedPolMaxValSingle, RedPolMaxValMarried, RedPolMaxVal,
		// the form view models' names where a constant stands under another name (each in the getter that holds it)
		EffortInCentCar = CentRateAuto, EffortInCentMotorbike = CentRateBike, EquityRate = IkaEqtInterestRate, Beteiligung = RedQBPRate, Cst0004 = RedQBPRate, EZH_KFUSS = CantonFixRate, SteCanton = LegIncomeRate, RateCanton = CantonFixRate, TaxTarifCantonMultiply = CantonFixRate,
		RateCantonInc = LegAssetRate, FedCCGrossMax = FixTaxPartner, RbpMaxPolitics = RedPolMaxValSingle, RbpMaxPoliticsP = RedPolMaxValMarried, RbpMaxPoliticsFD = RedPolMaxVal, limitMaxDblIn = RedDoubleWorkMax, limitMinDblIn = RedDoubleWorkMin,
		// by the line each fills: donations (AGZ, HFA's limit), own-farm natural withdrawals by age and for third persons (HBB, HBG), the fictitious
		// pension buy-in of a liquidation (HLG), the tax previews' federal child deduction, dividend rate, person tax and rates (RGP, RGD, RGS, ZHL),
		// the persons form's maxima (PGY, HFP, HVP), withholding tax (ICT), pillar 3a (AVS), asset management costs (AVW), further education (HBA2)
		AgzMaxPrc = RedMaxDonationPrc, AgzMinWage = RedMinDonationVal, limitDblInColumn = RedMaxDonationPrc,
		CA2H_NaturalIncome = AgrarNaturalOwnAdult, CA2H_InheritPositive = AgrarNaturalOwnTeen, CA2H_InheritAdverse = AgrarNaturalOwnChild, CA2H_InheritParent = AgrarNaturalOwnInfant, CA2H_InheritPartner = AgrarNatural3rd,
		/// <summary>
		/// Unrelated names can share one constant: EDFX_SBASE, IdMinBase and
		/// TaxCorpRateExcessFactor are all TaxDeduction. The enum value alone therefore does not
		/// show which of those names was used.
		/// </summary>
		Ct00051_ZH_Avg_Days_In_Month = LiqBuyFictRate, EDFX_SBASE = TaxDeduction, IdMinBase = TaxDeduction, TaxCorpRateExcessFactor = TaxDeduction,
		EZH_SRATE = TaxRedDividend, IwBaseDiv = TaxRedDividend, TaxInvestMiscRateZH = TaxRedDividend, EZH_SRATE_WE = FixTaxPrsSingle, IdFactorSp = FixTaxPrsSingle, TaxExemptYmaxStateZH = FixTaxPrsSingle,
		EZH_SRATE_WK = FixTaxPrsMarried, IdFactorCfg = FixTaxPrsMarried, TaxExemptYmaxRelZH = FixTaxPrsMarried, IwPercMin = CantonFixRate, MehCanton = CantonFixRate, TaxRel = CantonFixRate,
		RateCantonFed = LegIncomeRate, TaxE = LegIncomeRate, SchCanton = LegAssetRate, TaxCom = LegAssetRate,
		/// <summary>
		/// These aliases map onto the FixHvp and FixTax constants in no fixed pattern:
		/// PfOutProChaMax is FixTaxChild, while PfOutProHomMax is FixHvpChild.
		/// </summary>
		PfOutMonMaxPartner = FixHvpTwoNoPk, PfOutMonMinPartner = FixHvpTwoIsPk, PfOutMonMaxSingle = FixHvpOneNoPk, PfOutMonMinSingle = FixHvpOneIsPk, PfOutExtIllMax = RedMaxChildCare, PfOutProChaMax = FixTaxChild,
		PfOutProHomMax = FixHvpChild, PfOutSupHomMax = FixTaxSupport, PfCapChiMin = FixHvpSupport, PfExCouMax = FixTaxPartner, HFP_Minimum = FixTaxSupport, Rqp_ZH112 = FixHvpChild, Rqp_ZH115 = FixHvpSupport,
		WariantFactor1 = VATRate, ZHN_HartTot = Red3aMaxEmpVal, ZHN_HartPercent = Red3aMaxBizVal, ZHN_HartFactor = Red3aMaxBizPrc, ZHN_VwVermoegen = AwbRedFactor, ZHN_VwPflege = AwbRedMaximum, FurMax = RedMaxEducation,
		// asked for by VM_ZHN_INC (H17F adds their values to TaxConstants.GetCommon)
		TaxYearDays = 153, EweMainActivity = 154
	}
	public enum ETaxDict
	{ 
		/// <summary>
		/// None = 0, then Prs = 1, Val = 2, Tbl = 3 and Tot = 4.
		/// </summary>
		None = 0x00, Prs, Val, Tbl, Tot 
	}
	internal enum ECellFmt : byte
	{
		/// <summary>
		/// Numbers each cell-format option from 1. ECellFmts gives the option of the same name the
		/// bit 1 &lt;&lt; that number: ColCommon = 1 becomes 0x0002 and LstCountry = 14 becomes
		/// 0x4000. Bit 0 of ECellFmts carries no option.
		/// </summary>
		None = 0x00,
		ColCommon, ColState, ColFed, ShowZero, HasRecent, BoxFont, VoidData, TblStop,
		LstChoice, LstNoZero, LstLocales, LstSorted, LstData, LstCountry
	}
	/// <summary>
	/// [Flags] makes ToString list set flags by name, but because so many aliases share values, the
	/// names it shows may be aliases rather than the primary flags.
	/// </summary>
	[Flags]
	public enum ECellFmts : uint
	{
		None = 0x00000000,
		ColCommon = 0x0002, ColState = 0x0004, ColFed = 0x0008,
		ShowZero = 0x0010, HasRecent = 0x0020, BoxFont = 0x0040, VoidData = 0x0080,
		TblStop = 0x0100, LstChoice = 0x0200, LstNoZero = 0x0400, LstLocales = 0x0800,
		LstSorted = 0x1000, LstData = 0x2000, LstCountry = 0x4000,
		/// <summary>
		/// Col letters: A is common, state and federal, and D is state and federal. A trailing R
		/// adds HasRecent and _ leaves it out, so ColAR = 0x2 | 0x4 | 0x8 | 0x20 = 0x2E.
		/// </summary>
		ColAR = ColCommon | ColState | ColFed | HasRecent, ColA_ = ColCommon | ColState | ColFed,
		ColCR = ColCommon | HasRecent, ColC_ = ColCommon,
		ColDR = ColState | ColFed | HasRecent, ColD_ = ColState | ColFed,
		ColSR = ColState | HasRecent, ColS_ = ColState,
		ColFR = ColFed | HasRecent, ColF_ = ColFed,
		/// <summary>
		/// Fmt letters by position: Z is ShowZero, B is BoxFont, and the last is V for VoidData or
		/// D for none. _ marks an absent flag, so FmtZBV = 0x10 | 0x40 | 0x80 = 0xD0 and Fmt__D is
		/// None.
		/// </summary>
		FmtZBV = ShowZero | BoxFont | VoidData, FmtZBD = ShowZero | BoxFont, FmtZ_D = ShowZero, FmtZ_V = ShowZero | VoidData,
		Fmt_BV = BoxFont | VoidData, Fmt_BD = BoxFont, Fmt__V = VoidData, Fmt__D = None,
		LstILS = LstChoice | LstNoZero | LstLocales | LstSorted, LstIL_ = LstChoice | LstNoZero | LstLocales,
		LstI__ = LstChoice | LstNoZero, LstI_S = LstChoice | LstNoZero | LstSorted,
		LstZLS = LstChoice | LstLocales | LstSorted, LstZL_ = LstChoice | LstLocales,
		LstZ_S = LstChoice | LstSorted, LstZ__ = LstChoice,
		// 014's cell formats: the column, list, box, zero and void flags they name; every other name is a plain common-column cell, as FrmView.InitItm sets by default
		BKG_Ed_Enum = ColC_ | LstZ__, Checks = ColC_ | LstZ__, ChoList = ColC_ | LstZ__,
		ChoiceList = LstZ__, ChoicePeFlt = ColC_ | LstZ__, ColC = ColC_, ColF = ColF_, ColS = ColS_, Combo = ColC_ | LstZ__, EEnum = ColC_ | LstZ__, EdiEnumR = ColC_ | LstZ__, Enum = ColC_ | LstZ__,
		/// <summary>
		/// EnumNationEU, like LOCC, adds LstCountry to a common-column choice list: 0x2 | 0x200 |
		/// 0x4000 = 0x4202.
		/// </summary>
		EnumAll = ColC_ | LstZ__, EnumNationEU = ColC_ | LstZ__ | LstCountry, Info_XRef = ColC_ | VoidData, Info_XSql = ColC_ | VoidData, Input_OptBox = ColC_ | LstZ__,
		LABEL_CENTER = ColC_ | VoidData, LBL = ColC_ | VoidData, LBOXDBL = ColC_ | BoxFont, LBOXN = ColC_ | BoxFont, LOCC = ColC_ | LstZ__ | LstCountry, NONE = None,
		Pn9_InfBox = ColC_ | BoxFont, RA_DataZeroInit = ColC_ | ShowZero, ROpt = ColC_ | LstZ__, RadioBtn = ColC_ | LstZ__, SelLst = ColC_ | LstZ__, StringOptDrop = ColC_ | LstZ__,
		TextNone = ColC_ | VoidData, Undef = ColC_, sLabl130 = ColC_ | VoidData,
		A1yCHF_0rr = ColC_, AlignLeft = ColC_, Alphabet = ColC_, BGLightGrey = ColC_, BGLightRed = ColC_,
		BKG_RO_Edt = ColC_, Bln = ColC_, Blocked = ColC_, Bmk = ColC_, BoolNoZero = ColC_, CBLBool = ColC_, CE = ColC_, CENTERED = ColC_,
		Cel_LJst = ColC_, Cel_RJst = ColC_, CenterText = ColC_, CheckBox = ColC_, CheckBoxXEnd = ColC_, Chk_ = ColC_, Cin = ColC_, CodeBlock = ColC_, CodeNarr = ColC_,
		ConstMultiLine = ColC_, Content = ColC_, DATA = ColC_, DCE_Dbl = ColC_, DCE_Formula = ColC_,
		DCE_Int = ColC_, DLHdr = ColC_, DataCell = ColC_, DataInput = ColC_, DataOutput = ColC_, DataOutputBold = ColC_, DateOnly = ColC_, DefP3 = ColC_, Default = ColC_,
		ECF_InpTupd = ColC_, ECode = ColC_, EDefault = ColC_, EHeader_Desktop = ColC_, EHeader_Technical_Float = ColC_, EdiDtnR = ColC_, EditIWord = ColC_, EditLgt_Chs = ColC_,
		EditMon_OsS = ColC_, Editable = ColC_, FIX_0_D = ColC_, Fill_XSql = ColC_,
		Fin__MWST1_0 = ColC_, Form = ColC_, Ganzzahl = ColC_, General = ColC_, Highlight = ColC_, IP = ColC_, Industr = ColC_, Input = ColC_,
		Input_TextHA = ColC_, Int = ColC_, Int32 = ColC_, Int32Bold = ColC_, Int32Neg = ColC_, Int32R0 = ColC_, Int32Val = ColC_,
		IntCol = ColC_, Integer = ColC_, L = ColC_, LOCKED = ColC_, Lft20 = ColC_, LightYellow = ColC_, LocalNo = ColC_, MandMand = ColC_,
		MoneyBlank = ColC_, NormalHSum = ColC_, Notify = ColC_, NotifyFind = ColC_, Num = ColC_, NumIntP1 = ColC_,
		NumSumA = ColC_, NumThousands = ColC_, NumVal = ColC_, Num_ = ColC_, Number = ColC_, Numeric_Int = ColC_, OptFormula = ColC_, Percent = ColC_, ProtProt = ColC_,
		PrsPlace = ColC_, RA_IC2InclPad = ColC_, RData = ColC_, RIGHTED = ColC_,
		ReadLgt_Num = ColC_, ReadLgt_Txt = ColC_, RedWidth3Dot5 = ColC_, Ref = ColC_, Reference = ColC_,
		STR = ColC_, Std = ColC_, Str = ColC_, StrCol = ColC_, StrFrmInp = ColC_, StrRow2Col = ColC_,
		String = ColC_, StyleLeft = ColC_, StyleRight2Osu = ColC_,
		TCL_AMOUNT = ColC_, TCL_LIN24 = ColC_, TCL_LIST = ColC_, Tax = ColC_, Text62 = ColC_, TextL3 = ColC_, TextSmallD = ColC_, Tot = ColC_, TxCor = ColC_, TxFin = ColC_,
		Txt = ColC_, TxtLine = ColC_, ValFrmTot = ColC_,
		WCells = ColC_, Wide = ColC_, YearVal = ColC_, ZHN_Int16A = ColC_, ZHN_Int1A4 = ColC_, sInput = ColC_, std = ColC_,
		// the cells the forms read on items of these formats (C common, S state, F federal, R the years before), as the mask letters above
		AnGrn = ColS_, AnSum = ColS_, AutoCalcValue = ColS_, Calc = ColS_, CodeRes = ColS_, ConstValue = ColS_, FinRte = ColS_, FinTrm = ColS_, I = ColS_, NumIntP2 = ColS_, Rade_HG_Val = ColS_,
		Rade_Res_Val = ColS_, Result_TextLC = ColS_, RowSum = ColS_, Sin = ColS_, ValIncome = ColS_, ValIncomeWide = ColS_, ValPercent = ColS_,
		Fin = ColF_, NumIntP3 = ColF_, SelChk = ColF_, SumP3Rd = ColF_, TariffVal = ColF_,
		Act1W = ColD_, CalcReadOnly = ColD_, Calculated = ColD_, CodeWide = ColD_, CodeWideDbl = ColD_, D = ColD_, DLPct = ColD_, Din2 = ColD_, EditMon_Std = ColD_, FinNor = ColD_, FW = ColD_,
		IPct0 = ColD_, InputNum = ColD_, Int32A = ColD_, Int32_Val = ColD_, IntColRO = ColD_, IntNormal = ColD_, loss = ColD_, N = ColD_, NumSmallN = ColD_, Perc = ColD_, Rade_Sum_Val = ColD_,
		Rade_Zll_Lbl = ColD_, Result_Sum = ColD_, Sum = ColD_, SumExt = ColD_, SumP1S = ColD_, SumP3Wst = ColD_, ValDFA = ColD_, WstP1Cap = ColD_, WstP3 = ColD_,
		AnFin = ColA_, FinKey = ColA_, IndexVal = ColA_, Rade_Sum_Lbl = ColA_, Rade_Tre_Lbl = ColA_, Result_Count = ColA_, Result_Money = ColA_, Result_Pct = ColA_, ValTotal = ColA_, WstPeFlt23 = ColA_,
		SumP3Ed = ColSR, VALUE = ColSR, VALUE_TOT = ColSR,
		SumP3 = ColDR, SumP3ul = ColDR,
		/// <summary>
		/// Input_CountBaL = ColC_ | ColS_ = 0x6 joins the common and state columns without the
		/// federal one.
		/// </summary>
		BOX5 = ColD_ | BoxFont, BOX6 = ColD_ | BoxFont, BOX6R = ColS_ | BoxFont, BOX7 = ColS_ | BoxFont, LABEL = ColS_ | VoidData, InvisTxtN = ColD_ | VoidData, Input_CountBaL = ColC_ | ColS_,
		// VM_ZHN_HFE's _NN = the flags of value NN
		_66 = ColCommon | BoxFont, _98 = ColCommon | HasRecent | BoxFont, _114 = ColCommon | ShowZero | HasRecent | BoxFont, _130 = ColCommon | VoidData
	}
	/// <summary>
	/// A bit set apart from ECellFmts, with overlapping numbers: HasRecent is 0x0020 there but
	/// 0x0100 here, where ECellFmts has TblStop. A cast between the two does not carry the flag
	/// across. No member here uses 0x0001 or 0x2000.
	/// </summary>
	[Flags]
	public enum ECellState : uint
	{
		None = 0x00000000,
		Referenced = 0x0002, Forwarded = 0x0004, TaskItem = 0x0008,
		MarkZero = 0x0010, HasData = 0x0020, ManualEntry = 0x0040, ManualOverwrite = 0x0080,
		HasRecent = 0x0100, WrongFormat = 0x0200, NotValid = 0x0400,
		HasCalc = 0x0800,
		ReadOnly = 0x1000, IsMenuOpen = 0x4000, IsDropOpen = 0x8000,
		/// <summary>
		/// DataChanged = 0x10000 and the bits above it need more than 16 bits, which the uint base
		/// provides.
		/// </summary>
		DataChanged = 0x10000, RequestFocus = 0x20000,
		CalcTChange = 0x40000, CalcTipped = 0x80000, ENotCalcAble = 0x100000, IsHint = 0x200000
	}
	public enum EMenuType  // IDs == Button.Style !!!
	{
		/// <summary>
		/// Calc = 3 is a plain number, not Link | Edit, because the enum has no [Flags] attribute.
		/// </summary>
		None = 0x00, Link = 0x01, Edit = 0x02, Calc = 0x03
	}
	public enum ETaxValCheck : byte
	{ 
		/// <summary>
		/// Only four comparisons exist, 0 to 3, and every other name aliases one of them. None,
		/// EqZero and ZERO are all EqualTo = 0, so the value holds the comparison but no operand
		/// such as zero.
		/// </summary>
		EqualTo = 0x00, NotEqualTo = 0x01, GreaterThan = 0x02, LessThen = 0x03, gt = GreaterThan, Equal = EqualTo,
		None = EqualTo, EQ = EqualTo, CHECK = EqualTo, BothValues = EqualTo, EqZero = EqualTo, ExcludeFalse = EqualTo, Int32Equ = EqualTo, ValueInList = EqualTo, ZERO = EqualTo, Greater = GreaterThan, GreaterZero = GreaterThan, LessZero = LessThen, Sm02r = LessThen
	}
	public enum ETaxValString
	{
		/// <summary>
		/// Eight formats, 0 to 7. Money, Number and OneDecimal are all Dec0_00 = 5, and Percent is
		/// Dec0_00_Prc = 1.
		/// </summary>
		Dec0_0_Prc = 0x00, Dec0_00_Prc = 0x01, Dec0_000_Prc = 0x02, Dec0_0000_Prc = 0x03,
        Dec0_00_Pml = 0x04, Dec0_00 = 0x05, Prc0_000_ = 0x06, Integer = 0x07,
		Anzahl = Integer, BfsCode1 = Integer, Noplus0 = Integer, Signed0 = Integer, Dec005 = Dec0_00, GA7_ = Dec0_00, IA02 = Dec0_00, Money = Dec0_00, NumFmt2 = Dec0_00, Number = Dec0_00, OneDecimal = Dec0_00, SEP = Dec0_00, ValEURvicd = Dec0_00, ValEURvidp = Dec0_00,
		N01 = Dec0_0_Prc, Pct01 = Dec0_0_Prc, PctFmt1 = Dec0_0_Prc, EValPercR = Dec0_00_Prc, IxmeFen = Dec0_00_Prc, Pct00 = Dec0_00_Prc, PctFmt2 = Dec0_00_Prc, Percent = Dec0_00_Prc, Per2 = Dec0_00_Prc, SteCanton = Dec0_00_Prc, N03 = Dec0_000_Prc, PctFmt3 = Dec0_000_Prc, Per3 = Dec0_000_Prc, TPctNano = Dec0_0000_Prc
	}
	public enum ETaxToggle : byte
	{
		/// <summary>
		/// Each ValN equals N, so the bytes 1 to 9 map to the toggle of that number; None = 0.
		/// </summary>
		None = 0x00, Val1 = 0x01, Val2 = 0x02, Val3 = 0x03, Val4 = 0x04, Val5 = 0x05, Val6 = 0x06, Val7 = 0x07, Val8 = 0x08, Val9 = 0x09
	}
	public enum ETblDepth
	{
		/// <summary>
		/// Three depths, 0 to 2. Every alias maps onto one of them, and default(ETblDepth) is Root.
		/// </summary>
		Root = 0x00, Sub = 0x01, Virt = 0x02,
		// TblDict recalculates Sub, then Root, then Virt: sub-tables of a row are Sub, lists of attached lines Virt, the rest Root
		None = Root, Default = Root, Undefined = Root, Unspecified = Root, Single = Root, OneRow = Root, Flat = Root, Full = Root, Lvl0 = Root, Sub0 = Root, Person = Root, Deep = Root, Bottom = Root, ASrc = Root, LINES_FIX = Root, NO_1To2 = Root, Top100Row = Root, Top5Row = Root, Total = Root,
		Lvl1 = Sub, Sub1 = Sub, View = Sub, Upper = Sub, Lvl2 = Virt, Sub2 = Virt, TopLine = Virt, DataRow = Virt
	}
	#endregion

	#region //// Interfaces ////
	/// <summary>
	/// Has the same two members as ICalcFuncCtor, so one class can implement both with a single
	/// UseEmpty and UseCells. UseCells takes params, so callers may list cells one by one or pass
	/// an array; called with no arguments, it receives an empty array.
	/// </summary>
	public interface ICalcCheckCtor
	{	// Calc. Check Constructor Helper:
		void UseEmpty ( );
		void UseCells ( params ITaxCell[ ] calcCells );
	}
	public interface ICalcFuncCtor
	{	// Calc. Function Constructor Helper:
		void UseEmpty ( );
		/// <summary>
		/// calcCells has the type of CalcFunc's last parameter, ITaxCell[].
		/// </summary>
		void UseCells ( params ITaxCell[ ] calcCells );
	}
	/// <summary>
	/// All three properties are get-only, so the implementer decides when their values change.
	/// EvalData returns nothing, so any result it produces is visible only through the implementing
	/// object's state.
	/// </summary>
	public interface ITaxAnnexItem                                     // Generic Annex Data
	{
		string DisplayName { get; }
		bool IsValid { get; }
		bool AnnexListed { get; }
		void EvalData ( );
	}
	#endregion
}
