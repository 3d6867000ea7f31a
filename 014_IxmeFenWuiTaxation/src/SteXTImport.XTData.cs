/*
 * Nested helper classes of SteXTImport hold rows read from XT exchange tables (employment income,
 * commuting, property, rents, costs, businesses, alimony, coupons, tax at source and securities)
 * and normalise them into typed values. For employment rows, CheckCustomDate clips the start and
 * end dates to the year 2019 and derives work days, and ApplyTableInfos then fills commute and
 * meal defaults from those work days. XTLschData.CheckLocation derives the country, canton and
 * postcode of a property from its place text. XTValData keeps the raw string cells of a securities
 * row, and Classify turns them into typed values. ReadXTValor runs first and sets the input kind,
 * and every later reader branches on that kind.
 */
namespace IxmeFen.WuiTaxation {
  using System;
  using System.Collections.Generic;
  using System.Linq;
  //
  using IxmeFen.Defines;
  using IxmeFen.TaxDefines;
  using IxmeFen.Model;
  using IxmeFen.List;
  //
  using IxmeFen.WpfTax;

  public partial class SteXTImport {
    //
    // XT-Vordruck-Tabellenstruktur-Helfer
    //
    partial class XTIncData {
      /// <summary>
      /// Employer starts as a fixed placeholder text. Passing daysManual as true stops
      /// CheckCustomDate from overwriting WorkDays, MotoDaysWork and FoodDaysCalc.
      /// </summary>
      public XTIncData(ETaxJobsEmployment employment, int valSalary, bool daysManual) : base() {
        Employment = employment;
        ValSalary = valSalary;
        Employer = "(Arbeitgeber)";
        DaysManual = daysManual;
      }
      public string WeekLocation { get; set; }
      public string WeekRentDetail { get; set; }
      public string WeekRentMemo { get; set; }
      /// <summary>
      /// Rent detail and memo are joined by StringExt.JoinWith with a hyphen as separator.
      /// </summary>
      public string WeekRoom => StringExt.JoinWith("-", WeekRentDetail, WeekRentMemo);
      public int WeekRentCost { get; set; }
      public ETaxWeekFoodMode WeekFoodMode { get; set; }
      readonly DateOnly c20180101 = new DateOnly(2018,  1,  1);
      readonly DateOnly c20181231 = new DateOnly(2018, 12, 31);
      /// <summary>
      /// The 2019 bounds are the year that CheckCustomDate clips employment dates to.
      /// </summary>
      readonly DateOnly c20190101 = new DateOnly(2019,  1,  1);
      readonly DateOnly c20191231 = new DateOnly(2019, 12, 31);
      /// <summary>
      /// True as soon as any weekly-stay cost, food mode, travel text, location or rent detail is
      /// present.
      /// </summary>
      public bool WeekIsStay => (WeekTravelCost > 0 || WeekFoodMode > ETaxWeekFoodMode.None || WeekRentCost > 0
                                || WeekTravel1.IsUsed() || WeekTravel2.IsUsed() || WeekLocation.IsUsed() || WeekRentDetail.IsUsed());
      /// <summary>
      /// Returns true only when a date marks part of the year. With start 1 Jul 2019 and no end,
      /// custom is set, DateTime2 falls back to 31 Dec 2019 and ts.Days is 183. That gives days =
      /// 184 and 184 * 240 / 365 = 120.99, so WorkDays becomes 121.
      /// </summary>
      public bool CheckCustomDate() {
        bool custom = false,
        exact = false;
        DateOnly? dte1 = GetYearDate(Date1).ToDateOnlyOrNull(cDTEFmt);
        DateOnly? dte2 = GetYearDate(Date2).ToDateOnlyOrNull(cDTEFmt);
        // A start after 1 Jan 2019 makes the range custom. This includes a start later than 31 Dec
        // 2019.
        if (dte1.HasValue) { // relevant for employment in year
          if (dte1.Value > c20190101) {
            custom = true;
          } else if (dte1.Value == c20190101) {
            exact = true;
            dte1 = c20190101;
          } else if (dte1.Value < c20190101) {
            exact = ValSalary != 0;
            dte1 = (ValSalary == 0) ? null : c20190101;
          }
        }
        // An end on 1 Jan 2019 or earlier matches no branch and leaves the flags unchanged.
        if (dte2.HasValue) { // relevant for employment in year
          if (dte2.Value > c20190101 && dte2.Value < c20191231) {
            custom = true;
          } else if (dte2.Value == c20191231) {
            // An end of exactly 31 Dec counts as a full year only if the start was also exact or
            // is open.
            exact = exact || !dte1.HasValue;
            dte2 = c20191231;
          } else if (dte2.Value > c20191231) {
            // && binds tighter than ||, so a later end alone marks a full year only when the start
            // is open and there is a salary.
            exact = exact || !dte1.HasValue && ValSalary != 0;
            dte2 = (ValSalary == 0) ? null : c20191231;
          }
        }
        // Custom wins over exact. Any side still open falls back to the year bound.
        if (custom) {
          IsDateCustom = true;
          DateTime1 = dte1.HasValue ? dte1.Value : c20190101;
          DateTime2 = dte2.HasValue ? dte2.Value : c20191231;
          // Work days are recomputed only when the end lies at least one day after the start. If
          // both dates are equal or reversed, WorkDays keeps its value.
          if (!DaysManual && DateOnlyExt.ToDateTime(DateTime2) - DateOnlyExt.ToDateTime(DateTime1) is TimeSpan ts && ts.Days > 0) {
            decimal days = ts.Days + 1;
            // 240 work days in a full year of 365 days are scaled to the inclusive day count,
            // using banker's rounding.
            WorkDays = (int)Math.Round(days * 240 / 365, 0, MidpointRounding.ToEven);
          }
        } else if (exact) {
          DateTime1 = c20190101;
          DateTime2 = c20191231;
          // Commute and meal days are only filled when they are zero, so values already read are
          // kept. The custom path does not fill them; ApplyTableInfos does.
          if (!DaysManual) {
            WorkDays = 240;
            MotoDaysWork = (MotoDaysWork == 0) ? (int)WorkDays : MotoDaysWork;
            FoodDaysCalc = (FoodDaysCalc == 0) ? (int)WorkDays : FoodDaysCalc;
          }
        } else {
          // Both dates set to DateOnly.MinValue mark a row with no usable range.
          DateTime1 = DateOnly.MinValue;
          DateTime2 = DateOnly.MinValue;
        }
        return custom;
      }
      /// <summary>
      /// Call this after the work days are known, for example after CheckCustomDate. A commute that
      /// has a distance and journeys but no owner is taken as private and gets the work days as its
      /// default. Meal days are overwritten whenever catering is set, not only when they are zero.
      /// </summary>
      public void ApplyTableInfos() {
        if (WorkDays > 0) {
          if (MotoDistance > 0 && MotoJourneys != ETaxMotoJourneys.None && MotoOwnership == ETaxMotoOwner.None) {
            MotoDaysWork = (MotoDaysWork == 0) ? WorkDays : MotoDaysWork;
            MotoOwnership = ETaxMotoOwner.Private;
          }
          if (FoodCatering != ETaxFoodCatering.None) {
            FoodDaysCalc = WorkDays;
          }
        }
      }
      /// <summary>
      /// A negative salary counts as used too, because only zero is excluded.
      /// </summary>
      public bool IsUsed() => (IsCostUsed() || ValSalary != 0);
      /// <summary>
      /// &amp;&amp; binds tighter than ||, so the three commute checks form one condition, which is
      /// OR'ed with the catering and weekly-stay checks.
      /// </summary>
      public bool IsCostUsed() => (MotoOwnership != ETaxMotoOwner.None && MotoJourneys != ETaxMotoJourneys.None && MotoDistance > 0
                                    || FoodCatering != ETaxFoodCatering.None || WeekTravelCost != 0 || WeekRentCost != 0 || WeekFoodMode != ETaxWeekFoodMode.None);
      /// <summary>
      /// Stricter than the commute part of IsCostUsed: this also needs a vehicle and positive
      /// commute days.
      /// </summary>
      public bool IsMotoUsed() => MotoOwnership != ETaxMotoOwner.None && MotoVehicle != ETaxMotoVehicle.None && MotoDaysWork > 0 && MotoDistance > 0 && MotoJourneys != ETaxMotoJourneys.None;
    }
    class XTMotData {
      public bool IsActive { get; set; } = false;
      public bool IsFabi { get; set; }
      public string Location { get; set; }
      public double WorkDays { get; set; }
      public int Distance { get; set; }
      public ETaxMotoJourneys Journeys { get; set; }
      /// <summary>
      /// IsFabi takes precedence over the lease flag. A lease gives Leasing, and anything else
      /// gives Private.
      /// </summary>
      public ETaxMotoOwner GetOwner(bool isLease) => IsFabi ? ETaxMotoOwner.Business : isLease ? ETaxMotoOwner.Leasing : ETaxMotoOwner.Private;
      /// <summary>
      /// Starts at -1 until a value is assigned.
      /// </summary>
      public int IncPos { get; set; } = -1;
      /// <summary>
      /// A row counts only with positive days, a positive distance and a journey mode.
      /// </summary>
      public bool IsUsed() => WorkDays > 0 && Distance > 0 && Journeys != ETaxMotoJourneys.None;
    }
    class XTVlvData {
      public string Description { get; set; }
      public int YearStart { get; set; }
      public int YearEnd { get; set; }
      public int ValAmount { get; set; }
      public int ValProperty { get; set; }
      public int ValPrv1 { get; set; }
      public int ValPrv2 { get; set; }
      public int ValPrv3 { get; set; }
    }
    class XTHaaData {
      /// <summary>
      /// Joins both parts with a space and trims, so one empty part leaves no stray space. Two null
      /// parts give an empty string.
      /// </summary>
      public string PropName => (PropName1 + " " + PropName2).Trim();
      public string PropName1 { get; set; }
      public string PropName2 { get; set; }
      public int ValStart { get; set; }
      public int ValInc { get; set; }
      public int ValDec { get; set; }
      public int ValOff { get; set; }
    }
    class XTAraData {
      public string PropName => (PropName1 + " " + PropName2).Trim();
      public string PropName1 { get; set; }
      public string PropName2 { get; set; }
      public int ValOrg { get; set; }
      public int ValTax { get; set; }
    }
    class XTArpData {
      public string PropName => (PropName1 + " " + PropName2).Trim();
      public string PropName1 { get; set; }
      public string PropName2 { get; set; }
      public int ValTax { get; set; }
      public int ValHold { get; set; }
    }
    /// <summary>
    /// Property row. Its rents and costs are kept in DictInc and DictCst.
    /// </summary>
    class XTLschData { // eXchange-Tables (XT) - Property

