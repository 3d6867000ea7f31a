/*
 * Static helpers that compute tax form values, most of them sharing the signature (current value,
 * parameter array, cell array) so that each one derives a cell's value from other cells, with cell
 * 0 supplying the tax year or the shared tax data. Date helpers turn date ranges into day counts,
 * either on a 30-day month and 360-day year basis or in calendar days. CalcDayCount is the caller
 * of CalculateTaxDays shown here. Tariff and rate methods fetch values from the TaxStepStorage and
 * TaxRateStorage singletons. Check methods clamp, clear or zero a value when related dates fall
 * outside the tax year or out of order.
 */
using IxmeFen.Defines;
using IxmeFen.GeoData;
using IxmeFen.TaxDefines;
using IxmeFen.Value;
using System;
using System.Windows;

namespace IxmeFen.WpfTax
{
    public class TaxHelper
    {
        #region Time  --------------------------------------------------------------------

        /// <summary>
        /// calculate part and full year days for given time span and max year value
        /// that is modified when taxInterim is true and time span has been specified
        /// respectivly interime start and end times and days of partial year have been specified
        /// </summary>
        public static decimal[] CalculateTaxDays(int taxYear,
            decimal maxYearDays1, decimal maxYearDays2, // is modified for taxInterim
            ValDateOnly dateFrom, ValDateOnly dateTo, // to be evaluated
            bool taxInterim, DateOnly taxTime1, DateOnly taxTime2, // interime date sprecified
            int partDays) // interim days specified
        {
            // Share of the current month for each part; it is added to the running sums at the end
            // of every loop pass.
            var partialDays1 = 0.0M;
            var partialDays2 = 0.0M;

            var sumDays1 = 0.0M;
            var sumDays2 = 0.0M;

            // Below, monthNum and monthDays become exclusive month bounds: months strictly between
            // them count in full, and the two bound months count by days.
            var monthNum = 0;
            var monthDays = 30;

            // reset maximum values toe the respective part
            decimal rateMonth1 = maxYearDays1 / 12.0M;
            // Each part's maximum spread over twelve months, so with a maximum of 360 each full
            // month adds 30.
            decimal rateMonth2 = maxYearDays2 / 12.0M;

            // A date equal to DateOnly.MinValue counts as not given in the test below.
            var t1 = dateFrom.Value;
            var t2 = dateTo.Value;

            // get desired year
            var taxYear1 = taxYear;

            // if either date entered calculate from the dates
            if (t1 > DateOnly.MinValue || t2 > DateOnly.MinValue)
            {
                // if known but unrelevant year set to desired year
                if (t1.Year < taxYear1) { t1 = new DateOnly(taxYear1, 1, 1); }
                // Dates outside the tax year are moved to its first or last day. A lone end date
                // gets its start moved to the first day of the year. A lone start date leaves t2
                // at DateOnly.MinValue, so the t2 >= t1 test fails and both sums stay zero.
                if (t2.Year > taxYear1) { t2 = new DateOnly(taxYear1, 12, 31); }

                // check for interim date range
                if (taxInterim)
                {
                    // adjust start date to interim start if desired
                    if (t1 < taxTime1) { t1 = taxTime1; }

                    // reset end date to interim end if desired
                    if (t2 > taxTime2) { t2 = taxTime2; }
                }

                // An end before the start gives zero for both parts; a one-day range passes this
                // test.
                if (t2 >= t1)
                {
                    // set month for start and end date
                    monthNum = t1.Month;
                    // monthDays holds the end month, not a day count.
                    monthDays = t2.Month;

                    // and adjust for first/last day of month
                    bool firstDayOfMonth = t1.Day == 1;
                    // lastDayOfMonth also makes a range inside one month use the start-based
                    // formula. For example, the 10th to the 30th of June gives 30.436 - 10 + 1 =
                    // 21.436.
                    bool lastDayOfMonth = t2.Day == t2.GetLastDayOfMonth().Day;

                    // start month counts as full month when taxable days start on its first day
                    if (firstDayOfMonth) { monthNum--; }

                    // proper end month when taxable days end at the end of the month
                    if (lastDayOfMonth) { monthDays++; }

                    // assume 30 tax days for months not listed for both parts
                    for (int i = 1; i < 13; i++)
                    {
                        // Both shares restart at zero, so months outside the range add nothing.
                        partialDays1 = partialDays2 = 0.0M;

                        // maximum month of overlapping months
                        if (monthNum < i && monthDays > i)
                        {
                            // Example: 15 March to 31 December gives monthNum 3 and monthDays 13,
                            // so April to December take this branch and add 9 × 30 = 270 with a
                            // maximum of 360.
                            partialDays1 = rateMonth1;
                            partialDays2 = rateMonth2;
                        }
                        else if (!(monthNum > i || monthDays < i))
                        {
                            // start date within month i
                            if (t1.Month == i)
                            {
                                // end date within month i
                                if (t2.Month == i && !lastDayOfMonth)
                                {
                                    // Start and end fall in the same month, and the end is not the
                                    // month's last day, so the inclusive day count applies: the
                                    // 5th to the 20th gives 16.
                                    var dayCount = (t2.Day - t1.Day) + 1.0M;
                                    partialDays1 = dayCount * rateMonth1 / 30.0M;
                                    partialDays2 = dayCount * rateMonth2 / 30.0M;
                                }
                                else
                                {
                                    // The start month of a range that runs past it. A start on the
                                    // 15th gives 30.436 - 15 + 1 = 16.436, so 15 March to 31
                                    // December totals 286.436 together with the 270 above.
                                    var dayCount = (30.436M - t1.Day) + 1.0M;
                                    partialDays1 = dayCount * rateMonth1 / 30.0M;
                                    partialDays2 = dayCount * rateMonth2 / 30.0M;
                                }
                            }
                            else
                            {
                                if (t2.Month == i)
                                {
                                    // End month only, where the end day itself is the count. For
                                    // example, 1 January to 10 May decrements monthNum to 0, so
                                    // January to April count in full and May adds 10, for a total
                                    // of 130.
                                    partialDays1 = t2.Day * rateMonth1 / 30.0M;
                                    partialDays2 = t2.Day * rateMonth2 / 30.0M;
                                }
                            }
                        }
                        sumDays1 = sumDays1 + partialDays1;
                        sumDays2 = sumDays2 + partialDays2;
                    }
                }
            }
            else
            {
                // initializing with proper part for interims
                if (taxInterim)
                {
                    // Interim without dates scales each maximum by partDays of 360, e.g. 360 × 90
                    // / 360 = 90.
                    sumDays1 = maxYearDays1 * partDays / 360.0M;
                    sumDays2 = maxYearDays2 * partDays / 360.0M;
                }
                else
                {
                    // full period if no dates specified and not during interim period
                    sumDays1 = maxYearDays1;
                    // No dates and no interim means each part gets its whole maximum.
                    sumDays2 = maxYearDays2;
                }
            }
            // Index 0 is the first part and index 1 the second; each is capped at its own maximum.
            return new decimal[] { Math.Min(sumDays1, maxYearDays1), Math.Min(sumDays2, maxYearDays2) };
        }


