/*
 * Implements a fixed-point money value: each Money stores a kind index and a scaled long, and the
 * kind selects a MoneyScale from MoneyExt.EnumScales and a display pattern from StringFormats.
 * Arithmetic either converts the right operand to the left kind or works at the larger kind index,
 * and it returns the left operand's kind. Equality and ordering rescale both sides to the larger
 * kind index. GetRaw and SetRaw give a compact byte form, and implicit conversions map integers to
 * Money0 and floating types to Money4.
 */
namespace IxmeFen.Value;

using System;
using System.Buffers;
using System.Runtime.CompilerServices;

using D = IxmeFen.Defines;

/// 
/// Money data-type that is fixed point decimal data type with a scale given by its money kind.
/// Money has one integer field storing the value multiplied by the scale factor.
///     
public struct Money : global::System.IFormattable, global::System.IEquatable<Money>, global::System.IComparable<Money>, ICloneable {
    /// <summary>
    /// The copy keeps the kind and the scaled value but is built without fmtShowZero, so it formats
    /// a zero value as an empty string.
    /// </summary>
    public object Clone() { return new Money((D.EMoney)(byte)m_money, m_value); }

    /// <summary>
    /// Scale and StringFormats are both looked up by m_money, so the kind's numeric value must be a
    /// valid index into both tables.
    /// </summary>
    public MoneyScale Scale => MoneyExt.EnumScales[m_money];
    public Int64 Value => m_value;
    public bool IsShowZero => m_fmtShowZero;

    public Money(D.EMoney eMoney, bool fmtShowZero=false) {
        this.m_money = (int)eMoney;
        this.m_fmtShowZero = fmtShowZero;
        m_value = 0;
    }
    /// <summary>
    /// value is taken as already scaled: with a kind whose Factor is 100, passing 150 means 1.50.
    /// </summary>
    public Money(D.EMoney eMoney, long value, bool fmtShowZero=false) {
        this.m_money = (int)eMoney;
        this.m_fmtShowZero = fmtShowZero;
        this.m_value = value;
    }
    public Money(D.EMoney eMoney, decimal decValue, bool fmtShowZero=false) {
        this.m_money = (int)eMoney;
        this.m_fmtShowZero = fmtShowZero;
        if (decValue == decimal.Zero) {
            m_value = 0L;
            return;
        }
        m_value = MoneyExt.ToInt64(decValue, eMoney);
    }

    /// <summary>
    /// Uses the IFormatProvider overload with a null provider, which string.Format treats as the
    /// current culture.
    /// </summary>
    public string StringValue {
        get {
            return ToString((IFormatProvider)null);
        }
    }
    /// <summary>
    /// Splits the value into a whole part and a fraction multiplied by FmtDigits. Division
    /// truncates toward zero: with Factor 100 and FmtDigits 1, 12345 gives 123 and 45, and -12345
    /// gives -123 and -45. The caller applies Math.Abs to the fraction and, when the whole part is
    /// zero, writes the minus sign itself.
    /// </summary>
    Int64[] GetNumberParts(long intValue) {
        var scaleInfo = MoneyExt.EnumScales[m_money];
        var result = new Int64[2];
        result[0] = intValue / scaleInfo.Factor;
        result[1] = (intValue - result[0] * scaleInfo.Factor) * scaleInfo.FmtDigits;
        return (result);
    }
/// <summary>
/// Indexed by m_money; {0} receives the whole part and {1} the absolute fraction from
/// GetNumberParts. Entries like "{0:#,#} {1}/4" print a whole part followed by a numerator over a
/// fixed denominator. "{0:N0}.{1:D2}" zero-pads the fraction, so 1234 and 5 give "1,234.05" under
/// an English culture.
/// </summary>
static readonly string[] StringFormats = {
              "{0:F0}", "{0:#,#} {1}/2", "{0:#,#} {1}/3", "{0:#,#} {1}/4", "{0:#,#} {1}/5", "{0:#,#} {1}/6", "{0:#,#} {1}/8", "{0:#,#} {1}/10", "{0:#,#} {1}/12"
            , "{0:N0}.{1:D2}", "{0:N0}.{1:D2}", "{0:F0}.{1:D3}", "{0:F0}.{1:D4}", "{0:F0}.{1:D5}", "{0:F0}.{1:D6}", "{0:F0}.{1:D9}" };

