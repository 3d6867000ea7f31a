/*
 * Splits a PDF byte stream into tokens. ReadToken reads one byte to classify the next token. It
 * pushes that byte back when a sub-reader needs it, then hands off to ReadName, ReadNumber,
 * ReadLiteralString, ReadHexString, or ReadName followed by GetKeywordType. Callers pass a byte
 * buffer: its length caps how many value bytes a token can hold, and the returned count says how
 * many are valid. The stream position is the only state the readers share. Each reader leaves it
 * just past the token, using Seek(-1, Current) to return the lookahead byte when it stops on a
 * delimiter.
 */
using System.IO;

using Mivoza.Pdf.Core;

namespace Mivoza.Pdf.Render.NetCore
{
    internal class PdfTokenizer
    {
        /// <summary>
        /// Every reader advances this stream's position, which serves as the tokenizer's cursor
        /// between calls.
        /// </summary>
        private PdfStream stream;

        internal PdfTokenizer(PdfStream stream)
        {
            this.stream = stream;
        }

        /// <summary>
        /// Once the buffer is full, further name bytes are dropped rather than written past the
        /// end.
        /// </summary>
        private static void AppendNameByte(byte[] sb, ref int length, byte value)
        {
            if (length < sb.Length)
            {
                sb[length++] = value;
            }
        }

        internal static bool IsHexDigit(int b)
        {
            // Accepts the ASCII bytes 0-9, A-F and a-f.
            if ((b >= 48 && b <= 57) || (b >= 65 && b <= 70))
            {
                return true;
            }

            return (b >= 97 && b <= 102);
        }

        /// <summary>
        /// Converts one ASCII hex digit to 0-15, so 'B' (66) gives 66 - 65 + 10 = 11. Any other
        /// byte gives 0, so callers pass only bytes that are already known to be hex digits.
        /// </summary>
        internal static int HexValue(int b)
        {
            if (b >= 48 && b <= 57)
            {
                return b - 48;
            }

            if (b >= 65 && b <= 70)
            {
                return b - 65 + 10;
            }

            if (b >= 97 && b <= 102)
            {
                return b - 97 + 10;
            }

            return 0;
        }

        /// <summary>
        /// Maps a bare keyword in the first len bytes to its token. The first byte selects the
        /// candidates, then each is matched by exact length and bytes. Anything unmatched becomes
        /// Keyword.
        /// </summary>
        internal static PdfTokenType GetKeywordType(byte[] sb, int len)
        {
            if (len > 0)
            {
                // Each case compares the bytes against the ASCII spelling of the token name it
                // returns and also checks the length. A longer word with the same prefix therefore
                // falls through to Keyword, while an exact word such as obj maps to Obj.
                switch (sb[0])
                {
                    case 82:
                        if (len == 1 && sb[0] == 82)
                        {
                            return PdfTokenType.R;
                        }

                        break;
                    case 116:
                        if (len == 4 && sb[0] == 116 && sb[1] == 114 && sb[2] == 117 && sb[3] == 101)
                        {
                            return PdfTokenType.True;
                        }

                        if (len == 7 && sb[0] == 116 && sb[1] == 114 && sb[2] == 97 && sb[3] == 105 && sb[4] == 108 && sb[5] == 101 && sb[6] == 114)
                        {
                            return PdfTokenType.Trailer;
                        }

                        break;
                    case 102:
                        if (len == 5 && sb[0] == 102 && sb[1] == 97 && sb[2] == 108 && sb[3] == 115 && sb[4] == 101)
                        {
                            return PdfTokenType.False;
                        }

                        break;
                    case 110:
                        if (len == 4 && sb[0] == 110 && sb[1] == 117 && sb[2] == 108 && sb[3] == 108)
                        {
                            return PdfTokenType.Null;
                        }

                        break;
                    case 111:
                        if (len == 3 && sb[0] == 111 && sb[1] == 98 && sb[2] == 106)
                        {
                            return PdfTokenType.Obj;
                        }

                        break;
                    case 101:
                        if (len == 6 && sb[0] == 101 && sb[1] == 110 && sb[2] == 100 && sb[3] == 111 && sb[4] == 98 && sb[5] == 106)
                        {
                            return PdfTokenType.EndObj;
                        }

                        if (len == 9 && sb[0] == 101 && sb[1] == 110 && sb[2] == 100 && sb[3] == 115 && sb[4] == 116 && sb[5] == 114 && sb[6] == 101 && sb[7] == 97 && sb[8] == 109)
                        {
                            return PdfTokenType.EndStream;
                        }

                        break;
                    case 115:
                        if (len == 6 && sb[0] == 115 && sb[1] == 116 && sb[2] == 114 && sb[3] == 101 && sb[4] == 97 && sb[5] == 109)
                        {
                            return PdfTokenType.Stream;
                        }

                        if (len == 9 && sb[0] == 115 && sb[1] == 116 && sb[2] == 97 && sb[3] == 114 && sb[4] == 116 && sb[5] == 120 && sb[6] == 114 && sb[7] == 101 && sb[8] == 102)
                        {
                            return PdfTokenType.StartXRef;
                        }

                        break;
                    case 120:
                        if (len == 4 && sb[0] == 120 && sb[1] == 114 && sb[2] == 101 && sb[3] == 102)
                        {
                            return PdfTokenType.XRef;
                        }

                        break;
                }
            }

            // An empty buffer (len 0) also ends up here.
            return PdfTokenType.Keyword;
        }

