/*
 * Loads the protected keys through a native export, which receives the key buffer as a string and
 * returns a string array. Elements 1 to 4 are stored, in order, as ProtectedKeys.ZipFileKey,
 * DatStoreKey, ImgStoreKey and HashSecret. Exceptions are swallowed, so the result is simply
 * ProtectedKeys.HasData after the attempt.
 */
namespace IxmeFen.Protected;

using System;
using System.Runtime.InteropServices;

public class KeyVault {
    [DllImport("IxvaLin.win.res.dll", EntryPoint = "GetBuffering", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
    private static extern void GetBuffering([MarshalAs(UnmanagedType.BStr)] string input, [MarshalAs(UnmanagedType.SafeArray)] out string[] array);

    public bool Read(byte[]? keyVault, bool dirtyInit) {
        string[]? arrBuff = null;
        // Without a buffer, a built-in one is used only when dirtyInit is set or a debugger is
        // attached; otherwise Debugger.Break is called.
        if (keyVault == null) {
            if (dirtyInit || System.Diagnostics.Debugger.IsAttached) {
                var appId = new Guid(0x00000000, 0x0000, 0x0000, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00);
                keyVault = appId.ToString("N").ToUTF8();
            }
            else
                System.Diagnostics.Debugger.Break();
        }
        try {
            GetBuffering(keyVault!.FromUTF8(), out arrBuff);
            if (arrBuff != null && arrBuff.Length > 0) {
                ProtectedKeys.ZipFileKey = arrBuff[1].ToUTF8();
                ProtectedKeys.DatStoreKey = arrBuff[2].ToUTF8();
                ProtectedKeys.ImgStoreKey = arrBuff[3].ToUTF8();
                ProtectedKeys.HashSecret = arrBuff[4].ToUTF8();
            }
        }
        catch { }

        return ProtectedKeys.HasData;
    }
}
