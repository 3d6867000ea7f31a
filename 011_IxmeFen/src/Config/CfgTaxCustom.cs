using System.Runtime.CompilerServices;
using IxmeFen.IniData;

namespace IxmeFen.Config
{
  /// <summary>
  /// The user's settings of the tax module: whether outputs carry the signature lines and the
  /// export settings the forms start from, and the print settings of each output (IxmeFenUsr.TaxCustom.ini,
  /// read by the program at start).
  /// </summary>
  public class CfgTaxCustom : BaseConfig
  {
    public static CfgTaxCustom Current { get; set; }

    const string cPROPERTIES = "Properties";

    public CfgTaxCustom(IDxIniStore iniStore) : base(iniStore) { }

    /// <summary>
    /// The on/off settings, stored under their names: what outputs carry (draft mark, address,
    /// birth date, marital status and confession of the persons, signature lines, output stamp),
    /// which output dialogs show, which copies (external, internal) the output offers, and which
    /// forms a print of the original leaves out. The person fields are shown unless switched off.
    /// </summary>
    static readonly string[] cFLAGS = {
      nameof(IsOutputSign), nameof(IsOutputDraft), nameof(IsOutputAddress), nameof(IsOutputPrsBirth),
      nameof(IsOutputPrsMarital), nameof(IsOutputPrsReligion), nameof(IsOutputStamp),
      nameof(IsFileDialog), nameof(IsExportDisplay), nameof(IsMailDialog), nameof(ShowExternal), nameof(ShowInternal),
      nameof(LimitOriginal), nameof(SkipSelectRGx), nameof(SkipSelectCPY), nameof(SkipSelectIKA), nameof(SkipSelectINF) };
    static readonly string[] cFLAGS_ON = {
      nameof(IsOutputAddress), nameof(IsOutputPrsBirth), nameof(IsOutputPrsMarital), nameof(IsOutputPrsReligion) };

    readonly Dictionary<string, bool> m_flags = new();
    bool GetFlag([CallerMemberName] string name = null) => m_flags.TryGetValue(name, out bool value) && value;
    void SetFlag(bool value, [CallerMemberName] string name = null)
    {
      if (GetFlag(name) != value) { m_flags[name] = value; RaisePropChanged(name); }
    }

    public bool IsOutputSign { get => GetFlag(); set => SetFlag(value); }
    public bool IsOutputDraft { get => GetFlag(); set => SetFlag(value); }
    public bool IsOutputAddress { get => GetFlag(); set => SetFlag(value); }
    public bool IsOutputPrsBirth { get => GetFlag(); set => SetFlag(value); }
    public bool IsOutputPrsMarital { get => GetFlag(); set => SetFlag(value); }
    public bool IsOutputPrsReligion { get => GetFlag(); set => SetFlag(value); }
    public bool IsOutputStamp { get => GetFlag(); set => SetFlag(value); }
    public bool IsFileDialog { get => GetFlag(); set => SetFlag(value); }
    public bool IsExportDisplay { get => GetFlag(); set => SetFlag(value); }
    public bool IsMailDialog { get => GetFlag(); set => SetFlag(value); }
    public bool ShowExternal { get => GetFlag(); set => SetFlag(value); }
    public bool ShowInternal { get => GetFlag(); set => SetFlag(value); }
    public bool LimitOriginal { get => GetFlag(); set => SetFlag(value); }
    public bool SkipSelectRGx { get => GetFlag(); set => SetFlag(value); }
    public bool SkipSelectCPY { get => GetFlag(); set => SetFlag(value); }
    public bool SkipSelectIKA { get => GetFlag(); set => SetFlag(value); }
    public bool SkipSelectINF { get => GetFlag(); set => SetFlag(value); }

    public CfgTaxExportInfo ExportInfo { get; } = new CfgTaxExportInfo();

    /// <summary>The print settings of each output (indexed by ETaxPrintInfo), in the sections "Print{n}".</summary>
    public CfgTaxPrintInfo[] PrintInfo { get; } = Enumerable.Range(0, (int)Defines.ETaxPrintInfo._Count)
      .Select(i => new CfgTaxPrintInfo((Defines.ETaxPrintInfo)i)).ToArray();
    const string cPRINT = "Print";