        /// <summary>
        /// Reads until the first byte that is not white space, then steps back one byte so the next
        /// read returns it. At end of stream there is nothing to step back over.
        /// </summary>
        internal void SkipWhiteSpace()
        {
            int b;
            do
            {
                b = stream.ReadByte();
            }
            while (TokenizerHelper.IsWhiteSpace(b));
            if (b != -1)
            {
                stream.Seek(-1L, SeekOrigin.Current);
            }
        }

        /// <summary>
        /// Consumes the comment through the first CR or LF, and that line-end byte is consumed too.
        /// End of stream also stops the loop.
        /// </summary>
        internal void SkipComment()
        {
            int b;
            do
            {
                b = stream.ReadByte();
            }
            while (b != 10 && b != 13 && b != -1);
        }

        /// <summary>
        /// Reads a number into sb and returns its length. The token stays Integer for integers
        /// and becomes Real once a '.' is seen. If the first byte cannot start a number,
        /// it is pushed back and 0 is returned.
        /// </summary>
        internal int ReadNumber(byte[] sb, out PdfTokenType token)
        {
            int length = 0;
            token = PdfTokenType.Integer;
            bool isReal = false;
            bool isNumber = false;
            int b = stream.ReadByte();
            if (b != -1)
            {
                // A leading '.' goes straight to the fraction loop below. A sign or digit starts
                // the integer part. Any other byte is pushed back and 0 is returned.
                switch (b)
                {
                    case 46:
                        sb[length++] = (byte)b;
                        token = PdfTokenType.Real;
                        isReal = true;
                        break;
                    case 43:
                    case 45:
                    case 48:
                    case 49:
                    case 50:
                    case 51:
                    case 52:
                    case 53:
                    case 54:
                    case 55:
                    case 56:
                    case 57:
                        sb[length++] = (byte)b;
                        isNumber = true;
                        break;
                    default:
                        stream.Seek(-1L, SeekOrigin.Current);
                        break;
                }
            }

            // Signs are accepted at any position here, not only the first. The bytes 5-3 are
            // therefore collected as one Integer token of length 3.
            if (isNumber)
            {
                bool done = false;
                // The loop is bounded by the buffer, so when sb fills up the remaining digits stay
                // unread in the stream.
                while (length < sb.Length)
                {
                    b = stream.ReadByte();
                    if (b != -1)
                    {
                        switch (b)
                        {
                            // A '.' ends the integer part and, through isReal, starts the fraction
                            // loop.
                            case 46:
                                sb[length++] = (byte)b;
                                token = PdfTokenType.Real;
                                isReal = true;
                                done = true;
                                break;
                            case 43:
                            case 45:
                            case 48:
                            case 49:
                            case 50:
                            case 51:
                            case 52:
                            case 53:
                            case 54:
                            case 55:
                            case 56:
                            case 57:
                                sb[length++] = (byte)b;
                                break;
                            default:
                                stream.Seek(-1L, SeekOrigin.Current);
                                done = true;
                                break;
                        }
                    }
                    else
                    {
                        done = true;
                    }

                    if (done)
                    {
                        break;
                    }
                }
            }

            // The fraction takes only digits. Input -12.5x gives sb = "-12.5", length 5 and token
            // Real, and the 'x' is pushed back. Input .5 reaches this loop straight from the first
            // switch.
            if (isReal)
            {
                bool done = false;
                while (length < sb.Length)
                {
                    b = stream.ReadByte();
                    if (b != -1)
                    {
                        if (b >= 48 && b <= 57)
                        {
                            sb[length++] = (byte)b;
                            continue;
                        }

                        stream.Seek(-1L, SeekOrigin.Current);
                        done = true;
                    }
                    else
                    {
                        done = true;
                    }

                    if (done)
                    {
                        break;
                    }
                }
            }

            return length;
        }