      public XTLschData(EOwnType_ZHN_EST code) : base() {
        Code = code;
      }
      public EOwnType_ZHN_EST Code { get; private set; }                                                // EOwnType_ZHN_EST
      public EAdm1CH Kanton { get; set; }
      public bool Ausland { get; set; }
      public ECountry Land { get; private set; }                                                        // Berechnung
      public bool RepLand { get; set; }
      public string Plz { get; set; }
      public string Ort { get; set; }
      public string Str { get; set; }
      public string Art { get; set; }
      public int Areal { get; set; }
      public DateTime Zugang { get; set; }
      public DateTime Abgang { get; set; }
      /// <summary>
      /// True when the property has neither rent rows nor cost rows.
      /// </summary>
      public bool NoDetails => (DictInc.Count == 0 && DictCst.Count == 0);
      public int EWert { get; set; }
      public int VWert { get; set; }
      public int SWert { get; set; }
      /// <summary>
      /// Defaults to 100 percent.
      /// </summary>
      public int RepWert { get; set; } = 100;                                                           // Instandsetzungswert in Prozent des Versicherungswertes
      public int EMietwert { get; set; }
      public int PErtrag { get; set; }
      public int GErtrag { get; set; }
      public bool IsNetto { get; set; }
      public DictIntOf<XTLschInc> DictInc { get; private set; } = new DictIntOf<XTLschInc>();
      public int UKosten { get; set; } // pauschal
      public DictIntOf<XTLschCst> DictCst { get; private set; } = new DictIntOf<XTLschCst>();
      public int BizStart { get; set; }
      /// <summary>
      /// Land comes from the place text, and an unknown country is taken as CH. For a Swiss place
      /// the first matching city is looked up. When that city has a canton code, Ausland is
      /// cleared, and the canton and postcode are filled only if they are still empty. If the
      /// lookup fails, Ausland keeps its earlier value.
      /// </summary>
      public void CheckLocation() { // im Zweifel
        Land = GetCountry();
        if (Land == ECountry.Undefined) Land = ECountry.CH;
        else if (Land != ECountry.CH) Ausland = true;
        if (Land == ECountry.CH && Ort.IsUsed()) {
          GeoZipData zip0 = GeoData.GeoDataStorage.FindFirstCity(ECountry.CH, Ort);
          if (zip0 != null && zip0.AdmCode1.IsUsed()) {
            Ausland = false;
            if (Kanton == EAdm1CH.Undefined) Kanton = zip0.AdmCode1.ToEnum<EAdm1CH>();
            if (Plz.IsBlank()) Plz = zip0.ZipCode;
          }
        }
      }
      /// <summary>
      /// Needs a trimmed place text longer than two characters that starts with a letter, otherwise
      /// the result is Undefined. A one-letter or two-letter prefix followed by a non-letter, as in
      /// "D 12345" or "DE-12345", is passed to StringEnumExt.ToCountry. Otherwise the German
      /// country names are searched as substrings, and the first match in this order wins.
      /// </summary>
      ECountry GetCountry() {
        ECountry country = ECountry.Undefined;
        string ort = Ort?.Trim();
        if (ort?.Length > 2 && Char.IsLetter(ort[0])) {
          if (!Char.IsLetter(ort[1])) country = StringEnumExt.ToCountry(ort.Left(1));
          else if (!Char.IsLetter(ort[2])) country = StringEnumExt.ToCountry(ort.Left(2));
          else if (ort.Contains("Deutschland")) country = ECountry.DE;
          else if (ort.Contains("Italien")) country = ECountry.IT;
          else if (ort.Contains("Österreich")) country = ECountry.AT;
          else if (ort.Contains("Frankreich")) country = ECountry.FR;
          else if (ort.Contains("Spanien")) country = ECountry.ES;
          else if (ort.Contains("Portugal")) country = ECountry.PT;
          else if (ort.Contains("Belgien")) country = ECountry.BE;
          else if (ort.Contains("Dänemark")) country = ECountry.DK;
          else if (ort.Contains("Schweden")) country = ECountry.SE;
          else if (ort.Contains("Norwegen")) country = ECountry.NO;
          else if (ort.Contains("Island")) country = ECountry.IS;
          else if (ort.Contains("Finnland")) country = ECountry.FI;
          else if (ort.Contains("Polen")) country = ECountry.PL;
          else if (ort.Contains("Tschechien")) country = ECountry.CZ;
          else if (ort.Contains("Slowakei")) country = ECountry.SK;
          else if (ort.Contains("Slowenien")) country = ECountry.SI;
          else if (ort.Contains("Ungarn")) country = ECountry.HU;
          else if (ort.Contains("Kroatien")) country = ECountry.HR;
          else if (ort.Contains("Serbien")) country = ECountry.RS;
          else if (ort.Contains("Kosovo")) country = ECountry.XK;
          else if (ort.Contains("Albanien")) country = ECountry.AL;
          else if (ort.Contains("Griechenland")) country = ECountry.GR;
          else if (ort.Contains("Malta")) country = ECountry.MT;
          //
          else if (ort.Contains("Thailand")) country = ECountry.TH;
          else if (ort.Contains("Philippinen")) country = ECountry.PH;
          else if (ort.Contains("China")) country = ECountry.CN;
          else if (ort.Contains("Japan")) country = ECountry.JP;
          else if (ort.Contains("Korea")) country = ECountry.KR;
          else if (ort.Contains("Taiwan")) country = ECountry.TW;
          //
          else if (ort.Contains("Australien")) country = ECountry.AU;
          else if (ort.Contains("Neuseeland")) country = ECountry.NZ;
          else if (ort.Contains("Südafrika")) country = ECountry.ZA;
          //
          else if (ort.Contains("Brasilien")) country = ECountry.BR;
          else if (ort.Contains("Kolumbien")) country = ECountry.CO;
          else if (ort.Contains("Mexico")) country = ECountry.MX;
          else if (ort.Contains("USA")) country = ECountry.US;
          else if (ort.Contains("Canada")) country = ECountry.CA;
        }
        // Undefined here makes CheckLocation fall back to CH.
        return country;
      }
    }
    class XTLschInc { // eXchange-Tables (XT) - Rents

