using System;
using IxmeFen.Defines;
using IxmeFen.Serializer;
using System.Globalization;

namespace IxmeFen.Value
{
    /// <summary>
    /// Metadata for ValByte: no decimals, and empty format strings so the default byte formatting
    /// is used.
    /// </summary>
    public struct MetaByte : IValMeta
    {
        public EMoney MoneyType => EMoney.Fixed_P00;
        public EBtonValue EntryType => EBtonValue.Byte;
        public string FixDecFormat => string.Empty;
        public string VarDecFormat => string.Empty;
        public Type InnerType => typeof(byte);
        public TypeCode TypeCode => TypeCode.Byte;
        public IVal ZeroVal => ValByte.Zero;
    }

    public readonly struct ValByte
        : IVal<byte>, IEquatable<ValByte>, IComparable<ValByte>
    {
        /// <summary>
        /// Constructor to create value either from text or directly
        /// To achieve display precision, text supersedes direct value setting
        /// </summary>
        /// <param name="newValue">Value to assign directly</param>
        /// <param name="txtValue">Text string to convert (only used if newValue is zero)</param>
        public ValByte(byte newValue, string txtValue)
        {
            // A non-zero byte takes priority; text is read only when the direct value is zero.
            if (newValue != 0)
            {
                m_innerVal = newValue;
            }
            else if (txtValue.IsUsed())
            {
                // The TryParse result is ignored; text that fails to parse or falls outside 0 to
                // 255 leaves the value at 0.
                byte.TryParse(txtValue, NumberStyles.Number, ValStringFormat.Presentation, out m_innerVal);
            }
            else
            {
                m_innerVal = 0;
            }
        }

        public static readonly IValMeta Format = new MetaByte();
        public static readonly ValByte Zero = new ValByte(0, null!);
        /// <summary>
        /// Byte has no sign, so Min is the same as Zero.
        /// </summary>
        public static readonly ValByte Min = new ValByte(0, null!);
        public static readonly ValByte Max = new ValByte(byte.MaxValue, null!);


        /// <summary>Provide access to Meta Data class of value instance</summary>
        public IValMeta ValMeta => Format;

        /// <summary>Value is empty (mostly zero)</summary>
        public bool IsEmpty => m_innerVal == 0;

        /// <summary>Value is not empty (mostly not zero)</summary>
        public bool IsValue => !IsEmpty;

        /// <summary>Converts independently of value, <value>true</value> if not 'empty'</summary>
        public bool BooleanVal => m_innerVal != 0;

        /// <summary>Represents value as double</summary>
        public double DoubleVal => m_innerVal;

        /// <summary>Represents value as decimal</summary>
        public decimal DecimalVal => m_innerVal;

        /// <summary>Represents value as byte</summary>
        public byte ByteVal => m_innerVal;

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

        /// <summary>Represents value as inner type</summary>
        public byte Value => m_innerVal;

        /// <summary>Computed sum of this value  and new value (peek, no change)</summary>
        public IVal AddValue(IVal newValue) => new ValByte(unchecked((byte)(m_innerVal + newValue.ByteVal)), null!);

        /// <summary>Prospected difference between this value and new value (peek, no change)</summary>
        public IVal SubValue(IVal newValue) => new ValByte(unchecked((byte)(m_innerVal - newValue.ByteVal)), null!);

        /// <summary>Update sum by greater, equal, or less difference to old value (change to this value)</summary>
        public IVal SumUpdate(IVal oldValue, IVal newValue, bool isAddition)
        {
            // The difference is taken in int, so it can be negative before it is applied.
            int diffValue = newValue.ByteVal - oldValue.ByteVal;
            // The results wrap modulo 256. Example: 250 plus a difference of 10 gives 4.
            return diffValue == 0 ? this : new ValByte(isAddition
                ? unchecked((byte)(m_innerVal + diffValue))
                : unchecked((byte)(m_innerVal - diffValue)), null!);
        }

        /// <summary>
        /// Default byte formatting without the presentation culture, unlike the other value types,
        /// which use FixDecString.
        /// </summary>
        public override string ToString() => m_innerVal.ToString();

        /// <summary>
        /// A non-empty format is used as a composite format string; otherwise the plain ToString
        /// result is returned.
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
        /// Returns a value indicating whether this instance is equal to a specified <see cref="ValByte"/> value.
        /// </summary>
        /// <param name="otherVal">An <see cref="ValByte"/>.</param>
        /// <returns>True if <paramref name="otherVal"/> has the same value as this instance; otherwise, false.</returns>
        public bool Equals(ValByte otherVal) => m_innerVal == otherVal.m_innerVal;

        /// <summary>Compares this instance to a second object and returns an indication of their relative values.</summary>
        /// <param name="otherVal">An object to compare, or <see langword="null"/>.</param>
        /// <returns>A signed number indicating the relative values of this instance and <paramref name="otherVal"/>.
        /// Return value: Less than zero:     This instance precedes <paramref name="otherVal"/> in the sort order.
        /// Zero:          This instance occurs in the same position in the sort order as <paramref name="otherVal"/>.
        /// Greater than zero: This instance follows <paramref name="otherVal"/> in the sort order.</returns>
        public int CompareTo(ValByte otherVal) => m_innerVal.CompareTo(otherVal.m_innerVal);

        /// <summary>
        /// Explicit conversion from <see cref="byte"/> to <see cref="ValByte"/>
        /// </summary>
        /// <param name="newVal">New assign <see cref="byte"/> value</param>
        /// <returns>New instance of <see cref="ValByte"/> initialized with <see cref="byte"/> value</returns>
        public static explicit operator ValByte(byte newVal)
           => new ValByte(newVal, null!);

        /// <summary>
        /// Implicit conversion delivers assign <see cref="ValByte"/> as <see cref="byte"/>
        /// </summary>
        /// <param name="curVal">Assign <see cref="ValByte"/> value</param>
        /// <returns><see cref="byte"/> value</returns>
        public static implicit operator byte(ValByte curVal)
            => curVal.m_innerVal;

        /// <summary>
        /// The only state, so equality and ordering depend on it alone.
        /// </summary>
        private readonly byte m_innerVal;
    }
}