        /// <summary>
        /// Collects name or keyword bytes until white space, a delimiter, '%' or end of stream.
        /// ReadToken has already consumed a leading '/', so it is not stored.
        /// </summary>
        internal int ReadName(byte[] sb)
        {
            int length = 0;
            bool done = false;
            int b;
            while (length < sb.Length)
            {
                b = stream.ReadByte();
                switch (b)
                {
                    case -1:
                        done = true;
                        break;
                    case 0:
                    case 9:
                    case 10:
                    case 12:
                    case 13:
                    case 32:
                    case 37:
                    case 40:
                    case 41:
                    case 47:
                    case 60:
                    case 62:
                    case 91:
                    case 93:
                    case 123:
                    case 125:
                        // The terminator is pushed back so the next ReadToken call sees it as the
                        // start of the following token.
                        stream.Seek(-1L, SeekOrigin.Current);
                        done = true;
                        break;
                    // A '#' followed by two hex digits becomes one byte: #20 gives 0x20. When the
                    // escape is incomplete, the bytes read are kept as they are instead of being
                    // decoded.
                    case 35:
                        {
                            bool hasHighDigit = true;
                            int high = -1;
                            int low = -1;
                            int first = stream.ReadByte();
                            switch (first)
                            {
                                case -1:
                                    AppendNameByte(sb, ref length, 35);
                                    AppendNameByte(sb, ref length, (byte)first);
                                    done = true;
                                    break;
                                case 48:
                                case 49:
                                case 50:
                                case 51:
                                case 52:
                                case 53:
                                case 54:
                                case 55:
                                case 56:
                                case 57:
                                    // The first digit is the high nibble, shifted left by 4.
                                    // Subtraction binds tighter than <<, so '4' gives 4 << 4 = 64.
                                    high = first - 48 << 4;
                                    break;
                                case 97:
                                case 98:
                                case 99:
                                case 100:
                                case 101:
                                case 102:
                                    high = first - 97 + 10 << 4;
                                    break;
                                case 65:
                                case 66:
                                case 67:
                                case 68:
                                case 69:
                                case 70:
                                    high = first - 65 + 10 << 4;
                                    break;
                                // When the byte after '#' is not a hex digit, both bytes are kept:
                                // #G stays #G. Setting hasHighDigit to false skips reading a
                                // second digit.
                                default:
                                    AppendNameByte(sb, ref length, 35);
                                    AppendNameByte(sb, ref length, (byte)first);
                                    hasHighDigit = false;
                                    break;
                            }

                            if (!done && hasHighDigit)
                            {
                                int second = stream.ReadByte();
                                switch (second)
                                {
                                    case -1:
                                        AppendNameByte(sb, ref length, 35);
                                        AppendNameByte(sb, ref length, (byte)first);
                                        done = true;
                                        break;
                                    case 48:
                                    case 49:
                                    case 50:
                                    case 51:
                                    case 52:
                                    case 53:
                                    case 54:
                                    case 55:
                                    case 56:
                                    case 57:
                                        low = second - 48;
                                        break;
                                    case 97:
                                    case 98:
                                    case 99:
                                    case 100:
                                    case 101:
                                    case 102:
                                        low = second - 97 + 10;
                                        break;
                                    case 65:
                                    case 66:
                                    case 67:
                                    case 68:
                                    case 69:
                                    case 70:
                                        low = second - 65 + 10;
                                        break;
                                    // A valid first digit with an invalid second keeps all three
                                    // bytes, so #4z stays #4z. low stays -1, which skips the
                                    // combine step.
                                    default:
                                        AppendNameByte(sb, ref length, 35);
                                        AppendNameByte(sb, ref length, (byte)first);
                                        AppendNameByte(sb, ref length, (byte)second);
                                        break;
                                }
                            }

                            // Both nibbles are added: #4A gives 64 + 10 = 74.
                            if (!done && high != -1 && low != -1)
                            {
                                AppendNameByte(sb, ref length, (byte)(high + low));
                            }

                            break;
                        }

                    default:
                        // The while condition has already ensured there is room, so this direct
                        // write stays in bounds.
                        sb[length++] = (byte)b;
                        break;
                }

                if (done)
                {
                    break;
                }
            }

            return length;
        }