      public XTLschInc() : base() {
      }
      public string Etage { get; set; }
      public string Zimmer { get; set; }
      public string Mieter { get; set; }
      public string Dauer { get; set; }
      public int PErtrag { get; set; }
      public int GErtrag { get; set; }
    }
    class XTLschCst { // eXchange-Tables (XT) - Costs

      public XTLschCst() : base() {
      }
      public DateTime? Datum { get; set; }
      public string Art { get; set; }
      public string Name { get; set; }
      public int Betrag { get; set; }
      public double Prozent { get; set; }
      public int Abzug { get; set; }
    }
    class XTLschBiz { // eXchange-Tables (XT) - Land, Forst, Business
      public XTLschBiz(EBizForm_ZHN_EST bizForm) : base() {
        BizForm = bizForm;
      }
      public EBizForm_ZHN_EST BizForm { get; private set; }
      public int BizValStart { get; set; }
      public int BizValInc { get; set; }
      public int BizValDec { get; set; }
      public int BizValOff { get; set; }
      /// <summary>
      /// True when any of the four business values is nonzero.
      /// </summary>
      public bool IsUsed() => (BizValStart != 0 || BizValInc != 0 || BizValDec != 0 || BizValOff != 0);
    }
    class XTAlimony { // eXchange-Tables (XT) - Alimony
      public XTAlimony() : base() {
      }
      public List<string> PgyKeys { get; private set; } = new();
      public string Name1 { get; set; }
      public string Name2 { get; set; }
      public int ValueS { get; set; }
      public int ValueF { get; set; }
      /// <summary>
      /// Splits Value evenly over the keys with integer division. For example, 1000 over 3 keys
      /// gives 333 each, and the remainder is dropped. The result is 0 when there are no keys or
      /// Value is not positive.
      /// </summary>
      public int PgyValue => PgyKeys.Count > 0 && Value > 0 ? (Value / PgyKeys.Count) : 0;
      /// <summary>
      /// Takes the larger of the two amounts.
      /// </summary>
      public int Value => Math.Max(ValueS, ValueF); // who knows whether the sheet was paid or not?
    }
    class XT1xxData { // eXchange-Tables (XT) Coupon
      public int ShareType { get; set; }
      public double Nominal { get; set; }
      public int CapitalPaid { get; set; }
      public double PrcDividend { get; set; }
      public int BrtDividend { get; set; }
      public int CodeESTV { get; set; }
      /// <summary>
      /// A positive CodeESTV wins over the default. The return value tells whether it was used.
      /// </summary>
      public bool SetShareType(int codeDefault) {
        ShareType = CodeESTV > 0 ? CodeESTV : codeDefault;
        return CodeESTV > 0;
      }
    }
    class XTVstData { // VST(Verrechnungssteuer) Quellensteuer(Tax at source)
      public string Description { get; set; }
      public double PrcInterest { get; set; }
      public double ValCredit { get; set; } // ValueVST
      public string DteInterest { get; set; }
      public double ValInterest { get; set; }
    }
    partial class XTValData { // eXchange-Tables (XT) - valor
      public string XTCode { get; set; }
      public string XTWrg { get; set; }
      public string XTStk { get; set; }
      public string XTValor { get; set; }
      public string XTBez { get; set; }
      public string XTSTEWert { get; set; }
      public string XTErtragA { get; set; }
      public string XTErtragB { get; set; }
      public string XTZugang { get; set; }
      public string XTAbgang { get; set; }
      public string XTProzent { get; set; }
      public string XTStaat { get; set; }
      public string XTQuote { get; set; }
      public string XTSteuer { get; set; }
      public string XTBezug { get; set; }
      public string XTQBPrz { get; set; }
      //
      public EValType_ZHN_ICT KeyCode { get; private set; }
      public ECurrency KeyCurrency { get; private set; }
      public double FCRate { get; private set; }
      //
      public double ValNominal { get; private set; }
      public double ValCount { get; private set; }
      public string ValorSearch { get; private set; }
      public string KeyTitle { get; private set; }
      public string TxtTitle { get; private set; }
      public string TitDescription { get; private set; }
      public DateTime? TitDateStart { get; private set; }
      public DateTime? TitDateEnd { get; private set; }
      public DateTime? TitDatePay { get; private set; }

