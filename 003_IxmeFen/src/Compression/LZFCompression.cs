/*
 * Compresses and expands byte arrays in the LZF layout described below, each call returning a new
 * instance whose Data holds the result, or null for null input. Compress looks up earlier copies
 * of each three-byte prefix through a hash table and writes any pending literals before each back
 * reference. Decompress replays the literals and copies references byte by byte from its own
 * output. Both calls must be given the same withLength.
 */
using System;
using System.Collections.Generic;

namespace IxmeFen.Compression
{
    /// <summary>
    /// LZF compression: a stream of literal runs (a control byte below 32 gives the run length less
    /// one) and back references (length in the top three bits, 7 meaning a length byte follows,
    /// then a 13-bit distance). With withLength the stream starts with the original length as four
    /// little-endian bytes.
    /// </summary>
    public class LZFCompression
    {
        const int cHashLog = 14;
        /// <summary>
        /// This is the longest literal run, and also the bound that tells a literal control byte (0
        /// to 31) from a reference control byte (32 and up).
        /// </summary>
        const int cMaxLit = 32;
        const int cMaxOff = 1 << 13;
        /// <summary>
        /// 264 = 7 + 255 + 2, the longest match the three length bits plus the extra length byte
        /// can express.
        /// </summary>
        const int cMaxRef = (1 << 8) + (1 << 3);

        public byte[] Data { get; private set; }

        private LZFCompression(byte[] data) { Data = data; }

        public static LZFCompression Compress(byte[] rawData, bool withLength = true)
        {
            if (rawData == null)
                return new LZFCompression(null);

            var output = new List<byte>(rawData.Length / 2 + 16);
            if (withLength)
                output.AddRange(BitConverter.GetBytes(rawData.Length));

            var hashTable = new int[1 << cHashLog];
            Array.Fill(hashTable, -1);
            int ip = 0, litStart = 0;
            while (ip + 2 < rawData.Length)
            {
                uint triple = (uint)(rawData[ip] << 16 | rawData[ip + 1] << 8 | rawData[ip + 2]);
                int hash = (int)((triple * 2654435761u) >> (32 - cHashLog));
                int reference = hashTable[hash];
                hashTable[hash] = ip;
                int offset = ip - reference - 1;
                // Comparing the three bytes rules out hash collisions. Positions inside an emitted
                // match are never entered in the table.
                if (reference < 0 || offset >= cMaxOff || rawData[reference] != rawData[ip]
                    || rawData[reference + 1] != rawData[ip + 1] || rawData[reference + 2] != rawData[ip + 2])
                {
                    ip++;
                    continue;
                }
                // A match may run past ip into itself, which the byte-wise copy in Decompress
                // reproduces.
                int length = 3, maxLength = Math.Min(rawData.Length - ip, cMaxRef);
                while (length < maxLength && rawData[reference + length] == rawData[ip + length])
                    length++;

                AddLiterals(output, rawData, litStart, ip);
                // For "aaaaaa", the first 'a' becomes a literal run with control 0, then a match
                // of 5 at distance 1 follows: lenCode 3 gives control byte 96 and offset byte 0.
                // Since length is at least 3, lenCode is at least 1, so the control byte is always
                // 32 or more.
                int lenCode = length - 2;
                if (lenCode < 7)
                    output.Add((byte)((offset >> 8) + (lenCode << 5)));
                else
                {
                    output.Add((byte)((offset >> 8) + (7 << 5)));
                    output.Add((byte)(lenCode - 7));
                }
                output.Add((byte)offset);
                ip += length;
                litStart = ip;
            }
            // The last two bytes can never start a match and always end up here. Empty input gives
            // only the length prefix, or no bytes at all.
            AddLiterals(output, rawData, litStart, rawData.Length);
            return new LZFCompression(output.ToArray());
        }

        public static LZFCompression Decompress(byte[] lzfData, bool withLength = true)
        {
            if (lzfData == null)
                return new LZFCompression(null);

            int ip = withLength ? sizeof(int) : 0;
            var output = new List<byte>(withLength ? BitConverter.ToInt32(lzfData, 0) : lzfData.Length * 2);
            while (ip < lzfData.Length)
            {
                int ctrl = lzfData[ip++];
                if (ctrl < cMaxLit)
                {
                    for (int count = ctrl + 1; count > 0; count--)
                        output.Add(lzfData[ip++]);
                    continue;
                }
                int length = ctrl >> 5;
                if (length == 7)
                    length += lzfData[ip++];
                // This inverts the encoding. For the "aaaaaa" reference the output count is 1, so
                // the copy starts at 0 and takes 5 bytes one at a time from the output as it
                // grows.
                int reference = output.Count - ((ctrl & 0x1f) << 8) - 1 - lzfData[ip++];
                for (length += 2; length > 0; length--)
                    output.Add(output[reference++]);
            }
            return new LZFCompression(output.ToArray());
        }

        private static void AddLiterals(List<byte> output, byte[] rawData, int start, int end)
        {
            while (start < end)
            {
                int count = Math.Min(cMaxLit, end - start);
                output.Add((byte)(count - 1));
                output.AddRange(new ArraySegment<byte>(rawData, start, count));
                start += count;
            }
        }
    }
}
