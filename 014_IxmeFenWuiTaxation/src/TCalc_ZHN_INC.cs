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
		/// Hides the base table's column map so this table supplies its own. Each derived calc
		/// class keeps a separate static map, so entries added here never leak into other tables.
		/// </summary>
		internal static new DictIntOf<TblMeta> s_DictColMeta;

		/// <summary>
		/// Runs once per type before the first instance is built, so every instance's InitMeta
		/// receives a fully populated map.
		/// </summary>
		static TCalc_ZHN_INC()
		{
			// Each column id maps to its cell value type and display format. A column that gets no
			// entry here has no meta for this table.
			s_DictColMeta = new DictIntOf<TblMeta>();
			// The first column combines check boxes with the text-line format, so the employment
			// kind is chosen from the enum flags but shown on one line.
			s_DictColMeta.MapValue((int)DecTax.ECol_CHN_INC._ฉ_eTaxJobsEmployed, new TblMeta(typeof(DecTax.ETaxJobsEmployment), ECellFmts.Checks | ECellFmts.TxtLine));
			s_DictColMeta.MapValue((int)DecTax.ECol_CHN_INC._ฑ_bTaxPaying, new TblMeta(typeof(string)));
			s_DictColMeta.MapValue((int)DecTax.ECol_CHN_INC._ง_tsTaxDocFrom, new TblMeta(typeof(string), ECellFmts.TxtLine));
			s_DictColMeta.MapValue((int)DecTax.ECol_CHN_INC._จ_tsTaxDocTo, new TblMeta(typeof(string), ECellFmts.TxtLine));
			s_DictColMeta.MapValue((int)DecTax.ECol_CHN_INC._ช_bEmployPensum, new TblMeta(typeof(ValBool)));
			s_DictColMeta.MapValue((int)DecTax.ECol_CHN_INC._ซ_dtPensumBeg, new TblMeta(typeof(ValDateOnly), ECellFmts.TxtLine));
			s_DictColMeta.MapValue((int)DecTax.ECol_CHN_INC._ฌ_dtPensumEnd, new TblMeta(typeof(ValDateOnly), ECellFmts.TxtLine));
			// The two pensum day columns differ in kind: one holds a typed count and the other an
			// enum picked by check box. Both appear in the trigger list, so changing either one
			// recalculates the line.
			s_DictColMeta.MapValue((int)DecTax.ECol_CHN_INC._ฌr_iPensumDays1, new TblMeta(typeof(ValInt32)));
			s_DictColMeta.MapValue((int)DecTax.ECol_CHN_INC._ซr_sPensumDays2, new TblMeta(typeof(ETaxPensumDays), ECellFmts.Checks));
			s_DictColMeta.MapValue((int)DecTax.ECol_CHN_INC._ษc_tsPensumDays2, new TblMeta(typeof(string)));
			s_DictColMeta.MapValue((int)DecTax.ECol_CHN_INC._ด_iAdressNum, new TblMeta(typeof(ValInt32)));
			s_DictColMeta.MapValue((int)DecTax.ECol_CHN_INC._ต_iAdressNum, new TblMeta(typeof(ValInt32), ECellFmts.TxtLine));
			s_DictColMeta.MapValue((int)DecTax.ECol_CHN_INC._ถ_iAdressNum, new TblMeta(typeof(ValInt32), ECellFmts.TxtLine));
			s_DictColMeta.MapValue((int)DecTax.ECol_CHN_INC._ฝ_iMotoNum, new TblMeta(typeof(ValInt32)));
			s_DictColMeta.MapValue((int)DecTax.ECol_CHN_INC._ฝa_iMotoKm, new TblMeta(typeof(ValInt32), ECellFmts.TxtLine));
			s_DictColMeta.MapValue((int)DecTax.ECol_CHN_INC._ฝb_tsMotoKm, new TblMeta(typeof(string)));
			s_DictColMeta.MapValue((int)DecTax.ECol_CHN_INC._พฯ_sMotoVehicle, new TblMeta(typeof(ETaxMotoVehicle), ECellFmts.Checks));
			s_DictColMeta.MapValue((int)DecTax.ECol_CHN_INC._พพc_tsMotoVehicle, new TblMeta(typeof(ValInt32)));
			s_DictColMeta.MapValue((int)DecTax.ECol_CHN_INC._พก_sMotoOwner, new TblMeta(typeof(ETaxMotoOwner), ECellFmts.Combo));
			s_DictColMeta.MapValue((int)DecTax.ECol_CHN_INC._พข_iMotoCC, new TblMeta(typeof(ValInt32)));
			// This column is typed by the journeys enum, not by a cc enum, despite its name. Keep
			// the type in step with the combo items the cell expects.
			s_DictColMeta.MapValue((int)DecTax.ECol_CHN_INC._พค_sMotoCC, new TblMeta(typeof(ETaxMotoJourneys), ECellFmts.Combo));
			s_DictColMeta.MapValue((int)DecTax.ECol_CHN_INC._พคc_tsMotoCC, new TblMeta(typeof(ValInt32)));
			s_DictColMeta.MapValue((int)DecTax.ECol_CHN_INC._พง_bLoanLimited, new TblMeta(typeof(ValBool)));
			s_DictColMeta.MapValue((int)DecTax.ECol_CHN_INC._พจ_dtLoanLimit, new TblMeta(typeof(ValDateOnly)));
			s_DictColMeta.MapValue((int)DecTax.ECol_CHN_INC._พช_sdtLoanMoneys, new TblMeta(typeof(ValDateOnly)));
			s_DictColMeta.MapValue((int)DecTax.ECol_CHN_INC._ฟc_tsLoanMoney, new TblMeta(typeof(ValInt32)));
			s_DictColMeta.MapValue((int)DecTax.ECol_CHN_INC._ำ_ธShareGrant1, new TblMeta(typeof(ValInt32)));
			// Rate and grant share columns use the double value type while the neighbouring money
			// columns hold integers. Changing a type here changes how the cell stores and rounds
			// its value.
			s_DictColMeta.MapValue((int)DecTax.ECol_CHN_INC._ิ_GrantRate, new TblMeta(typeof(ValDblC01)));
			s_DictColMeta.MapValue((int)DecTax.ECol_CHN_INC._ฬc_ShareGrant2, new TblMeta(typeof(ValDblC01)));
			s_DictColMeta.MapValue((int)DecTax.ECol_CHN_INC._ำc_MoneyPersonCOST, new TblMeta(typeof(ValInt32)));
			s_DictColMeta.MapValue((int)DecTax.ECol_CHN_INC._ุ_MoneyCostIn, new TblMeta(typeof(ValInt32)));
			s_DictColMeta.MapValue((int)DecTax.ECol_CHN_INC._ำrr_MoneyCostOut, new TblMeta(typeof(ValInt32)));
			s_DictColMeta.MapValue((int)DecTax.ECol_CHN_INC._ำcc_MoneyCostProfit, new TblMeta(typeof(ValInt32)));
			s_DictColMeta.MapValue((int)DecTax.ECol_CHN_INC._ำc1_MoneyCostTaxed, new TblMeta(typeof(ValInt32)));
			s_DictColMeta.MapValue((int)DecTax.ECol_CHN_INC._อฮ_iFoodCatering, new TblMeta(typeof(ValInt32), ECellFmts.TxtLine));
			s_DictColMeta.MapValue((int)DecTax.ECol_CHN_INC._อฯ_iFoodCatering, new TblMeta(typeof(ValInt32), ECellFmts.TxtLine));
			s_DictColMeta.MapValue((int)DecTax.ECol_CHN_INC._อฯр_tsFoodCatering, new TblMeta(typeof(string)));
			s_DictColMeta.MapValue((int)DecTax.ECol_CHN_INC._อม_sFoodCatering2, new TblMeta(typeof(ETaxFoodCatering), ECellFmts.Checks));
			s_DictColMeta.MapValue((int)DecTax.ECol_CHN_INC._อց_dbMoneyCatering, new TblMeta(typeof(ValDblC01)));
			s_DictColMeta.MapValue((int)DecTax.ECol_CHN_INC._อม2_bInFoodCatering, new TblMeta(typeof(ValBool)));
			s_DictColMeta.MapValue((int)DecTax.ECol_CHN_INC._อม2a_dtInFoodCatering, new TblMeta(typeof(ValDateOnly)));
			s_DictColMeta.MapValue((int)DecTax.ECol_CHN_INC._อม2с_dtInFoodCatering, new TblMeta(typeof(ValDateOnly)));
			s_DictColMeta.MapValue((int)DecTax.ECol_CHN_INC._อѐс_nDays_InFoodCatering, new TblMeta(typeof(ValInt32)));
			s_DictColMeta.MapValue((int)DecTax.ECol_CHN_INC._อѐ_dbInFoodCatering, new TblMeta(typeof(ValDblK1)));
			s_DictColMeta.MapValue((int)DecTax.ECol_CHN_INC._อս_iNumFoodCatering, new TblMeta(typeof(ValInt32), ECellFmts.TxtLine));
			s_DictColMeta.MapValue((int)DecTax.ECol_CHN_INC._อս2_nDaysFoodCatering, new TblMeta(typeof(ValInt32)));
			s_DictColMeta.MapValue((int)DecTax.ECol_CHN_INC._อս2c_nDaysFoodCatering, new TblMeta(typeof(ValInt32)));
			s_DictColMeta.MapValue((int)DecTax.ECol_CHN_INC._อս3_nDaysFoodCatering, new TblMeta(typeof(ValInt32)));
			s_DictColMeta.MapValue((int)DecTax.ECol_CHN_INC._อส_bFoodCatering, new TblMeta(typeof(string)));
			s_DictColMeta.MapValue((int)DecTax.ECol_CHN_INC._อշ_bWeekFoodCatering, new TblMeta(typeof(ValBool)));
			s_DictColMeta.MapValue((int)DecTax.ECol_CHN_INC._อշ2_dtWeekFoodCatering, new TblMeta(typeof(ValDateOnly)));
			s_DictColMeta.MapValue((int)DecTax.ECol_CHN_INC._อշ2c_dtWeekFoodCatering, new TblMeta(typeof(ValDateOnly)));
			s_DictColMeta.MapValue((int)DecTax.ECol_CHN_INC._อշ3_nDaysWeekFoodCatering, new TblMeta(typeof(ValInt32)));
			s_DictColMeta.MapValue((int)DecTax.ECol_CHN_INC._อշ4_nNumWeekFoodCatering, new TblMeta(typeof(ValDblK1)));
			s_DictColMeta.MapValue((int)DecTax.ECol_CHN_INC._อယ_bInWeek, new TblMeta(typeof(ValBool)));
			s_DictColMeta.MapValue((int)DecTax.ECol_CHN_INC._อև_sInWeek, new TblMeta(typeof(string)));
			s_DictColMeta.MapValue((int)DecTax.ECol_CHN_INC._อα_cInWeek, new TblMeta(typeof(string)));
			s_DictColMeta.MapValue((int)DecTax.ECol_CHN_INC._อβ_iInWeek, new TblMeta(typeof(ValInt32), ECellFmts.TxtLine));
			s_DictColMeta.MapValue((int)DecTax.ECol_CHN_INC._อγ_sInWeek, new TblMeta(typeof(ETaxWeekFoodMode), ECellFmts.Checks));
			s_DictColMeta.MapValue((int)DecTax.ECol_CHN_INC._อε_dbInWeek, new TblMeta(typeof(ValDblC01)));
			s_DictColMeta.MapValue((int)DecTax.ECol_CHN_INC._อζ_iInWeek, new TblMeta(typeof(ValInt32), ECellFmts.TxtLine));
			// Two distinct enum members share the ζ stem, and both are registered and both trigger
			// recalculation.
			s_DictColMeta.MapValue((int)DecTax.ECol_CHN_INC._อζ_iInWeek2, new TblMeta(typeof(ValInt32)));
			s_DictColMeta.MapValue((int)DecTax.ECol_CHN_INC._อη_sInWeek, new TblMeta(typeof(ETaxWeekTransport), ECellFmts.Combo));
			s_DictColMeta.MapValue((int)DecTax.ECol_CHN_INC._อθ_sInWeek, new TblMeta(typeof(string)));
			s_DictColMeta.MapValue((int)DecTax.ECol_CHN_INC._อι_iInWeek, new TblMeta(typeof(ValInt32), ECellFmts.TxtLine));
			// The allowance cut columns are typed as integers even though their names carry the db
			// prefix.
			s_DictColMeta.MapValue((int)DecTax.ECol_CHN_INC._ต_dbAlowCut1, new TblMeta(typeof(ValInt32)));
			s_DictColMeta.MapValue((int)DecTax.ECol_CHN_INC._ฝ_dbAlowCut2, new TblMeta(typeof(ValInt32)));
			s_DictColMeta.MapValue((int)DecTax.ECol_CHN_INC._พธ_dbAlowCut3, new TblMeta(typeof(ValInt32)));
			s_DictColMeta.MapValue((int)DecTax.ECol_CHN_INC._อό_dbAlowCut4, new TblMeta(typeof(ValInt32)));
			s_DictColMeta.MapValue((int)DecTax.ECol_CHN_INC._อρc_dbMoneyFoodCateAllow, new TblMeta(typeof(ValInt32)));
			s_DictColMeta.MapValue((int)DecTax.ECol_CHN_INC._อς_dbMoneyWeekFoodAllow, new TblMeta(typeof(ValInt32)));
		}

		#endregion Tax table META DATA ========================

		/// <summary>
		/// A <see cref="TblCalc{T}"/> offering the data calculation logic for the employment
		/// income table. This constructor invokes <see cref="TblCalc{T}.InitMeta"/>
		/// with <see cref="s_DictColMeta"/>.
		/// </summary>
		public TCalc_ZHN_INC()
		{
			// The second argument is the table's leading column, and it is passed as the first
			// column of the map.
			this.InitMeta(s_DictColMeta, DecTax.ECol_CHN_INC._ฉ_eTaxJobsEmployed);
		}

		/// <summary>
		/// Overridable. Returns whether a change in the given column triggers recalculation.
		/// </summary>
		/// <remarks> Table specific implementation. </remarks>
		public override bool AllowTriggerInvoke(ITblLine taxLine, object taxColumn)
		{
			// The column arrives boxed as an object, so it is cast to int and then to the enum
			// before comparison. This cast needs a boxed int or a boxed ECol_CHN_INC value.
			DecTax.ECol_CHN_INC key = EnumExt.ToEnum<DecTax.ECol_CHN_INC>((int)taxColumn);

			// Only columns named in these groups trigger recalculation; any other column returns
			// false. A new input column that feeds a calculated value must be added here, or edits
			// to it will not recalculate. The leading "false ||" has no effect and only keeps the
			// groups aligned.
			return false || key.IsAnyOf(DecTax.ECol_CHN_INC._ฉ_eTaxJobsEmployed,
									   DecTax.ECol_CHN_INC._อယ_bInWeek,
									   DecTax.ECol_CHN_INC._พก_sMotoOwner, DecTax.ECol_CHN_INC._พฯ_sMotoVehicle)
				|| key.IsAnyOf(DecTax.ECol_CHN_INC._ต_iAdressNum, DecTax.ECol_CHN_INC._ถ_iAdressNum,
								DecTax.ECol_CHN_INC._พธ_dbAlowCut3, DecTax.ECol_CHN_INC._อό_dbAlowCut4,
								DecTax.ECol_CHN_INC._อβ_iInWeek, DecTax.ECol_CHN_INC._อζ_iInWeek, DecTax.ECol_CHN_INC._อζ_iInWeek2,
								DecTax.ECol_CHN_INC._ต_dbAlowCut1, DecTax.ECol_CHN_INC._ฝ_dbAlowCut2)
				|| key.IsAnyOf(DecTax.ECol_CHN_INC._ช_bEmployPensum, DecTax.ECol_CHN_INC._ซ_dtPensumBeg, DecTax.ECol_CHN_INC._ฌ_dtPensumEnd)
				|| key.IsAnyOf(DecTax.ECol_CHN_INC._ฌr_iPensumDays1, DecTax.ECol_CHN_INC._ซr_sPensumDays2)
				|| key.IsAnyOf(DecTax.ECol_CHN_INC._พง_bLoanLimited, DecTax.ECol_CHN_INC._อม2_bInFoodCatering, DecTax.ECol_CHN_INC._อշ_bWeekFoodCatering)
				|| key.IsAnyOf(DecTax.ECol_CHN_INC._ฟc_tsLoanMoney, DecTax.ECol_CHN_INC._อѐс_nDays_InFoodCatering, DecTax.ECol_CHN_INC._อշ3_nDaysWeekFoodCatering,
								DecTax.ECol_CHN_INC._อม_sFoodCatering2, DecTax.ECol_CHN_INC._ำc_MoneyPersonCOST)
				|| key.IsAnyOf(DecTax.ECol_CHN_INC._ำ_ธShareGrant1, DecTax.ECol_CHN_INC._ิ_GrantRate,
								DecTax.ECol_CHN_INC._อѐ_dbInFoodCatering, DecTax.ECol_CHN_INC._อշ4_nNumWeekFoodCatering)
				|| key.IsAnyOf(DecTax.ECol_CHN_INC._ฝa_iMotoKm, DecTax.ECol_CHN_INC._อฮ_iFoodCatering, DecTax.ECol_CHN_INC._อฯ_iFoodCatering);
		}
	}

	/// <summary>
	/// Calculation logic for the employment cost detail table.
	/// </summary>
	public class TCalc_ZHN_INCmCost : TblCalc<TLine_CHN_INCcost>
	{
		#region Tax table META DATA | 税收表格元数据 =============

		/// <summary>
		/// Hides the base table's column map. It uses the same line type as the sibling cost table
		/// but keeps a map of its own.
		/// </summary>
		internal static new DictIntOf<TblMeta> s_DictColMeta;

		static TCalc_ZHN_INCmCost()
		{
			s_DictColMeta = new DictIntOf<TblMeta>();
			s_DictColMeta.MapValue((int)DecTax.ECol_CHN_INCcost._ฌ_dtPensumBeg, new TblMeta(typeof(ValDateOnly), ECellFmts.TxtLine));
			s_DictColMeta.MapValue((int)DecTax.ECol_CHN_INCcost._ฌr_tsAbstract, new TblMeta(typeof(string)));
			s_DictColMeta.MapValue((int)DecTax.ECol_CHN_INCcost._ซr_tsPressStores, new TblMeta(typeof(string), ECellFmts.TxtLine));
			s_DictColMeta.MapValue((int)DecTax.ECol_CHN_INCcost._ฌr_iMonthPress, new TblMeta(typeof(ValInt32), ECellFmts.TxtLine));
		}

		#endregion Tax table META DATA ========================

		/// <summary>
		/// A <see cref="TblCalc{T}"/> offering the data calculation logic for the employment
		/// cost table. This constructor invokes <see cref="TblCalc{T}.InitMeta"/>
		/// with <see cref="s_DictColMeta"/>.
		/// </summary>
		public TCalc_ZHN_INCmCost()
		{
			// Both cost tables start from the same leading column, and their maps are currently
			// identical. A change to one map does not change the other.
			this.InitMeta(s_DictColMeta, DecTax.ECol_CHN_INCcost._ฌ_dtPensumBeg);
		}
	}

	/// <summary>
	/// Calculation logic for the employment cost detail table.
	/// </summary>
	public class TCalc_ZHN_INCsCost : TblCalc<TLine_CHN_INCcost>
	{
		#region Tax table META DATA | 税收表格元数据 =============

		internal static new DictIntOf<TblMeta> s_DictColMeta;

		/// <summary>
		/// This map is a copy of the m-cost table's map, so column meta for the two must be kept in
		/// step by hand.
		/// </summary>
		static TCalc_ZHN_INCsCost()
		{
			s_DictColMeta = new DictIntOf<TblMeta>();
			s_DictColMeta.MapValue((int)DecTax.ECol_CHN_INCcost._ฌ_dtPensumBeg, new TblMeta(typeof(ValDateOnly), ECellFmts.TxtLine));
			s_DictColMeta.MapValue((int)DecTax.ECol_CHN_INCcost._ฌr_tsAbstract, new TblMeta(typeof(string)));
			s_DictColMeta.MapValue((int)DecTax.ECol_CHN_INCcost._ซr_tsPressStores, new TblMeta(typeof(string), ECellFmts.TxtLine));
			s_DictColMeta.MapValue((int)DecTax.ECol_CHN_INCcost._ฌr_iMonthPress, new TblMeta(typeof(ValInt32), ECellFmts.TxtLine));
		}

		#endregion Tax table META DATA ========================

		/// <summary>
		/// A <see cref="TblCalc{T}"/> offering the data calculation logic for the employment
		/// cost table. This constructor invokes <see cref="TblCalc{T}.InitMeta"/>
		/// with <see cref="s_DictColMeta"/>.
		/// </summary>
		public TCalc_ZHN_INCsCost()
		{
			this.InitMeta(s_DictColMeta, DecTax.ECol_CHN_INCcost._ฌ_dtPensumBeg);
		}
	}
}