    /// <summary>
    /// Divides the scaled value by Factor, which truncates toward zero: with Factor 100, 199 gives
    /// 1 and -199 gives -1. Money0 returns m_value unchanged.
    /// </summary>
    Int64 GetRoundedInt() {
        if (m_money == (int)IxmeFen.Defines.EMoney.Money0)
            return m_value;

        return m_value / Scale.Factor;
    }

    //operator overloading
    public Money AddValue(Money argValue) {
        // The result always has this value's kind; an argument of another kind is first converted
        // with MoneyExt.RescaleTo.
        var lEm = m_money;
        var rEm = argValue.m_money;
        if (lEm == rEm)
            return new Money((D.EMoney)(byte)lEm, m_value + argValue.m_value);
        else {
            var valLMoney = m_value + MoneyExt.RescaleTo(argValue.m_value, rEm, lEm);
            return new Money((D.EMoney)(byte)lEm, valLMoney);
        }
    }
    public Money SubValue(Money argValue) {
        var lEm = m_money;
        var rEm = argValue.m_money;
        if (lEm == rEm)
            return new Money((D.EMoney)(byte)lEm, m_value - argValue.m_value);
        else {
            var valLMoney = m_value - MoneyExt.RescaleTo(argValue.m_value, rEm, lEm);
            return new Money((D.EMoney)(byte)lEm, valLMoney);
        }
    }
    /// <summary>
    /// Replaces oldValue by newValue in a running total as this - old + new, rescaling both to this
    /// kind if needed. For example, with equal kinds, a total of 500, old 200 and new 350 give 650.
    /// </summary>
    public Money UpdValue(Money oldValue, Money newValue) {
        var lEm = m_money;
        var oEm = oldValue.m_money;
        var nEm = newValue.m_money;
        if ((lEm == oEm) && (lEm == nEm))
            return new Money((D.EMoney)(byte)lEm, m_value - oldValue.m_value + newValue.m_value);
        else {
            var valoMoney = MoneyExt.RescaleTo(oldValue.m_value, oEm, lEm);
            var valnMoney = MoneyExt.RescaleTo(newValue.m_value, nEm, lEm);
            return new Money((D.EMoney)(byte)lEm, m_value - valoMoney + valnMoney);
        }
    }
    public Money MultiplyWith(Money argValue) {
        if ((m_value == 0) || (argValue.m_value == 0))
            return new Money((D.EMoney)(byte)m_money, 0);

        var lEm = m_money;
        var rEm = argValue.m_money;
        // Both operands carry Factor once, so the product carries it twice and one Factor is
        // divided out: with Factor 100, 150 * 200 = 30000, and / 100 = 300, i.e. 1.50 * 2.00 =
        // 3.00.
        if (lEm == rEm)	// Same Money, use a quick formula
            return new Money((D.EMoney)(byte)lEm, MoneyExt.DivideTowards(IntegerExt.MultiplyBy(m_value, argValue.m_value), Scale.Factor));
        else { // Different Money, needs conversion
            // Both values are moved to the kind with the larger index, multiplied and divided
            // there, and the product is rescaled back to the left kind.
            var scaleMax = Math.Max(lEm, rEm);
            var valLMoney = MoneyExt.RescaleTo(m_value, lEm, scaleMax);
            var valRMoney = MoneyExt.RescaleTo(argValue.m_value, rEm, scaleMax);
            var valResult = MoneyExt.RescaleTo(MoneyExt.DivideTowards(IntegerExt.MultiplyBy(valLMoney, valRMoney), MoneyExt.EnumScales[scaleMax].Factor), scaleMax, lEm);
            return new Money((D.EMoney)(byte)lEm, valResult);
        }
    }
    public Money DivideWith(Money argValue) {
        // A zero divisor also returns zero instead of throwing.
        if ((m_value == 0) || (argValue.m_value == 0))
            return new Money((D.EMoney)(byte)m_money, 0L);

        var lEm = m_money;
        var rEm = argValue.m_money;
        if (lEm == rEm) {// Same Money, use a quick formula
            // Multiplying the dividend by Factor first keeps the quotient scaled: with Factor 100,
            // 300 * 100 / 200 = 150, i.e. 3.00 / 2.00 = 1.50.
            return new Money((D.EMoney)(byte)lEm, MoneyExt.DivideTowards(IntegerExt.MultiplyBy(m_value, Scale.Factor), argValue.m_value));
        }
        else {// Different Money, needs conversion
            var scaleMax = Math.Max(lEm, rEm);
            var valLMoney = MoneyExt.RescaleTo(m_value, lEm, scaleMax);
            var valRMoney = MoneyExt.RescaleTo(argValue.m_value, rEm, scaleMax);
            var valResult = MoneyExt.DivideTowards(IntegerExt.MultiplyBy(valLMoney, MoneyExt.EnumScales[scaleMax].Factor), valRMoney);
            valResult = MoneyExt.RescaleTo(valResult, scaleMax, lEm);
            return new Money((D.EMoney)(byte)lEm, valResult);
        }
    }
    //serialisation 
    readonly static byte BitHasData = 0b01000000;
    readonly static byte BitIsNegative = 0b10000000;

