/*
 * Builds a stored password hash: an HMAC-SHA256 of the password bytes, keyed with
 * ProtectedKeys.HashSecret, with one byte of password length in front of it. Both public overloads
 * return null for null or empty input, so the result is either null or 33 bytes.
 */
using System.Security.Cryptography;
using IxmeFen.Protected;

namespace IxmeFen.Encryption;

public class HashUtil
{
    #region Public methods

    public static byte[] HashPassword(string password)
    {
        if (password?.Length > 0)
        {
            byte[] byBytes = password.ToUTF8();
            return InternalHashPassword(byBytes, password.Length);
        }
        return null;
    }

    public static byte[] HashPassword(byte[] password)
    {
        if (password?.Length > 0)
        {
            return InternalHashPassword(password, password.Length);
        }
        return null;
    }

    private static byte[] InternalHashPassword(byte[] data, int strLength)
    {
        byte[] byHash = GenerateEncodedSignature(data, ProtectedKeys.HashSecret);
        byte[] byStore = new byte[byHash.Length + 1];

        // The length is cut to one byte, so a length of 300 is stored as 44. The string overload
        // passes the character count, not the UTF-8 byte count.
        byStore[0] = (byte)strLength;
        Buffer.BlockCopy(byHash, 0, byStore, 1, byHash.Length);
        return byStore;
    }
    
    private static byte[] GenerateEncodedSignature(byte[] data, byte[] key)
    {
        HMACSHA256 hmac = new HMACSHA256(key);
        return hmac.ComputeHash(data);
    }

    #endregion
}
