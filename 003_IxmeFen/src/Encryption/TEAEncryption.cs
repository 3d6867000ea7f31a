using IxmeFen.Protected;

namespace IxmeFen.Encryption;

public class TEAEncryption
{
    #region Public methods
    
    /// <summary>
    /// The result is Base64 text, which the DecryptFromString overloads turn back into bytes before
    /// decrypting.
    /// </summary>
    public static string EncryptToString(byte[] data)
    {
        return Convert.ToBase64String(Encrypt(data));
    }

    /// <summary>
    /// This static method will encrypt the string passed to it using DatStoreKey
    /// </summary>
    /// <param name="data">string to encrypt</param>
    /// <returns>encrypted string</returns>
    public static string EncryptToString(string data)
    {
        return Convert.ToBase64String(Encrypt(data.ToUTF8()));
    }

    /// <summary>
    /// This static method will encrypt the string passed to it using supplied encryption key
    /// </summary>
    /// <param name="data">string to encrypt</param>
    /// <param name="key">encryption key</param>
    /// <returns>encrypted string</returns>
    public static string EncryptToString(string data, string key)
    {
        return Convert.ToBase64String(Encrypt(data.ToUTF8(), key.ToUTF8()));
    }

    /// <summary>
    /// This static method will decrypt the string passed to it using DatStoreKey
    /// </summary>
    /// <param name="data">string to decrypt</param>
    /// <returns>decrypted string</returns>
    public static string DecryptFromString(string data)
    {
        // The input must be valid Base64, otherwise Convert.FromBase64String throws a
        // FormatException before any decryption runs.
        return Decrypt(Convert.FromBase64String(data)).FromUTF8();
    }

    /// <summary>
    /// This static method will decrypt the string passed to it using supplied encryption key
    /// </summary>
    /// <param name="data">string to decrypt</param>
    /// <param name="key">encryption key</param>
    /// <returns>decrypted string</returns>
    public static string DecryptFromString(string data, string key)
    {
        // The key is UTF-8 encoded the same way as in EncryptToString(data, key), so the same key
        // string must be used on both sides.
        return Decrypt(Convert.FromBase64String(data), key.ToUTF8()).FromUTF8();
    }
    
    /// <summary>
    /// This static method will encrypt the bytes passed to it using DatStoreKey
    /// </summary>
    /// <param name="data">byte array to encrypt</param>
    /// <returns>encrypted byte array</returns>
    public static byte[] Encrypt(byte[] data)
    {
        // For null data, "data?.Length == 0" is false, so null is passed on to the keyed overload
        // and only an empty array returns early.
        if (data?.Length == 0)
            return data;
        byte[] key = ProtectedKeys.DatStoreKey;
        return Encrypt(data, key);
    }

    /// <summary>
    /// This static method will encrypt the bytes passed to it using supplied encryption key
    /// </summary>
    /// <param name="data">byte array to encrypt</param>
    /// <param name="key">encryption key</param>
    /// <returns>encrypted byte array</returns>
    public static byte[] Encrypt(byte[] data, byte[] key)
    {
        // Empty data or an empty key returns the input unchanged without calling
        // TEAEncryptionImpl. A null key is not caught by this check.
        if ((data?.Length == 0) || (key?.Length == 0))
            return data;
        return TEAEncryptionImpl.Encrypt(data, key);
    }

    /// <summary>
    /// This static method will decrypt the bytes passed in using DatStoreKey
    /// </summary>
    /// <param name="data">byte array to decrypt</param>
    /// <returns>decrypted byte array</returns>
    public static byte[] Decrypt(byte[] data)
    {
        if (data?.Length == 0) 
            return data;
        byte[] key = ProtectedKeys.DatStoreKey;
        return Decrypt(data, key);
    }

    /// <summary>
    /// This static method decrypts the bytes passed to it using supplied key
    /// </summary>
    /// <param name="data">byte array to decrypt</param>
    /// <param name="key">decryption key</param>
    /// <returns>decrypted byte array</returns>
    public static byte[] Decrypt(byte[] data, byte[] key)
    {
        // Same guard as Encrypt, so data encrypted with an empty key (returned unchanged) also
        // comes back unchanged here.
        if ((data?.Length == 0) || (key?.Length == 0))
            return data;
        return TEAEncryptionImpl.Decrypt(data, key);
    }

    #endregion
}