        /// <summary>
        /// Counts calendar days, not 360-basis days. The result is the inclusive difference between
        /// the clamped dates in cells 1 and 2, capped at the value in cell 3.
        /// </summary>
        public static ValInt32 CalculateYearDays(ValInt32 curValue, object[] calcParams, ITaxCell[] calcCells)
        {
            var result = ValInt32.Zero;

            var taxYear = calcCells[0].TaxYear;
            var dateFrom = calcCells[1].DateOnlyVal;
            var dateTo = calcCells[2].DateOnlyVal;
            var fullDaysMax = calcCells[3].Int32Val;

            if (dateFrom > DateOnly.MinValue || dateTo > DateOnly.MinValue)
            {
                if (dateFrom.Year < taxYear) { dateFrom = new DateOnly(taxYear, 1, 1); }
                if (dateTo.Year > taxYear) { dateTo = new DateOnly(taxYear, 12, 31); }

                // This comparison is strict, so equal dates leave the result at zero. So does a
                // lone start date, whose end stays at DateOnly.MinValue.
                if (dateTo > dateFrom)
                {
                    // Example: a whole non-leap year gives 364 + 1 = 365 before the cap.
                    var calcDays = (int)(dateTo.ToDateTime() - dateFrom.ToDateTime()).TotalDays + 1;
                    result = (ValInt32)Math.Min(fullDaysMax, calcDays);
                }
            }
            return result;
        }


        /// <summary>
        /// Rounds to a whole franc: from tax year 2021 on a half rounds up (toward positive
        /// infinity), in earlier years away from zero. The two differ only for negative halves,
        /// such as percent 150 on value 1 (-0.5): 0 from 2021, -1 before.
        /// </summary>
        public static decimal RoundHalf(decimal value, int taxYear)
        {
            return (taxYear > 2020) ? Math.Floor(value + 0.5m) : Math.Round(value, MidpointRounding.AwayFromZero);
        }

