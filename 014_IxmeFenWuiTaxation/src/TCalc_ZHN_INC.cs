/*
 * Builds the column metadata for three tax tables and, for the first of them, decides which column
 * edits trigger recalculation. The employment-income table has many columns, grouped by the
 * prefixes Moto, Food, Week and BVG. The two cost tables share the line type TLine_CHN_INCcost and
 * have identical date, type, recipient and value columns. Each class fills its own static map,
 * from a column enum cast to int to a TblMeta holding a value type and optional cell-format flags,
 * in a static constructor that the runtime runs once before the class is first used. Each instance
 * constructor then hands that map to InitMeta.
 */
using IxmeFen.List;
using IxmeFen.TaxDefines;
using IxmeFen.Value;
using IxmeFen.WpfTax;
using DecTax = IxmeFen.TaxDefines;

namespace IxmeFen.WuiTaxation
{
	/// <summary>
	/// Calculation logic for the employment income deductions table.
	/// </summary>
	public class TCalc_ZHN_INC : TblCalc<TLine_CHN_INC>
	{
		#region Tax table META DATA | 税收表格元数据 =============

		/// <summary>
		/// Per-class column map shared by all instances of this class. The new modifier hides any
		/// inherited member of the same name, so base code reading that name would not see this
		/// map. That is why the constructor passes it to InitMeta explicitly.
		/// </summary>
		internal static new DictIntOf<TblMeta> s_DictColMeta;