    /// <summary>
    /// Layout: a header byte with the kind (read back through its low six bits), plus 0x40 when
    /// nonzero and 0x80 when negative. The magnitude's leading bytes from BitConverter follow in
    /// machine byte order. On a little-endian machine, -300 gives the header with both flags, then
    /// 0x2C and 0x01, and zero is the header alone.
    /// </summary>
    public byte[] GetRaw() {
        byte[] result = null;
        int byteSize = 0;
        byte bitValue;
        UInt64 rawValue;

        bitValue = (byte)m_money;
        if (m_value == 0) {
            return new byte[] { bitValue };
        }

        bitValue |= BitHasData;
        if (m_value < 0) {
            bitValue |= BitIsNegative;
            rawValue = (UInt64)(m_value * -1);
        }
        else
            rawValue = (UInt64)m_value;

        // The thresholds pick total sizes of 8, 5, 3 or 2, meaning the header plus 7, 4, 2 or 1
        // value bytes taken from the front of the 8-byte buffer.
        if (rawValue > UInt32.MaxValue)
            byteSize = sizeof(Int64);
        else if (rawValue > UInt16.MaxValue)
            byteSize = 5;
        else if (rawValue > Byte.MaxValue)
            byteSize = 3;
        else if (rawValue > 0)
            byteSize = 2;

        result = new byte[byteSize];
        result[0] = bitValue;
        Buffer.BlockCopy(BitConverter.GetBytes(rawValue), 0, result, 1, byteSize - 1);
        return (result);
    }
    /// <summary>
    /// The payload length (array length minus one) selects how the magnitude is read. The display
    /// flag is not stored, so decoded values have fmtShowZero false. Lengths other than 1, 2, 4 and
    /// 7 leave the magnitude zero.
    /// </summary>
    public static Money SetRaw(byte[] rawBytes) {
        byte bitMask = 0b00111111;
        var eMoney = (D.EMoney)(byte)(rawBytes[0] & bitMask);

        long value = 0;
        if ((rawBytes[0] & BitHasData) != BitHasData)
            return new Money(eMoney, value);

        UInt64 rawValue = 0L;
        switch (rawBytes.Length - 1) {
        case 1:
            rawValue = rawBytes[1];
            break;
        case 2:
            rawValue = BitConverter.ToUInt16(rawBytes, 1);
            break;
        case 4:
            rawValue = BitConverter.ToUInt32(rawBytes, 1);
            break;
        case 7:
            // The UInt64 is read from offset 0, so the header lands in its lowest byte on a
            // little-endian machine; the shift by 8 drops it, leaving the seven value bytes.
            rawValue = BitConverter.ToUInt64(rawBytes, 0);
            rawValue >>= 8;
            break;
        }

        if ((rawBytes[0] & BitIsNegative) == BitIsNegative)
            value = (long)rawValue * -1;
        else
            value = (long)rawValue;

        return new Money(eMoney, value);
    }
    //operator overloading
    public static implicit operator Money(sbyte value) { return new Money(D.EMoney.Money0, value); }
    /// <summary>
    /// Integer sources become Money0 with the number stored unscaled; float, double and decimal
    /// become Money4 through the decimal constructor.
    /// </summary>
    public static implicit operator Money(byte value) { return new Money(D.EMoney.Money0, value); }
    public static implicit operator Money(short value) { return new Money(D.EMoney.Money0, value); }
    public static implicit operator Money(ushort value) { return new Money(D.EMoney.Money0, value); }
    public static implicit operator Money(int value) { return new Money(D.EMoney.Money0, value); }
    public static implicit operator Money(uint value) { return new Money(D.EMoney.Money0, value); }
    public static implicit operator Money(long value) { return new Money(D.EMoney.Money0, value); }
    public static implicit operator Money(ulong value) { return new Money(D.EMoney.Money0, (long)value); }
    public static implicit operator Money(float value) { return new Money(D.EMoney.Money4, (decimal)value); }
    public static implicit operator Money(double value) { return new Money(D.EMoney.Money4, (decimal)value); }
    public static implicit operator Money(decimal value) { return new Money(D.EMoney.Money4, value); }