        /// <summary>
        /// Age at 31 December of the tax year, taken from the date in cell 1 or else from the year
        /// in cell 2. When a date is given, its year is also written into cell 2 as a side effect.
        /// </summary>
        public static ValInt16 CalcAge(ValInt16 curValue, object[] calcParams, ITaxCell[] calcCells)
        {
            var startDate = calcCells[1].DateOnlyVal;
            int taxYear = calcCells[0].TaxYear;
            int fixedAge = calcCells[2].Int32Val;
            int calcAge = 0;

            if (startDate > DateOnly.MinValue)
            {
                // use reference day for age caluculation as specified
                var baseDate = new DateOnly(taxYear, 12, 31);
                // A date in or before 1900 leaves the age at 0, but cell 2 is still updated.
                if (startDate.Year > 1900)
                {
                    // calculat age fom start date
                    calcAge = startDate.CalculateAge(baseDate);
                }
                // set year from date as year
                ((TaxCell<ValInt16>)calcCells[2]).SetValue((ValInt16)(short)startDate.Year);
            }
            else if (fixedAge > 1900)
            {
                // otherwise calculate from fixed year of bith
                calcAge = taxYear - fixedAge;
            }

            // Any negative age, such as from a year after the tax year, is reported as -1.
            return (ValInt16)(short)Math.Max(-1, calcAge);
        }


        public static ValBool AnyValuesPresent(ValBool curValue, object[] calcParams, ITaxCell[] calcCells)
        {
            // Cell 0 is skipped, so with fewer than two cells the result is false. The loop
            // returns at the first non-empty cell.
            for (int i = calcCells.Length, p = 1; p < i; p++)
            {
                if (!calcCells[p].IsEmpty)
                {
                    return ValBool.True;
                }
            }
            return ValBool.False;
        }

        #endregion Time  ==========================================================================

        #region Rep  --------------------------------------------------------------------

        /// <summary>
        /// A country other than CH gives 100. Inside CH, the value comes from TaxConstants for the
        /// tax data's year, the canton in cell 2 and the flag in cell 3. CH without a canton gives
        /// 0.
        /// </summary>
        public static ValInt32 GetRepPercentage(ValInt32 curValue, object[] calcParams, ITaxCell[] calcCells)
        {
            var taxCountry = calcCells[1].GetEnumVal<ECountry>();
            var taxCanton = calcCells[2].GetEnumVal<EAdm1CH>();
            var taxRepInc = calcCells[3].BooleanVal;
            var result = 0;

            if (taxCountry != ECountry.CH)
            {
                result = 100;
            }
            else
            {
                if (taxCanton != EAdm1CH.None)
                {
                    int taxYear = calcCells[0].TaxData.TaxYear;
                    result = (int)TaxConstants.GetRepVal(taxYear, taxCanton, taxRepInc);
                }

            }

            return (ValInt32)result;
        }

        /// <summary>
        /// Zero unless cell 1 is positive. Outside CH, cell 1 passes through unchanged. In CH, a
        /// set flag in cell 2 gives 100; otherwise the result is calcParams[0], which must be a
        /// boxed decimal, truncated to int.
        /// </summary>
        public static ValInt32 GetRepMainValue(ValInt32 curValue, object[] calcParams, ITaxCell[] calcCells)
        {
            var result = ValInt32.Zero;
            var taxRepVal = calcCells[1].Int32Val;
            if (taxRepVal > 0)
            {
                var taxRepInc = calcCells[2].BooleanVal;
                var taxCountry = calcCells[3].GetEnumVal<ECountry>();
                var repMaxVal = (decimal)calcParams[0];
                if (taxCountry != ECountry.CH)
                {
                    result = (ValInt32)taxRepVal;
                }
                else
                {
                    result = (ValInt32)(int)(taxRepInc ? 100 : repMaxVal);
                }
            }
            return result;
        }

        #endregion Rep  ========================================================================

        #region Tax  --------------------------------------------------------------------

