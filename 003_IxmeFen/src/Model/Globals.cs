/*
 * Gives process-wide access to salary and tax settings through static properties, each creating
 * its object on first read and returning that same instance afterwards. The salary settings hold
 * the chosen year, period and current person, and report changes through SetChangedValue. The tax
 * settings derive their tax year and periods from the current calendar year.
 */
using IxmeFen.Defines;
using IxmeFen.Mvvm;
using System;

namespace IxmeFen.Model
{
    public class Globals : PropNotify
    {
        public static GlobalsSalary Salary => s_salary ??= new GlobalsSalary();
        private static GlobalsSalary? s_salary;

        public static GlobalsTaxation Tax => s_taxation ??= new GlobalsTaxation();
        private static GlobalsTaxation? s_taxation;
    }

    public class GlobalsSalary : ValueNotify
    {
        private EPeriod m_salaryPeriod = EPeriod.Jan;
        private int m_salaryYear = Date.CurDateOnly.Year;
        private AdrPrsData? m_adrPrsCurrent;
        public DateOnly SalaryDateFirst => new DateOnly(m_salaryYear, 1, 1);
        public DateOnly SalaryDateLast => new DateOnly(m_salaryYear, 12, 31);
        public bool IsYearReady => true;

        public AdrPrsData AdrPrsCurrent
        {
            // Returns null despite the non-nullable type until a person has been assigned.
            get { return m_adrPrsCurrent!; }
            set { SetChangedValue(ref m_adrPrsCurrent, value); }
        }

        public int SalaryYear
        {
            get { return m_salaryYear; }
            // Also names both date properties, since both are computed from m_salaryYear.
            set { SetChangedValue(ref m_salaryYear, value, nameof(SalaryYear), nameof(SalaryDateFirst), nameof(SalaryDateLast)); }
        }

        public EPeriod SalaryPeriod
        {
            get { return m_salaryPeriod; }
            set { SetChangedValue(ref m_salaryPeriod, value); }
        }

        public void ExeYearLessCmd(object? param) => --SalaryYear;
        /// <summary>
        /// The year commands stay within 2020 to 2022: at 2021 both are enabled, while at 2022 only
        /// stepping back is.
        /// </summary>
        public bool CanYearLessCmd(object? param) => SalaryYear > 2020;
        public void ExeYearMoreCmd(object? param) => ++SalaryYear;
        public bool CanYearMoreCmd(object? param) => SalaryYear < 2022;
    }

    public class GlobalsTaxation : ValueNotify
    {
        public int CalYear { get; init; }
        public ETaxFormYear TaxYear { get; init; }
        public ETaxFormYear CurPeriod { get; private set; }
        public ETaxFormYear PrvPeriod { get; private set; }

        public GlobalsTaxation()
        {
            CalYear = DateTime.Now.Year;
            // The tax year is the calendar year minus one, cast to the enum.
            TaxYear = (ETaxFormYear)(CalYear - 1);
            SetTaxYear(CalYear - 1);
        }

        public void SetTaxYear(int year)
        {
            // PrvPeriod is always the year just before CurPeriod.
            CurPeriod = (ETaxFormYear)year;
            PrvPeriod = (ETaxFormYear)(year - 1);
        }
    }
}
