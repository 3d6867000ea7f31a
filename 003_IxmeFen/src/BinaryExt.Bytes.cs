using System;
using System.Text;

public static partial class BinaryExt {
    public static byte[] ToUTF8(this string srcText) => srcText == null ? null : Encoding.UTF8.GetBytes(srcText);

    /// <summary>Decodes count bytes from index on; a count below 0 takes the rest.</summary>
    public static string FromUTF8(this byte[] srcBytes, int index = 0, int count = -1) {
        if (srcBytes == null) return null;
        return Encoding.UTF8.GetString(srcBytes, index, count < 0 ? srcBytes.Length - index : count);
    }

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
}