    protected override IDxIniData ReadFieldValues(string iniValue)
    {
      var iniData = CfgIniStore.GetIniData(iniValue);
      DefaultFieldValues();
      if (iniData.IniSections.GetValue(cPROPERTIES) is IDxIniSection iniSection)
      {
        foreach (var name in cFLAGS)
          SetFlag(iniSection.GetValue(name)?.ToBool() ?? GetFlag(name), name);
        ExportInfo.ExpPath = iniSection.GetValue(nameof(ExportInfo.ExpPath));
      }
      for (int i = 0; i < PrintInfo.Length; i++)
        if (iniData.IniSections.GetValue(cPRINT + i) is IDxIniSection printSection)
          PrintInfo[i].ReadValues(printSection);
      return iniData;
    }

    protected override IDxIniData WriteFieldValues()
    {
      var iniData = new DxIniData();
      var iniSection = iniData.AddSection(cPROPERTIES);
      foreach (var name in cFLAGS)
        iniSection.AddValue(name, GetFlag(name).ToNumString());
      iniSection.AddValue(nameof(ExportInfo.ExpPath), ExportInfo.ExpPath ?? string.Empty);
      for (int i = 0; i < PrintInfo.Length; i++)
        PrintInfo[i].WriteValues(iniData.AddSection(cPRINT + i));
      return iniData;
    }

    protected override void DefaultFieldValues()
    {
      foreach (var name in cFLAGS)
        SetFlag(cFLAGS_ON.Contains(name), name);
    }
  }

  /// <summary>The export settings of the tax module (held by CfgTaxCustom): the folder exports go to.</summary>
  public class CfgTaxExportInfo : Mvvm.PropNotify
  {
    string m_expPath;
    public string ExpPath
    {
      get { return m_expPath; }
      set { SetPropChanged(ref m_expPath, value); }
    }
  }

  /// <summary>
  /// The export settings as one tax form sees them (TaxData.TaxExportInfo), with what the form
  /// hands in for the export names: the client and year, its addresses, the document's name.
  /// </summary>
  public class CfgTaxExportView
  {
    public CfgTaxExportView(CfgTaxExportInfo exportInfo)
    {
      ExportInfo = exportInfo;
    }

    public CfgTaxExportInfo ExportInfo { get; }

    public int InputYear { get; private set; }
    public string[] InputMails { get; private set; }
    public string[] InputAdr { get; private set; }
    public string InputDoc { get; private set; }

    /// <summary>The folder the exports go to.</summary>
    public string ExpPathResult => ExportInfo.ExpPath;

    /// <summary>The export file names of the forms, documents and annexes: year, the client's export line, the part and
    /// the output (InputDoc, e.g. "Kopie").</summary>
    public string FrmNameResult => GetFileName("Steuererklärung");
    public string DocNameResult => GetFileName("Dokumente");
    public string UsrNameResult => GetFileName("Beilagen");

    /// <summary>The three export paths when no dialog asks: the names above in the export folder.</summary>
    public string[] ExpPaths => new[] { FrmNameResult, DocNameResult, UsrNameResult }.Select(name => System.IO.Path.Combine(ExpPathResult ?? "", name)).ToArray();

    string GetFileName(string part)
    {
      var name = string.Join(" ", new[] { InputYear > 0 ? InputYear.ToString() : null, InputAdr?[0], part, InputDoc }.Where(s => !string.IsNullOrWhiteSpace(s)));
      return string.Join("-", name.Split(System.IO.Path.GetInvalidFileNameChars())) + ".pdf";
    }

    public void SetInputVals(Model.TaxPrsData taxPrsData, int taxYear, string mailPre, string mailFrm, string mailCnl)
    {
      InputYear = taxYear;
      InputMails = new[] { mailPre, mailFrm, mailCnl };
    }

    public void SetInputAdr(string[] adrVars) => InputAdr = adrVars;

    public void SetInputDoc(string docName) => InputDoc = docName;

    /// <summary>Without a folder of its own (or when forced) the export goes to the user's documents.</summary>
    public void CheckDefaults(bool forceDefaults)
    {
      if (forceDefaults || string.IsNullOrEmpty(ExportInfo.ExpPath))
        ExportInfo.ExpPath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.MyDocuments);
    }
  }
}
