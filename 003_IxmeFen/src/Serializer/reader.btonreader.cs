/*
 * Reads typed values from a byte array in forward order, tracking the read position in
 * BufferPosition. Each Read and GetPacked method consumes bytes at that position and moves it past
 * them, so callers must read fields in the same order they were written. Multi-byte numbers come
 * from two sources: ReadInt16, ReadInt32, ReadSingle and friends reinterpret raw bytes in the
 * machine's byte order, while the GetPacked helpers assemble little-endian integers byte by byte.
 * Counts and lengths are stored as descriptors, and ReadVal, ReadFld and ReadType build their
 * results by chaining these calls on one shared reader.
 */
using System;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Security;
using IxmeFen.Compression;
using IxmeFen.Defines;
using IxmeFen.Value;

namespace IxmeFen.Serializer {

  public class BtonReader : IDisposable {

    internal BtonSettings     Settings       { get; private set; }
    internal byte[]           ByteStream     { get; private set; }
    /// <summary>
    /// Index of the next byte to read, and a setter is private so only the read methods move it.
    /// </summary>
    internal int              BufferPosition { get; private set; }

    #region Constructors

    public BtonReader(byte[] byteStream, int bufferPosition = 0, int bufferLength = 0, BtonSettings btonSettings = null) {

      Settings       = btonSettings;
      m_disposed     = false;
      ByteStream     = byteStream;
      // ByteStream must be assigned before this call, because ResetScope reads ByteStream.Length
      // and would throw on a null array.
      ResetScope(bufferPosition, bufferLength);
      }

    public void Dispose() {

      // Dispose can be called more than once; the flag checked in Dispose(bool) turns later calls
      // into no-ops.
      this.Dispose(true);
      GC.SuppressFinalize(this);
      }

    /// <summary>
    /// After disposal ByteStream is null, so any later read on this instance fails on the null
    /// array.
    /// </summary>
    protected virtual void Dispose(bool disposing) {
      // Check to see if Dispose has already been called.
      if(this.m_disposed) {
        return;
        }

      // Note disposing has been done.
      m_disposed = true;

      // If disposing equals true, dispose all managed
      // and unmanaged resources.
      if(disposing) {
        // Dispose managed resources.
        ByteStream    = null;
        }
      }

    #endregion

    #region Sub-processes

    /// <summary>
    /// Sets the readable window: a positive bufferLength caps the end at bufferPosition +
    /// bufferLength but never past the array, while zero or a negative length uses the whole array.
    /// </summary>
    internal void ResetScope(int bufferPosition = 0, int bufferLength = 0) {

      if(bufferLength > 0) {
        m_bufferMax       = Math.Min(bufferPosition + bufferLength, ByteStream.Length);
        }
      else {
        m_bufferMax       = ByteStream.Length;
        }
      // Turns the exclusive end into the index of the last byte in scope, e.g. position 10, length
      // 20 on a 25-byte array gives Min(30, 25) = 25, then 24.
      m_bufferMax--;
      BufferPosition      = bufferPosition;
      }

    // Peek at a single byte at the offset
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    internal void CheckClosing(int offset, EBtonContent tagExpected) {
      // The closing marker is the content tag with its high bit set, e.g. tag 3 expects byte 131;
      // the position is not advanced.
      if(ByteStream[BufferPosition + offset] != ((byte)tagExpected | 128)) {
        throw new Exception();
        }
      }