		/// <summary>
		/// Runs once, before the first instance is created or a static member is accessed, so the
		/// map is complete before any constructor reads it.
		/// </summary>
		static TCalc_ZHN_INC()
		{
			// A fresh map per class keeps this table's columns apart from the other tables' maps,
			// even where column numbers coincide.
			s_DictColMeta = new DictIntOf<TblMeta>();
			// The format argument is a flag set combined with bitwise OR, so Employment gets both
			// Checks and TxtLine. Entries without a second argument use TblMeta's default
			// formatting.
			s_DictColMeta.MapValue((int)DecTax.ECol_CHN_INC.Employment, new TblMeta(typeof(DecTax.ETaxJobsEmployment), ECellFmts.Checks | ECellFmts.TxtLine));
			s_DictColMeta.MapValue((int)DecTax.ECol_CHN_INC.Occupation, new TblMeta(typeof(string)));
			s_DictColMeta.MapValue((int)DecTax.ECol_CHN_INC.Employer, new TblMeta(typeof(string), ECellFmts.TxtLine));
			s_DictColMeta.MapValue((int)DecTax.ECol_CHN_INC.Location, new TblMeta(typeof(string), ECellFmts.TxtLine));
			// The DateCustom flag plus the From/To dates form an employment period block. All
			// three columns are listed in AllowTriggerInvoke, so editing any of them triggers
			// recalculation.
			s_DictColMeta.MapValue((int)DecTax.ECol_CHN_INC.DateCustom, new TblMeta(typeof(ValBool)));
			s_DictColMeta.MapValue((int)DecTax.ECol_CHN_INC.DateFrom, new TblMeta(typeof(ValDateOnly), ECellFmts.TxtLine));
			s_DictColMeta.MapValue((int)DecTax.ECol_CHN_INC.DateTo, new TblMeta(typeof(ValDateOnly), ECellFmts.TxtLine));
			s_DictColMeta.MapValue((int)DecTax.ECol_CHN_INC.PensumDays, new TblMeta(typeof(ValInt32)));
			// PensumPrc is an enum column shown as Checks, while PensumDays beside it holds a
			// plain integer.
			s_DictColMeta.MapValue((int)DecTax.ECol_CHN_INC.PensumPrc, new TblMeta(typeof(ETaxPensumDays), ECellFmts.Checks));
			s_DictColMeta.MapValue((int)DecTax.ECol_CHN_INC.Filler, new TblMeta(typeof(string)));
			s_DictColMeta.MapValue((int)DecTax.ECol_CHN_INC.EditSalary, new TblMeta(typeof(ValInt32)));
			s_DictColMeta.MapValue((int)DecTax.ECol_CHN_INC.MainSalary, new TblMeta(typeof(ValInt32), ECellFmts.TxtLine));
			s_DictColMeta.MapValue((int)DecTax.ECol_CHN_INC.SideSalary, new TblMeta(typeof(ValInt32), ECellFmts.TxtLine));
			s_DictColMeta.MapValue((int)DecTax.ECol_CHN_INC.MainCostExp, new TblMeta(typeof(ValInt32)));
			s_DictColMeta.MapValue((int)DecTax.ECol_CHN_INC.SideCostExp, new TblMeta(typeof(ValInt32), ECellFmts.TxtLine));
			// The Moto columns mix editable inputs (vehicle, ownership, distance, journeys) with
			// day counts and cost results. Only some of them appear in AllowTriggerInvoke.
			s_DictColMeta.MapValue((int)DecTax.ECol_CHN_INC.MotoMemoPublic, new TblMeta(typeof(string)));
			s_DictColMeta.MapValue((int)DecTax.ECol_CHN_INC.MotoVehicle, new TblMeta(typeof(ETaxMotoVehicle), ECellFmts.Checks));
			s_DictColMeta.MapValue((int)DecTax.ECol_CHN_INC.MotoRateKM, new TblMeta(typeof(ValInt32)));
			s_DictColMeta.MapValue((int)DecTax.ECol_CHN_INC.MotoOwnership, new TblMeta(typeof(ETaxMotoOwner), ECellFmts.Combo));
			s_DictColMeta.MapValue((int)DecTax.ECol_CHN_INC.MotoDistance, new TblMeta(typeof(ValInt32)));
			s_DictColMeta.MapValue((int)DecTax.ECol_CHN_INC.MotoJourneys, new TblMeta(typeof(ETaxMotoJourneys), ECellFmts.Combo));
			s_DictColMeta.MapValue((int)DecTax.ECol_CHN_INC.MotoYearKM, new TblMeta(typeof(ValInt32)));
			s_DictColMeta.MapValue((int)DecTax.ECol_CHN_INC.MotoDateCustom, new TblMeta(typeof(ValBool)));
			s_DictColMeta.MapValue((int)DecTax.ECol_CHN_INC.MotoDateFrom, new TblMeta(typeof(ValDateOnly)));
			s_DictColMeta.MapValue((int)DecTax.ECol_CHN_INC.MotoDateTo, new TblMeta(typeof(ValDateOnly)));
			s_DictColMeta.MapValue((int)DecTax.ECol_CHN_INC.MotoDaysYear, new TblMeta(typeof(ValInt32)));
			s_DictColMeta.MapValue((int)DecTax.ECol_CHN_INC.MotoDaysWork, new TblMeta(typeof(ValInt32)));
			// The day counts here use ValDblC01 rather than ValInt32, so these columns can hold
			// fractional values.
			s_DictColMeta.MapValue((int)DecTax.ECol_CHN_INC.MotoDaysFabi, new TblMeta(typeof(ValDblC01)));
			s_DictColMeta.MapValue((int)DecTax.ECol_CHN_INC.MotoDaysFood, new TblMeta(typeof(ValDblC01)));
			s_DictColMeta.MapValue((int)DecTax.ECol_CHN_INC.MotoPrcService, new TblMeta(typeof(ValInt32)));
			s_DictColMeta.MapValue((int)DecTax.ECol_CHN_INC.MotoValDrive2, new TblMeta(typeof(ValInt32)));
			s_DictColMeta.MapValue((int)DecTax.ECol_CHN_INC.MotoValDrive4, new TblMeta(typeof(ValInt32)));
			s_DictColMeta.MapValue((int)DecTax.ECol_CHN_INC.MotoValLimit4, new TblMeta(typeof(ValInt32)));
			s_DictColMeta.MapValue((int)DecTax.ECol_CHN_INC.MotoEditTravel, new TblMeta(typeof(ValInt32)));
			s_DictColMeta.MapValue((int)DecTax.ECol_CHN_INC.MotoCostTravel, new TblMeta(typeof(ValInt32), ECellFmts.TxtLine));
			s_DictColMeta.MapValue((int)DecTax.ECol_CHN_INC.MotoFabiTravel, new TblMeta(typeof(ValInt32), ECellFmts.TxtLine));
			s_DictColMeta.MapValue((int)DecTax.ECol_CHN_INC.MotoMemoTravel, new TblMeta(typeof(string)));
			// The Food block repeats the DateCustom/From/To/DaysYear pattern of the Moto and Week
			// blocks, each with its own columns.
			s_DictColMeta.MapValue((int)DecTax.ECol_CHN_INC.FoodCatering, new TblMeta(typeof(ETaxFoodCatering), ECellFmts.Checks));
			s_DictColMeta.MapValue((int)DecTax.ECol_CHN_INC.FoodRateDay, new TblMeta(typeof(ValDblC01)));
			s_DictColMeta.MapValue((int)DecTax.ECol_CHN_INC.FoodDateCustom, new TblMeta(typeof(ValBool)));
			s_DictColMeta.MapValue((int)DecTax.ECol_CHN_INC.FoodDateFrom, new TblMeta(typeof(ValDateOnly)));
			s_DictColMeta.MapValue((int)DecTax.ECol_CHN_INC.FoodDateTo, new TblMeta(typeof(ValDateOnly)));
			s_DictColMeta.MapValue((int)DecTax.ECol_CHN_INC.FoodDaysYear, new TblMeta(typeof(ValInt32)));
			// FoodDaysCalc and WeekDaysCalc use ValDblK1, a different value type from the
			// ValDblC01 used for the day counts of the Moto block.
			s_DictColMeta.MapValue((int)DecTax.ECol_CHN_INC.FoodDaysCalc, new TblMeta(typeof(ValDblK1)));
			s_DictColMeta.MapValue((int)DecTax.ECol_CHN_INC.FoodEditCost, new TblMeta(typeof(ValInt32), ECellFmts.TxtLine));
			s_DictColMeta.MapValue((int)DecTax.ECol_CHN_INC.FoodPartCost, new TblMeta(typeof(ValInt32)));
			s_DictColMeta.MapValue((int)DecTax.ECol_CHN_INC.FoodFullCost, new TblMeta(typeof(ValInt32)));
			s_DictColMeta.MapValue((int)DecTax.ECol_CHN_INC.FoodXtraCost, new TblMeta(typeof(ValInt32)));
			s_DictColMeta.MapValue((int)DecTax.ECol_CHN_INC.FoodMemoCost, new TblMeta(typeof(string)));
			// Week block: stay flag, location and room text, then rent, food, expenses and travel
			// amounts. Of the travel amounts, WeekTravelTrain and WeekTravelMoto are recalculation
			// triggers; WeekTravelCost is not.
			s_DictColMeta.MapValue((int)DecTax.ECol_CHN_INC.WeekDateCustom, new TblMeta(typeof(ValBool)));
			s_DictColMeta.MapValue((int)DecTax.ECol_CHN_INC.WeekDateFrom, new TblMeta(typeof(ValDateOnly)));
			s_DictColMeta.MapValue((int)DecTax.ECol_CHN_INC.WeekDateTo, new TblMeta(typeof(ValDateOnly)));
			s_DictColMeta.MapValue((int)DecTax.ECol_CHN_INC.WeekDaysYear, new TblMeta(typeof(ValInt32)));
			s_DictColMeta.MapValue((int)DecTax.ECol_CHN_INC.WeekDaysCalc, new TblMeta(typeof(ValDblK1)));
			s_DictColMeta.MapValue((int)DecTax.ECol_CHN_INC.WeekIsStay, new TblMeta(typeof(ValBool)));
			s_DictColMeta.MapValue((int)DecTax.ECol_CHN_INC.WeekLocation, new TblMeta(typeof(string)));
			s_DictColMeta.MapValue((int)DecTax.ECol_CHN_INC.WeekRoom, new TblMeta(typeof(string)));
			s_DictColMeta.MapValue((int)DecTax.ECol_CHN_INC.WeekRentCost, new TblMeta(typeof(ValInt32), ECellFmts.TxtLine));
			s_DictColMeta.MapValue((int)DecTax.ECol_CHN_INC.WeekFoodMode, new TblMeta(typeof(ETaxWeekFoodMode), ECellFmts.Checks));
			s_DictColMeta.MapValue((int)DecTax.ECol_CHN_INC.WeekRateDay, new TblMeta(typeof(ValDblC01)));
			s_DictColMeta.MapValue((int)DecTax.ECol_CHN_INC.WeekFoodCost, new TblMeta(typeof(ValInt32), ECellFmts.TxtLine));
			s_DictColMeta.MapValue((int)DecTax.ECol_CHN_INC.WeekExpenses, new TblMeta(typeof(ValInt32)));
			s_DictColMeta.MapValue((int)DecTax.ECol_CHN_INC.WeekTransport, new TblMeta(typeof(ETaxWeekTransport), ECellFmts.Combo));
			s_DictColMeta.MapValue((int)DecTax.ECol_CHN_INC.WeekJourney, new TblMeta(typeof(string)));
			s_DictColMeta.MapValue((int)DecTax.ECol_CHN_INC.WeekTravelCost, new TblMeta(typeof(ValInt32), ECellFmts.TxtLine));
			s_DictColMeta.MapValue((int)DecTax.ECol_CHN_INC.WeekTravelTrain, new TblMeta(typeof(ValInt32)));
			s_DictColMeta.MapValue((int)DecTax.ECol_CHN_INC.WeekTravelMoto, new TblMeta(typeof(ValInt32)));
			// BVG amounts are plain integer cells and both are recalculation triggers.
			s_DictColMeta.MapValue((int)DecTax.ECol_CHN_INC.BVGDeduct, new TblMeta(typeof(ValInt32)));
			s_DictColMeta.MapValue((int)DecTax.ECol_CHN_INC.BVGBuyIn, new TblMeta(typeof(ValInt32)));
			// These two Moto cost columns are mapped after the BVG entries, not inside the Moto
			// block above. Neither of them is a recalculation trigger.
			s_DictColMeta.MapValue((int)DecTax.ECol_CHN_INC.MotoCostPublic, new TblMeta(typeof(ValInt32)));
			s_DictColMeta.MapValue((int)DecTax.ECol_CHN_INC.MotoCostBicycle, new TblMeta(typeof(ValInt32)));
		}

