using IxmeFen.IniData;

namespace IxmeFen.Config
{
  /// <summary>
  /// The user's settings of the tax module: whether outputs carry the signature lines and the
  /// export settings the forms start from (IxmeFenUsr.TaxCustom.ini, read by the program at start).
  /// </summary>
  public class CfgTaxCustom : BaseConfig
  {
    public static CfgTaxCustom Current { get; set; }

    const string cPROPERTIES = "Properties";

    public CfgTaxCustom(IDxIniStore iniStore) : base(iniStore) { }

    bool m_isOutputSign;
    public bool IsOutputSign
    {
      get { return m_isOutputSign; }
      set { SetPropChanged(ref m_isOutputSign, value); }
    }

    public CfgTaxExportInfo ExportInfo { get; } = new CfgTaxExportInfo();

    protected override IDxIniData ReadFieldValues(string iniValue)
    {
      var iniData = CfgIniStore.GetIniData(iniValue);
      if (iniData.IniSections.GetValue(cPROPERTIES) is IDxIniSection iniSection)
      {
        IsOutputSign = iniSection.GetValue(nameof(IsOutputSign))?.ToBool() ?? false;
      }
      return iniData;
    }

    protected override IDxIniData WriteFieldValues()
    {
      var iniData = new DxIniData();
      var iniSection = iniData.AddSection(cPROPERTIES);
      iniSection.AddValue(nameof(IsOutputSign), IsOutputSign.ToNumString());
      return iniData;
    }

    protected override void DefaultFieldValues()
    {
      IsOutputSign = false;
    }
  }

  /// <summary>The export settings of the tax module (held by CfgTaxCustom).</summary>
  public class CfgTaxExportInfo : Mvvm.PropNotify
  {
  }

  /// <summary>The export settings as one tax form sees them (TaxData.TaxExportInfo).</summary>
  public class CfgTaxExportView
  {
    public CfgTaxExportView(CfgTaxExportInfo exportInfo)
    {
      ExportInfo = exportInfo;
    }

    public CfgTaxExportInfo ExportInfo { get; }
  }
}
