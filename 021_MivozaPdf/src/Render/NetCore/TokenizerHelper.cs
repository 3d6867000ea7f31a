/*
 * Static byte and string helpers used around tokenizing: pattern search and comparison in byte
 * arrays, the PDF white-space and delimiter classes, escaping and unescaping of name strings,
 * filling buffers, random bytes and strings, and parsing enums from names. The private constructor
 * means the class is only used through its static members.
 */
using System;
using System.Globalization;
using System.Security.Cryptography;
using System.Text;

namespace Mivoza.Pdf.Render.NetCore
{
    internal class TokenizerHelper
    {
        private TokenizerHelper()
        {
        }

        /// <summary>
        /// 62 characters, matching the Next(62) bound in RandomString.
        /// </summary>
        private static string alphanumericCharacters = "ABCDEFGHIJKLMNOPQRSTUVWXYZabcdefghijklmnopqrstuvwxyz0123456789";

        /// <summary>
        /// Searches sb from index it for bytePat and returns the first matching position or -1. The
        /// pattern is compared right to left. On a mismatch, the shift comes from skipTable, which
        /// records for each pattern byte its distance from the pattern's end (later occurrences
        /// overwrite earlier ones), and is never less than 1.
        /// </summary>
        internal static int IndexOf(byte[] sb, int it, byte[] bytePat)
        {
            int position = 0;
            byte[] skipTable = new byte[256];
            for (position = 0; position < bytePat.Length; position++)
            {
                skipTable[bytePat[position]] = (byte)(bytePat.Length - position - 1);
            }

            position = it;
            while (position <= sb.Length - bytePat.Length)
            {
                int i;
                for (i = bytePat.Length - 1; i >= 0 && bytePat[i] == sb[position + i]; i--)
                {
                }

                if (i < 0)
                {
                    return position;
                }

                // Pattern "ab" gives skipTable['a'] = 1 and skipTable['b'] = 0. A mismatch at i =
                // 1 on the byte 'a' shifts by max(1 - 2 + 1 + 1, 1) = 1.
                position += Math.Max(skipTable[sb[position + i]] - bytePat.Length + 1 + i, 1);
            }

            return -1;
        }

        /// <summary>
        /// Compares count bytes starting at the two offsets. A count of 0 returns true.
        /// </summary>
        internal static bool BytesEqual(byte[] sb, int itLocal, byte[] bytePat, int itPat, int count)
        {
            bool result = true;
            for (int i = 0; i < count; i++)
            {
                if (sb[itLocal + i] != bytePat[itPat + i])
                {
                    result = false;
                    break;
                }
            }

            return result;
        }

        internal static bool IsWhiteSpace(int b)
        {
            // The six PDF white-space bytes are NUL, tab, LF, FF, CR and space. End of stream (-1)
            // is false, which is how SkipWhiteSpace stops.
            if (b != 0 && b != 9 && b != 10 && b != 12 && b != 13)
            {
                return b == 32;
            }

            return true;
        }

        internal static bool IsDelimiter(int b)
        {
            // The nine delimiters are ( ) < > [ ] { } and /. '%' is not among them, so EscapeName
            // tests it separately.
            if (b != 40 && b != 41 && b != 60 && b != 62 && b != 91 && b != 93 && b != 123 && b != 125)
            {
                return b == 47;
            }

            return true;
        }

        internal static string EscapeName(string sb)
        {
            return EscapeName(sb, twoForwardSlashes: false);
        }

        internal static string EscapeName(string sb, bool twoForwardSlashes)
        {
            // With twoForwardSlashes set, the output starts with "/" and the first input character
            // is skipped.
            StringBuilder stringBuilder = new StringBuilder(twoForwardSlashes ? "/" : "");
            for (int i = (twoForwardSlashes ? 1 : 0); i < sb.Length; i++)
            {
                // Delimiters, white space, non-ASCII characters, '#' and '%' become #XX from the
                // character's low byte. A space becomes #20, and U+00E9 becomes #E9.
                if (IsDelimiter(sb[i]) || IsWhiteSpace(sb[i]) || sb[i] > '\u007f' || sb[i] == '#' || sb[i] == '%')
                {
                    stringBuilder.AppendFormat(CultureInfo.InvariantCulture, "#{0:X2}", (byte)sb[i]);
                }
                else
                {
                    stringBuilder.Append(sb[i]);
                }
            }

            return stringBuilder.ToString();
        }

        internal static string UnescapeName(string sb)
        {
            if (sb == null)
            {
                return "";
            }

            StringBuilder stringBuilder = new StringBuilder();
            for (int i = 0; i < sb.Length; i++)
            {
                // An escape is decoded only when two characters follow and at least one more
                // character comes after them. So #41 becomes A, and x#4 stays as it is. int.Parse
                // throws on a pair that is not hex.
                if (sb[i] == '#' && i + 2 < sb.Length)
                {
                    int value = int.Parse(sb.Substring(i + 1, 2), NumberStyles.HexNumber);
                    stringBuilder.Append((char)value);
                    i += 2;
                }
                else
                {
                    stringBuilder.Append(sb[i]);
                }
            }

            return stringBuilder.ToString();
        }

        /// <summary>
        /// Sets the first 32 bytes directly, then copies the filled prefix forward in blocks that
        /// double in size. For 100 bytes: 32 are set, 32 are copied to offset 32, then min(64, 36)
        /// = 36 are copied to offset 64.
        /// </summary>
        internal static void Fill(byte[] b, byte v)
        {
            int blockSize = 32;
            int index = 0;
            int limit = Math.Min(blockSize, b.Length);
            while (index < limit)
            {
                b[index++] = v;
            }

            limit = b.Length;
            while (index < limit)
            {
                Buffer.BlockCopy(b, 0, b, index, Math.Min(blockSize, limit - index));
                index += blockSize;
                blockSize *= 2;
            }
        }

        internal static byte[] RandomBytes(int size)
        {
            byte[] bytes = new byte[size];
            // The bytes come from the platform's cryptographic random number generator.
            using (RandomNumberGenerator generator = RandomNumberGenerator.Create())
            {
                generator.GetBytes(bytes);
            }

            return bytes;
        }

        internal static string RandomString(int size)
        {
            // Seeded from the current memory use, the clock ticks and the tick count, then each
            // character is drawn from the 62-character set.
            Random random = new Random((int)(GC.GetTotalMemory(false) + DateTime.Now.Ticks + Environment.TickCount));
            StringBuilder stringBuilder = new StringBuilder();
            for (int i = 0; i < size; i++)
            {
                stringBuilder.Append(alphanumericCharacters[random.Next(62)]);
            }

            return stringBuilder.ToString();
        }

        internal static T ParseEnum<T>(string sb, T nodefault)
        {
            T result = nodefault;
            // The first character, such as a leading '/', is dropped. Enum.IsDefined is
            // case-sensitive, so only an exact member name parses: "/Foo" gives Foo. Strings of
            // length 1 or less, and unknown names, return nodefault.
            if (sb.Length > 1)
            {
                sb = sb.Substring(1);
                if (Enum.IsDefined(typeof(T), sb))
                {
                    result = (T)Enum.Parse(typeof(T), sb, ignoreCase: true);
                }
            }

            return result;
        }
    }
}
