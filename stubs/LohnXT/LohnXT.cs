// Stand-in for the LohnXT COM data library (LohnXTDataLib), which is outside this project and not
// served here. It is compiled into PersonData (020) and has only the members that PersonData calls.
// A login opens a data folder that holds one text file per payroll table: Grp.txt, Abt.txt,
// Lng.txt, Mit.txt (the master table, which a login needs), Mzu.txt and Lbl.txt. Each is UTF-8,
// ';'-separated, with a header line that names the columns as the alrinor_Fld* members; the first
// column is the table's key. A name ending in ":c" holds a one-character code (sbyte), ":i" a whole
// number such as a yyyyMMdd date, ":d" an amount; the others hold text. Columns left out read as null.
using System.Globalization;

namespace LohnXTDataLib
{
  public class Login
  {
    // The library has one open login; its tables are read from that login's folder.
    internal static string OpenPath;

    public string DataPath { get; set; }
    public int IsValid { get; private set; }

    public void Open()
    {
      IsValid = File.Exists(Path.Combine(DataPath, "Mit.txt")) ? 1 : 0;
      OpenPath = IsValid != 0 ? DataPath : null;
    }

    public void Close()
    {
      IsValid = 0;
      OpenPath = null;
    }
  }

  /// <summary>The fields of the row that the table's cursor stands on.</summary>
  public class Fields<TFld> where TFld : struct, Enum
  {
    internal Dictionary<string, object> Row;

    public dynamic this[TFld fld] => Row.GetValueOrDefault(fld.ToString());
  }

  public class FieldMit : Fields<alrinor_FldMit> { }
  public class FieldMzu : Fields<alrinor_FldMzu> { }
  public class FieldLbl : Fields<alrinor_FldLbl> { }

  public class RecCursor
  {
    private readonly List<Dictionary<string, object>> m_rows;
    private readonly Action<Dictionary<string, object>> m_onRow;
    private int m_pos;

    internal RecCursor(List<Dictionary<string, object>> rows, Action<Dictionary<string, object>> onRow)
    {
      m_rows = rows;
      m_onRow = onRow;
    }

    private bool MoveTo(int pos)
    {
      m_pos = pos;
      if (pos < 0 || pos >= m_rows.Count) return false;
      m_onRow(m_rows[pos]);
      return true;
    }

    public bool qryFirst() => MoveTo(0);

    public bool qryNext() => MoveTo(m_pos + 1);

    public bool qrySeekKey(string key) => MoveTo(m_rows.FindIndex(row => Equals(row.Values.First(), key)));
  }

  public class Table<TFld, TFields> where TFld : struct, Enum where TFields : Fields<TFld>, new()
  {
    public TFields Fields { get; } = new TFields();
    public RecCursor RecCursor { get; private set; }

    /// <summary>Reads the table (TableMit reads Mit.txt) from the folder of the open login.</summary>
    public void Init()
    {
      string[] lines = File.ReadAllLines(Path.Combine(Login.OpenPath, GetType().Name.Substring(5) + ".txt"));
      string[][] columns = lines[0].Split(';').Select(col => col.Split(':')).ToArray();
      var rows = lines.Skip(1).Where(line => line.Length > 0)
        .Select(line => line.Split(';').Select((text, i) => (columns[i][0], Value(columns[i].ElementAtOrDefault(1), text)))
          .ToDictionary(field => field.Item1, field => field.Item2))
        .ToList();
      RecCursor = new RecCursor(rows, row => Fields.Row = row);
    }

    private static object Value(string type, string text) => type switch
    {
      "c" => (sbyte)text[0],
      "i" => int.Parse(text),
      "d" => double.Parse(text, CultureInfo.InvariantCulture),
      _ => text,
    };
  }

  public class TableGrp : Table<alrinor_FldGrp, Fields<alrinor_FldGrp>> { }
  public class TableAbt : Table<alrinor_FldAbt, Fields<alrinor_FldAbt>> { }
  public class TableLng : Table<alrinor_FldLng, Fields<alrinor_FldLng>> { }
  public class TableMit : Table<alrinor_FldMit, FieldMit> { }
  public class TableMzu : Table<alrinor_FldMzu, FieldMzu> { }
  public class TableLbl : Table<alrinor_FldLbl, FieldLbl> { }
}
