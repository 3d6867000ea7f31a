/*
 * Encodes one field into a tagged binary form in two steps: SetValue turns the value into payload
 * bytes chosen by its EBtonValue tag, then GetBytes prefixes a tag byte and, when needed, a length
 * descriptor. Null, empty, whitespace-only, zero-number and minimum date or time values are
 * recorded as no value and shrink to one flagged tag byte. Containers are serialized through a
 * nested WriteItm.
 */
namespace IxmeFen.Serializer;

using System;
using System.Collections.Generic;

//----------------------------------------
//  WriteVal will abstract a single field and its value into binary format with eTag content
//  
public class WriteVal {
    public WriteVal() { }
    //----------------------------------------
    //  SetValue requires the object-value be known to determine the data format
    //
    public bool SetValue(EBtonValue tagValue, bool isNullable, object? fieldValue
                        , EBtonSegment objSegment = EBtonSegment.None, EBtonContent tagContent = EBtonContent.None, EBtonValue tagSubVal = EBtonValue.None, EBtonValue tagSubKey = EBtonValue.None) {
        // Returns true only when a payload was stored. m_sizeOf records the width the tag normally
        // has, with 0 for variable-length kinds. A false return from any listed tag leaves
        // m_noValue set, so GetBytes still emits a NoValue tag byte.
        m_tagValue = tagValue;
        m_nullable = isNullable;
        switch (m_tagValue) {
        case EBtonValue.Bytes:
            var byteVal = (byte[]?)fieldValue;
            // The assignment inside the test records emptiness for GetBytes; a null or zero-length
            // array counts as no value.
            if (m_noValue = (byteVal == null || byteVal.Length == 0))
                return false;
            m_sizeOf = 0;
            m_byteValue = byteVal;
            break;
        case EBtonValue.String:
            var strVal = fieldValue as string;
            // Whitespace-only strings count as no value, so "  " is never written.
            if (m_noValue = string.IsNullOrWhiteSpace(strVal))
                return false;
            m_sizeOf = 0;
            m_byteValue = strVal!.ToUTF8();
            break;
        case EBtonValue.Boolean:
            // Only null is no value here; false is written as byte 0 and true as 1.
            if (m_noValue = (fieldValue == null))
                return false;
            m_sizeOf = 1;
            m_byteValue = new byte[] { Convert.ToByte(fieldValue) };
            break;
        case EBtonValue.SByte:
            // The casts unbox, so fieldValue must be a boxed sbyte exactly and any other numeric
            // type throws InvalidCastException; the UInt16, UInt32, UInt64, Single, Double, money,
            // Guid and date cases unbox the same way.
            if (m_noValue = (fieldValue == null || (sbyte)fieldValue == 0))
                return false;
            m_sizeOf = 1;
            m_byteValue = new byte[] { (byte)(sbyte)fieldValue! };
            break;
        case EBtonValue.Int16:
            // Convert maps null to 0, so here and in the Int32, Int64 and Byte cases a null
            // already falls into the zero test.
            var sVal = Convert.ToInt16(fieldValue);
            if (m_noValue = (fieldValue == null || sVal == 0))
                return false;
            m_sizeOf = 2;
            // Written low byte first: 0x1234 gives 0x34, 0x12, and -2 gives 0xFE, 0xFF.
            m_byteValue = new byte[] { (byte)(sVal & 0xFF), (byte)((sVal >> 8) & 0xFF) };
            break;
        case EBtonValue.Int32:
            var iVal = Convert.ToInt32(fieldValue);
            if (m_noValue = (fieldValue == null || iVal == 0))
                return false;
            m_sizeOf = 4;
            m_byteValue = BtonWriter.GetPackedSignedValue(iVal, 0);
            break;
        case EBtonValue.Int64:
            var iLrg = Convert.ToInt64(fieldValue);
            if (m_noValue = (fieldValue == null || iLrg == 0))
                return false;
            m_sizeOf = 8;
            m_byteValue = BtonWriter.GetPackedSignedValue(0, iLrg);
            break;
        case EBtonValue.Byte:
            var bVal = Convert.ToByte(fieldValue);
            if (m_noValue = (bVal == 0))
                return false;
            m_sizeOf = 1;
            m_byteValue = new byte[] { bVal };
            break;
        case EBtonValue.UInt16:
            if (m_noValue = (fieldValue == null || (ushort)fieldValue == 0))
                return false;
            var usVal = (ushort)fieldValue;
            m_sizeOf = 2;
            m_byteValue = new byte[] { (byte)usVal, (byte)(usVal >> 8) };
            break;
        case EBtonValue.UInt32:
            if (m_noValue = (fieldValue == null || (uint)fieldValue == 0))
                return false;
            m_sizeOf = 4;
            m_byteValue = BtonWriter.GetPackedUnsignedValue((uint)fieldValue, 0);
            break;
        case EBtonValue.UInt64:
            if (m_noValue = (fieldValue == null || (ulong)fieldValue == 0))
                return false;
            m_sizeOf = 8;
            m_byteValue = BtonWriter.GetPackedUnsignedValue(0, (ulong)fieldValue);
            break;
        case EBtonValue.Single:
            if (m_noValue = (fieldValue == null || (float)fieldValue == 0))
                return false;
            m_sizeOf = 4;
            // BitConverter uses the machine's byte order, unlike the explicit low-byte-first Int16
            // and UInt16 cases; -0.0 compares equal to 0 and is treated as no value.
            m_byteValue = BitConverter.GetBytes((float)fieldValue);
            break;
        case EBtonValue.Double:
            if (m_noValue = (fieldValue == null || (double)fieldValue == 0))
                return false;
            m_sizeOf = 8;
            m_byteValue = BitConverter.GetBytes((double)fieldValue);
            break;
        case EBtonValue.Money01:
        case EBtonValue.Money1K:
        case EBtonValue.Money10K:
        case EBtonValue.Money100K:
        case EBtonValue.MoneyMicro:
        case EBtonValue.MoneyNano:
            // All six money tags share this path, and the tag itself is passed along to
            // GetPackedDecimalValue.
            if (m_noValue = (fieldValue == null || (decimal)fieldValue == decimal.Zero))
                return false;
            m_sizeOf = 8;
            m_byteValue = BtonWriter.GetPackedDecimalValue((decimal)fieldValue, m_tagValue);
            break;
        case EBtonValue.Guid:
            if (m_noValue = (fieldValue == null || (Guid)fieldValue == Guid.Empty))
                return false;
            m_sizeOf = 16;
            m_byteValue = ((Guid)fieldValue).ToByteArray();
            break;
        case EBtonValue.DateOnly:
            if (m_noValue = (fieldValue == null || (DateOnly)fieldValue == DateOnly.MinValue))
                return false;
            m_sizeOf = 4;
            m_byteValue = BtonWriter.GetBinaryDateOnly((DateOnly)fieldValue);
            break;
        case EBtonValue.TimeOnly:
            // TimeOnly.MinValue is midnight, so 00:00:00 is treated as no value and never written.
            if (m_noValue = (fieldValue == null || (TimeOnly)fieldValue == TimeOnly.MinValue))
                return false;
            m_sizeOf = 3;
            m_byteValue = BtonWriter.GetBinaryTimeOnly((TimeOnly)fieldValue);
            break;
        case EBtonValue.DateStamp:
            if (m_noValue = (fieldValue == null || (DateTime)fieldValue == DateTime.MinValue))
                return false;
            m_sizeOf = 8;
            m_byteValue = BtonWriter.GetBinaryDateStamp((DateTime)fieldValue);
            break;
        case EBtonValue.Container:
            // An empty container result counts as no value; because m_sizeOf is 0, a non-empty one
            // always gets a length descriptor.
            var wiVal = new WriteItm(tagContent, tagSubVal);
            wiVal.SetContainer(fieldValue, objSegment, tagSubKey);
            var binBuffer = wiVal.GetBytes();
            if (m_noValue = (binBuffer == null || binBuffer.Length == 0))
                return false;
            m_sizeOf = 0;
            m_byteValue = binBuffer;
            break;
        default:
            return false;

        }
        return true;
    }
    /// <summary>
    /// Example: an Int64 packed to 3 bytes against m_sizeOf 8 gives tag|ValueInfo, the descriptor
    /// for 3, then the 3 bytes, while a Single's 4 bytes match m_sizeOf 4 and follow the bare tag.
    /// The flags are OR-ed into m_tagValue itself, so they stay set for later calls.
    /// </summary>
    public byte[] GetBytes() {
        if (m_nullable)
            m_tagValue |= EBtonValue.Nullable;
        if ((m_noValue) || (m_byteValue == null)) {
            m_tagValue |= EBtonValue.NoValue;
            return new byte[] { (byte)m_tagValue };
        }
        var lenVal = m_byteValue.Length;
        var lstBin = new List<byte>(lenVal + 16);
        if (lenVal != m_sizeOf) {
            m_tagValue |= EBtonValue.ValueInfo;
            lstBin.Add((byte)m_tagValue);
            lstBin.AddRange(BtonWriter.ComposeDescriptor(lenVal));
        }
        else
            lstBin.Add((byte)m_tagValue);

        lstBin.AddRange(m_byteValue);
        return lstBin.ToArray();
    }
    /// 
    /// PRIVATE
    /// 
    private EBtonValue m_tagValue;
    private bool m_nullable;
    private bool m_noValue;
    /// <summary>
    /// Expected payload width for the tag, compared against the payload length in GetBytes.
    /// </summary>
    private byte m_sizeOf;
    private byte[] m_byteValue;
}
