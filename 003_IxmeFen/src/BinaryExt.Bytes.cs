using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Security;
using System.Text;
using IxmeFen.Serializer;

public static partial class BinaryExt {
    public static byte[] ToUTF8(this string srcText) => srcText == null ? null : Encoding.UTF8.GetBytes(srcText);

    /// <summary>Decodes count bytes from index on; a count below 0 takes the rest.</summary>
    public static string FromUTF8(this byte[] srcBytes, int index = 0, int count = -1) {
        if (srcBytes == null) return null;
        return Encoding.UTF8.GetString(srcBytes, index, count < 0 ? srcBytes.Length - index : count);
    }

    /// <summary>The UTF-8 bytes of a secure string; null gives null.</summary>
    public static byte[] ToUTF8(this SecureString secText) {
        if (secText == null) return null;
        var textPtr = Marshal.SecureStringToGlobalAllocUnicode(secText);
        try {
            return Marshal.PtrToStringUni(textPtr, secText.Length).ToUTF8();
        }
        finally {
            Marshal.ZeroFreeGlobalAllocUnicode(textPtr);
        }
    }

    /// <summary>The UTF-8 bytes as a read-only secure string; null gives null.</summary>
    public static SecureString ToSecString(this byte[] srcBytes) {
        if (srcBytes == null) return null;
        var secText = new SecureString();
        foreach (var chr in srcBytes.FromUTF8()) secText.AppendChar(chr);
        secText.MakeReadOnly();
        return secText;
    }

    /// <summary>The guid of 16 bytes.</summary>
    public static Guid ToGuid(this byte[] srcBytes) => new Guid(srcBytes);

    /// <summary>A copy of count bytes from index on.</summary>
    public static byte[] Extract(this byte[] srcBytes, int index, int count) {
        var result = new byte[count];
        Array.Copy(srcBytes, index, result, 0, count);
        return result;
    }

    /// <summary>The bytes of both arrays in a new one; null counts as empty.</summary>
    public static byte[] MergeWith(this byte[] srcBytes, byte[] addBytes) {
        srcBytes ??= Array.Empty<byte>();
        addBytes ??= Array.Empty<byte>();
        var result = new byte[srcBytes.Length + addBytes.Length];
        srcBytes.CopyTo(result, 0);
        addBytes.CopyTo(result, srcBytes.Length);
        return result;
    }

    #region BinaryReader / BinaryWriter

    public static Guid ReadGuid(this BinaryReader binReader) => new Guid(binReader.ReadBytes(16));

    /// <summary>
    /// An Int32 count, then that many Int32 values. A count of zero yields null when allowNull is
    /// true and an empty array otherwise, as ReadObjArray does.
    /// </summary>
    public static int[] ReadInt32Array(this BinaryReader binReader, bool allowNull = true) {
        var count = binReader.ReadInt32();
        if (count == 0 && allowNull) return null;
        var result = new int[count];
        for (var i = 0; i < count; i++) result[i] = binReader.ReadInt32();
        return result;
    }

    /// <summary>An Int32 length, then that many bytes; a negative length stands for null.</summary>
    public static byte[] ReadBinArray(this BinaryReader binReader) {
        var count = binReader.ReadInt32();
        return count < 0 ? null : binReader.ReadBytes(count);
    }

    /// <summary>An Int32 byte length, then the UTF-8 bytes of the text.</summary>
    public static string ReadUTF8(this BinaryReader binReader) => binReader.ReadBinArray().FromUTF8();

    /// <summary>The bytes as they are, without a length; null writes nothing.</summary>
    public static void WriteBytes(this BinaryWriter binWriter, byte[] srcBytes) {
        if (srcBytes != null) binWriter.Write(srcBytes);
    }

    /// <summary>The bytes written so far by a writer of BinaryFactory.GetWriter().</summary>
    public static byte[] GetBinary(this BinaryWriter binWriter) {
        binWriter.Flush();
        return ((MemoryStream)binWriter.BaseStream).ToArray();
    }

    /// <summary>What ReadBinArray reads: an Int32 length (-1 for null), then the bytes.</summary>
    public static void WriteBinArray(this BinaryWriter binWriter, byte[] srcBytes) {
        binWriter.Write(srcBytes?.Length ?? -1);
        binWriter.WriteBytes(srcBytes);
    }

    /// <summary>What ReadUTF8 reads.</summary>
    public static void WriteUTF8(this BinaryWriter binWriter, string text) => binWriter.WriteBinArray(text.ToUTF8());

    /// <summary>What ReadInt32Array reads; null counts as empty.</summary>
    public static void WriteInt32Array(this BinaryWriter binWriter, int[] values) {
        binWriter.Write(values?.Length ?? 0);
        foreach (var value in values ?? []) binWriter.Write(value);
    }

    /// <summary>An Int32 count, then that many Int64 values; zero reads as null when allowNull is true.</summary>
    public static long[] ReadInt64Array(this BinaryReader binReader, bool allowNull = true) {
        var count = binReader.ReadInt32();
        if (count == 0 && allowNull) return null;
        var result = new long[count];
        for (var i = 0; i < count; i++) result[i] = binReader.ReadInt64();
        return result;
    }

    /// <summary>What ReadInt64Array reads; null counts as empty.</summary>
    public static void WriteInt64Array(this BinaryWriter binWriter, long[] values) {
        binWriter.Write(values?.Length ?? 0);
        foreach (var value in values ?? []) binWriter.Write(value);
    }