		#endregion Tax table META DATA ========================

		/// <summary>
		/// A <see cref="TblCalc{T}"/> offering the data calculation logic for the employment
		/// income table. This constructor invokes <see cref="TblCalc{T}.InitMeta"/>
		/// with <see cref="s_DictColMeta"/>.
		/// </summary>
		public TCalc_ZHN_INC()
		{
			// Passes this class's own map, because the inherited name is hidden. It also passes
			// Employment, the column used as the second InitMeta argument.
			this.InitMeta(s_DictColMeta, DecTax.ECol_CHN_INC.Employment);
		}

		/// <summary>
		/// Overridable. Returns whether a change in the given column triggers recalculation.
		/// </summary>
		/// <remarks> Table specific implementation. </remarks>
		public override bool AllowTriggerInvoke(ITblLine taxLine, object taxColumn)
		{
			// Unboxing with (int) works when taxColumn is a boxed int or a boxed enum whose
			// underlying type is int. A null throws NullReferenceException, and any other boxed
			// type throws InvalidCastException.
			DecTax.ECol_CHN_INC key = EnumExt.ToEnum<DecTax.ECol_CHN_INC>((int)taxColumn);

			// Returns true only for the columns listed in these groups: status flags,
			// salary/BVG/week amounts, period dates, pensum, the custom-date flags, days-per-year
			// with catering and service, day counts, and cost totals. Any other column returns
			// false. For example, editing MainSalary returns true, while editing Employer,
			// Occupation or MotoMemoTravel returns false.
			return false || key.IsAnyOf(DecTax.ECol_CHN_INC.Employment,
									   DecTax.ECol_CHN_INC.WeekIsStay,
									   DecTax.ECol_CHN_INC.MotoOwnership, DecTax.ECol_CHN_INC.MotoVehicle)
				|| key.IsAnyOf(DecTax.ECol_CHN_INC.MainSalary, DecTax.ECol_CHN_INC.SideSalary,
								DecTax.ECol_CHN_INC.BVGDeduct, DecTax.ECol_CHN_INC.BVGBuyIn,
								DecTax.ECol_CHN_INC.WeekRentCost, DecTax.ECol_CHN_INC.WeekFoodCost, DecTax.ECol_CHN_INC.WeekExpenses,
								DecTax.ECol_CHN_INC.WeekTravelTrain, DecTax.ECol_CHN_INC.WeekTravelMoto)
				|| key.IsAnyOf(DecTax.ECol_CHN_INC.DateCustom, DecTax.ECol_CHN_INC.DateFrom, DecTax.ECol_CHN_INC.DateTo)
				|| key.IsAnyOf(DecTax.ECol_CHN_INC.PensumDays, DecTax.ECol_CHN_INC.PensumPrc)
				|| key.IsAnyOf(DecTax.ECol_CHN_INC.MotoDateCustom, DecTax.ECol_CHN_INC.FoodDateCustom, DecTax.ECol_CHN_INC.WeekDateCustom)
				|| key.IsAnyOf(DecTax.ECol_CHN_INC.MotoDaysYear, DecTax.ECol_CHN_INC.FoodDaysYear, DecTax.ECol_CHN_INC.WeekDaysYear,
								DecTax.ECol_CHN_INC.FoodCatering, DecTax.ECol_CHN_INC.MotoPrcService)
				|| key.IsAnyOf(DecTax.ECol_CHN_INC.MotoDaysWork, DecTax.ECol_CHN_INC.MotoDaysFabi,
								DecTax.ECol_CHN_INC.FoodDaysCalc, DecTax.ECol_CHN_INC.WeekDaysCalc)
				|| key.IsAnyOf(DecTax.ECol_CHN_INC.SideCostExp, DecTax.ECol_CHN_INC.MotoCostTravel, DecTax.ECol_CHN_INC.MotoFabiTravel);
		}
	}

