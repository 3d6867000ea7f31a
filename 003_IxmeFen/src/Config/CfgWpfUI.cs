using IxmeFen.Constants;
using IxmeFen.Defines;
using IxmeFen.IniData;

namespace IxmeFen.Config
{
  /// <summary>
  /// The user's window settings of a WPF program (CfgAppCustom.Current, from
  /// IxmeFenUsr.AppCustom.ini in the user's data folder). With autoPersist each change is saved
  /// at once; otherwise ShutConfig saves what changed.
  /// </summary>
  public class CfgWpfUI
  {
    public static CfgWpfUI Current { get; } = new();

    public bool InitConfig(bool autoPersist)
    {
      CfgAppCustom.Current ??= new CfgAppCustom(new DxIniFile());
      if (!CfgAppCustom.Current.InitFileConfig(ConfigConstants.cAppCustomIni, ECfgLocation.UserData, false))
        return false;
      CfgAppCustom.Current.BeginListen(autoPersist);
      return true;
    }

    public void ShutConfig(bool autoPersist)
    {
      CfgAppCustom.Current.EndListen();
      if (!autoPersist && CfgAppCustom.Current.IsCfgDirty)
        CfgAppCustom.Current.PersistSettings();
    }
  }
}
