/*
 * Holds four process-wide keys as SecureString fields, converting byte arrays in on set and back
 * out on get through the ToSecString and ToUTF8 extensions. HasData is true only when all four
 * keys pass IsUsed. Both Check and UpdateKeyInfo fill the keys only while it is false.
 */
namespace IxmeFen.Protected;

using System.Collections.Generic;
using System.Security;

using IxmeFen.Mvvm;

public static class ProtectedKeys {
    public static byte[] ZipFileKey {
        get { return s_zipFileKey.ToUTF8(); }
        set { s_zipFileKey = value.ToSecString(); }
    }
    public static byte[] DatStoreKey {
        get { return s_datStoreKey.ToUTF8(); }
        set { s_datStoreKey = value.ToSecString(); }
    }
    public static byte[] ImgStoreKey {
        get { return s_imgStoreKey.ToUTF8(); }
        set { s_imgStoreKey = value.ToSecString(); }
    }
    public static byte[] HashSecret {
        get { return s_hashSecret.ToUTF8(); }
        set { s_hashSecret = value.ToSecString(); }
    }
    public static bool HasData { get {
            return ZipFileKey.IsUsed() && DatStoreKey.IsUsed()
                && ImgStoreKey.IsUsed() && HashSecret.IsUsed();
        }
    }
    private static SecureString? s_zipFileKey = null;
    private static SecureString? s_datStoreKey = null;
    private static SecureString? s_imgStoreKey = null;
    private static SecureString? s_hashSecret = null;

    public static void Check(bool dirtyInit) {
        if (!HasData)
            new KeyVault().Read(null, dirtyInit);
    }
    /// <summary>
    /// Maps rawKeys[0] to rawKeys[3] in order; while keys are missing, fewer than four entries
    /// throws ArgumentOutOfRangeException, and once all keys are present the call changes nothing.
    /// </summary>
    public static void UpdateKeyInfo(List<byte[]> rawKeys) {
        if (!HasData) {
            ZipFileKey = rawKeys[0];
            DatStoreKey = rawKeys[1];
            ImgStoreKey = rawKeys[2];
            HashSecret = rawKeys[3];
        }
    }
}
