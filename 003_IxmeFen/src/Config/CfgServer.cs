using System;

namespace IxmeFen.Config
{
  /// <summary>
  /// The app server a client signs in to: its address ("host:port"), id and whether it runs behind
  /// IIS (https/wss) or with a token service.
  /// </summary>
  public class CfgServer
  {
    public string SrvAddress { get; set; }
    public Guid ServerId { get; set; }
    public bool ServerIIS { get; set; }
    public bool StsActive { get; set; }

    public string WsSocketData => SrvAddress;
    public string ApiGetMetaInfo => $"{SrvAddress}/{CfgApiLib.ApiGetMetaInfo}";
    public string ApiGetKeysInfo => $"{SrvAddress}/{CfgApiLib.ApiGetKeysInfo}";
    public string ApiGetStoreInfo => $"{SrvAddress}/{CfgApiLib.ApiGetStoreInfo}";
  }
}
