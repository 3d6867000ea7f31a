using System;
using IxmeFen.Defines;
using IxmeFen.Serializer;

namespace IxmeFen.Value
{
#if false // Value/MetaDoubleP10.cs builds this struct
    /// <summary>
    /// Metadata for ValDblP10: signed decimal format for both fixed and variable display, inner
    /// type double, and ValDblP10.Zero as the zero value.
    /// </summary>
    public struct MetaDoubleP10 : IValMeta
    {
        public EMoney MoneyType => EMoney.Fixed_P10;
        public EBtonValue EntryType => EBtonValue.Double;
        public string FixDecFormat => ValStringFormat.SignDecimalFormat;
        public string VarDecFormat => ValStringFormat.SignDecimalFormat;
        public Type InnerType => typeof(double);
        public TypeCode TypeCode => TypeCode.Double;
        public IVal ZeroVal => ValDblP10.Zero;
    }
#endif

    /// <summary>
    /// Values to be displayed im minor resolution
    /// </summary>
    public readonly struct ValDblP10
        : IVal<double>, IEquatable<ValDblP10>, IComparable<ValDblP10>
    {
        public ValDblP10(double newValue, string txtValue)
        {
            // A non-zero number always wins over the text; text is parsed only when the number is
            // exactly zero.
            if (newValue != 0)
            {
                // Rounded to the precision of the money type, so the stored double is already at
                // display resolution.
                m_innerVal = newValue.ToRounded(Format.MoneyType);
            }
            else if (txtValue.IsUsed())
            {
                // Text is converted with the same money type, so parsed and direct values share
                // one precision.
                m_innerVal = txtValue.ConvertTextToDouble(Format.MoneyType);
            }
            else
            {
                m_innerVal = 0;
            }
        }

        public static readonly IValMeta Format = new MetaDoubleP10();
        public static readonly ValDblP10 Zero = new ValDblP10(0, null!);
        /// <summary>
        /// Min and Max also go through rounding, so they hold the rounded extremes of double.
        /// </summary>
        public static readonly ValDblP10 Min = new ValDblP10(double.MinValue, null!);
        public static readonly ValDblP10 Max = new ValDblP10(double.MaxValue, null!);

        public IValMeta ValMeta => Format;

        /// <summary>
        /// Empty is judged by IsNullVal rather than by == 0, so a value close to zero may also
        /// count as empty.
        /// </summary>
        public bool IsEmpty => m_innerVal.IsNullVal();

        public bool IsValue => !IsEmpty;

        /// <summary>
        /// True whenever the value is not empty, following the same rule as IsEmpty.
        /// </summary>
        public bool BooleanVal => !IsEmpty;

        public double DoubleVal => m_innerVal;

        public decimal DecimalVal => (decimal)m_innerVal;

        /// <summary>
        /// These narrowing casts truncate toward zero and are not range-checked, so large amounts
        /// give wrapped or undefined integer results.
        /// </summary>
        public byte ByteVal => (byte)m_innerVal;

        public short Int16Val => (short)m_innerVal;

        public int Int32Val => (int)m_innerVal;

        public long Int64Val => (long)m_innerVal;

        public string FixDecString => m_innerVal.ToString(Format.FixDecFormat, ValStringFormat.Presentation);

        public string VarDecString => m_innerVal.ToString(Format.VarDecFormat, ValStringFormat.Presentation);

        /// <summary>Inner value boxed as object</summary>
        public object InnerVal => m_innerVal;

        /// <summary>Value in native (precise) resolution</summary>
        public double Value => m_innerVal;

        /// <summary>
        /// Each result is rounded again by the constructor, so a sum keeps money precision instead
        /// of piling up double error.
        /// </summary>
        public IVal AddValue(IVal newValue)
            => new ValDblP10(m_innerVal + newValue.DoubleVal, null!);

        public IVal SubValue(IVal newValue)
            => new ValDblP10(m_innerVal - newValue.DoubleVal, null!);

        public IVal SumUpdate(IVal oldValue, IVal newValue, bool isAddition)
        {
            // Only the change between old and new is applied, so a running total is updated
            // without summing every entry again. Example: total 100, old 30, new 45 gives 115 when
            // adding and 85 when subtracting.
            double diffValue = newValue.DoubleVal - oldValue.DoubleVal;
            // When the difference counts as null, the same instance is returned and no new value
            // is built.
            return diffValue.IsNullVal() ? this : new ValDblP10(isAddition
                ? m_innerVal + diffValue
                : m_innerVal - diffValue, null!);
        }

        /// <summary>
        /// Return value formatted as string
        /// </summary>
        /// <returns>value formatted as string</returns>
        public override string ToString() => FixDecString;

        /// <summary>
        /// A non-empty format is used as a composite format string such as "{0:N2}", not as a bare
        /// numeric format; an empty or null format falls back to FixDecString.
        /// </summary>
        public string ToString(string? format, IFormatProvider? formatProvider)
        {
            if (!string.IsNullOrEmpty(format))
            {
                return string.Format(formatProvider ?? ValStringFormat.Presentation, format, m_innerVal);
            }
            return ToString();
        }

        /// <summary>Compares this instance to a second object and returns an indication of their relative values.</summary>
        /// <param name="otherVal">An object to compare, or <c>null</c>.</param>
        /// <returns>A signed number indicating the relative values of this instance and <paramref name="otherVal"/>.
        /// Return value: Less than zero:     This instance precedes <paramref name="otherVal"/> in the sort order.
        /// Zero:          This instance occurs in the same position in the sort order as <paramref name="otherVal"/>.
        /// Greater than zero: This instance follows <paramref name="otherVal"/> in the sort order.</returns>
        public int CompareTo(ValDblP10 otherVal)
        {
            // Plain double ordering, so two values that Equals treats as the same may still
            // compare as non-zero.
            return m_innerVal.CompareTo(otherVal.m_innerVal);
        }

        /// <summary>
        /// Returns a value indicating whether this instance is equal to a specified <see cref="ValDblP10"/> value.
        /// </summary>
        /// <param name="otherVal">An <see cref="ValDblP10"/>.</param>
        /// <returns><c>true</c> if <paramref name="otherVal"/> has the same value as this instance; otherwise, <c>false</c>.</returns>
        public bool Equals(ValDblP10 otherVal) => m_innerVal.IsSame(otherVal.m_innerVal);

        /// <summary>
        /// Explicit conversion from <see cref="double"/> to <see cref="ValDblP10"/>
        /// </summary>
        /// <param name="newVal">New assign <see cref="double"/> value</param>
        /// <returns>New instance of <see cref="ValDblP10"/> initialized with <see cref="double"/> value</returns>
        public static explicit operator ValDblP10(double newVal)
            => new ValDblP10(newVal, null!);

        /// <summary>
        /// Implicit conversion from <see cref="ValDblP10"/> to <see cref="double"/>
        /// </summary>
        /// <param name="curVal">Assign <see cref="ValDblP10"/> value</param>
        /// <returns><see cref="double"/> value</returns>
        public static implicit operator double(ValDblP10 curVal)
            => curVal.m_innerVal;

        private readonly double m_innerVal;
    }
}
