/*
 * Parses a connection's semicolon-separated settings string into properties, builds its socket and
 * api addresses from them, and writes the same five fields back.
 */
namespace IxmeFen.Config
{
  /// <summary>
  /// A server the app server signs in to as a service, kept in its settings as
  /// "AppTarget;PortWsData;PortSysApi;ServerIIS;StsActive".
  /// </summary>
  public class CfgConnection
  {
    public string AppTarget { get; set; }
    public int PortWsData { get; set; }
    public int PortSysApi { get; set; }
    public bool ServerIIS { get; set; }
    public bool StsActive { get; set; }

    public string WsSocketData => $"{AppTarget}:{PortWsData}";
    public string ApiCheckUpdate => $"{AppTarget}:{PortSysApi}/{CfgApiLib.ApiCheckUpdate}";
    public string ApiCheckAppService => $"{AppTarget}:{PortSysApi}/{CfgApiLib.ApiCheckAppService}";

    public CfgConnection() { }
    public CfgConnection(string rawString)
    {
      var fldValues = rawString.Split(CfgApiLib.cSepChr);
      AppTarget = fldValues[0];
      // Missing trailing fields default to 0 or false. For example, "host;8080" gives PortWsData
      // 8080, PortSysApi 0, and ServerIIS and StsActive false.
      PortWsData = fldValues.Length > 1 ? fldValues[1].ToInteger() : 0;
      PortSysApi = fldValues.Length > 2 ? fldValues[2].ToInteger() : 0;
      ServerIIS = fldValues.Length > 3 && fldValues[3].ToBool();
      StsActive = fldValues.Length > 4 && fldValues[4].ToBool();
    }

    /// <summary>
    /// Always writes all five fields, in the order the constructor reads them.
    /// </summary>
    public string GetRawString() => string.Join(CfgApiLib.cSepChr, AppTarget, PortWsData, PortSysApi, ServerIIS.ToNumString(), StsActive.ToNumString());
  }
}