      public int TaxValue { get; private set; }
      public int TaxIncA { get; private set; }
      public int TaxIncB { get; private set; }
      public int FCValue { get; private set; }
      public int FCIncA { get; private set; }
      public int FCIncB { get; private set; }
      public double TitPercent { get; private set; }
      public double TitValue { get; private set; }
      public double PrcInterest { get; private set; }
      public string SbeCompanyName { get; private set; }
      public int QBPercent { get; private set; }

      // Deductions: Taxed Incomes - cantonal Tax at Source
      public ECountry DA1Country { get; private set; }
      public double DA1Percent { get; private set; }
      public int DA1ValueTax { get; private set; }
      public int DA1HoldUSA { get; private set; }

      /// <summary>
      /// ReadXTValor must run first, because it sets KeyInput and KeyCode, and the switch picks
      /// readers by that kind. ReadXTWrg runs before ReadXTWerte because the foreign-currency
      /// values need FCRate and KeyCurrency. Bullion, bonds and accounts skip ReadXTWrg, so their
      /// FC values stay 0. A kind outside the five listed cases runs no reader.
      /// </summary>
      public void Classify(TaxValorAccess taxValorAccess) {
        ReadXTValor(taxValorAccess);
        switch (KeyInput) {
          case ETaxValorInput.Valor:
            ReadXTWrg();
            ReadXTStk();
            ReadXTBez();
            ReadXTRange();
            ReadXTWerte();
            ReadXTDA1();
            break;
          case ETaxValorInput.Bullion:
            ReadXTStk();
            ReadXTBez();
            ReadXTRange();
            ReadXTProzent();
            ReadXTWerte();
            break;
          case ETaxValorInput.MTBond:
            ReadXTStk();
            ReadXTBez();
            ReadXTRange();
            ReadXTProzent();
            ReadXTWerte();
            break;
          case ETaxValorInput.Fonds:
            ReadXTWrg();
            ReadXTStk();
            ReadXTBez();
            ReadXTRange();
            ReadXTProzent();
            ReadXTWerte();
            ReadXTDA1();
            break;
          case ETaxValorInput.Account:
            ReadXTStk();
            ReadXTBez();
            ReadXTRange();
            ReadXTWerte();
            break;
        }
        // A fund with no tax value, or with neither income, is treated as a plain valor.
        if (KeyInput == ETaxValorInput.Fonds && (TaxValue == 0 || TaxIncA == 0 && TaxIncB == 0)) KeyInput = ETaxValorInput.Valor;
        // For valors and funds that have a tax value, an end date in or before cCNVYear is
        // dropped.
        if (KeyInput.IsAnyOf(ETaxValorInput.Valor, ETaxValorInput.Fonds) && TaxValue != 0 && TitDateEnd?.Year <= cCNVYear) TitDateEnd = null;
      }
      void ReadXTValor(TaxValorAccess taxValorAccess) {
        // prio1: Quellensteuern (%-Satz)
        if (XTQBPrz.IsUsed()) {
          // The cast drops any fraction of the percentage.
          QBPercent = (int)DoubleExt.ToDouble(XTQBPrz);
        }
        // prio2: Kontonummern?
        if (XTValor.IsUsed()) {
          // Spaces are removed so that a number written in groups matches as one number.
          string valor = XTValor.Replace(" ", "").Trim();
          if (valor == "281712") valor = "281720"; // seltsame Valoren-Zahl, die bei einer Fremdsoftware vorkam: Alte CS-Namibia-Pfandbriefanleihe
          // Bullion needs a six-character text found in cVALBUILLON.
          if (valor == "KaObl") KeyInput = ETaxValorInput.MTBond;
          else if (valor.Length == 6 && cVALBUILLON.IndexOf(valor) > -1) {
            KeyInput = ETaxValorInput.Bullion;
            KeyTitle = valor;
          } else if (valor.ToInteger() > 0) {
            int code = StringExt.TrimToNumberString(valor).ToInteger();
            if (taxValorAccess.IdxValor.Get(code) != null) {
              KeyInput = ETaxValorInput.Fonds;
              KeyTitle = valor;
            } else {
              KeyInput = ETaxValorInput.Valor;
              KeyTitle = "? " + valor;
            }
          }
        } else if (QBPercent > 0) {
          KeyCode = EValType_ZHN_ICT.QBHold;
          KeyInput = ETaxValorInput.Account;
        }
        // The first letter of the code is used only when KeyCode is still None, so the QBHold set
        // above is kept. Unknown letters leave None.
        if (XTCode.IsUsed() && KeyCode == EValType_ZHN_ICT.None) {
          KeyCode = XTCode.Left(1) switch {
            "G" => EValType_ZHN_ICT.Gift,
            "N" => EValType_ZHN_ICT.Usufruct,
            "E" => EValType_ZHN_ICT.Heritage,
            "S" => EValType_ZHN_ICT.SM,
            "Q" => EValType_ZHN_ICT.QBHold,
            _ => EValType_ZHN_ICT.None
          };
        }
      }
      /// <summary>
      /// The first line of the cell is the currency and an optional second line is the rate.
      /// </summary>
      void ReadXTWrg() {
        if (XTWrg.IsUsed()) {
          string[] ssa = XTWrg.Split('\n');
          if (ssa.Length > 1) FCRate = DoubleExt.ToDouble(ssa[1]);
          // The currency is read for a valor even without a rate. For the other kinds it is read
          // only when a rate was given.
          if (KeyInput == ETaxValorInput.Valor || !FCRate.IsNullVal()) {
            ssa[0] = ssa[0].Trim();
            if (ssa[0].IsUsed()) {
              // If the name is not recognised, the currency symbols are tried. Later checks
              // overwrite earlier ones, so a cell containing both € and $ ends as USD.
              KeyCurrency = EnumExt.ToEnum<ECurrency>(ssa[0]);
              if (KeyCurrency == ECurrency.Undefined) {
                if (ssa[0].Contains("€")) KeyCurrency = ECurrency.EUR;
                if (ssa[0].Contains("$")) KeyCurrency = ECurrency.USD;
                if (ssa[0].Contains("£")) KeyCurrency = ECurrency.GBP;
                if (ssa[0].Contains("¥")) KeyCurrency = ECurrency.JPY;
              }
            }
          }
        }
      }
      /// <summary>
      /// Bullion takes the whole cell as a count after removing "Stk".
      /// </summary>
      void ReadXTStk() {
        if (XTStk.IsUsed()) {
          if (KeyInput == ETaxValorInput.Bullion) {
            ValCount = DoubleExt.ToDouble(XTStk.Replace("Stk", "").Trim());
          } else {
            // With exactly two parts, for example "10/1000", a bond gets the product 10 * 1000 as
            // its nominal, and the other kinds get count 10 and nominal 1000.
            string[] ssa = XTStk.Split('\n', ',', ';', ':', '/');
            if (ssa.Length == 2) {
              double val1 = DoubleExt.ToDouble(ssa[1]);
              double val0 = DoubleExt.ToDouble(ssa[0].Replace("Stk", "").Trim());
              if (KeyInput == ETaxValorInput.MTBond) {
                ValNominal = val0 * val1;
              } else {
                ValCount = val0;
                ValNominal = val1;
              }
            } else if (XTStk.Contains("Stk")) {
              ValCount = DoubleExt.ToDouble(XTStk.Replace("Stk", "").Trim());
            } else if (KeyInput == ETaxValorInput.Fonds) {
              ValCount = DoubleExt.ToDouble(XTStk.Trim());
            } else {
              ValNominal = DoubleExt.ToDouble(XTStk.Trim());
            }
          }
        }
      }
      void ReadXTBez() {
        if (XTBez.IsUsed()) {
          switch (KeyInput) {
            case ETaxValorInput.Valor:
              TxtTitle = XTBez;
              // Texts longer than 14 characters are tried against each IBAN country in turn, with
              // cIBANLAND and cIBANLEN read at the same index, until SplittIBAN succeeds.
              if (XTBez.Length > 14) {
                for (int ix = 0; ix < cIBANLAND.Length; ix++) {
                  if (SplittIBAN(XTBez, cIBANLAND[ix], cIBANLEN[ix])) break;
                }
              }
              break;
            case ETaxValorInput.MTBond:
              TitDescription = XTBez;
              break;
            case ETaxValorInput.Account:
              SbeCompanyName = XTBez;
              break;
            default:
              TxtTitle = XTBez;
              break;
          }
        }
      }
      /// <summary>
      /// Each line may hold one date. A leading 'a' or 'k' is stripped, and the last date that
      /// parses becomes the start date.
      /// </summary>
      void ReadXTRange() {
        if (XTZugang.IsUsed()) {
          foreach (string dat in XTZugang.Split('\n')) {
            string dateText = dat;
            if (dateText.Length > 0) {
              if (dateText[0].IsAnyOf('a', 'k')) dateText = dateText.Substring(1);
              DateTime? val = dateText.ToDateTimeOrNull(cDTEFmt);
              if (val != null) TitDateStart = val;
            }
          }
        }
        // In the end column a leading 'e' marks a pay date. A 'v' or no prefix marks an end date.
        // In each case the last date that parses wins.
        if (XTAbgang.IsUsed()) {
          foreach (string dat in XTAbgang.Split('\n')) {
            string dateText = dat;
            if (dateText.Length > 0) {
              char chr = dateText[0];
              if (chr.IsAnyOf('e', 'v')) dateText = dateText.Substring(1);
              DateTime? val = dateText.ToDateTimeOrNull(cDTEFmt);
              if (val != null) {
                switch (chr) {
                  case 'e':
                    TitDatePay = val;
                    break;
                  case 'v':
                    TitDateEnd = val;
                    break;
                  default:
                    TitDateEnd = val;
                    break;
                }
              }
            }
          }
        }
      }
      void ReadXTWerte() {
        if (XTSTEWert.IsUsed()) {
          // The tax value and both incomes are read with IntegerExt.ToRndInt.
          TaxValue = IntegerExt.ToRndInt(XTSTEWert);
        }
        if (XTErtragA.IsUsed()) {
          TaxIncA = IntegerExt.ToRndInt(XTErtragA);
        }
        if (XTErtragB.IsUsed()) {
          TaxIncB = IntegerExt.ToRndInt(XTErtragB);
        }
        // The conversion runs only with a rate, a currency other than the Swiss ones or Undefined,
        // and a rate different from 1.
        if (!FCRate.IsNullVal() && KeyCurrency.NotAnyOf(ECurrency.Undefined, ECurrency.CHF, ECurrency.CHE, ECurrency.CHW) && !FCRate.IsSame(1) && !FCRate.IsNullVal()) {
          // These values are read with ToInteger, not ToRndInt.
          double val1 = XTSTEWert.ToInteger().ToDouble(),
                 val2 = XTErtragA.ToInteger().ToDouble(),
                 val3 = XTErtragB.ToInteger().ToDouble();
          // Each amount has 0.49 added, is divided by the rate and is truncated. For example, 1000
          // at rate 0.9 gives 1000.49 / 0.9 = 1111.66, so the result is 1111. It is 0 when the
          // matching tax amount is 0.
          FCValue = TaxValue != 0 ? (int)((val1 + 0.49) / FCRate) : 0;
          FCIncA = TaxIncA != 0 ? (int)((val2 + 0.49) / FCRate) : 0;
          FCIncB = TaxIncB != 0 ? (int)((val3 + 0.49) / FCRate) : 0;
        }
      }
    }
  }
}
