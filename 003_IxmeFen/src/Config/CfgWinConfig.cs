using IxmeFen.Constants;
using IxmeFen.Defines;
using IxmeFen.IniData;

namespace IxmeFen.Config
{
  /// <summary>
  /// Settings of the config tool (IxmeFenCfg.WinConfig.ini in the program data folder); it keeps
  /// no values of its own yet.
  /// </summary>
  public class CfgWinConfig : BaseConfig
  {
    public static CfgWinConfig Current { get; } = new(new DxIniFile());

    public CfgWinConfig(IDxIniStore iniStore) : base(iniStore) { }

    public bool InitConfig() => InitFileConfig(ConfigConstants.cWinConfigIni, ECfgLocation.ProgData, false);

    protected override IDxIniData ReadFieldValues(string iniValue) => CfgIniStore.GetIniData(iniValue);
    protected override IDxIniData WriteFieldValues() => new DxIniData();
    protected override void DefaultFieldValues() { }
  }
}