    // Move forward through the buffer.

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    internal int ReadDescriptor() {

      // The first byte is either the count itself or a width flag for the count that follows.
      int byteCount = ReadByte();

      // This determines how many bytes to read after the int32 count of bytes
      // High bit numbers are carved out for flags
      // so the highest number you can have here is 253
      if(byteCount > 253) {

        // For example bytes FE 2C 01 give 254, then the Int16 0x012C = 300 on a little-endian
        // machine, consuming three bytes in total.
        if(byteCount == 254) { // if the flag is 254, byteSize is an Int16
          byteCount = ReadInt16();
          }
        else if(byteCount == 255) { // if the flag is 255, byteSize is an Int32
          byteCount = ReadInt32();
          }
        }

      return byteCount;
      }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    private void CheckAvailable(int count) {
      // Checks against the end of the whole array, not against the scope set by ResetScope. For
      // example, with position 98 in a 100-byte array, a request for 4 bytes throws because only 2
      // remain.
      if(count < 0 || BufferPosition < 0 || count > ByteStream.Length - BufferPosition) {
        throw new IndexOutOfRangeException();
        }
      }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    internal bool ReadBool() {
      // Only the byte value 1 reads as true; 0, 2 or any other value reads as false.
      return (ByteStream[BufferPosition++] == 1);
      }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    internal byte ReadByte() {
      // There is no CheckAvailable here, so reading past the array end throws the runtime's
      // IndexOutOfRangeException.
      return ByteStream[BufferPosition++];
      }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    [SecuritySafeCritical]
    internal unsafe float ReadSingle() {
      CheckAvailable(sizeof(float));
      // Pinning the array keeps the pointer valid while the bytes are reinterpreted; advancing the
      // position before the dereference is harmless because the pointer was already taken.
      fixed(byte* bytePos = &ByteStream[BufferPosition]) {
        BufferPosition += sizeof(float);
        return *((float*)bytePos);
        }
      }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    [SecuritySafeCritical]
    internal unsafe double ReadDouble() {
      CheckAvailable(sizeof(double));
      fixed(byte* bytePos = &ByteStream[BufferPosition]) {
        BufferPosition += sizeof(double);
        return *((double*)bytePos);
        }
      }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    [SecuritySafeCritical]
    internal unsafe short ReadInt16() {
      CheckAvailable(sizeof(short));
      fixed(byte* bytePos = &ByteStream[BufferPosition]) {
        BufferPosition += sizeof(short);
        return *((short*)bytePos);
        }
      }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    [SecuritySafeCritical]
    internal unsafe ushort ReadUInt16() {
      CheckAvailable(sizeof(ushort));
      fixed(byte* bytePos = &ByteStream[BufferPosition]) {
        BufferPosition += sizeof(ushort);
        return *((ushort*)bytePos);
        }
      }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    [SecuritySafeCritical]
    protected unsafe int ReadInt32() {
      CheckAvailable(sizeof(int));
      fixed(byte* bytePos = &ByteStream[BufferPosition]) {
        BufferPosition += sizeof(int);
        return *((int*)bytePos);
        }
      }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    internal byte[] ReadBytes(int count) {

      // Zero or negative counts take the other branch and consume nothing.
      if(count > 0) {
        CheckAvailable(count);
        byte[] bytes = new byte[count];
        Buffer.BlockCopy(ByteStream, BufferPosition, bytes, 0, count);
        BufferPosition += count;
        return bytes;
        }
      // Breaks into an attached debugger and returns null without moving the position.
      Debugger.Break();
      return null;
      }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    internal string ReadString(int length = 0) {
      // Passing 0 means the length is not known, so it is read from the stream as a descriptor
      // first.
      int textLen         = length == 0 ? ReadDescriptor() : length;
      byte[] textBytes    = ReadBytes(textLen);
      return textBytes.FromUTF8();
      }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    internal Guid ReadGuid() {
      // Always consumes exactly 16 bytes, laid out as the Guid byte-array constructor expects.
      return new Guid(ReadBytes(16));
      }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    protected byte[] GetBinaryCompressedValue(byte[] binValue) {
      int len = binValue.Length;
      // A final byte of 0xff marks the data as stored uncompressed and it is returned unchanged;
      // any other final byte sends the array to LZF decompression. An empty array throws here
      // because it indexes -1.
      if(binValue[len - 1] != 0xff) {
        return LZFCompression.Decompress(binValue, true).Data;
        }
      return binValue;
      }

