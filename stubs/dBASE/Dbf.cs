// dBASE: a small working replacement of the dBASE.NET package, which no registry serves here.
// Own code with only the members the taxation import (014 SteXTImport.ReadFileXT) calls: new Dbf(encoding),
// Read(path), Records and DbfRecord.Data. It reads dBASE III/IV tables (.dbf): the header, the field
// descriptors and the records that are not marked deleted. Each value is typed by its field: C as text
// (trailing blanks cut), N/F as decimal, D as DateTime, L as bool, other types as their text; a blank text field
// is an empty text, a blank field of the other types is null.
using System.Globalization;
using System.IO;
using System.Text;

namespace dBASE.NET
{
  /// <summary>A dBASE table read from a .dbf file.</summary>
  public class Dbf
  {
    readonly Encoding m_encoding;
    readonly List<(char Type, int Length)> m_fields = new();

    public Dbf(Encoding encoding)
    {
      m_encoding = encoding;
    }

    public List<DbfRecord> Records { get; } = new();

    public void Read(string path)
    {
      m_fields.Clear();
      Records.Clear();
      using var reader = new BinaryReader(File.OpenRead(path));
      reader.ReadBytes(4);                 // version, date of last update
      int recordCount = reader.ReadInt32();
      int headerLength = reader.ReadInt16();
      int recordLength = reader.ReadInt16();
      reader.ReadBytes(20);                // reserved, transaction/encryption flags, mdx flag, language driver
      while (reader.BaseStream.Position < headerLength - 1) {
        byte[] descriptor = reader.ReadBytes(32);
        if (descriptor.Length < 32 || descriptor[0] == 0x0D) {
          break;
        }
        m_fields.Add(((char)descriptor[11], descriptor[16]));
      }
      reader.BaseStream.Position = headerLength;
      for (int i = 0; i < recordCount; i++) {
        byte[] raw = reader.ReadBytes(recordLength);
        if (raw.Length < recordLength || raw[0] == 0x1A) {
          break;
        }
        if (raw[0] == (byte)'*') {
          continue;
        }
        var record = new DbfRecord();
        int offset = 1;
        foreach (var (type, length) in m_fields) {
          record.Data.Add(ReadValue(type, m_encoding.GetString(raw, offset, length).TrimEnd(' ', '\0')));
          offset += length;
        }
        Records.Add(record);
      }
    }

    static object ReadValue(char type, string text)
    {
      if (text.Trim().Length == 0) {
        return char.ToUpperInvariant(type) is 'N' or 'F' or 'D' or 'L' ? null : "";
      }
      switch (char.ToUpperInvariant(type)) {
        case 'N':
        case 'F':
          return decimal.TryParse(text.Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out decimal number) ? number : null;
        case 'D':
          return DateTime.TryParseExact(text, "yyyyMMdd", CultureInfo.InvariantCulture, DateTimeStyles.None, out DateTime date) ? date : null;
        case 'L':
          return "TtYy".Contains(text[0]) ? true : "FfNn".Contains(text[0]) ? false : null;
        default:
          return text;
      }
    }
  }

  /// <summary>One record of a table: its values in the order of the table's fields.</summary>
  public class DbfRecord
  {
    public List<object> Data { get; } = new();
  }
}
