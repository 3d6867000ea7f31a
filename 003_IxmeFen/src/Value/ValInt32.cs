using System;
using IxmeFen.Defines;
using IxmeFen.Serializer;

namespace IxmeFen.Value
{
    /// <summary>
    /// Metadata for ValInt32: whole-number format and no decimals.
    /// </summary>
    public struct MetaInt32 : IValMeta
    {
        public EMoney MoneyType => EMoney.Fixed_P00;
        public EBtonValue EntryType => EBtonValue.Int32;
        public string FixDecFormat => ValStringFormat.NumberStringFormat;
        public string VarDecFormat => ValStringFormat.NumberStringFormat;
        public Type InnerType => typeof(int);
        public TypeCode TypeCode => TypeCode.Int32;
        public IVal ZeroVal => ValInt32.Zero;
    }

    /// <summary>
    /// Represents an object holding an 32 bit signed integer value
    /// 
    /// Optional initial text format specifies how it will be converted from/to text
    /// </summary>
    public readonly struct ValInt32
        : IVal<int>, IEquatable<ValInt32>, IComparable<ValInt32>
    {
        /// <summary>
        /// Constructor to create value either from text or directly
        /// To achieve display precision, text supersedes direct value setting
        /// </summary>
        /// <param name="newValue">Value to assign directly</param>
        /// <param name="txtValue">Text string to convert (only used if newValue is zero)</param>
        public ValInt32(int newValue, string txtValue = null)
        {
            // A non-zero value takes priority; text is used only when the direct value is zero.
            if (newValue != 0)
            {
                m_innerVal = newValue;
            }
            else if (txtValue.IsUsed())
            {
                // Convert.ToInt32 rounds half to even and throws OverflowException outside the int
                // range.
                m_innerVal = Convert.ToInt32(txtValue.ConvertTextToDouble(Format.MoneyType));
            }
            else
            {
                m_innerVal = 0;
            }
        }

        public static readonly IValMeta Format = new MetaInt32();
        public static readonly ValInt32 Zero = new ValInt32(0, null!);
        /// <summary>
        /// One exists only for Int32 among these types.
        /// </summary>
        public static readonly ValInt32 One = new ValInt32(1, null!);
        public static readonly ValInt32 Min = new ValInt32(int.MinValue, null!);
        public static readonly ValInt32 Max = new ValInt32(int.MaxValue, null!);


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
        public int Value => m_innerVal;


        /// <summary>Computed sum of this value  and new value (peek, no change)</summary>
        public IVal AddValue(IVal newValue) => new ValInt32(m_innerVal + newValue.Int32Val, null!);

        /// <summary>Prospected difference between this value and new value (peek, no change)</summary>
        public IVal SubValue(IVal newValue) => new ValInt32(m_innerVal - newValue.Int32Val, null!);

        /// <summary>Update sum by greater, equal, or less difference to old value (change to this value)</summary>
        public IVal SumUpdate(IVal oldValue, IVal newValue, bool isAddition)
        {
            // The difference is computed in int and can overflow when old and new lie far apart.
            int diffValue = newValue.Int32Val - oldValue.Int32Val;
            // The addition follows the project's checked setting, unlike the explicit unchecked
            // wrap in ValByte and ValInt16.
            return diffValue == 0 ? this : new ValInt32(isAddition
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
        /// Returns a value indicating whether this instance is equal to a specified <see cref="ValInt32"/> value.
        /// </summary>
        /// <param name="otherVal">An <see cref="ValInt32"/>.</param>
        /// <returns>True if <paramref name="otherVal"/> has the same value as this instance; otherwise, false.</returns>
        public bool Equals(ValInt32 otherVal) => m_innerVal == otherVal.m_innerVal;

        /// <summary>Compares this instance to a second object and returns an indication of their relative values.</summary>
        /// <param name="otherVal">An object to compare, or <see langword="null"/>.</param>
        /// <returns>A signed number indicating the relative values of this instance and <paramref name="otherVal"/>.
        /// Return value: Less than zero:     This instance precedes <paramref name="otherVal"/> in the sort order.
        /// Zero:          This instance occurs in the same position in the sort order as <paramref name="otherVal"/>.
        /// Greater than zero: This instance follows <paramref name="otherVal"/> in the sort order.</returns>
        public int CompareTo(ValInt32 otherVal) => m_innerVal.CompareTo(otherVal.m_innerVal);

        /// <summary>
        /// Explicit conversion from <see cref="int"/> to <see cref="ValInt32"/>
        /// </summary>
        /// <param name="newVal">New assign <see cref="int"/> value</param>
        /// <returns>New instance of <see cref="ValInt32"/> initialized with <see cref="int"/> value</returns>
        public static explicit operator ValInt32(int newVal)
            => new ValInt32(newVal, null!);

        /// <summary>
        /// Implicit conversion delivers assign <see cref="ValInt32"/> as <see cref="int"/>
        /// </summary>
        /// <param name="curVal">Assign <see cref="ValInt32"/> value</param>
        /// <returns><see cref="int"/> value</returns>
        public static implicit operator int(ValInt32 curVal)
            => curVal.m_innerVal;

        /// <summary>
        /// The only state, so equality and ordering depend on it alone.
        /// </summary>
        private readonly int m_innerVal;
    }
}
