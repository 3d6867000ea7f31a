using System;
using IxmeFen.Defines;
using IxmeFen.Serializer;

namespace IxmeFen.Value
{
    /// <summary>
    /// Metadata for ValInt64: whole-number format and no decimals.
    /// </summary>
    public struct MetaInt64 : IValMeta
    {
        public EMoney MoneyType => EMoney.Fixed_P00;
        public EBtonValue EntryType => EBtonValue.Int64;
        public string FixDecFormat => ValStringFormat.NumberStringFormat;
        public string VarDecFormat => ValStringFormat.NumberStringFormat;
        public Type InnerType => typeof(long);
        public TypeCode TypeCode => TypeCode.Int64;
        public IVal ZeroVal => ValInt64.Zero;
    }

    /// <summary>
    /// Represents an object holding an 64 bit signed integer value
    /// 
    /// Optional initial text format specifies how it will be converted from/to text
    /// </summary>
    public readonly struct ValInt64
        : IVal<long>, IEquatable<ValInt64>, IComparable<ValInt64>
    {
        /// <summary>
        /// Constructor to create value either from text or directly
        /// To achieve display precision, text supersedes direct value setting
        /// </summary>
        /// <param name="newValue">Value to assign directly</param>
        /// <param name="txtValue">Text string to convert (only used if newValue is zero)</param>
        public ValInt64(long newValue, string txtValue)
        {
            // A non-zero value takes priority; text is used only when the direct value is zero.
            if (newValue != 0)
            {
                m_innerVal = newValue;
            }
            else if (txtValue.IsUsed())
            {
                // Parsing through double loses exactness above 2^53 (9,007,199,254,740,992), so
                // long text values beyond that may be off by a few units.
                m_innerVal = Convert.ToInt64(txtValue.ConvertTextToDouble(Format.MoneyType));
            }
            else
            {
                m_innerVal = 0;
            }
        }

        public static readonly IValMeta Format = new MetaInt64();
        public static readonly ValInt64 Zero = new ValInt64(0, null!);
        public static readonly ValInt64 Min = new ValInt64(long.MinValue, null!);
        /// <summary>
        /// Min and Max are the full long range.
        /// </summary>
        public static readonly ValInt64 Max = new ValInt64(long.MaxValue, null!);


        /// <summary>Provide access to Meta Data class of value instance</summary>
        public IValMeta ValMeta => Format;

        /// <summary>Value is empty (mostly zero)</summary>
        public bool IsEmpty => m_innerVal == 0;

        /// <summary>Value is not empty (mostly not zero)</summary>
        public bool IsValue => !IsEmpty;

        /// <summary>Converts independently of range, <value>true</value> if not 'empty'</summary>
        public bool BooleanVal => m_innerVal != 0;

        /// <summary>Represents value as double</summary>
        public double DoubleVal => m_innerVal;

        /// <summary>Represents value as decimal</summary>
        public decimal DecimalVal => m_innerVal;

        /// <summary>Represents value as byte</summary>
        public byte ByteVal => unchecked((byte)m_innerVal);

        /// <summary>Represents value as 16bit integer</summary>
        public short Int16Val => unchecked((short)m_innerVal);

        /// <summary>Represents value as 32bit integer</summary>
        public int Int32Val => unchecked((int)m_innerVal);

        /// <summary>Represents value as 64bit integer</summary>
        public long Int64Val => m_innerVal;

        /// <summary>Represents value as fixed decimal text string</summary>
        public string FixDecString => m_innerVal.ToString(Format.FixDecFormat, ValStringFormat.Presentation);

        /// <summary>Represents value as variable decimal text string</summary>
        public string VarDecString => m_innerVal.ToString(Format.VarDecFormat, ValStringFormat.Presentation);

        /// <summary>Inner value boxed as object</summary>
        public object InnerVal => m_innerVal;

        /// <summary>Value in exact resolution</summary>
        public long Value => m_innerVal;


        /// <summary>Computed sum of this value  and new value (peek, no change)</summary>
        public IVal AddValue(IVal newValue) => new ValInt64(m_innerVal + newValue.Int64Val, null!);

        /// <summary>Prospected difference between this value and new value (peek, no change)</summary>
        public IVal SubValue(IVal newValue) => new ValInt64(m_innerVal - newValue.Int64Val, null!);

        /// <summary>Update sum by greater, equal, or less difference to old value (change to this value)</summary>
        public IVal SumUpdate(IVal oldValue, IVal newValue, bool isAddition)
        {
            // The difference is kept in long, so the full width is used, though extreme operands
            // can still overflow.
            long diffValue = newValue.Int64Val - oldValue.Int64Val;
            // A zero difference returns the same instance and no new value is built.
            return diffValue == 0 ? this : new ValInt64(isAddition
                ? m_innerVal + diffValue
                : m_innerVal - diffValue, null!);
        }

        /// <summary>
        /// Return value formatted as string
        /// </summary>
        /// <returns>value formatted as string</returns>
        public override string ToString() => FixDecString;

        /// <summary>
        /// A non-empty format is used as a composite format string; otherwise FixDecString is
        /// returned.
        /// </summary>
        public string ToString(string? format, IFormatProvider? formatProvider)
        {
            if (!string.IsNullOrEmpty(format))
            {
                return string.Format(formatProvider ?? ValStringFormat.Presentation, format, m_innerVal);
            }
            return ToString();
        }

        /// <summary>
        /// Returns a value indicating whether this instance is equal to a specified <see cref="ValInt64"/> value.
        /// </summary>
        /// <param name="otherVal">An <see cref="ValInt64"/>.</param>
        /// <returns>True if <paramref name="otherVal"/> has the same value as this instance; otherwise, false.</returns>
        public bool Equals(ValInt64 otherVal) => m_innerVal == otherVal.m_innerVal;

        /// <summary>Compares this instance to a second object and returns an indication of their relative values.</summary>
        /// <param name="otherVal">An object to compare, or <see langword="null"/>.</param>
        /// <returns>A signed number indicating the relative values of this instance and <paramref name="otherVal"/>.
        /// Return value: Less than zero:     This instance precedes <paramref name="otherVal"/> in the sort order.
        /// Zero:          This instance occurs in the same position in the sort order as <paramref name="otherVal"/>.
        /// Greater than zero: This instance follows <paramref name="otherVal"/> in the sort order.</returns>
        public int CompareTo(ValInt64 otherVal) => m_innerVal.CompareTo(otherVal.m_innerVal);

        /// <summary>
        /// Explicit conversion from <see cref="long"/> to <see cref="ValInt64"/>
        /// </summary>
        /// <param name="newVal">New assign <see cref="long"/> value</param>
        /// <returns>New instance of <see cref="ValInt64"/> initialized with <see cref="long"/> value</returns>
        public static explicit operator ValInt64(long newVal) => new ValInt64(newVal, null!);

        /// <summary>
        /// Implicit conversion delivers assign <see cref="ValInt64"/> as <see cref="long"/>
        /// </summary>
        /// <param name="curVal">Assign <see cref="ValInt64"/> value</param>
        /// <returns><see cref="long"/> value</returns>
        public static implicit operator long(ValInt64 curVal) => curVal.m_innerVal;

        /// <summary>
        /// The only state, so equality and ordering depend on it alone.
        /// </summary>
        private readonly long m_innerVal;
    }
}