    // Packed numbers can also get values out of the byte array automatically using these functions.
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    internal int GetPackedSignedValue(int byteCount, int defaultSize) {
      // A byteCount of zero or less falls back to the type's default width.
      int bytesWanted     = (byteCount > 0 ? byteCount : defaultSize);
      return GetPackedSignedValue(ReadBytes(bytesWanted));
      }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static int GetPackedSignedValue(byte[] bV) {
      int byteLength      = bV.Length;
      int returnValue;
      // Only widths 1, 2 and 4 are decoded; any other length returns 0, though the bytes have
      // already been consumed.
      switch(byteLength) {
      case 1:
        // A single byte is not sign-extended, so 0xFF gives 255.
        returnValue = bV[0];
        break;
      case 2:
        // The cast to short sign-extends two bytes, e.g. FE FF gives 0xFFFE = -2.
        returnValue = unchecked((short)((bV[0]) | (bV[1] << 8)));
        break;
      case 4:
        // Four bytes fill the int directly, so a set top bit yields a negative number.
        returnValue = (bV[0]) | (bV[1] << 8) | (bV[2] << 16) | (bV[3] << 24);
        break;
      default:
        returnValue = 0;
        break;
        }
      return returnValue;
      }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    internal uint GetPackedUnsignedValue(int byteCount, int defaultSize) {
      int bytesWanted     = (byteCount > 0 ? byteCount : defaultSize);
      return GetPackedUnsignedValue(ReadBytes(bytesWanted));
      }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static uint GetPackedUnsignedValue(byte[] bV) {
      int byteLength      = bV.Length;
      uint returnValue;
      switch(byteLength) {
      case 1:
        returnValue = bV[0];
        break;
      case 2:
        returnValue = unchecked((ushort)((bV[0]) | (bV[1] << 8)));
        break;
      case 4:
        // Same little-endian layout as the signed version, but with no sign extension at any
        // width.
        returnValue = (((uint)(bV[0]) | (uint)(bV[1] << 8)) | ((uint)bV[2] << 16)) | ((uint)bV[3] << 24);
        break;
      default:
        returnValue = 0;
        break;
        }
      return returnValue;
      }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    internal decimal GetPackedDecimalValue(int byteCount, int defaultSize, EBtonValue tagValue) {
      int bytesWanted     = (byteCount > 0 ? byteCount : defaultSize);
      return GetPackedDecimalValue(ReadBytes(bytesWanted), tagValue);
      }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static decimal GetPackedDecimalValue(byte[] byteValue, EBtonValue tagValue) {
      decimal retVal              = new decimal(0);
      // The first byte packs a sign in bit 7 and two digits in the low 7 bits: the tens digit is
      // the integer width and the units digit is the fraction width. For example, 0x97 = 151 is
      // negative, 151 & 0x7F = 23, giving 2 integer bytes and 3 subscale bytes.
      byte firstByte              = byteValue[0];

      bool isNeg                  = ((firstByte & 128) == 128);
      int unshe                   = firstByte & 0x7F;
      int bytesLong               = (int)Math.Floor((unshe / 10d));
      int dimsByte                = unshe % 10;

      if(bytesLong == 8) { // floating point
        // Width 8 is reserved for a double stored at offset 1, read in the machine's byte order.
        retVal = (decimal)BitConverter.ToDouble(byteValue, 1);
        }
      else if(bytesLong > 0) {
        byte[] bV                 = new byte[bytesLong];
        Buffer.BlockCopy(byteValue, 1, bV, 0, bytesLong);
        // The integer part is decoded as unsigned, and the sign is applied only at the end.
        retVal = GetPackedUnsignedValue(bV);
        }
      if(dimsByte > 0) {
        MoneyScale money          = default;
        switch(tagValue) {
        case EBtonValue.Money01:
        money = MoneyExt.EnumScales[EnumExt.ToInt32(EMoney.Decimal)];
          break;
        case EBtonValue.Money1K:
          money = MoneyExt.EnumScales[EnumExt.ToInt32(EMoney.Kilo)];
          break;
        case EBtonValue.Money10K:
          money = MoneyExt.EnumScales[EnumExt.ToInt32(EMoney.TenK)];
          break;
        case EBtonValue.Money100K:
          money = MoneyExt.EnumScales[EnumExt.ToInt32(EMoney.Hundredk)];
          break;
        case EBtonValue.MoneyMicro:
          money = MoneyExt.EnumScales[EnumExt.ToInt32(EMoney.Million)];
          break;
        case EBtonValue.MoneyNano:
          money = MoneyExt.EnumScales[EnumExt.ToInt32(EMoney.Billion)];
          break;
        default:
      money = default;
          break;
          }
        // For tags outside the money set, money stays at its default, so the subscale contributes
        // whatever that default divisor gives.
        MoneyScale moneyCurrency  = money;
        uint moneySubscales       = 0;
        byte[] moneyBytes         = new byte[dimsByte];
        // The subscale bytes follow the integer bytes, starting at offset 1 + bytesLong.
        Buffer.BlockCopy(byteValue, 1 + bytesLong, moneyBytes, 0, dimsByte);
        moneySubscales            = GetPackedUnsignedValue(moneyBytes);
        // The subscale count is multiplied by the scale's DecDivisor and added to the integer part
        // before the sign is applied.
        retVal                   += (moneySubscales * moneyCurrency.DecDivisor);
        }
      if(isNeg) {
        retVal = decimal.Negate(retVal);
        }
      return retVal;
      }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    internal DateOnly GetBinaryDateOnlyValue() {
      DateOnly dtBack   = new DateOnly();
      byte[] bV         = ReadBytes(4);
      // The layout is a little-endian year in bytes 0 and 1, then the month, then the day. For
      // example, 10 01 gives year 0x0110 = 272.
      if(bV != null && bV.Length > 1) {
        int year        = bV[1] << 8 | bV[0];
        if(year > 0 && bV.Length > 3) {
          try {
            // An impossible date such as month 13 or day 0 is swallowed here, and the default
            // DateOnly is returned.
            dtBack      = new DateOnly(year, bV[2], bV[3]);
            }
          catch { }
          }
        }
      return dtBack;
      }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    internal TimeOnly GetBinaryTimeOnlyValue() {
      TimeOnly dtBack   = new TimeOnly();
      byte[] bV         = ReadBytes(3);
      if(bV != null && bV.Length > 2) {
        try {
          // The three bytes are hour, minute and second; out-of-range values leave the result at
          // midnight.
          dtBack        = new TimeOnly(bV[0], bV[1], bV[2]);
          }
        catch { }
        }
      return dtBack;
      }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    internal DateTime GetBinaryDateStampValue() {
      // Always reads 8 bytes, so every part of the stamp is present when it reaches
      // GetBinaryDateStamp.
      byte[] bV         = ReadBytes(8);
      return GetBinaryDateStamp(bV);
      }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static DateTime GetBinaryDateStamp(byte[] bV) {
      DateTime dtBack   = DateTime.MinValue;
      if(bV != null && bV.Length > 1) {
        byte[] date     = new byte[8];
        // Parts missing from shorter arrays stay 0, which makes the month and day 0 and sends the
        // constructor into the catch, returning MinValue.
        int year        = bV[1] << 8 | bV[0];
        if(year > 0) {
          if(bV.Length > 2) {
            date[2]     = bV[2];  // month
            date[3]     = bV[3];  // day
            }
          if(bV.Length > 4) {
            date[4]     = bV[4];  // hour
            date[5]     = bV[5];  // minute
            }
          if(bV.Length > 6) {
            date[6]     = bV[6];  // second
            date[7]     = bV[7];  // msec
            }
          try {
            // The byte order is year (2 bytes), month, day, hour, minute, second, millisecond; any
            // invalid part falls through to DateTime.MinValue.
            return new DateTime(year, date[2], date[3], date[4], date[5], date[6], date[7]);
            }
          catch { }
          }
        }
      return dtBack;
      }

    #endregion

    #region Fields

    /// <summary>
    /// Index of the last byte in the current scope, set by ResetScope.
    /// </summary>
    private int           m_bufferMax;
    private bool          m_disposed;

    #endregion

    }
  }
