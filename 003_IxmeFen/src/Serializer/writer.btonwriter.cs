using System;
using System.Collections.Generic;
using IxmeFen.Defines;

namespace IxmeFen.Serializer {

  /// <summary>
  /// Packs values into the bytes that BtonReader unpacks: descriptors, packed numbers, money,
  /// dates and stamps.
  /// </summary>
  public static class BtonWriter {

    // A size up to 253 is one byte; 254 and 255 announce an Int16 or an Int32 after it.
    public static byte[] ComposeDescriptor(int byteCount) {

      if(byteCount >= 0 && byteCount <= 253) {
        return new byte[] { (byte)byteCount };
        }
      if(byteCount >= 0 && byteCount <= short.MaxValue) {
        return new byte[] { BtonConstants.cUINT16_INDICATOR_B254, (byte)byteCount, (byte)(byteCount >> 8) };
        }
      byte[] retVal     = new byte[5];
      retVal[0]         = BtonConstants.cUINT32_INDICATOR_B255;
      BitConverter.GetBytes(byteCount).CopyTo(retVal, 1);
      return retVal;
      }

    internal static void AddDescriptor(List<byte> byteList, int byteCount) {
      byteList.AddRange(ComposeDescriptor(byteCount));
      }

    // One byte holds 0..255, two bytes a signed Int16, four an Int32; a larger Int64 takes eight.
    public static byte[] GetPackedSignedValue(int intValue, long longValue) {
      long value        = intValue != 0 ? intValue : longValue;

      if(value >= 0 && value <= byte.MaxValue) {
        return new byte[] { (byte)value };
        }
      if(value >= short.MinValue && value <= short.MaxValue) {
        return BitConverter.GetBytes((short)value);
        }
      if(value >= int.MinValue && value <= int.MaxValue) {
        return BitConverter.GetBytes((int)value);
        }
      return BitConverter.GetBytes(value);
      }

    public static byte[] GetPackedUnsignedValue(uint intValue, ulong longValue) {
      ulong value       = intValue != 0 ? intValue : longValue;

      if(value <= byte.MaxValue) {
        return new byte[] { (byte)value };
        }
      if(value <= ushort.MaxValue) {
        return BitConverter.GetBytes((ushort)value);
        }
      if(value <= uint.MaxValue) {
        return BitConverter.GetBytes((uint)value);
        }
      return BitConverter.GetBytes(value);
      }

    // First byte: sign in the high bit, then the byte count of the whole part times ten plus the
    // byte count of the fraction, counted in the scale of the money tag (8 whole bytes: a double).
    public static byte[] GetPackedDecimalValue(decimal decValue, EBtonValue tagValue) {
      bool isNeg        = decValue < 0;
      decimal absVal    = Math.Abs(decValue);
      decimal wholeVal  = decimal.Truncate(absVal);
      long factor       = GetMoneyFactor(tagValue);
      decimal subVal    = factor > 0 ? decimal.Round((absVal - wholeVal) * factor, MidpointRounding.AwayFromZero) : 0;
      if(factor > 0 && subVal >= factor) {
        wholeVal       += 1;
        subVal         -= factor;
        }

      byte[] wholeBytes;
      if(wholeVal == 0) {
        wholeBytes      = new byte[0];
        }
      else if(wholeVal <= uint.MaxValue) {
        wholeBytes      = GetPackedUnsignedValue((uint)wholeVal, 0);
        }
      else {
        wholeBytes      = BitConverter.GetBytes((double)wholeVal);
        }
      byte[] subBytes   = subVal == 0 ? new byte[0] : GetPackedUnsignedValue((uint)subVal, 0);

      var retVal        = new List<byte>(1 + wholeBytes.Length + subBytes.Length);
      retVal.Add((byte)((isNeg ? 128 : 0) | (wholeBytes.Length * 10 + subBytes.Length)));
      retVal.AddRange(wholeBytes);
      retVal.AddRange(subBytes);
      return retVal.ToArray();
      }

    private static long GetMoneyFactor(EBtonValue tagValue) {
      EMoney money;
      switch(tagValue) {
      case EBtonValue.Money01:    money = EMoney.Decimal;  break;
      case EBtonValue.Money1K:    money = EMoney.Kilo;     break;
      case EBtonValue.Money10K:   money = EMoney.TenK;     break;
      case EBtonValue.Money100K:  money = EMoney.Hundredk; break;
      case EBtonValue.MoneyMicro: money = EMoney.Million;  break;
      case EBtonValue.MoneyNano:  money = EMoney.Billion;  break;
      default:
        return 0;
        }
      return MoneyExt.EnumScales[EnumExt.ToInt32(money)].Factor;
      }

    public static byte[] GetBinaryDateOnly(DateOnly dateValue) {
      return new byte[] { (byte)dateValue.Year, (byte)(dateValue.Year >> 8), (byte)dateValue.Month, (byte)dateValue.Day };
      }

    public static byte[] GetBinaryTimeOnly(TimeOnly timeValue) {
      return new byte[] { (byte)timeValue.Hour, (byte)timeValue.Minute, (byte)timeValue.Second };
      }

    // The stamp keeps one byte for the milliseconds, so they are held up to 255.
    public static byte[] GetBinaryDateStamp(DateTime dateValue) {
      return new byte[] { (byte)dateValue.Year, (byte)(dateValue.Year >> 8), (byte)dateValue.Month, (byte)dateValue.Day,
                          (byte)dateValue.Hour, (byte)dateValue.Minute, (byte)dateValue.Second, (byte)Math.Min(dateValue.Millisecond, 255) };
      }

    /// <summary>
    /// Brings a value to the CLR type of its tag (an enum to its number, an int to a byte ...), as
    /// WriteVal unboxes most tags to their exact type.
    /// </summary>
    public static object ToTagType(object fieldValue, EBtonValue tagValue) {
      if(fieldValue == null) {
        return null;
        }
      Type tagType      = BtonHelper.GetType(tagValue & EBtonValue.Container);
      if(tagType == typeof(DateOnly) && fieldValue is DateTime dateTime) {
        return DateOnly.FromDateTime(dateTime);
        }
      if(tagType == typeof(DateTime) && fieldValue is DateOnly dateOnly) {
        return dateOnly.ToDateTime(TimeOnly.MinValue);
        }
      if(tagType == null || tagType == fieldValue.GetType() || !(fieldValue is IConvertible) || !tagType.IsPrimitive && tagType != typeof(decimal)) {
        return fieldValue;
        }
      return Convert.ChangeType(fieldValue, tagType);
      }
    }
  }
