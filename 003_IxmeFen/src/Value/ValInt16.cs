using System;
using IxmeFen.Defines;
using IxmeFen.Serializer;

namespace IxmeFen.Value
{
    /// <summary>
    /// Metadata for ValInt16: whole-number format and no decimals.
    /// </summary>
    public struct MetaInt16 : IValMeta
    {
        public EMoney MoneyType => EMoney.Fixed_P00;
        public EBtonValue EntryType => EBtonValue.Int16;
        public string FixDecFormat => ValStringFormat.NumberStringFormat;
        public string VarDecFormat => ValStringFormat.NumberStringFormat;
        public Type InnerType => typeof(short);
        public TypeCode TypeCode => TypeCode.Int16;
        public IVal ZeroVal => ValInt16.Zero;
    }

    /// <summary>
    /// Represents an object holding an 16 bit signed integer value
    /// 
    /// Optional initial text format specifies how it will be converted from/to text
    /// </summary>
    public readonly struct ValInt16
        : IVal<short>, IEquatable<ValInt16>, IComparable<ValInt16>
    {
        /// <summary>
        /// Constructor to create value either from text or directly
        /// To achieve display precision, text supersedes direct value setting
        /// </summary>
        /// <param name="newValue">Value to assign directly</param>
        /// <param name="txtValue">Text string to convert (only used if newValue is zero)</param>
        public ValInt16(short newValue, string txtValue)
        {
            // A non-zero value takes priority; text is used only when the direct value is zero.
            if (newValue != 0)
            {
                m_innerVal = newValue;
            }
            else if (txtValue.IsUsed())
            {
                // Text goes through the double parser, and Convert.ToInt16 rounds half to even, so
                // "2.5" becomes 2 and "3.5" becomes 4. Values outside the short range throw
                // OverflowException.
                m_innerVal = Convert.ToInt16(txtValue.ConvertTextToDouble(Format.MoneyType));
            }
            else
            {
                m_innerVal = 0;
            }
        }

        public static readonly IValMeta Format = new MetaInt16();
        public static readonly ValInt16 Zero = new ValInt16(0, null!);
        public static readonly ValInt16 Min = new ValInt16(short.MinValue, null!);
        /// <summary>
        /// Min and Max are the full short range, with no business limit applied.
        /// </summary>
        public static readonly ValInt16 Max = new ValInt16(short.MaxValue, null!);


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
        public short Int16Val => m_innerVal;

        /// <summary>Represents value as 32bit integer</summary>
        public int Int32Val => m_innerVal;

        /// <summary>Represents value as 64bit integer</summary>
        public long Int64Val => m_innerVal;

        /// <summary>Represents value as fixed decimal text string</summary>
        public string FixDecString => m_innerVal.ToString(Format.FixDecFormat, ValStringFormat.Presentation);

        /// <summary>Represents value as variable decimal text string</summary>
        public string VarDecString => m_innerVal.ToString(Format.VarDecFormat, ValStringFormat.Presentation);

        /// <summary>Inner value boxed as object</summary>
        public object InnerVal => m_innerVal;

        /// <summary>Value in exact resolution</summary>
        public short Value => m_innerVal;


        /// <summary>Computed sum of this value  and new value (peek, no change)</summary>
        public IVal AddValue(IVal newValue) => new ValInt16(unchecked((short)(m_innerVal + newValue.Int16Val)), null!);

        /// <summary>Prospected difference between this value and new value (peek, no change)</summary>
        public IVal SubValue(IVal newValue) => new ValInt16(unchecked((short)(m_innerVal - newValue.Int16Val)), null!);

        /// <summary>Update sum by greater, equal, or less difference to old value (change to this value)</summary>
        public IVal SumUpdate(IVal oldValue, IVal newValue, bool isAddition)
        {
            // The difference is taken in int, so it is exact even from short.MinValue to
            // short.MaxValue.
            int diffValue = newValue.Int16Val - oldValue.Int16Val;
            // The result wraps silently. Example: 32767 plus 1 gives -32768.
            return diffValue == 0 ? this : new ValInt16(isAddition
                ? unchecked((short)(m_innerVal + diffValue))
                : unchecked((short)(m_innerVal - diffValue)), null!);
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
        /// Returns a value indicating whether this instance is equal to a specified <see cref="ValInt16"/> value.
        /// </summary>
        /// <param name="otherVal">An <see cref="ValInt16"/>.</param>
        /// <returns>True if <paramref name="otherVal"/> has the same value as this instance; otherwise, false.</returns>
        public bool Equals(ValInt16 otherVal) => m_innerVal == otherVal.m_innerVal;

        /// <summary>Compares this instance to a second object and returns an indication of their relative values.</summary>
        /// <param name="otherVal">An object to compare, or <see langword="null"/>.</param>
        /// <returns>A signed number indicating the relative values of this instance and <paramref name="otherVal"/>.
        /// Return value: Less than zero:     This instance precedes <paramref name="otherVal"/> in the sort order.
        /// Zero:          This instance occurs in the same position in the sort order as <paramref name="otherVal"/>.
        /// Greater than zero: This instance follows <paramref name="otherVal"/> in the sort order.</returns>
        public int CompareTo(ValInt16 otherVal) => m_innerVal.CompareTo(otherVal.m_innerVal);

        /// <summary>
        /// Explicit conversion from <see cref="short"/> to <see cref="ValInt16"/>
        /// </summary>
        /// <param name="newVal">New assign <see cref="short"/> value</param>
        /// <returns>New instance of <see cref="ValInt16"/> initialized with <see cref="short"/> value</returns>
        public static explicit operator ValInt16(short newVal) => new ValInt16(newVal, null!);

        /// <summary>
        /// Implicit conversion delivers assign <see cref="ValInt16"/> as <see cref="short"/>
        /// </summary>
        /// <param name="curVal">Assign <see cref="ValInt16"/> value</param>
        /// <returns><see cref="short"/> value</returns>
        public static implicit operator short(ValInt16 curVal) => curVal.m_innerVal;

        /// <summary>
        /// The only state, so equality and ordering depend on it alone.
        /// </summary>
        private readonly short m_innerVal;
    }
}