    /// <summary>
    /// Integer targets go through GetRoundedInt and drop any fraction; float, double and decimal go
    /// through ToDecimal.
    /// </summary>
    public static implicit operator sbyte(Money value) { return value.ToSByte(); }
    public static implicit operator byte(Money value) { return value.ToByte(); }
    public static implicit operator short(Money value) { return value.ToInt16(); }
    public static implicit operator ushort(Money value) { return value.ToUInt16(); }
    public static implicit operator int(Money value) { return value.ToInt32(); }
    public static implicit operator uint(Money value) { return value.ToUInt32(); }
    public static implicit operator long(Money value) { return value.ToInt64(); }
    public static implicit operator ulong(Money value) { return value.ToUInt64(); }
    public static implicit operator float(Money value) { return value.ToSingle(); }
    public static implicit operator double(Money value) { return value.ToDouble(); }
    public static implicit operator decimal(Money value) { return value.ToDecimal(); }
    public static Money operator +(Money value) { return (value); }
    public static Money operator -(Money value) { return new Money((D.EMoney)(byte)value.m_money, value.m_value * -1); }
    public static Money operator +(Money left, Money right) { return left.AddValue(right); }
    public static Money operator -(Money left, Money right) { return left.SubValue(right); }
    public static Money operator *(Money left, Money right) { return left.MultiplyWith(right); }
    public static Money operator /(Money left, Money right) { return left.DivideWith(right); }
    /// <summary>
    /// == and the ordering operators use Equals and CompareTo, which compare the longs directly for
    /// equal kinds and otherwise rescale both to the larger kind index first.
    /// </summary>
    public static bool operator ==(Money left, Money right) { return (left.Equals(right)); }
    public static bool operator !=(Money left, Money right) { return (!left.Equals(right)); }
    public static bool operator >(Money left, Money right) { return (left.CompareTo(right) > 0); }
    public static bool operator <(Money left, Money right) { return (left.CompareTo(right) < 0); }
    public static bool operator >=(Money left, Money right) { return (left.CompareTo(right) >= 0); }
    public static bool operator <=(Money left, Money right) { return (left.CompareTo(right) <= 0); }
    public override int GetHashCode() { return m_value.GetHashCode(); }
    public override bool Equals(object? obj) {
        if (obj is Money other)
            return Equals(other);
        return false;
    }
    public override string ToString() {
        return StringValue;
    }
    /// <summary>
    /// format is a composite format string applied to ToDecimal(), such as "{0:N2}", and not a bare
    /// specifier like "N2". Zero gives an empty string unless fmtShowZero is set, and any
    /// formatting exception yields "#error".
    /// </summary>
    public string ToString(string format, IFormatProvider? formatProvider) {
        if (m_value == 0L && !m_fmtShowZero)
            return string.Empty;

        string? result = null;
        try {
            result = string.Format(formatProvider, format, ToDecimal());
        }
        catch {
            result = "#error";
        }
        return result;
    }
    public bool Equals(Money other) {
        if (m_money == other.m_money)
            return m_value.Equals(other.m_value);

        // Rescale otherwise to the maximum scale - formats differ
        var scaleMax = Math.Max(m_money, other.m_money);
        var thisMoney = MoneyExt.RescaleTo(m_value, m_money, scaleMax);
        var thatMoney = MoneyExt.RescaleTo(other.m_value, other.m_money, scaleMax);
        return thisMoney.Equals(thatMoney);
    }
    public int CompareTo(Money other) {
        if (m_money == other.m_money)
            return m_value.CompareTo(other.m_value);

        var scaleMax = Math.Max(m_money, other.m_money);
        var thisMoney = MoneyExt.RescaleTo(m_value, m_money, scaleMax);
        var thatMoney = MoneyExt.RescaleTo(other.m_value, other.m_money, scaleMax);
        return thisMoney.CompareTo(thatMoney);
    }