        /// <summary>
        /// Reads the body of a (...) string; ReadToken has already consumed the opening
        /// parenthesis. depth counts unescaped parentheses so that balanced inner pairs are kept as
        /// data. Setting length to sb.Length ends the loop, and result carries the byte count.
        /// </summary>
        internal int ReadLiteralString(byte[] sb)
        {
            int length = 0;
            int result = 0;
            int depth = 1;
            int octal = 0;
            int b = 0;
            while (length < sb.Length)
            {
                b = stream.ReadByte();
                switch (b)
                {
                    case -1:
                        result = length;
                        length = sb.Length;
                        break;
                    case 40:
                        depth++;
                        sb[length++] = (byte)b;
                        break;
                    case 41:
                        depth--;
                        // Only the parenthesis that brings depth back to 0 closes the string, and
                        // it is not stored.
                        if (depth == 0)
                        {
                            result = length;
                            length = sb.Length;
                        }
                        else
                        {
                            sb[length++] = (byte)b;
                        }

                        break;
                    // Backslash escapes. Each branch writes at most one byte, so the bound checked
                    // at the top of the loop still holds.
                    case 92:
                        b = stream.ReadByte();
                        switch (b)
                        {
                            case -1:
                                result = length;
                                length = sb.Length;
                                break;
                            // A backslash followed by a line end is a line continuation and
                            // produces no byte.
                            case 10:
                                break;
                            case 13:
                                {
                                    // After a CR, a following LF is consumed as part of the same
                                    // line end. Any other byte is pushed back.
                                    b = stream.ReadByte();
                                    if (b != 10 && b != -1)
                                    {
                                        stream.Seek(-1L, SeekOrigin.Current);
                                    }

                                    break;
                                }

                            case 110:
                                sb[length++] = 10;
                                break;
                            case 114:
                                sb[length++] = 13;
                                break;
                            case 116:
                                sb[length++] = 9;
                                break;
                            case 98:
                                sb[length++] = 8;
                                break;
                            case 102:
                                sb[length++] = 12;
                                break;
                            case 40:
                                sb[length++] = 40;
                                break;
                            case 41:
                                sb[length++] = 41;
                                break;
                            case 92:
                                sb[length++] = 92;
                                break;
                            case 48:
                            case 49:
                            case 50:
                            case 51:
                            case 52:
                            case 53:
                            case 54:
                            case 55:
                            case 56:
                            case 57:
                                {
                                    // Takes up to three digits, each one multiplying the total by
                                    // 8, and pushes back the first byte that is not a digit. \101
                                    // gives 1*64 + 0*8 + 1 = 65. \7 gives 7.
                                    octal = b - 48;
                                    b = stream.ReadByte();
                                    if (b >= 48 && b <= 57)
                                    {
                                        octal = octal * 8 + (b - 48);
                                        b = stream.ReadByte();
                                        if (b >= 48 && b <= 57)
                                        {
                                            octal = octal * 8 + (b - 48);
                                        }
                                        else if (b != -1)
                                        {
                                            stream.Seek(-1L, SeekOrigin.Current);
                                        }
                                    }
                                    else if (b != -1)
                                    {
                                        stream.Seek(-1L, SeekOrigin.Current);
                                    }

                                    // The cast keeps the low 8 bits, so \777 (511) becomes 255.
                                    sb[length++] = (byte)octal;
                                    break;
                                }

                            default:
                                // An unknown escape drops the backslash and keeps the byte, so \q
                                // stores q.
                                sb[length++] = (byte)b;
                                break;
                        }

                        break;
                    default:
                        sb[length++] = (byte)b;
                        break;
                }
            }

            return result;
        }

