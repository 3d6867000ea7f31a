/*
 * Turns values gathered during the import into table and form cells, and defines the record shapes
 * those cells and persons use. ShapeXTNat_VAL reads the valor dictionary in ascending key order
 * and makes one VAL_Valor cell per filled field, with the key as the row; it also adds to the
 * running income and value totals. ShapeXTNat_STE reads class fields for commutes, alimony persons
 * and deductions, and writes either the stated values or their differences from totals. Both
 * methods first collect cells in local lists and only hand them on through AddTblList and
 * AddFrmList at the end.
 */
using IxmeFen.WpfTax;
namespace IxmeFen.WuiTaxation;
// class SteXTImport
public partial class SteXTImport
{
	#region Definitons
	//private class
	private class XTRecord
	{
		public string Frm { get; set; }
		public int Row { get; set; }
		public int Col { get; set; }
		public char State { get; set; }
		public string Value { get; set; }
		/// <summary>
		/// Row and Col arrive as strings and are converted with IntegerExt.ToInteger. State keeps
		/// only the first character: "AB" gives 'A', and a null or empty string gives '\0'.
		/// </summary>
		public XTRecord(string frm, string row, string col, string state, string value)
		{
			Frm = frm;
			Row = IntegerExt.ToInteger(row);
			Col = IntegerExt.ToInteger(col);
			this.State = state?.Length > 0 ? state[0] : '\0';
			Value = value;
		}
	}
	private struct XTPrsData
	{
		public object Key;
		public IxmeFen.WpfTax.EPrsCol Col;
		public object CellVal;
		public XTValType ValType;
		public XTFuncType FuncType;
		/// <summary>
		/// Validity rests only on Col, so a default-constructed struct, whose Col is the enum
		/// default, counts as invalid.
		/// </summary>
		public readonly bool IsValid { get => Col != default(IxmeFen.WpfTax.EPrsCol); }
		public XTPrsData(object key, IxmeFen.WpfTax.EPrsCol col, object cellVal,
			XTValType valType = XTValType.Direct, XTFuncType funcType = XTFuncType.None)
			{ Key = key; Col = col; CellVal = cellVal; ValType = valType; FuncType = funcType; }
	}
	private struct XTFrmData
	{
		public object Frm;
		public int View;
		public object Itm;
		public IxmeFen.TaxDefines.EFrmCol Col;
		public object CellVal;
		public XTValType ValType;
		public XTFuncType FuncType;
		/// <summary>
		/// Only Frm is checked, so a cell with a null Itm or CellVal still counts as valid.
		/// </summary>
		public readonly bool IsValid { get => Frm != null; }
		/// <summary>
		/// CellVal is rounded to an integer through its string form and tested against zero.
		/// ToString is called on it directly, so a null CellVal throws here.
		/// </summary>
		public readonly bool HasValue
		{ get => IntegerExt.ToRndInt(CellVal.ToString()) != 0; }
		public XTFrmData(object frm, int view, object itm, IxmeFen.TaxDefines.EFrmCol col,
			object cellVal, XTValType valType = XTValType.Direct, XTFuncType funcType = XTFuncType.None)
			{ Frm = frm; View = view; Itm = itm; Col = col; CellVal = cellVal; ValType = valType; FuncType = funcType; }
	}
	private struct XTTblData
	{
		public object Tbl;
		public int View;
		public int Row;
		public object Col;
		public object CellVal;
		public XTValType ValType;
		public XTFuncType FuncType;
		public bool IsManual;
		/// <summary>
		/// Only Tbl is checked. View, Row and Col are taken as they are, including 0.
		/// </summary>
		public readonly bool IsValid { get => Tbl != null; }
		public XTTblData(object tbl, int view, int row, object col, object cellVal,
			XTValType valType = XTValType.Direct, XTFuncType funcType = XTFuncType.None, bool isManual = false)
			{ Tbl = tbl; View = view; Row = row; Col = col; CellVal = cellVal; ValType = valType; FuncType = funcType; IsManual = isManual; }
	}
	private class XTPgyData
	{
		public IxmeFen.TaxDefines.ETaxPgyType PgyType { get; private set; }
		public IxmeFen.TaxDefines.ETaxPgyLocation PgyLocation { get; set; }
		/// <summary>
		/// "(Person)" marks a person who has not been named. IsUsedChild and IsUsedPerson compare
		/// against this exact text.
		/// </summary>
		public string FullName { get; set; } = "(Person)";
		public string Address { get; set; }
		public string Birthdate { get; set; }
		public string Birthyear { get; set; }
		public string EduPlace { get; set; }
		public string EduUntil { get; set; }
		public bool RcvSupport { get; set; }
		public bool RcvIsHalf { get; set; }
		public bool PaySupport { get; set; }
		public bool PayIsHalf { get; set; }
		public int ValSupport { get; set; }
		public string CareCenter { get; set; }
		public int CareCost { get; set; }
		/// <summary>
		/// Reduces EduUntil to a number string and reads a year from its length. Two characters
		/// such as "24" give 2024, four are taken as they are, and more than six are parsed as a
		/// date with cDTEFmt. Lengths 3, 5 and 6 give 0, as does an unset or one-character
		/// EduUntil.
		/// </summary>
		public int EduUntilYear()
		{
			int vYer = 0;
			if (StringExt.IsUsed(EduUntil) && EduUntil.Length > 1)
			{
				string year = StringExt.TrimToNumberString(EduUntil);
				if (year.Length == 2) { vYer = IntegerExt.ToInteger(year) + 2000; }
				if (year.Length == 4) { vYer = IntegerExt.ToInteger(year); }
				else if (year.Length > 6) { vYer = StringExt.ToDateTime(year, SteXTImport.cDTEFmt).Year; }
			}
			return vYer;
		}
		public bool IsChildAdult
		{ //Pers Jahrgang 1990 - 2001 im Ausbildung
			get
			{
				// Both branches read Birthdate. The full-date path takes the parsed year, and
				// otherwise a four-character Birthdate is read as the year itself. The range is
				// tested by IsWithin(1990, 2001).
				if (IsBirthDate) return StringExt.ToDateTime(Birthdate, SteXTImport.cDTEFmt).Year.IsWithin(1990, 2001);
				return IsBirthYear && IntegerExt.ToInteger(Birthdate.Trim()).IsWithin(1990, 2001);
			}
		}
		/// <summary>
		/// Counts as a full date only if Birthdate parses with cDTEFmt to a year after 1900. A bare
		/// "1995" is left to IsBirthYear.
		/// </summary>
		public bool IsBirthDate { get =>
				StringExt.IsUsed(Birthdate) &&
				StringExt.ToDateOnly(Birthdate, SteXTImport.cDTEFmt).Year > 1900; }
		public bool IsBirthYear { get =>
				StringExt.IsUsed(Birthdate) && Birthdate.Trim().Length == 4; }
		/// <summary>
		/// PgyType has a private setter, so this constructor is the only place it is set. The
		/// location defaults to None.
		/// </summary>
		public XTPgyData(IxmeFen.TaxDefines.ETaxPgyType pgyType, IxmeFen.TaxDefines.ETaxPgyLocation pgyLocation = IxmeFen.TaxDefines.ETaxPgyLocation.None)
		{ PgyType = pgyType; PgyLocation = pgyLocation; }
		/// <summary>
		/// A child needs some data AND a real name, while IsUsedPerson accepts data OR a name. A
		/// person with only a name is therefore a used person but not a used child.
		/// </summary>
		public bool IsUsedChild()
		{ return (StringExt.IsUsed(Birthdate) || StringExt.IsUsed(Birthyear) || ValSupport != 0 || CareCost != 0) && FullName != "(Person)"; }
		public bool IsUsedPerson()
		{ return StringExt.IsUsed(Birthdate) || StringExt.IsUsed(Birthyear) || ValSupport != 0 || CareCost != 0 || FullName != "(Person)"; }
	}
	private partial class XTIncData
	{
		/// <summary>
		/// Employment, IsDateCustom, DateTime1 and DateTime2 have private setters and can only be
		/// assigned inside XTIncData itself.
		/// </summary>
		public IxmeFen.TaxDefines.ETaxJobsEmployment Employment { get; private set; }
		public IxmeFen.TaxDefines.ETaxPgyLocation PgyLocation { get; set; }
		public string Employer { get; set; }
		public string Occupation { get; set; }
		public string Location { get; set; }
		public string Date1 { get; set; }
		public string Date2 { get; set; }
		public bool IsDateCustom { get; private set; }
		public DateOnly DateTime1 { get; private set; }
		public DateOnly DateTime2 { get; private set; }
		public bool DaysManual { get; set; }
		public int WorkDays { get; set; }
		public int ValSalary { get; set; }
		public IxmeFen.TaxDefines.ETaxMotoOwner MotoOwnership { get; set; }
		public int MotoDistance { get; set; }
		public IxmeFen.TaxDefines.ETaxMotoJourneys MotoJourneys { get; set; }
		public IxmeFen.TaxDefines.ETaxMotoVehicle MotoVehicle { get; set; }
		public IxmeFen.TaxDefines.ETaxFoodCatering FoodCatering { get; set; }
		public double MotoDaysWork { get; set; }
		public double FoodDaysCalc { get; set; }
		public double WeekDaysCalc { get; set; }
		public string WeekTravel1 { get; set; }
		public string WeekTravel2 { get; set; }
		public int WeekTravelCost { get; set; }
		/// <summary>
		/// Built on each read from the two travel strings joined with "-" by StringExt.JoinWith.
		/// </summary>
		public string WeekJourney { get => StringExt.JoinWith("-", WeekTravel1, WeekTravel2); }
	}
	#endregion
	#region Methods
	/// <summary>
	/// Every entry of DictValData becomes a row of the VAL_Valor table with view 0, and its
	/// dictionary key is the row number.
	/// </summary>
	private void ShapeXTNat_VAL()
	{ //Eintrag Tbl 25
		IxmeFen.List.DictIntOf<XTValData> dct = DictValData;
		XTValData dat = null;
		IxmeFen.TaxDefines.ETblZHN tbl = IxmeFen.TaxDefines.ETblZHN.VAL_Valor;
		int val = -1;
		List<XTTblData> lstT = new List<XTTblData>();
		// With an empty dictionary the loop is skipped, the totals stay unchanged, and AddTblList
		// still receives an empty list.
		if (dct.Count > 0)
		{
			List<int> lst = dct.KeyList;
			// Sorting the keys makes cells go out in ascending row order, whatever order the
			// dictionary holds them in.
			lst.Sort();
			for (int i = 0; i < lst.Count; i++)
			{
				val = lst[i];
				dat = dct.GetValue(val);
				// Classify runs on each entry before any of its fields is read into cells.
				dat.Classify(TaxValorAccess);
				// Empty fields produce no cell at all, never a blank one. Numbers are skipped at
				// 0, NotNullVal values when null, strings when not used, and dates without a
				// value.
				if (dat.KeyInput != 0)
				{
					lstT.Add(new XTTblData(tbl, 0, val, IxmeFen.TaxDefines.ECol_CHN_ICT.Input, dat.KeyInput));
				}
				if (dat.KeyCode != 0)
				{
					lstT.Add(new XTTblData(tbl, 0, val, IxmeFen.TaxDefines.ECol_CHN_ICT.XType, dat.KeyCode));
				}
				if (dat.KeyCurrency != 0)
				{
					lstT.Add(new XTTblData(tbl, 0, val, IxmeFen.TaxDefines.ECol_CHN_ICT.Currency, dat.KeyCurrency));
				}
				if (dat.FCRate.NotNullVal())
				{
					lstT.Add(new XTTblData(tbl, 0, val, IxmeFen.TaxDefines.ECol_CHN_ICT.FxRate, dat.FCRate));
				}
				if (dat.ValNominal.NotNullVal())
				{
					lstT.Add(new XTTblData(tbl, 0, val, IxmeFen.TaxDefines.ECol_CHN_ICT.Nominal, dat.ValNominal));
				}
				if (dat.ValCount.NotNullVal())
				{
					lstT.Add(new XTTblData(tbl, 0, val, IxmeFen.TaxDefines.ECol_CHN_ICT.Count, dat.ValCount));
				}
				if (dat.ValorSearch.IsUsed())
				{
					lstT.Add(new XTTblData(tbl, 0, val, IxmeFen.TaxDefines.ECol_CHN_ICT.Valor, dat.ValorSearch));
				}
				if (dat.KeyTitle.IsUsed())
				{
					lstT.Add(new XTTblData(tbl, 0, val, IxmeFen.TaxDefines.ECol_CHN_ICT.Title, dat.KeyTitle));
				}
				if (dat.TxtTitle.IsUsed())
				{
					lstT.Add(new XTTblData(tbl, 0, val, IxmeFen.TaxDefines.ECol_CHN_ICT.TitTxt, dat.TxtTitle));
				}
				if (dat.TitDescription.IsUsed())
				{
					lstT.Add(new XTTblData(tbl, 0, val, IxmeFen.TaxDefines.ECol_CHN_ICT.TitDesc, dat.TitDescription));
				}
				if (dat.TitDateStart.HasValue)
				{
					lstT.Add(new XTTblData(tbl, 0, val, IxmeFen.TaxDefines.ECol_CHN_ICT.DateStart, dat.TitDateStart.Value));
				}
				if (dat.TitDateEnd.HasValue)
				{
					lstT.Add(new XTTblData(tbl, 0, val, IxmeFen.TaxDefines.ECol_CHN_ICT.DateEnd, dat.TitDateEnd.Value));
				}
				if (dat.TitDatePay.HasValue)
				{
					lstT.Add(new XTTblData(tbl, 0, val, IxmeFen.TaxDefines.ECol_CHN_ICT.DatePay, dat.TitDatePay.Value));
				}
				if (dat.TaxValue != 0)
				{
					lstT.Add(new XTTblData(tbl, 0, val, IxmeFen.TaxDefines.ECol_CHN_ICT.TaxValue, dat.TaxValue));
				}
				if (dat.TaxIncA != 0)
				{
					lstT.Add(new XTTblData(tbl, 0, val, IxmeFen.TaxDefines.ECol_CHN_ICT.TaxIncA, dat.TaxIncA));
				}
				if (dat.TaxIncB != 0)
				{
					if (dat.QBPercent == 0)
					{
						lstT.Add(new XTTblData(tbl, 0, val, IxmeFen.TaxDefines.ECol_CHN_ICT.TaxIncB, dat.TaxIncB));
					}
					else
					{
						// TxtTitle and SbeCompanyName are joined with no separator between them.
						AddMsgValue("Qualifizierte Beteiligung",
							$"- {dat.TxtTitle}{dat.SbeCompanyName} > keine Übernahme Ertrag B: {dat.TaxIncB}");
					}
				}
				if (dat.FCValue != 0)
				{
					lstT.Add(new XTTblData(tbl, 0, val, IxmeFen.TaxDefines.ECol_CHN_ICT.FCValue, dat.FCValue));
				}
				if (dat.FCIncA != 0)
				{
					lstT.Add(new XTTblData(tbl, 0, val, IxmeFen.TaxDefines.ECol_CHN_ICT.FCIncA, dat.FCIncA));
				}
				if (dat.FCIncB != 0)
				{
					lstT.Add(new XTTblData(tbl, 0, val, IxmeFen.TaxDefines.ECol_CHN_ICT.FCIncB, dat.FCIncB));
				}
				if (dat.TitPercent.NotNullVal())
				{
					lstT.Add(new XTTblData(tbl, 0, val, IxmeFen.TaxDefines.ECol_CHN_ICT.TitPercent, dat.TitPercent));
				}
				if (dat.TitValue.NotNullVal())
				{
					lstT.Add(new XTTblData(tbl, 0, val, IxmeFen.TaxDefines.ECol_CHN_ICT.TitValue, dat.TitValue));
				}
				if (dat.PrcInterest.NotNullVal())
				{
					lstT.Add(new XTTblData(tbl, 0, val, IxmeFen.TaxDefines.ECol_CHN_ICT.PrcInterest, dat.PrcInterest));
				}
				if (dat.SbeCompanyName.IsUsed())
				{
					lstT.Add(new XTTblData(tbl, 0, val, IxmeFen.TaxDefines.ECol_CHN_ICT.SbeComName, dat.SbeCompanyName));
				}
				// Unlike most fields, QBPercent is written only when it is positive, so a negative
				// value is dropped.
				if (dat.QBPercent > 0)
				{
					lstT.Add(new XTTblData(tbl, 0, val, IxmeFen.TaxDefines.ECol_CHN_ICT.QBPercent, dat.QBPercent));
				}
				if (dat.DA1Country != 0)
				{
					lstT.Add(new XTTblData(tbl, 0, val, IxmeFen.TaxDefines.ECol_CHN_ICT.CaCountry, dat.DA1Country));
				}
				if (dat.DA1Percent.NotNullVal())
				{
					lstT.Add(new XTTblData(tbl, 0, val, IxmeFen.TaxDefines.ECol_CHN_ICT.CaPercent, dat.DA1Percent));
				}
				if (dat.DA1ValueTax != 0)
				{
					lstT.Add(new XTTblData(tbl, 0, val, IxmeFen.TaxDefines.ECol_CHN_ICT.CaValueTax, dat.DA1ValueTax));
				}
				if (dat.DA1HoldUSA != 0)
				{
					lstT.Add(new XTTblData(tbl, 0, val, IxmeFen.TaxDefines.ECol_CHN_ICT.CaHoldUSA, dat.DA1HoldUSA));
				}
				// The type column is set to M02 whenever either the tax value or the USA holding
				// is non-zero, even if only one of them is.
				if (dat.DA1ValueTax != 0 || dat.DA1HoldUSA != 0)
				{
					lstT.Add(new XTTblData(tbl, 0, val, IxmeFen.TaxDefines.ECol_CHN_ICT.CaTypeUSA,
						IxmeFen.TaxDefines.EDA1Type_ZHN_ICT.M02));
				}
				// These are running totals kept in class fields. Every entry adds to them,
				// including those whose income B was held back. For example, TaxIncA 100 and
				// TaxIncB 50 add 150 to Val_HFE150C.
				Val_HFE150C += dat.TaxIncA; Val_HFE150C += dat.TaxIncB; Val_HFV400S += dat.TaxValue;
			}
		}
		AddTblList(lstT);
	}
	private void ShapeXTNat_STE()
	{ //Eintrag Frm 8, Tbl 1, 3 und 4
		List<XTFrmData> lstF = new List<XTFrmData>();
		List<XTTblData> lstT = new List<XTTblData>();
		// The commute fields of person 1 are used only when Tot_RentP1 is 0. Field 134 goes to row
		// 0 and field 135 to row 1, both in view 0. Each array must have at least three elements:
		// 0 is Origin as Integer, 1 is Destin as Enum and 2 is Count as Integer.
		if (Tot_RentP1 == 0)
		{ //Eintrag Frm 8 und 36 für Arbeitsweg Feld 134
			if (Txt_HFE134[0].IsUsed())
			{ //Format 32.0
				lstT.Add(new XTTblData(IxmeFen.TaxDefines.ETblZHN.ERP_Erwerb, 0, 0,
					IxmeFen.TaxDefines.ECol_ZHN_ERP.ErW_Origin, Txt_HFE134[0], XTValType.Integer));
			}
			if (Txt_HFE134[1].IsUsed())
			{ //FOrmat 31
				lstT.Add(new XTTblData(IxmeFen.TaxDefines.ETblZHN.ERP_Erwerb, 0, 0,
					IxmeFen.TaxDefines.ECol_ZHN_ERP.ErW_Destin, Txt_HFE134[1], XTValType.Enum));
			}
			if (Txt_HFE134[2].IsUsed())
			{ //Format 32.0
				lstT.Add(new XTTblData(IxmeFen.TaxDefines.ETblZHN.ERP_Erwerb, 0, 0,
					IxmeFen.TaxDefines.ECol_ZHN_ERP.ErW_Count, Txt_HFE134[2], XTValType.Integer));
			}
			if (Txt_HFE135[0].IsUsed())
			{ //Format 32
				lstT.Add(new XTTblData(IxmeFen.TaxDefines.ETblZHN.ERP_Erwerb, 0, 1,
					IxmeFen.TaxDefines.ECol_ZHN_ERP.ErW_Origin, Txt_HFE135[0], XTValType.Integer));
			}
			if (Txt_HFE135[1].IsUsed())
			{ //Format 31
				lstT.Add(new XTTblData(IxmeFen.TaxDefines.ETblZHN.ERP_Erwerb, 0, 1,
					IxmeFen.TaxDefines.ECol_ZHN_ERP.ErW_Destin, Txt_HFE135[1], XTValType.Enum));
			}
			if (Txt_HFE135[2].IsUsed())
			{ //Format 32
				lstT.Add(new XTTblData(IxmeFen.TaxDefines.ETblZHN.ERP_Erwerb, 0, 1,
					IxmeFen.TaxDefines.ECol_ZHN_ERP.ErW_Count, Txt_HFE135[2], XTValType.Integer));
			}
		}
		// Same layout for person 2 in view 1: field 136 goes to row 0 and field 137 to row 1.
		if (Tot_RentP2 == 0)
		{ //Eintrag Frm 8 und 36 für Arbeitsweg Feld 136
			if (Txt_HFE136[0].IsUsed())
			{ //Format 32.0
				lstT.Add(new XTTblData(IxmeFen.TaxDefines.ETblZHN.ERP_Erwerb, 1, 0,
					IxmeFen.TaxDefines.ECol_ZHN_ERP.ErW_Origin, Txt_HFE136[0], XTValType.Integer));
			}
			if (Txt_HFE136[1].IsUsed())
			{ //Format 31
				lstT.Add(new XTTblData(IxmeFen.TaxDefines.ETblZHN.ERP_Erwerb, 1, 0,
					IxmeFen.TaxDefines.ECol_ZHN_ERP.ErW_Destin, Txt_HFE136[1], XTValType.Enum));
			}
			if (Txt_HFE136[2].IsUsed())
			{ //Format 32.0
				lstT.Add(new XTTblData(IxmeFen.TaxDefines.ETblZHN.ERP_Erwerb, 1, 0,
					IxmeFen.TaxDefines.ECol_ZHN_ERP.ErW_Count, Txt_HFE136[2], XTValType.Integer));
			}
			if (Txt_HFE137[0].IsUsed())
			{ //Format 32
				lstT.Add(new XTTblData(IxmeFen.TaxDefines.ETblZHN.ERP_Erwerb, 1, 1,
					IxmeFen.TaxDefines.ECol_ZHN_ERP.ErW_Origin, Txt_HFE137[0], XTValType.Integer));
			}
			if (Txt_HFE137[1].IsUsed())
			{ //Format 31
				lstT.Add(new XTTblData(IxmeFen.TaxDefines.ETblZHN.ERP_Erwerb, 1, 1,
					IxmeFen.TaxDefines.ECol_ZHN_ERP.ErW_Destin, Txt_HFE137[1], XTValType.Enum));
			}
			if (Txt_HFE137[2].IsUsed())
			{ //Format 32
				lstT.Add(new XTTblData(IxmeFen.TaxDefines.ETblZHN.ERP_Erwerb, 1, 1,
					IxmeFen.TaxDefines.ECol_ZHN_ERP.ErW_Count, Txt_HFE137[2], XTValType.Integer));
			}
		}
		// Val_IsFabi is read at indexes 0 and 1, and the buffer value is written only when both
		// are false.
		if (!Val_IsFabi[0] && !Val_IsFabi[1])
		{ //Eintrag Tbl 53 mit Feldart 7
			if (Val_HFE163C != 0)
			{ //keine QB- Beteiligung - Ziffer 63 beisteuerbares Vermoegen
				lstT.Add(new XTTblData(IxmeFen.TaxDefines.ETblZHN.FENLEVEL_Miscell, 0, 0,
					IxmeFen.TaxDefines.ECol_ZHN_FENLEVEL.FENLEVEL_Buffer_V, Val_HFE163C));
			}
		}
		//Eintrag Frm 8, Tbl 1 und 4
		if (Ali_HFEPerson.Value != 0)
		{
			// PgyCurRow is a class-level counter. Incrementing before use gives each person the
			// next free row after the value it holds on entry, so if both persons below are
			// present, a counter of 2 gives rows 3 and 4.
			++PgyCurRow;
			// The "Ex Partner" default applies only when Name1 is null, not when it is empty.
			Ali_HFEPerson.Name1 ??= "Ex Partner";
			lstT.Add(new XTTblData(IxmeFen.TaxDefines.ETblZHN.PGY_Person, 0, PgyCurRow,
				IxmeFen.TaxDefines.ECol_CHN_PGY.Type, IxmeFen.TaxDefines.ETaxPgyType.ExPartner));
			// The same Name1 string feeds both the Name1 and Name2 columns. Func with Text1st or
			// Text2nd decides how each column takes its value, and Name2 goes to DetailC.
			lstT.Add(new XTTblData(IxmeFen.TaxDefines.ETblZHN.PGY_Person, 0, PgyCurRow,
				IxmeFen.TaxDefines.ECol_CHN_PGY.Name1, Ali_HFEPerson.Name1, XTValType.Func, XTFuncType.Text1st));
			lstT.Add(new XTTblData(IxmeFen.TaxDefines.ETblZHN.PGY_Person, 0, PgyCurRow,
				IxmeFen.TaxDefines.ECol_CHN_PGY.Name2, Ali_HFEPerson.Name1, XTValType.Func, XTFuncType.Text2nd));
			lstT.Add(new XTTblData(IxmeFen.TaxDefines.ETblZHN.PGY_Person, 0, PgyCurRow,
				IxmeFen.TaxDefines.ECol_CHN_PGY.DetailC, Ali_HFEPerson.Name2));
			// In the PGY_aliR cell, PgyCurRow is passed as the view and 0 as the row, which ties
			// the income to the person row made above.
			lstT.Add(new XTTblData(IxmeFen.TaxDefines.ETblZHN.PGY_aliR, PgyCurRow, 0,
				IxmeFen.TaxDefines.ECol_CHN_PGYaliR.Incomes, Ali_HFEPerson.Value));
		}
		if (Ali_HFAPerson.Value != 0)
		{
			++PgyCurRow;
			lstT.Add(new XTTblData(IxmeFen.TaxDefines.ETblZHN.PGY_Person, 0, PgyCurRow,
				IxmeFen.TaxDefines.ECol_CHN_PGY.Type, IxmeFen.TaxDefines.ETaxPgyType.ExPartner));
			// This person always gets the fixed names "Ex" and "Partner" and an outgoing alimony
			// cell in PGY_aliP.
			lstT.Add(new XTTblData(IxmeFen.TaxDefines.ETblZHN.PGY_Person, 0, PgyCurRow,
				IxmeFen.TaxDefines.ECol_CHN_PGY.Name1, "Ex"));
			lstT.Add(new XTTblData(IxmeFen.TaxDefines.ETblZHN.PGY_Person, 0, PgyCurRow,
				IxmeFen.TaxDefines.ECol_CHN_PGY.Name2, "Partner"));
			lstT.Add(new XTTblData(IxmeFen.TaxDefines.ETblZHN.PGY_aliP, PgyCurRow, 0,
				IxmeFen.TaxDefines.ECol_CHN_PGYaliP.Outgoing, Ali_HFAPerson.Value));
		}
		if (Val_HFA260 != 0)
		{ //Eintrag Tbl 41
			// The total goes to the AVS_Abzuege table in view 0, and its S and F parts go to the
			// Mietzins and Eigentum columns of the form item HFA_SchuldZ.
			lstT.Add(new XTTblData(IxmeFen.TaxDefines.ETblZHN.AVS_Abzuege, 0, 0,
				IxmeFen.TaxDefines.ECol_ZHN_AVS.Value, Val_HFA260));
			lstF.Add(new XTFrmData(IxmeFen.TaxDefines.EDatZHN.ERP,
				view: 0, itm: IxmeFen.TaxDefines.EFrm_ZHN_HFA.HFA_SchuldZ, col: IxmeFen.TaxDefines.EFrmCol.HFA_Mietzins_v,
				cellVal: Val_HFA260S));
			lstF.Add(new XTFrmData(IxmeFen.TaxDefines.EDatZHN.ERP,
				view: 0, itm: IxmeFen.TaxDefines.EFrm_ZHN_HFA.HFA_SchuldZ, col: IxmeFen.TaxDefines.EFrmCol.HFA_Eigentum_v,
				cellVal: Val_HFA260F));
		}
		//Eintrag Tbl 41
		if (Val_HFA261 != 0)
		{ //Eintrag Frm 8 und Tbl 41
			// Same pattern as Val_HFA260, but in table view 1 and form item HFA_Versich.
			lstT.Add(new XTTblData(IxmeFen.TaxDefines.ETblZHN.AVS_Abzuege, 1, 0,
				IxmeFen.TaxDefines.ECol_ZHN_AVS.Value, Val_HFA261));
			lstF.Add(new XTFrmData(IxmeFen.TaxDefines.EDatZHN.ERP,
				view: 0, itm: IxmeFen.TaxDefines.EFrm_ZHN_HFA.HFA_Versich, col: IxmeFen.TaxDefines.EFrmCol.HFA_Mietzins_v,
				cellVal: Val_HFA261S));
			lstF.Add(new XTFrmData(IxmeFen.TaxDefines.EDatZHN.ERP,
				view: 0, itm: IxmeFen.TaxDefines.EFrm_ZHN_HFA.HFA_Versich, col: IxmeFen.TaxDefines.EFrmCol.HFA_Eigentum_v,
				cellVal: Val_HFA261F));
		}
		if (Val_HFA280S != 0 || Val_HFA280F != 0)
		{
			AddMsgValue("Ste Abzüge", "- Pos 16.1. Total der Position prüfen");
			// The message is logged whenever either value is non-zero, but cells are written only
			// for differences, and the difference itself is the value written. For example, Val
			// 5000 against Tot 4200 writes 800.
			if (Val_HFA280S != Tot_HFA280S)
			{
				lstF.Add(new XTFrmData(IxmeFen.TaxDefines.EDatZHN.ERP, view: 0,
					itm: IxmeFen.TaxDefines.EFrm_ZHN_HFA.HFA_Abzug,
					col: IxmeFen.TaxDefines.EFrmCol.HFA_Mietzins_v, cellVal: Val_HFA280S - Tot_HFA280S));
			}
			if (Val_HFA280F != Tot_HFA280F)
			{
				lstF.Add(new XTFrmData(IxmeFen.TaxDefines.EDatZHN.ERP, view: 0,
					itm: IxmeFen.TaxDefines.EFrm_ZHN_HFA.HFA_Abzug,
					col: IxmeFen.TaxDefines.EFrmCol.HFA_Eigentum_v, cellVal: Val_HFA280F - Tot_HFA280F));
			}
		}
		if (Val_HFA284S != 0 || Val_HFA284F != 0)
		{
			AddMsgValue("Ste Abzüge", "- Pos 16.5. Total der Position prüfen");
			// The S difference goes to row 2 of FENLEVEL_Miscell in the Post17 column, but only
			// when Val_HFA284S is non-zero.
			if (Val_HFA284S != 0 && Val_HFA284S != Tot_HFA284S)
			{
				lstT.Add(new XTTblData(IxmeFen.TaxDefines.ETblZHN.FENLEVEL_Miscell, 0, 2,
					IxmeFen.TaxDefines.ECol_ZHN_FENLEVEL.FENLEVEL_Result_Post17, (Val_HFA284S - Tot_HFA284S)));
			}
			if (Val_HFA284F != 0)
			{
				// Changes the shared total itself by adding 40% of Val_HFE151C, rounded to a whole
				// number. For example, 1234 × 0.4 = 493.6 adds 494. A second call adds it again.
				Tot_HFA284F += (int)decimal.Round(Val_HFE151C * 0.4M, 0, MidpointRounding.ToEven);
				// The F difference is written only when no S value exists, because both
				// differences would target the same cell (FENLEVEL_Miscell row 2, Post17).
				if (Val_HFA284F != Tot_HFA284F && Val_HFA284S == 0)
				{
					lstT.Add(new XTTblData(IxmeFen.TaxDefines.ETblZHN.FENLEVEL_Miscell, 0, 2,
						IxmeFen.TaxDefines.ECol_ZHN_FENLEVEL.FENLEVEL_Result_Post17,
						(Val_HFA284F - Tot_HFA284F)));
				}
			}
		}
		//Eintrag Tbl 44
		if (Tot_HFA324 == 0)
		{ //Wegfall bei Detaileinträgen
			// A single cell gets the larger of the S and F values. For example, S 300 and F 500
			// write 500, and a negative pair writes the one closer to zero.
			if (Val_HFA324S != 0 || Val_HFA324F != 0)
			{
				lstT.Add(new XTTblData(IxmeFen.TaxDefines.ETblZHN.AGZ_Ausweis, 0, 0,
					IxmeFen.TaxDefines.ECol_ZHN_AGZ.AGF_Value, Math.Max(Val_HFA324S, Val_HFA324F)));
			}
		}
		// Table cells are handed on before form cells. Both lists are passed even when they are
		// empty.
		AddTblList(lstT);
		AddFrmList(lstF);
	}
	#endregion
}