    public sbyte ToSByte() { return (sbyte)GetRoundedInt(); }
    public byte ToByte() { return (byte)GetRoundedInt(); }
    public short ToInt16() { return (short)GetRoundedInt(); }
    public ushort ToUInt16() { return (ushort)GetRoundedInt(); }
    public int ToInt32() { return (int)GetRoundedInt(); }
    public uint ToUInt32() { return (uint)GetRoundedInt(); }
    public long ToInt64() { return (long)GetRoundedInt(); }
    public ulong ToUInt64() { return (ulong)GetRoundedInt(); }
    public float ToSingle() { return (float)ToDecimal(); }
    public double ToDouble() { return (double)ToDecimal(); }
    public decimal ToDecimal() { return MoneyExt.ToDecimal(m_value, (D.EMoney)(byte)m_money); }
    /// <summary>
    /// The minus sign is prefixed only when the whole part is zero, because otherwise parts[0]
    /// already carries it. With Factor 100 and FmtDigits 1, -45 gives parts 0 and -45, and the text
    /// becomes "-" plus "0.45".
    /// </summary>
    public string ToString(IFormatProvider provider) {
        if (m_value == 0L && !m_fmtShowZero)
            return string.Empty;

        var parts = GetNumberParts(m_value);
        return (m_value < 0 && parts[0] == 0 ? "-" : string.Empty) + string.Format(provider, StringFormats[m_money], parts[0], Math.Abs(parts[1]));
    }

    //variables
   readonly int m_money;
    /// <summary>
    /// When false, a zero amount formats as an empty string in both ToString overloads.
    /// </summary>
    readonly bool m_fmtShowZero;
    /// <summary>
    /// The amount multiplied by the kind's Factor; arithmetic, comparison and serialization all
    /// work on this long.
    /// </summary>
    readonly long m_value;
}

/// <summary>
/// Per-kind scaling data: Factor is how many stored units make one whole, DecDivisor is its
/// reciprocal, and FmtDigits is the multiplier GetNumberParts applies to the fraction.
/// </summary>
public struct MoneyScale {
    public readonly D.EMoney Money;
    public readonly Int64 Factor;
    public readonly decimal DecDivisor;
    public readonly Int64 FmtDigits;
    public MoneyScale(D.EMoney eMoney, Int64 factor, Int64 decDigits=0L) {
        this.Money = eMoney;
        this.Factor = factor;
        this.DecDivisor = decimal.One / Factor;
        // A decDigits of 0 means a multiplier of 1; otherwise it is decDigits / factor, so factor
        // 1000 and decDigits 10000 give 10. Factor must be nonzero, since decimal division by zero
        // in DecDivisor throws.
        FmtDigits = decDigits == 0L ? 1L : decDigits / factor;
    }
}
