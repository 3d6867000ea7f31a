namespace IxmeFen.Defines
{
  /// <summary>
  /// GetFolder writes this enum's name into paths. Aliases share a value, and .NET does not define
  /// which of the names ToString returns for that value.
  /// </summary>
  public enum EAppFolder : int { None = 0, App, Cfg, Log, Sys, Upd, Dat, Doc, Img, COMMON = None, Tax = Dat, eLog = Log }
  /// <summary>
  /// The name of this value goes into package file names such as
  /// "...Deploy.&lt;year&gt;.DatAll.zip". Aliases share values, so which name ToString returns is
  /// not defined.
  /// </summary>
  public enum EUpdPackage : byte { None = 0, AppAll, DatAll, DatUpd, PrdCfg, MsgNum, Services = AppAll, Applications = DatAll, Cloud = DatUpd, Web = PrdCfg, CORE = AppAll, UTIL = DatAll, UPDT = DatUpd, APPL = PrdCfg }

  public enum ECfgLocation : int { None = 0, ProgFile, ProgData, UserData, UserRoam, Cache = UserData, DatFile = ProgData, INSTALL_DIR = ProgFile, Shared = ProgData, Program = ProgFile, LocalApp = UserData, eFlmUser = UserData }
  public enum ESysInstall : int { Desktop = 68, Client = 67, Server = 83, TrmSrv = 84 }
  public enum ESysState : int { Startup = 0, Available = 1, Working = 2 }
  public enum ESvcState : byte { None = 0, Running = 1, Backup = 2, Install = 3, Stopped = 4, Disabled = 5 }

  /// <summary>
  /// WinFolder casts this enum to ESysPrdName by number, so IxmeFen becomes DordeDor and Dia
  /// becomes Drarafen. Keep both value lists aligned.
  /// </summary>
  public enum ESysPrdCode : byte { None = 0, IxmeFen = 1, Dia = 2 }
  // ALRINOR: the name the Drarafen config tool (018) gives its product (its service is "Drarafen SysServer"); WinConfig: the product the DordeDor config tool (017) checks
  public enum ESysPrdName : byte { None = 0, DordeDor, Drarafen, ALRINOR = Drarafen, WinConfig = DordeDor }
}