        /// <summary>
        /// Income tax day count with validation for date range in tax-year
        /// </summary>
        public static ValInt16 CalcDayCount(ValInt16 curValue, object[] calcParams, ITaxCell[] calcCells)
        {
            // 360 is kept when checking is off or the dates do not qualify.
            var result = (ValInt16)360;
            var taxData = calcCells[0].TaxData;
            bool checkDays = calcCells[1].BooleanVal;
            // calcParams[0] must be a boxed bool.
            bool hasEvaluation = (bool)calcParams[0];

            // only if time-checking ist wanted
            if (checkDays)
            {
                // get time range and year for calculation
                int yearNum = calcCells[0].TaxYear;
                var timeDate = ((ITaxCell<ValDateOnly>)calcCells[2]).GetValue();
                ValDateOnly timeEnd;
                // A fourth cell supplies the end date; with three cells the range runs to 31
                // December.
                if (calcCells.Length == 4)
                {
                    timeEnd = ((ITaxCell<ValDateOnly>)calcCells[3]).GetValue();
                }
                else
                {
                    timeEnd = new ValDateOnly(new DateOnly(yearNum, 12, 31), null);
                }

                // Only a start in the tax year with an end later in that same year is evaluated;
                // anything else keeps 360.
                if (timeDate.Value.Year == yearNum)
                {
                    // special case end of year
                    if (timeEnd.Value.Year == yearNum && timeEnd.Value > timeDate.Value)
                    {
                        // Both maxima are 360 and interim is off, so index 0 is the 30/360 day
                        // count of the range.
                        decimal[] taxDay = CalculateTaxDays(
                            yearNum,
                            360, 360,
                            timeDate, timeEnd,
                            false, DateOnly.MinValue, DateOnly.MinValue, 360); // always full year
                        // Example: 15 March to 31 December gives 286.436, which becomes 286. Exact
                        // halves go to the even neighbor.
                        result = (ValInt16)(int)Math.Round(taxDay[0], 0, MidpointRounding.ToEven);
                    }

                    // nothing to do when last day is in the next year
                }
            }

            if (hasEvaluation)
            {
                // Writes display text into the shared tax data, also when the result stays 360.
                taxData.TxtTaxTimeCalc = $"{result} Tage (360)";
            }

            return result;
        }


        /// <summary>
        /// Looks up a tariff step with the value of cell 2 in the first amount argument and 0 in
        /// the second; CalcWealthStepState swaps these positions. The result is zero without a
        /// tariff or with a non-positive amount. calcParams[0] gives the object key.
        /// </summary>
        public static ValDecK10 CalcIncomeStepState(ValDecK10 curValue, object[] calcParams, ITaxCell[] calcCells)
        {
            var result = ValDecK10.Zero;

            var taxTariff = calcCells[1].GetEnumVal<ETaxTariffZH>();
            var taxWealth = calcCells[2].Int32Val;
            var taxObject = calcParams[0].ToString();
            if (taxTariff != ETaxTariffZH.NONE && taxWealth > 0)
            {
                result = (ValDecK10)(decimal)TaxStepStorage.Current.GetTariffStep(taxObject,
                    calcCells[0].TaxYear, taxTariff.ToString(), taxWealth, 0);
            }

            return result;
        }

        /// <summary>
        /// Multiplies the base in cell 2 by the boxed decimal in calcParams[0]. Cell 1 only gates
        /// the calculation and must be positive.
        /// </summary>
        public static ValDecK10 CalcIncomeDivState(ValDecK10 curValue, object[] calcParams, ITaxCell[] calcCells)
        {
            var result = ValDecK10.Zero;

            var taxWealth = calcCells[1].Int32Val;
            var taxBase = calcCells[2].DecimalVal;
            var taxDiv = (decimal)calcParams[0];
            if (taxWealth > 0 && taxBase != 0M && taxDiv != 0M)
            {
                result = (ValDecK10)(taxBase * taxDiv);
            }

            return result;
        }

        public static ValDblC01 CalcIncomeNextState(ValDblC01 curValue, object[] calcParams, ITaxCell[] calcCells)
        {
            var result = ValDblC01.Zero;

            var taxTariff = calcCells[1].GetEnumVal<ETaxTariffZH>();
            var taxWealth = calcCells[2].Int32Val;
            var taxBaseSt = calcCells[3].DoubleVal;
            var taxBaseKa = calcCells[4].DoubleVal;
            var taxBaseKi = calcCells[5].DoubleVal;
            var taxBaseKr = calcCells[6].DoubleVal;
            // The four bases in cells 3 to 6 are summed, then taken as a percentage of the step
            // value returned with the extra true argument: a step of 12 on bases totaling 250
            // gives 30.
            var taxBaseAl = taxBaseSt + taxBaseKa + taxBaseKi + taxBaseKr;

            var taxObject = calcParams[0].ToString();
            if (taxTariff != ETaxTariffZH.NONE && taxWealth > 0)
            {
                result = (ValDblC01)(TaxStepStorage.Current.GetTariffStep(taxObject,
                    calcCells[0].TaxYear, taxTariff.ToString(), taxWealth, 0, true) * taxBaseAl * 0.01);
            }

            return result;
        }