	/// <summary>
	/// Calculation logic for the employment cost detail table.
	/// </summary>
	public class TCalc_ZHN_INCmCost : TblCalc<TLine_CHN_INCcost>
	{
		#region Tax table META DATA | 税收表格元数据 =============

		/// <summary>
		/// This class's own map, hidden from the base by new. It is separate from the identically
		/// named field of the sibling cost class, so changing one class's map leaves the other
		/// unchanged.
		/// </summary>
		internal static new DictIntOf<TblMeta> s_DictColMeta;

		/// <summary>
		/// Fills the map once, before this class is first used.
		/// </summary>
		static TCalc_ZHN_INCmCost()
		{
			// The column set is the same four columns as in TCalc_ZHN_INCsCost. Changes meant for
			// both tables have to be made in both static constructors.
			s_DictColMeta = new DictIntOf<TblMeta>();
			// Date and Recipient use TxtLine like Value, while Type takes TblMeta's default
			// formatting.
			s_DictColMeta.MapValue((int)DecTax.ECol_CHN_INCcost.Date, new TblMeta(typeof(ValDateOnly), ECellFmts.TxtLine));
			s_DictColMeta.MapValue((int)DecTax.ECol_CHN_INCcost.Type, new TblMeta(typeof(string)));
			s_DictColMeta.MapValue((int)DecTax.ECol_CHN_INCcost.Recipient, new TblMeta(typeof(string), ECellFmts.TxtLine));
			// Value is an integer amount. This class has no AllowTriggerInvoke override, so
			// whether its edits trigger recalculation is left to the base class.
			s_DictColMeta.MapValue((int)DecTax.ECol_CHN_INCcost.Value, new TblMeta(typeof(ValInt32), ECellFmts.TxtLine));
		}

