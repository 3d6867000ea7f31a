/*
 * Turns bytes into text by LZF compression followed by Base64 or, when protected, TEA encryption,
 * and turns such text back into bytes by the reverse steps. Both directions share one static lock,
 * so calls from all threads run one at a time.
 */
using IxmeFen.Encryption;
using System;

namespace IxmeFen.Compression
{
    public class LZFBase64
    {
        static object s_lzfLockEx = new object();

        public static string CompressToBase64(byte[] rawBytes, bool isProtected)
        {
            string result;
            lock (s_lzfLockEx)
            {
                LZFCompression lzfData = LZFCompression.Compress(rawBytes, true);
                if (isProtected)
                    result = TEAEncryption.EncryptToString(lzfData.Data);
                else
                    result = Convert.ToBase64String(lzfData.Data);
            }
            return result;
        }

        public static byte[] DeCompressBase64(string rawString, bool isProtected)
        {
            byte[] result;
            lock (s_lzfLockEx)
            {
                // Null or unused text yields null. Protected text must be Base64 of the encrypted
                // bytes, which are decrypted before decompression.
                if (rawString.IsUsed())
                {
                    byte[] comData = null;
                    if (isProtected)
                        comData = TEAEncryption.Decrypt(Convert.FromBase64String(rawString));
                    else
                        comData = Convert.FromBase64String(rawString);
                    result = LZFCompression.Decompress(comData, true).Data;
                }
                else
                    result = null;
            }
            return result;
        }
    }
}
