/*
 * Holds a PDF character-code to CID mapping. It keeps sorted code ranges that map either by
 * arithmetic or through a shared pool of values, plus the codespace ranges that decide how many
 * bytes make one code. A map comes from Parse reading a CMap stream's codespace, cidchar and
 * cidrange sections, from CreateIdentity, or by name through GetPredefined. Ranges go in through
 * AddRange or AddMapping, and Organize must run afterwards to sort and merge them.
 * GetValueFromDefault cuts a byte string into codes using the codespace ranges. MapOne or MapAll
 * then look each code up by binary search, falling back to the Parent map when no range holds it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using Mivoza.Pdf.Core;
using Mivoza.Pdf.Core.Cos;

namespace Mivoza.Pdf.Render.NetCore
{
    internal partial class PdfCMap
    {
        private string _name;
        /// <summary>
        /// Map consulted by MapOne and MapAll when no range here contains the code; null ends the
        /// chain.
        /// </summary>
        private PdfCMap _parent;

        /// <summary>
        /// Parse always sets this to true; CreateIdentity takes it from its argument.
        /// </summary>
        private bool _horizontal;
        /// <summary>
        /// Codespace ranges, each with a byte count and low and high bounds, which
        /// GetValueFromDefault uses to decide how many bytes form one code.
        /// </summary>
        private List<CodeSpaceRange> _notMapRanges;
        /// <summary>
        /// MapOne and MapAll binary-search these, so they must be sorted by CodeLow, which Organize
        /// does.
        /// </summary>
        private List<CMapRange> _ranges;
        /// <summary>
        /// Shared value pool: PoolEntry ranges index into it by code offset, and a PoolList range's
        /// Value points at a count followed by that many values.
        /// </summary>
        private List<ushort> _singleMappings;

        /// <summary>
        /// The lists are created here and never replaced, which lets CreateIdentity fill
        /// NotMapRanges through a collection initializer.
        /// </summary>
        internal PdfCMap()
        {
            _notMapRanges = new List<CodeSpaceRange>();
            _ranges = new List<CMapRange>();
            _singleMappings = new List<ushort>();
        }

        internal string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        internal PdfCMap Parent
        {
            get { return _parent; }
            set { _parent = value; }
        }

        internal bool Horizontal
        {
            get { return _horizontal; }
            set { _horizontal = value; }
        }

        internal List<CodeSpaceRange> NotMapRanges
        {
            get { return _notMapRanges; }
        }

        internal List<CMapRange> Ranges
        {
            get { return _ranges; }
        }

        internal List<ushort> SingleMappings
        {
            get { return _singleMappings; }
        }

        /// <summary>
        /// Appends to the pool unless it already holds 65536 entries, as many as a ushort index can
        /// address; callers must check the result.
        /// </summary>
        private bool AddSingleMapping(ushort mapping)
        {
            if (_singleMappings.Count >= 65536)
                return false;

            _singleMappings.Add(mapping);
            return true;
        }

        internal void AddRange(ushort codeLow, ushort codeHigh, CMapRangeType toType, ushort value)
        {
            // Inverted bounds are dropped silently, so a bad range adds nothing.
            if (codeLow > codeHigh)
                return;

            // Wide ranges are split so no stored Extent exceeds 16383, and each piece's value is
            // advanced by the same offset as its start. AddRange(100, 20000, Run, 5) becomes (100,
            // 16483, 5) and (16483, 20000, 16388). Code 16483 maps to 16388 in either piece.
            if ((codeHigh - codeLow) > 16383)
            {
                this.AddRange(codeLow, (ushort)(codeLow + 16383), toType, value);
                this.AddRange((ushort)(codeLow + 16383), codeHigh, toType, (ushort)(value + 16383));
                return;
            }

            // The width is stored as Extent rather than as the end code.
            var range = new CMapRange();
            range.CodeLow = codeLow;
            range.Extent = (ushort)(codeHigh - codeLow);
            range.Type = toType;
            range.Value = value;
            _ranges.Add(range);
        }

        /// <summary>
        /// Picks the range type from the width: (5, 5, 9) is Single, and (5, 8, 9) is a Run mapping
        /// 5..8 to 9..12. Inverted bounds compute as nonzero, become a Run, and are then dropped by
        /// AddRange.
        /// </summary>
        internal void AddMapping(ushort codeLow, ushort codeHigh, ushort value)
        {
            ushort singleCodeLow = codeLow;
            ushort singleCodeHigh = codeHigh;
            CMapRangeType to;
            if (codeHigh - codeLow != 0)
            {
                to = CMapRangeType.Run;
            }
            else
            {
                to = CMapRangeType.Single;
            }

            AddRange(singleCodeLow, singleCodeHigh, to, value);
        }

        /// <summary>
        /// Sorts the ranges and compacts them in place. A range whose codes and values both
        /// continue the kept range before it is folded into that range, either as a longer Run or
        /// by extending a pool-backed range. Every other range is copied forward. Runs stay within
        /// the 16383 width limit.
        /// </summary>
        internal void Organize()
        {
            // With zero or one range there is nothing to sort or merge.
            if (_ranges.Count <= 1)
                return;

            // Sorting first lets the loop consider only neighbours for merging, and lets MapOne
            // and MapAll binary-search later.
            _ranges.Sort(CMapRange.CompareByCodeLow);
            // outputIndex is the last kept range; each later range either folds into it or is
            // copied to the slot after it.
            int outputIndex = 0;
            int index = 1;
            CMapRange input = _ranges[index];
            for (; index < _ranges.Count; index++)
            {
                CMapRange output = _ranges[outputIndex];

                if (input.Type == CMapRangeType.PoolList)
                {
                    _ranges[++outputIndex] = _ranges[index];
                    continue;
                }

                // Merging is only tried when the next range starts at the code right after the
                // kept one ends.
                if (output.CodeHigh + 1 == _ranges[index].CodeLow)
                {
                    // The values continue too: kept codes 10..12 with Value 40 end at value 42, so
                    // a next range starting at code 13 with Value 43 extends the same sequence.
                    if (((output.CodeHigh - output.CodeLow) + output.Value) + 1 == _ranges[index].Value)
                    {
                        // Arithmetic ranges join into one Run only while the joined width stays
                        // within the 16383 limit that AddRange enforces.
                        if (output.Type == CMapRangeType.Single || output.Type == CMapRangeType.Run)
                        {
                            if ((_ranges[index].CodeHigh - output.CodeLow) <= 16383)
                            {
                                output.Type = CMapRangeType.Run;
                                output.Extent = (ushort)(_ranges[index].CodeHigh - output.CodeLow);
                                continue;
                            }
                        }
                        else if (output.Type == CMapRangeType.PoolEntry)
                        {
                            if (_ranges[index].Type == CMapRangeType.Single)
                            {
                                if ((_ranges[index].CodeHigh - output.CodeLow) <= 16383)
                                {
                                    // The next value joins the pool so the pool-backed range can
                                    // cover one more code; when the pool is full, that range is
                                    // kept separately instead.
                                    if (AddSingleMapping(_ranges[index].Value))
                                    {
                                        output.Extent = (ushort)(_ranges[index].CodeHigh - output.CodeLow);
                                        continue;
                                    }
                                    else
                                    {
                                        _ranges[++outputIndex] = _ranges[index];
                                        continue;
                                    }
                                }
                            }
                        }

                        if (output.Type == CMapRangeType.PoolEntry)
                        {
                            if (_ranges[index].Type == CMapRangeType.Run)
                            {
                                _ranges[++outputIndex] = _ranges[index];
                                continue;
                            }
                        }

                        // Any adjacent range that cannot be folded in is kept as its own entry.
                        _ranges[++outputIndex] = _ranges[index];
                        continue;
                    }
                    else
                    {
                        if (output.Type == CMapRangeType.Single)
                        {
                            if (_ranges[index].Type == CMapRangeType.Single)
                            {
                                // The non-short-circuit | runs both calls even when the first
                                // returns true, so both values are always attempted.
                                if (!(AddSingleMapping(output.Value) | AddSingleMapping(_ranges[index].Value)))
                                {
                                    output.Type = CMapRangeType.PoolEntry;
                                    output.Extent = (ushort)(_ranges[index].CodeHigh - output.CodeLow);
                                    // Points at the first of the two values just appended. If the
                                    // pool grows from 10 entries to 12, Value becomes 10, so
                                    // CodeLow reads pool[10] and the next code reads pool[11].
                                    output.Value = (ushort)(_singleMappings.Count - 2);
                                    continue;
                                }
                                else
                                {
                                    _ranges[++outputIndex] = _ranges[index];
                                    continue;
                                }
                            }
                        }
                        else if (output.Type == CMapRangeType.PoolEntry)
                        {
                            if (_ranges[index].Type == CMapRangeType.Single)
                            {
                                if ((_ranges[index].CodeHigh - output.CodeLow) <= 16383)
                                {
                                    if (!AddSingleMapping(_ranges[index].Value))
                                    {
                                        output.Extent = (ushort)(_ranges[index].CodeHigh - output.CodeLow);
                                        continue;
                                    }
                                    else
                                    {
                                        _ranges[++outputIndex] = _ranges[index];
                                        continue;
                                    }
                                }
                            }
                        }
                        _ranges[++outputIndex] = _ranges[index];
                        continue;
                    }
                }
                else
                {
                    // The codes are not adjacent, so no merge is possible.
                    _ranges[++outputIndex] = _ranges[index];
                    continue;
                }
            }

            // Drops the stale tail left behind by the in-place compaction.
            _ranges.RemoveRange(outputIndex + 1, _ranges.Count - outputIndex - 1);
        }

        /// <summary>
        /// Reads the code starting at offset length and reports in dimension how many bytes it
        /// used. A code is accepted once its bytes fall inside a codespace range with that exact
        /// byte count.
        /// </summary>
        internal int GetValueFromDefault(byte[] code, int length, out int dimension)
        {
            int value = 0;

            int ilen;
            // Reads at most four bytes, fewer near the end of the buffer. When length is at or
            // past the end, nothing is read and the fallback below applies.
            int num = Math.Min(code.Length - length, 4);
            for (int i = 0; i < num; i++)
            {
                // Builds the code big-endian one byte at a time and checks after each byte. With
                // bytes 0x12 0x34 and only a two-byte range 0x0000..0xFFFF, the first byte gives
                // no match. The second gives 0x1234 with dimension 2.
                value = (value << 8) | code[i + length];
                for (ilen = 0; ilen < _notMapRanges.Count; ilen++)
                {
                    if (_notMapRanges[ilen].ByteCount == i + 1 && value >= _notMapRanges[ilen].Low)
                    {
                        if (value <= _notMapRanges[ilen].High)
                        {
                            dimension = i + 1;
                            return value;
                        }
                    }
                }
            }

            // No codespace range matched, so the caller is told to skip one byte and gets code 0.
            dimension = 1;
            return 0;
        }

        /// <summary>
        /// Returns the single mapped value for code, or -1. The binary search assumes Organize has
        /// already sorted the ranges.
        /// </summary>
        internal int MapOne(int code)
        {
            int lo = 0;
            int hi = _ranges.Count - 1;
            while (lo <= hi)
            {
                int index = (lo + hi) >> 1;
                if (code < _ranges[index].CodeLow)
                {
                    hi = index - 1;
                    continue;
                }

                if (code > _ranges[index].CodeHigh)
                {
                    lo = index + 1;
                    continue;
                }

                // The code's offset within the range plus its Value: a range 32..126 with Value 1
                // maps code 37 to 6.
                int offset = code - _ranges[index].CodeLow + _ranges[index].Value;

                // For pool-backed ranges the same sum is a pool index rather than the result; an
                // index outside the pool gives -1.
                if (_ranges[index].Type == CMapRangeType.PoolEntry)
                {
                    if (offset < 0 || offset >= _singleMappings.Count)
                        return -1;

                    return _singleMappings[offset];
                }
                else if (_ranges[index].Type == CMapRangeType.PoolList)
                {
                    // A list range yields several values, which this single-value lookup cannot
                    // return.
                    return -1;
                }

                return offset;
            }

            // Unmapped here, so the lookup defers to the parent chain, ending with -1 when there
            // is none.
            if (_parent != null)
                return _parent.MapOne(code);

            return -1;
        }

        /// <summary>
        /// Writes the values mapped from code into mapping and returns how many were written, 0
        /// when unmapped or when there is no room.
        /// </summary>
        internal int MapAll(int code, int[] mapping)
        {
            int index;
            int i;
            int lo = 0;
            int hi = _ranges.Count - 1;
            while (lo <= hi)
            {
                int mid = (lo + hi) >> 1;
                if (code < _ranges[mid].CodeLow)
                {
                    hi = mid - 1;
                    continue;
                }

                if (code > _ranges[mid].CodeHigh)
                {
                    lo = mid + 1;
                    continue;
                }
                index = (code - _ranges[mid].CodeLow) + _ranges[mid].Value;

                if (_ranges[mid].Type == CMapRangeType.PoolEntry)
                {
                    // Returns 0 when the pool index is out of range or the array has no slot.
                    if (index < 0 || index >= _singleMappings.Count || mapping.Length < 1)
                        return 0;

                    mapping[0] = _singleMappings[index];
                    return 1;
                }

                if (_ranges[mid].Type == CMapRangeType.PoolList)
                {
                    // For a list range, Value locates the pool entry holding the list length, and
                    // the list's values follow that entry.
                    int offset = _ranges[mid].Value;
                    if (offset >= _singleMappings.Count)
                        return 0;

                    // Copies no more than the stored length, the pool entries that actually follow
                    // it, or the room in mapping. A stored length of 3 with a two-slot array
                    // writes 2 and returns 2.
                    int count = Math.Min((int)_singleMappings[offset], Math.Min(_singleMappings.Count - offset - 1, mapping.Length));
                    for (i = 0; i < count; i++)
                    {
                        mapping[i] = _singleMappings[offset + i + 1];
                    }

                    return count;
                }

                if (mapping.Length < 1)
                    return 0;

                // Arithmetic ranges produce exactly one value, the offset computed above.
                mapping[0] = index;
                return 1;
            }

            // Falls back to the parent chain, returning 0 when there is none.
            if (this._parent != null)
                return this._parent.MapAll(code, mapping);

            return 0;
        }

        /// <summary>
        /// Builds an Identity map in which every code 0..65535 maps to itself. valueField becomes
        /// the codespace byte count, so it decides how many bytes GetValueFromDefault reads per
        /// code.
        /// </summary>
        internal static PdfCMap CreateIdentity(bool horizontal, int valueField)
        {
            // NotMapRanges has no setter; the initializer adds to the list the constructor
            // created.
            var cidMap = new PdfCMap()
            {
                Name = string.Concat("Identity-", horizontal ? "H" : "V"),
                Horizontal = horizontal,
                NotMapRanges = { new CodeSpaceRange((ushort)valueField, 0, 65535) }
            };

            // The full 0..65535 run exceeds the 16383 width limit, so AddRange splits it into Run
            // pieces with matching values before Organize sorts them.
            cidMap.AddMapping(0, 65535, 0);
            cidMap.Organize();
            return cidMap;
        }

        /// <summary>
        /// Tokenizes the decoded CMap stream and collects operands only inside the codespacerange,
        /// cidchar and cidrange sections. Each completed group becomes a codespace range or a code
        /// range.
        /// </summary>
        internal static PdfCMap Parse(PdfCosStream cmapStream)
        {
            var cidMap = new PdfCMap();
            cidMap.Horizontal = true;

            // Each token must fit in this 16 KB buffer.
            var byteBuffer = new byte[16 * 1024];
            bool isCidChar = false;
            bool isCidRange = false;
            bool isCodeSpaceRange = false;
            // The decoded stream is used only if it is a PdfBlockStream; otherwise as yields null.
            var pdfBlockStream = (object)cmapStream.DecodedStream as PdfBlockStream;
            bool endStream = false;
            int bytesCount = 0;
            int itemCounter = 0;
            // Holds alternating value and byte-length pairs for the token group being collected;
            // groups have two or three tokens, so only the first slots are used.
            ushort[] items = new ushort[128];
            var instructionsReader = new PdfTokenizer(pdfBlockStream);
            PdfTokenType instructionToken = PdfTokenType.EndOfStream;
            while (!endStream)
            {
                bytesCount = instructionsReader.ReadToken(byteBuffer, out instructionToken);
                // A negative count or EndOfStream ends parsing; the ranges collected so far are
                // still organized and returned.
                if (bytesCount < 0 || instructionToken == PdfTokenType.EndOfStream)
                {
                    endStream = true;
                    break;
                }

                // Keywords are recognised by their trimmed text; every other token is an operand
                // of the section currently open.
                var stringToken = Encoding.UTF8.GetString(byteBuffer, 0, bytesCount).Trim();
                if (stringToken == "begincodespacerange")
                {
                    isCodeSpaceRange = true;
                    // Each begin keyword restarts operand collection so leftovers from an earlier
                    // section do not shift the pairing.
                    itemCounter = 0;
                    continue;
                }
                else if (stringToken == "endcodespacerange")
                {
                    isCodeSpaceRange = false;
                    continue;
                }
                else if (stringToken == "begincidchar")
                {
                    isCidChar = true;
                    itemCounter = 0;
                    continue;
                }
                else if (stringToken == "begincidrange")
                {
                    isCidRange = true;
                    itemCounter = 0;
                    continue;
                }
                else if (stringToken == "endcidchar")
                {
                    isCidChar = false;
                    continue;
                }
                else if (stringToken == "endcidrange")
                {
                    isCidRange = false;
                    continue;
                }
                else if (isCodeSpaceRange)
                {
                    // Each codespace token stores its value and its byte length, and two tokens
                    // make a range. For example, <00> <80> gives items 0, 1, 0x80, 1 and a
                    // one-byte range 0..0x80.
                    items[itemCounter++] = ReadHexValue(byteBuffer, bytesCount);
                    items[itemCounter++] = (ushort)bytesCount;
                    if (itemCounter == 4)
                    {
                        // The first bound's byte length becomes the range's byte count.
                        cidMap.NotMapRanges.Add(new CodeSpaceRange(items[1], items[0], items[2]));
                        itemCounter = 0;
                    }
                }
                else if (isCidChar || isCidRange)
                {
                    // Hex strings are read as raw bytes; other operands, such as the CID, are read
                    // as decimal digits.
                    if (instructionToken == PdfTokenType.String)
                    {
                        items[itemCounter++] = ReadHexValue(byteBuffer, bytesCount);
                    }
                    else
                    {
                        items[itemCounter++] = (ushort)ReadDecimalValue(byteBuffer, bytesCount);
                    }

                    items[itemCounter++] = (ushort)bytesCount;
                    if (itemCounter == 4)
                    {
                        // Two tokens, a source code and a CID, form a cidchar entry, which is
                        // mapped as a Single.
                        if (isCidChar == true)
                        {
                            cidMap.AddRange(items[0], items[0], CMapRangeType.Single, items[2]);
                            itemCounter = 0;
                        }
                        else if (isCidRange == false)
                        {
                            itemCounter = 0;
                        }
                    }

                    // Three tokens form a cidrange entry. <0020> <007E> 1 gives items 0x20, 2,
                    // 0x7E, 2, 1, 1 and maps codes 0x20..0x7E to CIDs 1..95.
                    if (itemCounter == 6)
                    {
                        if (isCidRange == true)
                        {
                            cidMap.AddRange(items[0], items[2], CMapRangeType.Run, items[4]);
                        }
                        itemCounter = 0;
                        continue;
                    }
                }
            }

            // Sorts and merges what was read, which the binary search in MapOne and MapAll relies
            // on.
            cidMap.Organize();
            return cidMap;
        }

        /// <summary>
        /// Reads one token from input. Leading spaces, line feeds, carriage returns and tabs are
        /// skipped, and the first of them after the token's bytes ends it. Stops at end of stream
        /// or when output is full, and returns the byte count, 0 if nothing was read.
        /// </summary>
        private static int ReadToken(Stream input, byte[] output)
        {
            int len = 0;
            int c = 0;
            bool left = false;
            while (len < output.Length)
            {
                c = input.ReadByte();
                if (c == -1)
                    break;

                if (c == 32 || c == 10 || c == 13 || c == 9)
                {
                    if (!left)
                        continue;

                    break;
                }

                output[len++] = (byte)c;
                left = true;
            }

            return len;
        }

        /// <summary>
        /// Turns a token's raw bytes into a big-endian value of one or two bytes, so bytes 0x01
        /// 0x20 give 288; any other length gives 0.
        /// </summary>
        private static ushort ReadHexValue(byte[] data, int length)
        {
            ushort value = 0;
            if (length == 1)
            {
                value = data[0];
            }
            else if (length == 2)
            {
                value = (ushort)((256 * data[0]) + data[1]);
            }

            return value;
        }

        /// <summary>
        /// Reads ASCII digits right to left with a growing place value: "123" is 3 + 20 + 100.
        /// Signs and non-digit bytes are not checked for.
        /// </summary>
        private static int ReadDecimalValue(byte[] data, int length)
        {
            int value = 0;
            int numCnt = 1;
            for (int i = length - 1; i >= 0; i--)
            {
                value = value + ((data[i] - '0') * numCnt);
                numCnt = numCnt * 10;
            }

            return value;
        }

        /// <summary>
        /// Selects a prebuilt map by its PDF name, including the leading slash. Names that share a
        /// case, such as the H and V forms of 90ms-RKSJ, get the same builder. A name not listed
        /// throws NotSupportedException.
        /// </summary>
        internal static PdfCMap GetPredefined(string cmapName)
        {
            PdfCMap cmap = null;

            switch (cmapName)
            {
                case "/Adobe-CNS1-UCS2":
                    cmap = BatchBuildDirectory();
                    break;
                case "/Adobe-GB1-UCS2":
                    cmap = GeneratePane();
                    break;
                case "/Adobe-Japan1-UCS2":
                case "/Adobe-Japan2-UCS2":
                    cmap = DisconnectAspect();
                    break;
                case "/Adobe-Korea1-UCS2":
                    cmap = CreateAdobeKorea1UCS2();
                    break;
                case "/83pv-RKSJ-H":
                    cmap = CheckMenu();
                    break;
                case "/90ms-RKSJ-H":
                case "/90ms-RKSJ-V":
                    cmap = UncheckFile();
                    break;
                case "/90msp-RKSJ-H":
                    cmap = ProcessCondition();
                    break;
                case "/UniCNS-UCS2-H":
                    cmap = ViewProject();
                    break;
                case "/UniCNS-UTF16-H":
                    cmap = ReplaceProcess();
                    break;
                case "/UniGB-UCS2-H":
                    cmap = AllocateIcon();
                    break;
                case "/UniGB-UTF16-H":
                    cmap = OpenToolbox();
                    break;
                case "/GBK-EUC-H":
                    cmap = UnregisterEmulator();
                    break;
                case "/GBK2K-H":
                case "/GBK2K-V":
                    cmap = ResolvePane();
                    break;
                case "/UniJIS-UCS2-H":
                case "/UniJIS-UTF16-H":
                    cmap = UpdateSolution();
                    break;
                case "/UniJIS-UCS2-HW-H":
                    cmap = CreateUniJISUCS2HWH();
                    break;
                case "/KSCpc-EUC-H":
                    cmap = FindView();
                    break;
                case "/KSCms-UHC-H":
                    cmap = ViewSymbol();
                    break;
                case "/UniKS-UTF16-H":
                    cmap = HideImage();
                    break;
                case "/UniKS-UCS2-H":
                    cmap = EditDrive();
                    break;
                default:
                    throw new NotSupportedException();
            }

            return cmap;
        }
    }
}
