/*
 * Wraps a DateOnly as an IVal, with MetaDate holding the shared dd.MM.yyyy pattern for both
 * display strings and ValDateOnly.Zero as its zero. DateOnly.MinValue marks the empty value: both
 * constructors fall back to it, IsEmpty and BooleanVal test for it, and the display strings turn
 * it into an empty string. The numeric views give zero for every date, and SumUpdate only swaps in
 * a changed date.
 */
using System;
using IxmeFen.Defines;
using IxmeFen.Serializer;

namespace IxmeFen.Value {
    public struct MetaDate : IValMeta {
        public EMoney MoneyType => EMoney.NoEuro;
        public EBtonValue EntryType => EBtonValue.DateOnly;
        public string FixDecFormat => ValStringFormat.DateStringFormat;
        public string VarDecFormat => ValStringFormat.DateStringFormat;
        public Type InnerType => typeof(DateTime);
        public TypeCode TypeCode => TypeCode.DateTime;
        public IVal ZeroVal => ValDateOnly.Zero;
    }
    public struct ValDateOnly : IVal<DateOnly>, IVal, IFormattable, IEquatable<ValDateOnly>, System.IComparable<ValDateOnly> {

        public static readonly IValMeta Format = new MetaDate();
        public static readonly ValDateOnly Zero = new ValDateOnly(DateOnly.MinValue, null);
        public static readonly ValDateOnly Min = new ValDateOnly(DateOnly.MinValue, null);
        public static readonly ValDateOnly Max = new ValDateOnly(DateOnly.MaxValue, null);
        /// <summary>
        /// Now and UtcNow are taken anew on each read, so they move on past midnight.
        /// </summary>
        public static ValDateOnly Now => new ValDateOnly(DateTime.Now, null);
        public static ValDateOnly UtcNow => new ValDateOnly(DateTime.UtcNow, null);

        private readonly DateOnly m_innerVal;

        /// <summary>
        /// A date later than MinValue wins; otherwise text that passes IsUsed is parsed by
        /// ToDateOnly with the dd.MM.yyyy pattern; otherwise the value stays MinValue.
        /// CreateValFromText passes MinValue so that the text decides.
        /// </summary>
        public ValDateOnly(DateOnly newValue, string txtValue) {
            if(newValue > DateOnly.MinValue) {
                this.m_innerVal = newValue;
            } else if(txtValue.IsUsed()) {
                this.m_innerVal = txtValue.ToDateOnly(Format.FixDecFormat);
            } else {
                this.m_innerVal = DateOnly.MinValue;
            }
        }

        /// <summary>
        /// Same fallback order for a DateTime, where DateTime.MinValue counts as no value and
        /// FromDateTime drops the time of day; Now and UtcNow go through this overload.
        /// </summary>
        public ValDateOnly(DateTime newValue, string txtValue) {
            if(newValue > DateTime.MinValue) {
                this.m_innerVal = DateOnly.FromDateTime(newValue);
            } else if(txtValue.IsUsed()) {
                this.m_innerVal = txtValue.ToDateOnly(Format.FixDecFormat);
            } else {
                this.m_innerVal = DateOnly.MinValue;
            }
        }

        public IValMeta ValMeta => ValDateOnly.Format;

        public bool IsEmpty => this.m_innerVal == DateOnly.MinValue;
        public bool IsValue => !this.IsEmpty;

        public bool BooleanVal => this.m_innerVal != DateOnly.MinValue;
        public double DoubleVal => 0;
        public decimal DecimalVal => decimal.Zero;
        public byte ByteVal => 0;
        public Int16 Int16Val => 0;
        public Int32 Int32Val => 0;
        public Int64 Int64Val => 0;
        /// <summary>
        /// FixDecFormat and VarDecFormat are the same pattern, so both strings show day and month
        /// with two digits and year with four, rendered with the Presentation culture.
        /// </summary>
        public string FixDecString => this.IsEmpty ? string.Empty : this.m_innerVal.ToString(Format.FixDecFormat, ValStringFormat.Presentation);
        public string VarDecString => this.IsEmpty ? string.Empty : this.m_innerVal.ToString(Format.VarDecFormat, ValStringFormat.Presentation);

        public object InnerVal => this.m_innerVal;
        public DateOnly Value => this.m_innerVal;

        public IVal AddValue(IVal newValue) {
            throw new System.NotImplementedException();
        }

        public IVal SubValue(IVal newValue) {
            throw new System.NotImplementedException();
        }

        /// <summary>
        /// Both values box a DateOnly, as ValDateOnly operands do. The isAddition flag is ignored.
        /// </summary>
        public IVal SumUpdate(IVal oldValue, IVal newValue, bool isAddition) {
            // The casts throw InvalidCastException unless InnerVal boxes a DateOnly. The own date
            // takes no part in the comparison: if newValue's date differs from oldValue's a new
            // value with it is returned, else this one unchanged.
            DateOnly oldDat = (DateOnly)oldValue.InnerVal;
            DateOnly newDat = (DateOnly)newValue.InnerVal;
            if(newDat != oldDat) {
                return new ValDateOnly(newDat, null);
            }
            return this;
        }

        public static explicit operator ValDateOnly(DateOnly newVal) {
            return new ValDateOnly(newVal, null);
        }

        public static implicit operator DateOnly(ValDateOnly curVal) {
            return curVal.m_innerVal;
        }

        public override string ToString() {
            return this.FixDecString;
        }

        /// <summary>
        /// A non-empty format is a composite format string with the DateOnly as argument 0;
        /// otherwise the fixed display string is returned, which is empty for MinValue.
        /// </summary>
        public string ToString(string format, IFormatProvider formatProvider) {
            if(!string.IsNullOrEmpty(format)) {
                return string.Format(formatProvider ?? ValStringFormat.Presentation, format, this.m_innerVal);
            }
            return this.ToString();
        }

        public bool Equals(ValDateOnly otherVal) {
            // Folds each date into one integer, year times 10000 plus month times 100 plus day, so
            // month 3 and day 5 add 305; month and day stay below 100, so keys match only for the
            // same date, and year 9999 still fits Int32.
            Int32 myAll = (this.m_innerVal.Year * 10000) + (this.m_innerVal.Month * 100) + this.m_innerVal.Day;
            Int32 otAll = (otherVal.m_innerVal.Year * 10000) + (otherVal.m_innerVal.Month * 100) + otherVal.m_innerVal.Day;
            return myAll == otAll;
        }

        public int CompareTo(ValDateOnly otherVal) {
            return this.m_innerVal.CompareTo(otherVal.m_innerVal);
        }
    }
}
