namespace IxmeFen.Config
{
  /// <summary>
  /// Separator and date format of raw config strings, and the paths of the web api calls.
  /// </summary>
  public static class CfgApiLib
  {
    public const char cSepChr = ';';
    public const string cDteFmt = "yyyy-MM-dd HH:mm:ss";

    public const string ApiGetUserData = "dcxapi/GetUserData";
    public const string ApiSetUserData = "dcxapi/SetUserData";
    public const string ApiGetMetaInfo = "dcxapi/GetMetaInfo";
    public const string ApiGetKeysInfo = "dcxapi/GetKeysInfo";
    public const string ApiGetStoreInfo = "dcxapi/GetStoreInfo";
    public const string ApiCheckUpdate = "api/update/CheckUpdate";
    public const string ApiCheckAppService = "api/remote/CheckAppService";
  }
}