        /// <summary>
        /// Same lookup as CalcIncomeStepState, but with the amount in the second position and a
        /// ValDecK100 result.
        /// </summary>
        public static ValDecK100 CalcWealthStepState(ValDecK100 curValue, object[] calcParams, ITaxCell[] calcCells)
        {
            var result = ValDecK100.Zero;

            var taxTariff = calcCells[1].GetEnumVal<ETaxTariffZH>();
            var taxWealth = calcCells[2].Int32Val;
            var taxObject = calcParams[0].ToString();
            if (taxTariff != ETaxTariffZH.NONE && taxWealth > 0)
            {
                result = (ValDecK100)(decimal)TaxStepStorage.Current.GetTariffStep(taxObject,
                    calcCells[0].TaxYear, taxTariff.ToString(), 0, taxWealth);
            }

            return result;
        }


        /// <summary>
        /// Same pattern as CalcIncomeStepState, but with the fixed object key "CH" and the
        /// ETaxTariffCH enum; the amount goes in the first position.
        /// </summary>
        public static ValDecK10 CalcIncomeStepFed(ValDecK10 curValue, object[] calcParams, ITaxCell[] calcCells)
        {
            var result = ValDecK10.Zero;

            var zanTariff = calcCells[1].GetEnumVal<ETaxTariffCH>();
            var zanIncome = calcCells[2].Int32Val;

            if (zanTariff != ETaxTariffCH.NONE && zanIncome > 0)
            {
                result = (ValDecK10)(decimal)TaxStepStorage.Current.GetTariffStep("CH",
                    calcCells[0].TaxYear, zanTariff.ToString(), zanIncome, 0);
            }

            return result;
        }

        /// <summary>
        /// Uses the extra true argument like CalcIncomeNextState, but returns the step value
        /// unscaled.
        /// </summary>
        public static ValDblC01 CalcIncomeNextFed(ValDblC01 curValue, object[] calcParams, ITaxCell[] calcCells)
        {
            var result = ValDblC01.Zero;

            var zanTariff = calcCells[1].GetEnumVal<ETaxTariffCH>();
            var zanIncome = calcCells[2].Int32Val;
            if (zanTariff != ETaxTariffCH.NONE && zanIncome > 0)
            {
                result = (ValDblC01)TaxStepStorage.Current.GetTariffStep("CH",
                    calcCells[0].TaxYear, zanTariff.ToString(), zanIncome, 0, true);
            }
            return result;
        }


        /// <summary>
        /// Computes the amount in one of two ways. When cell 2 equals cell 3, the storage computes
        /// it from the tariff; otherwise the rate in cell 4 is applied as a percent. The amount may
        /// then be cut to part of a year.
        /// </summary>
        public static ValDblC05 CalcStateTax(ValDblC05 curValue, object[] calcParams, ITaxCell[] calcCells)
        {
            var result = ValDblC05.Zero;

            var taxTariff = calcCells[1].GetEnumVal<ETaxTariffZH>();
            var taxWealth = calcCells[2].Int32Val;
            var taxBase = calcCells[3].Int32Val;
            var taxRate = calcCells[4].DecimalVal;
            double taxAmount = 0.0D;

            var taxObject = calcParams[0].ToString();
            // calcParams[1] must be a boxed bool. It chooses which amount argument receives the
            // value, and it blocks partial scaling when set.
            var wealthOnly = (bool)calcParams[1];

            // The result stays zero unless a tariff is set and both amounts are positive.
            if (taxTariff != ETaxTariffZH.NONE && taxWealth > 0 && taxBase > 0)
            {
                if (taxWealth == taxBase)
                {
                    int taxAmtBase = wealthOnly ? taxWealth : 0; // if taxes are from wealth
                    int taxAmtWealth = wealthOnly ? 0 : taxWealth;
                    taxAmount = TaxStepStorage.Current.GetTaxAmount(taxObject,
                        calcCells[0].TaxYear, taxTariff.ToString(), taxAmtBase, taxAmtWealth);
                }
                else
                {
                    // Example: 50000 at a rate of 3.5 gives 1750.00. Math.Round on decimal sends
                    // exact halves to even.
                    taxAmount = (double)Math.Round(taxWealth * taxRate * 0.01M, 2);
                }

                if (!wealthOnly && !taxAmount.IsNullVal())
                {
                    var doPartial = calcCells[5].BooleanVal;
                    var doPartialDays = calcCells[6].Int32Val;
                    // Cells 5 and 6 are read only on this path. A day count of 0, or of 360 and
                    // above, leaves the amount whole; 1750 over 180 days gives 875.
                    if (doPartial && doPartialDays > 0 && doPartialDays < 360)
                    {
                        taxAmount = taxAmount * doPartialDays / 360.0D;
                    }
                }

                result = (ValDblC05)taxAmount;
            }

            return result;
        }