		#endregion Tax table META DATA ========================

		/// <summary>
		/// A <see cref="TblCalc{T}"/> offering the data calculation logic for the employment
		/// cost table. This constructor invokes <see cref="TblCalc{T}.InitMeta"/>
		/// with <see cref="s_DictColMeta"/>.
		/// </summary>
		public TCalc_ZHN_INCmCost()
		{
			// Date is passed as the second InitMeta argument, as Employment is for the income
			// table.
			this.InitMeta(s_DictColMeta, DecTax.ECol_CHN_INCcost.Date);
		}
	}

	/// <summary>
	/// Calculation logic for the employment cost detail table.
	/// </summary>
	public class TCalc_ZHN_INCsCost : TblCalc<TLine_CHN_INCcost>
	{
		#region Tax table META DATA | 税收表格元数据 =============

		/// <summary>
		/// This map is separate from the one in TCalc_ZHN_INCmCost even though both tables use
		/// TLine_CHN_INCcost lines.
		/// </summary>
		internal static new DictIntOf<TblMeta> s_DictColMeta;

		/// <summary>
		/// Runs once per process, before this class is first used, independently of the sibling
		/// class's static constructor.
		/// </summary>
		static TCalc_ZHN_INCsCost()
		{
			// Builds a new map so that this table's metadata is not shared by reference with the
			// sibling cost table.
			s_DictColMeta = new DictIntOf<TblMeta>();
			s_DictColMeta.MapValue((int)DecTax.ECol_CHN_INCcost.Date, new TblMeta(typeof(ValDateOnly), ECellFmts.TxtLine));
			s_DictColMeta.MapValue((int)DecTax.ECol_CHN_INCcost.Type, new TblMeta(typeof(string)));
			s_DictColMeta.MapValue((int)DecTax.ECol_CHN_INCcost.Recipient, new TblMeta(typeof(string), ECellFmts.TxtLine));
			// This map ends with the same integer Value column as the sibling table, so both cost
			// tables format their amounts alike.
			s_DictColMeta.MapValue((int)DecTax.ECol_CHN_INCcost.Value, new TblMeta(typeof(ValInt32), ECellFmts.TxtLine));
		}

		#endregion Tax table META DATA ========================

		/// <summary>
		/// A <see cref="TblCalc{T}"/> offering the data calculation logic for the employment
		/// cost table. This constructor invokes <see cref="TblCalc{T}.InitMeta"/>
		/// with <see cref="s_DictColMeta"/>.
		/// </summary>
		public TCalc_ZHN_INCsCost()
		{
			// Uses the same InitMeta call shape as the sibling cost class, with this class's own
			// map and Date as the second argument.
			this.InitMeta(s_DictColMeta, DecTax.ECol_CHN_INCcost.Date);
		}
	}
}