    /// <summary>An enum stored in one byte.</summary>
    public static T ReadEnumByte<T>(this BinaryReader binReader) where T : struct, Enum => (T)Enum.ToObject(typeof(T), binReader.ReadByte());

    /// <summary>An Int32 count, then one byte per enum value.</summary>
    public static T[] ReadByteArray<T>(this BinaryReader binReader) where T : struct, Enum {
        var result = new T[binReader.ReadInt32()];
        for (var i = 0; i < result.Length; i++) result[i] = binReader.ReadEnumByte<T>();
        return result;
    }

    /// <summary>What ReadByteArray reads; null counts as empty.</summary>
    public static void WriteByteArray<T>(this BinaryWriter binWriter, T[] values) where T : struct, Enum {
        binWriter.Write(values?.Length ?? 0);
        foreach (var value in values ?? []) binWriter.Write(Convert.ToByte(value));
    }

    /// <summary>An Int32 count, then each text as BinaryWriter writes strings; null counts as empty and a null text as "".</summary>
    public static void WriteTextArray(this BinaryWriter binWriter, string[] textArray) {
        binWriter.Write(textArray?.Length ?? 0);
        foreach (var text in textArray ?? Array.Empty<string>()) binWriter.Write(text ?? string.Empty);
    }

    /// <summary>
    /// One value of the type as BinaryWriter writes it: dates as day number, times and stamps as
    /// Int64, money as decimal, bytes as ReadBinArray reads them. A Nullable type is preceded by
    /// a bool that tells whether a value follows.
    /// </summary>
    public static object ReadObjVal(this BinaryReader binReader, EBtonValue objType) {
        if ((objType & EBtonValue.Nullable) != 0 && !binReader.ReadBoolean()) return null;
        return (objType & EBtonValue.Container) switch {
            EBtonValue.Bytes => binReader.ReadBinArray(),
            EBtonValue.String => binReader.ReadString(),
            EBtonValue.Boolean => binReader.ReadBoolean(),
            EBtonValue.SByte => binReader.ReadSByte(),
            EBtonValue.Byte => binReader.ReadByte(),
            EBtonValue.Int16 => binReader.ReadInt16(),
            EBtonValue.UInt16 => binReader.ReadUInt16(),
            EBtonValue.Int32 => binReader.ReadInt32(),
            EBtonValue.UInt32 => binReader.ReadUInt32(),
            EBtonValue.Int64 => binReader.ReadInt64(),
            EBtonValue.UInt64 => binReader.ReadUInt64(),
            EBtonValue.Single => binReader.ReadSingle(),
            EBtonValue.Double => binReader.ReadDouble(),
            EBtonValue.Guid => binReader.ReadGuid(),
            EBtonValue.DateOnly => DateOnly.FromDayNumber(binReader.ReadInt32()),
            EBtonValue.TimeOnly => new TimeOnly(binReader.ReadInt64()),
            EBtonValue.DateStamp => DateTime.FromBinary(binReader.ReadInt64()),
            >= EBtonValue.Money01 and <= EBtonValue.MoneyNano => binReader.ReadDecimal(),
            _ => throw new NotSupportedException($"no plain binary form for {objType}")
        };
    }

    /// <summary>Writes what ReadObjVal reads; a null without the Nullable flag writes the type's default.</summary>
    public static void WriteObjVal(this BinaryWriter binWriter, EBtonValue objType, object objValue) {
        if ((objType & EBtonValue.Nullable) != 0) {
            binWriter.Write(objValue != null);
            if (objValue == null) return;
        }
        switch (objType & EBtonValue.Container) {
            case EBtonValue.Bytes: binWriter.WriteBinArray((byte[])objValue); break;
            case EBtonValue.String: binWriter.Write((string)objValue ?? string.Empty); break;
            case EBtonValue.Boolean: binWriter.Write((bool)(objValue ?? false)); break;
            case EBtonValue.SByte: binWriter.Write(Convert.ToSByte(objValue)); break;
            case EBtonValue.Byte: binWriter.Write(Convert.ToByte(objValue)); break;
            case EBtonValue.Int16: binWriter.Write(Convert.ToInt16(objValue)); break;
            case EBtonValue.UInt16: binWriter.Write(Convert.ToUInt16(objValue)); break;
            case EBtonValue.Int32: binWriter.Write(Convert.ToInt32(objValue)); break;
            case EBtonValue.UInt32: binWriter.Write(Convert.ToUInt32(objValue)); break;
            case EBtonValue.Int64: binWriter.Write(Convert.ToInt64(objValue)); break;
            case EBtonValue.UInt64: binWriter.Write(Convert.ToUInt64(objValue)); break;
            case EBtonValue.Single: binWriter.Write(Convert.ToSingle(objValue)); break;
            case EBtonValue.Double: binWriter.Write(Convert.ToDouble(objValue)); break;
            case EBtonValue.Guid: binWriter.Write(((Guid)(objValue ?? Guid.Empty)).ToByteArray()); break;
            case EBtonValue.DateOnly: binWriter.Write(((DateOnly)(objValue ?? default(DateOnly))).DayNumber); break;
            case EBtonValue.TimeOnly: binWriter.Write(((TimeOnly)(objValue ?? default(TimeOnly))).Ticks); break;
            case EBtonValue.DateStamp: binWriter.Write(((DateTime)(objValue ?? default(DateTime))).ToBinary()); break;
            case >= EBtonValue.Money01 and <= EBtonValue.MoneyNano: binWriter.Write(Convert.ToDecimal(objValue)); break;
            default: throw new NotSupportedException($"no plain binary form for {objType}");
        }
    }

    #endregion
}