        /// <summary>
        /// Reads the body of a &lt;...&gt; string; ReadToken has already consumed the '&lt;'. Every
        /// two hex digits form one byte. Bytes that are neither hex digits nor '&gt;' match no case
        /// and are skipped, which lets white space appear between digits.
        /// </summary>
        internal int ReadHexString(byte[] sb)
        {
            int length = 0;
            int result = 0;
            bool hasHighNibble = false;
            int high = 0;
            while (length < sb.Length)
            {
                int b = stream.ReadByte();
                switch (b)
                {
                    case -1:
                        result = length;
                        length = sb.Length;
                        break;
                    case 48:
                    case 49:
                    case 50:
                    case 51:
                    case 52:
                    case 53:
                    case 54:
                    case 55:
                    case 56:
                    case 57:
                    case 97:
                    case 98:
                    case 99:
                    case 100:
                    case 101:
                    case 102:
                    case 65:
                    case 66:
                    case 67:
                    case 68:
                    case 69:
                    case 70:
                        // The first digit of a pair is held in high, and the second completes the
                        // byte. For 4A the result is 4*16 + 10 = 74. A final digit without a
                        // partner adds no byte, so <4A 6> yields only 74.
                        if (hasHighNibble)
                        {
                            sb[length] = (byte)(high * 16 + HexValue(b));
                            length++;
                        }
                        else
                        {
                            high = HexValue(b);
                        }

                        hasHighNibble = !hasHighNibble;
                        break;
                    case 62:
                        result = length;
                        length = sb.Length;
                        break;
                }
            }

            return result;
        }

        /// <summary>
        /// Reads the next token, writing any value bytes into sb, and returns their length with the
        /// kind in token. White space and comments loop. At end of stream the token is
        /// EndOfStream.
        /// </summary>
        internal int ReadToken(byte[] sb, out PdfTokenType token)
        {
            int result = 0;
            bool reading = true;
            // The loop repeats only after white space or a comment. Every other branch returns or
            // stops the loop.
            while (reading)
            {
                int b = stream.ReadByte();
                switch (b)
                {
                    case -1:
                        token = PdfTokenType.EndOfStream;
                        return result;
                    case 0:
                    case 9:
                    case 10:
                    case 12:
                    case 13:
                    case 32:
                        // The byte already read was white space, and SkipWhiteSpace consumes the
                        // rest of the run.
                        SkipWhiteSpace();
                        break;
                    case 37:
                        SkipComment();
                        break;
                    case 47:
                        // The '/' is already consumed, so the name comes back without it.
                        result = ReadName(sb);
                        token = PdfTokenType.Name;
                        return result;
                    case 40:
                        result = ReadLiteralString(sb);
                        token = PdfTokenType.String;
                        return result;
                    case 41:
                        // A ')' outside a string is invalid. Leaving the loop leads to the -1
                        // return below.
                        token = PdfTokenType.Invalid;
                        reading = false;
                        break;
                    case 60:
                        b = stream.ReadByte();
                        // << opens a dictionary. Otherwise the byte after '<' is pushed back so
                        // that ReadHexString sees the first content byte.
                        if (b == 60)
                        {
                            token = PdfTokenType.DictionaryStart;
                        }
                        else
                        {
                            stream.Seek(-1L, SeekOrigin.Current);
                            result = ReadHexString(sb);
                            token = PdfTokenType.String;
                        }

                        return result;
                    case 62:
                        b = stream.ReadByte();
                        // >> closes a dictionary. A single '>' gives Invalid, and the byte after
                        // it has already been read.
                        if (b == 62)
                        {
                            token = PdfTokenType.DictionaryEnd;
                            return result;
                        }

                        token = PdfTokenType.Invalid;
                        reading = false;
                        break;
                    case 91:
                        token = PdfTokenType.ArrayStart;
                        return result;
                    case 93:
                        token = PdfTokenType.ArrayEnd;
                        return result;
                    case 123:
                        token = PdfTokenType.BraceOpen;
                        return result;
                    case 125:
                        token = PdfTokenType.BraceClose;
                        return result;
                    case 43:
                    case 45:
                    case 46:
                    case 48:
                    case 49:
                    case 50:
                    case 51:
                    case 52:
                    case 53:
                    case 54:
                    case 55:
                    case 56:
                    case 57:
                        {
                            // The first byte is pushed back because ReadNumber classifies it
                            // itself.
                            stream.Seek(-1L, SeekOrigin.Current);
                            result = ReadNumber(sb, out token);
                            return result;
                        }

                    default:
                        {
                            // Any other byte starts a bare word. It is read with the same stop
                            // bytes as a name and then classified, so obj gives Obj and an
                            // unlisted word gives Keyword with its bytes in sb.
                            stream.Seek(-1L, SeekOrigin.Current);
                            result = ReadName(sb);
                            token = GetKeywordType(sb, result);
                            return result;
                        }
                }
            }

            // -1 marks an invalid token, which keeps it apart from valid tokens whose value length
            // is 0.
            token = PdfTokenType.Invalid;
            return -1;
        }
    }
}