        #endregion Tax  ========================================================================

        #region Rate  -------------------------------------------------------------------

        /// <summary>
        /// Looks up ZH rates for the municipality in cell 1 and for the congregation in cell 2,
        /// which is read only when there are exactly three cells. calcParams must hold boxed ints
        /// for the year and the type.
        /// </summary>
        public static ValDblC01 CalcCityRate(ValDblC01 curValue, object[] calcParams, ITaxCell[] calcCells)
        {
            var result = ValDblC01.Zero;

            var taxMunicipal = calcCells[1].Int32Val;
            var taxCongregat = calcCells.Length == 3 ? calcCells[2].Int32Val : 0;
            int taxYear = (int)calcParams[0];
            int taxType = (int)calcParams[1];

            if (taxMunicipal > 0)
            {
                var rates = TaxRateStorage.Current
                    .GetBFSRates(EAdm1CH.ZH, taxYear, taxMunicipal, taxCongregat);
                // When the year has no rates, the previous year is tried once; if both are
                // missing, the result stays zero.
                if (rates is null)
                {
                    taxYear--;
                    rates = TaxRateStorage.Current
                        .GetBFSRates(EAdm1CH.ZH, taxYear, taxMunicipal, taxCongregat);
                }

                if (rates != null)
                {
                    // Any type other than 1 or 2 leaves zero.
                    switch (taxType)
                    {
                        case 1: // total
                            result = (ValDblC01)rates[3];
                            break;

                        case 2: // municipal includes congregational
                            result = (ValDblC01)(rates[4] - rates[3]);
                            break;
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Only CRO, CRC and CRR get a rate, taken from rates[0], rates[1] or rates[2] of the
        /// municipality's ZH rates. The same one-year fallback as in CalcCityRate applies.
        /// </summary>
        public static ValDblC01 CalcRelRateNat(ValDblC01 curValue, object[] calcParams, ITaxCell[] calcCells)
        {
            var result = ValDblC01.Zero;

            var taxMunicipal = calcCells[1].Int32Val;
            var taxCongregat = calcCells[2].GetEnumVal<EConfession>();
            var isJunior = calcCells[3].BooleanVal;
            int taxYear = (int)calcParams[0];

            if (taxMunicipal > 0 && taxCongregat.IsAnyOf(EConfession.CRO, EConfession.CRC, EConfession.CRR))
            {
                double rateCong = 0.0D;
                var rates = TaxRateStorage.Current
                    .GetBFSRates(EAdm1CH.ZH, taxYear, taxMunicipal);
                if (rates is null)
                {
                    taxYear--;
                    rates = TaxRateStorage.Current
                        .GetBFSRates(EAdm1CH.ZH, taxYear, taxMunicipal);
                }

                if (rates != null)
                {
                    switch (taxCongregat)
                    {
                        case EConfession.CRO:
                            rateCong = (double)(ValDblC01)rates[0];
                            break;

                        case EConfession.CRC:
                            rateCong = (double)(ValDblC01)rates[1];
                            break;

                        case EConfession.CRR:
                            rateCong = (double)(ValDblC01)rates[2];
                            break;
                    }

                    // A set flag in cell 3 halves the rate, e.g. 10 becomes 5, unless IsNullVal
                    // reports the rate.
                    if (isJunior && !rateCong.IsNullVal())
                    {
                        rateCong *= 0.5D;
                    }
                    result = (ValDblC01)rateCong;
                }
            }
            return result;
        }

        #endregion Rate  ==========================================================================

        #region Calc  -------------------------------------------------------------------

        /// <summary>
        /// Scales the base up to a full year as base × 360 / days when the flag in cell 2 is set:
        /// 9000 over 90 days gives 36000. The int cast truncates toward zero.
        /// </summary>
        public static ValInt32 CalcYearTaxInt(ValInt32 curValue, object[] calcParams, ITaxCell[] calcCells)
        {
            return (ValInt32)(int)CalcTaxPartial(false, calcCells);
        }

        /// <summary>
        /// Scales the base down to the period as base × days / 360: 9000 over 90 days gives 2250.
        /// The value is truncated to a whole number before it becomes ValDblC05.
        /// </summary>
        public static ValDblC05 CalcPartTaxDbl(ValDblC05 curValue, object[] calcParams, ITaxCell[] calcCells)
        {
            return (ValDblC05)(int)CalcTaxPartial(true, calcCells);
        }

        /// <summary>
        /// doPartial decides which of the cell 3 day count and 360 is numerator and which is
        /// denominator. The base is returned unchanged when it is zero, when cell 2's flag is off,
        /// or when the day count is not positive.
        /// </summary>
        private static decimal CalcTaxPartial(bool doPartial, ITaxCell[] calcCells)
        {
            var taxBase = calcCells[1].DecimalVal;
            var doPartialOnly = calcCells[2].BooleanVal;
            var taxDays = calcCells[3].DecimalVal;
            var taxDaysPart = doPartial ? taxDays : 360.0M;
            var taxDaysFull = doPartial ? 360.0M : taxDays;

            if (taxBase != 0.0M)
            {
                if (doPartialOnly)
                {
                    if (taxDaysPart > 0.0M && taxDaysFull > 0.0M)
                    {
                        taxBase = taxBase * taxDaysPart / taxDaysFull;
                    }
                }
            }
            return taxBase;
        }

        public static ValInt32 CalcWealthBase(ValInt32 curValue, object[] calcParams, ITaxCell[] calcCells)
        {
            var result = ValInt32.Zero;
            var taxBase = calcCells[1].DecimalVal;
            if (taxBase > 0.0M)
            {
                // Cuts down to whole thousands, so 123456.7 gives 123000; non-positive bases give
                // zero.
                result = (ValInt32)(int)(Math.Floor(taxBase * 0.001M) * 1000);
            }
            return result;
        }

        #endregion Calc =========================================================================

        #region Check  ------------------------------------------------------------------

        /// <summary>
        /// Caps the value at the date in cell 1, replacing a later value with that date. An empty
        /// value, or an empty cell 1, passes through unchanged.
        /// </summary>
        public static ValDateOnly CheckDate1(ValDateOnly curValue, object[] calcParams, ITaxCell[] calcCells)
        {
            var result = curValue;
            if (curValue.IsValue)
            {
                var checkValue = ((ITaxCell<ValDateOnly>)calcCells[1]).GetValue();
                if (checkValue.IsValue && checkValue.Value < curValue.Value)
                {
                    result = (ValDateOnly)checkValue.Value;
                }
            }
            return result;
        }

        /// <summary>
        /// Mirror of CheckDate1: a value earlier than the date in cell 1 is raised to that date.
        /// </summary>
        public static ValDateOnly CheckDate2(ValDateOnly curValue, object[] calcParams, ITaxCell[] calcCells)
        {
            var result = curValue;
            if (curValue.IsValue)
            {
                var checkValue = ((ITaxCell<ValDateOnly>)calcCells[1]).GetValue();
                if (checkValue.IsValue && checkValue.Value > curValue.Value)
                {
                    result = (ValDateOnly)checkValue.Value;
                }
            }
            return result;
        }

        /// <summary>
        /// Clears a non-empty value to default when the date in cell 1 falls in a year after the
        /// tax year. It does the same when the date in cell 2 or in cell 3 falls in or before the
        /// tax year. Cells 1 to 3 must be ValDateOnly cells.
        /// </summary>
        public static TValue CheckDateVal<TValue>(TValue curValue, object[] calcParams,
            ITaxCell[] calcCells) where TValue : IVal
        {
            var result = curValue;
            if (curValue.IsValue)
            {
                ValDateOnly doc = ((ITaxCell<ValDateOnly>)calcCells[1]).GetValue();
                ValDateOnly dom = ((ITaxCell<ValDateOnly>)calcCells[2]).GetValue();
                ValDateOnly dob = ((ITaxCell<ValDateOnly>)calcCells[3]).GetValue();
                int taxYear = calcCells[0].TaxYear;

                bool bDoc = doc.IsValue;
                bool bDom = dom.IsValue;
                bool bDob = dob.IsValue;

                bool resetVal = false;
                if (bDoc) { resetVal = resetVal || (doc.Value.Year > taxYear); }
                if (bDom) { resetVal = resetVal || (dom.Value.Year <= taxYear); }
                if (bDob) { resetVal = resetVal || (dob.Value.Year <= taxYear); }

                if (resetVal)
                {
                    result = default;
                }
            }
            return result;
        }

        /// <summary>
        /// Works like CheckDateVal, with three differences: cells 2 and 3 trigger a reset only for
        /// years strictly before the tax year, a date order check is added, and the reset value is
        /// zero.
        /// </summary>
        public static ValInt32 CheckDateInc(ValInt32 curValue, object[] calcParams, ITaxCell[] calcCells)
        {
            var result = curValue;
            if (curValue.IsValue)
            {
                ValDateOnly doc = ((ITaxCell<ValDateOnly>)calcCells[1]).GetValue();
                ValDateOnly dom = ((ITaxCell<ValDateOnly>)calcCells[2]).GetValue();
                ValDateOnly dob = ((ITaxCell<ValDateOnly>)calcCells[3]).GetValue();
                int taxYear = calcCells[0].TaxYear;

                bool bDoc = doc.IsValue;
                bool bDom = dom.IsValue;
                bool bDob = dob.IsValue;

                bool resetVal = false;
                if (bDoc) { resetVal = resetVal || doc.Value.Year > taxYear; }
                if (bDom) { resetVal = resetVal || dom.Value.Year < taxYear; }
                if (bDob) { resetVal = resetVal || dob.Value.Year < taxYear; }

                // Check date order, if all have been set and valid for tax year
                if (!resetVal && bDob && (bDoc || bDom))
                {
                    // Dates are compared through keys of month * 100 + day, e.g. 15 March gives
                    // 315; the year is not part of the key.
                    int end = dob.Value.Month * 100 + dob.Value.Day;
                    // A missing cell 1 date takes key 0 and a missing cell 2 date takes key 99999,
                    // so a missing date never causes a reset by itself.
                    int from = bDoc ? doc.Value.Month * 100 + doc.Value.Day : 0;
                    int to = bDom ? dom.Value.Month * 100 + dom.Value.Day : 99999;

                    // Resets when the cell 1 date falls after the cell 2 date, or the cell 2 date
                    // falls before the cell 3 date. Keys 401 against 331 reset the value; 331
                    // against 315 keep it.
                    resetVal = resetVal || (from > to || to < end);
                }

                if (resetVal)
                {
                    result = ValInt32.Zero;
                }
            }

            return result;
        }

        #endregion

        /// <summary>
        /// Fills ten slots, so formLabels needs at least ten. Slots 0 to 7 step back one year each
        /// from the end date's year, either as single years or, with offYear, as pairs such as
        /// Y-1/Y in slot 0. Slot 8 is the day after endDate and slot 9 the day after the same date
        /// one year earlier, so an end on 30 June gives two 1 July dates. Both use the current
        /// culture's short date format.
        /// </summary>
        public static void AdjustLegYearLabels(DateOnly endDate, bool offYear, string[] formLabels)
        {
            int taxYear = endDate.Year;

            formLabels[0] = offYear ? $"{taxYear - 1}/{taxYear}" : $"{taxYear}";
            formLabels[1] = offYear ? $"{taxYear - 2}/{taxYear - 1}" : $"{taxYear - 1}";
            formLabels[2] = offYear ? $"{taxYear - 3}/{taxYear - 2}" : $"{taxYear - 2}";
            formLabels[3] = offYear ? $"{taxYear - 4}/{taxYear - 3}" : $"{taxYear - 3}";
            formLabels[4] = offYear ? $"{taxYear - 5}/{taxYear - 4}" : $"{taxYear - 4}";
            formLabels[5] = offYear ? $"{taxYear - 6}/{taxYear - 5}" : $"{taxYear - 5}";
            formLabels[6] = offYear ? $"{taxYear - 7}/{taxYear - 6}" : $"{taxYear - 6}";
            formLabels[7] = offYear ? $"{taxYear - 8}/{taxYear - 7}" : $"{taxYear - 7}";
            formLabels[8] = endDate.AddDays(1).ToShortDateString();
            formLabels[9] = endDate.AddYears(-1).AddDays(1).ToShortDateString();
        }

    }
}
