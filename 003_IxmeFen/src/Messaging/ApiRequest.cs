/*
 * Wraps the HTTP calls made outside the socket channel: reading and writing user data, fetching
 * server meta, key and store info, and checking for updates and service state. Each method creates
 * its own HttpClient and may set a bearer header. It then posts a UTF-8 or raw byte payload
 * through the CallApiAsync extension and collects the outcome in success and error callbacks. In
 * most methods the error callback only records a message, which is checked after the await and
 * raised as HttpRequestException. The two Check methods throw from inside the error callback
 * instead.
 */
using IxmeFen.Config;
using System;
using System.Net.Http;
using System.Threading.Tasks;

namespace IxmeFen.Messaging
{
  public class ApiRequest
  {
    #region members: fields

    private static ApiRequest  s_current;

    #endregion

    #region properties

    /// <summary>
    /// Creates the shared instance lazily on first read. ApiRequest keeps no per-instance state, so
    /// every method behaves the same on whichever instance this returns.
    /// </summary>
    public static ApiRequest  Current => s_current ?? (s_current = new ApiRequest());

    #endregion

    #region api get user data

    public async Task<string> GetUserData(Guid oidSubject, string oidToken, string apiEndpoint)
    {
      string    apiResult = null;
      string    apiError  = null;

      HttpClient httpClient  = new HttpClient();
      // The payload is the literal prefix, then the subject id as 32 hex digits without hyphens
      // (format "N"), then the literal suffix. SetUserData appends the user data after this same
      // frame.
      string     requestStr   = "$userdata" + oidSubject.ToString("N") + "ixmefen";

      // When oidToken.IsUsed() is false, no call is made and apiError stays null, so the method
      // returns null instead of throwing.
      if (oidToken.IsUsed())
      {
        httpClient.SetBearerHdr(oidToken);

        await httpClient.CallApiAsync(apiEndpoint, requestStr.ToUTF8(), 
          success => apiResult = success.FromUTF8(),
          error   => apiError  = "cannot fetch GetUserData (token) on " + apiEndpoint + "\n" + error).ConfigureAwait(false);
        httpClient.Dispose();
      }

      // apiError is set only by the error callback, so a blank value means the call succeeded or
      // was skipped.
      if (apiError.IsBlank())
        return apiResult;

      throw new HttpRequestException(apiError);
    }
    #endregion

    #region api set user data

    public async Task<string> SetUserData(Guid oidSubject, string oidToken, string apiEndpoint, string userData)
    {
      string    apiResult = null;
      string    apiError  = null;

      HttpClient httpClient  = new HttpClient();
      string     requestStr   = "$userdata" + oidSubject.ToString("N") + "ixmefen" + userData;

      if (oidToken.IsUsed())
      {
        httpClient.SetBearerHdr(oidToken);

        await httpClient.CallApiAsync(apiEndpoint, requestStr.ToUTF8(),
          success => apiResult = success.FromUTF8(),
          error   => apiError = "cannot dump SetUserData (token) on " + apiEndpoint + "\n" + error).ConfigureAwait(false);
        httpClient.Dispose();
      }

      if (apiError.IsBlank())
        return apiResult;

      throw new HttpRequestException(apiError);
    }

    #endregion

    #region api calls: dcxapi/xxxx

    #region GetMetaInfo

    public async Task<byte[]> GetMetaInfo(CfgUser cfgUser, CfgServer cfgServer)
    {
      byte[]     apiResult   = null;
      string     apiError    = null;

      HttpClient httpClient  = new HttpClient();
      string     requestStr  = cfgServer.ServerId.ToString("N");
      bool       isSts       = cfgServer.StsActive;
      bool       isIssIIS    = cfgServer.ServerIIS;
      string     apiEndpoint = (isIssIIS ? "https://" : "http://") + cfgServer.ApiGetMetaInfo;

      // The bearer header is sent when either STS or IIS is active. The non-short-circuit |
      // evaluates two flags that are already read. With neither flag set, the request goes out
      // without a header.
      if (isSts | isIssIIS)
        httpClient.SetBearerHdr(cfgUser.AccessToken);

      // "(token) " appears in the message only when STS is active, so an IIS-only failure reads
      // "GetMetaInfo  on", with two spaces.
      await httpClient.CallApiAsync(apiEndpoint, requestStr.ToUTF8(),
        success => apiResult = success,
        error   => apiError  = "cannot fetch GetMetaInfo " + (isSts ? "(token) " : " ") + "on " + apiEndpoint + "\n" + error).ConfigureAwait(false);
      httpClient.Dispose();

      if (apiError.IsBlank())
        return apiResult;

      throw new HttpRequestException(apiError);
    }

    #endregion

    #region GetKeysInfo

    public async Task<byte[]> GetKeysInfo(CfgUser cfgUser, CfgServer cfgServer)
    {
      byte[]     apiResult   = null;
      string     apiError    = null;

      HttpClient httpClient  = new HttpClient();
      string     requestStr  = cfgServer.ServerId.ToString("N");
      bool       isSts       = cfgServer.StsActive;
      bool       isIssIIS    = cfgServer.ServerIIS;
      string     apiEndpoint = (isIssIIS ? "https://" : "http://") + cfgServer.ApiGetKeysInfo;

      if (isSts | isIssIIS)
        httpClient.SetBearerHdr(cfgUser.AccessToken);

      await httpClient.CallApiAsync(apiEndpoint, requestStr.ToUTF8(),
        success => apiResult = success,
        error   => apiError  = "cannot fetch GetKeysInfo " + (isSts ? "(token) " : " ") + "on " + apiEndpoint + "\n" + error).ConfigureAwait(false);
      httpClient.Dispose();

      if (apiError.IsBlank())
        return apiResult;

      throw new HttpRequestException(apiError);
    }
    #endregion

    #region api GetStoreInfo

    public async Task<byte[]> GetStoreInfo(CfgUser cfgUser, CfgServer cfgServer)
    {
      byte[]     apiResult   = null;
      string     apiError    = null;

      HttpClient httpClient  = new HttpClient();
      // Unlike the meta and key calls, the payload here is the user's grant GUID text from
      // GetGrantGuids, not the server id.
      string     requestStr  = cfgUser.GetGrantGuids();
      bool       isSts       = cfgServer.StsActive; 
      bool       isIssIIS    = cfgServer.ServerIIS;
      string     apiEndpoint = (isIssIIS ? "https://" : "http://") + cfgServer.ApiGetStoreInfo;

      if (isSts | isIssIIS)
      { 
        httpClient.SetBearerHdr(cfgUser.AccessToken);

        // When a token is sent, the user's LoginKey is reset to an empty Guid before the call,
        // whether or not the call then succeeds.
        cfgUser.LoginKey = default(Guid);
      }

      await httpClient.CallApiAsync(apiEndpoint, requestStr.ToUTF8(), 
        success => apiResult = success, 
        error   => apiError  = "cannot fetch StoreData " + (isSts ? "(token) " : " ") + "on " + apiEndpoint + "\n" + error).ConfigureAwait(false);
      httpClient.Dispose();

      if (apiError.IsBlank())
        return apiResult;

      throw new HttpRequestException(apiError);
    }
    #endregion

    #region CheckAppUpdate

    public async Task<string> CheckAppUpdateAsync(CfgConnection cfgConnection)
    {
      string        apiResult  = null;

      HttpClient httpClient  = new HttpClient();
      // Fixed text payload. The response is decoded as UTF-8 and returned.
      byte[]     requestBuf  = "IxmeFen;1.0.0.1".ToUTF8();

      // Always plain http. ServerIIS plays no part here because the endpoint comes from the
      // connection config.
      string     apiEndpoint = "http://" + cfgConnection.ApiCheckUpdate;

      // The error callback throws directly instead of recording a message, so how that exception
      // reaches the caller depends on CallApiAsync. If neither callback runs, the method returns
      // null.
      await httpClient.CallApiAsync(apiEndpoint, requestBuf,
        success => apiResult = success.FromUTF8(),
        error   => throw new System.Exception(error)).ConfigureAwait(false);
      httpClient.Dispose();

      return apiResult;
    }
    #endregion

    #region CheckAppService

    public async Task<byte[]> CheckAppServiceAsync(CfgConnection cfgConnection)
    {
      byte[]     apiResult  = null;

      HttpClient httpClient  = new HttpClient();
      // Fixed three-byte payload. The response bytes are returned as they arrive, without
      // decoding.
      byte[]     requestBuf  = new byte[] { 1, 3, 3 };
      string     apiEndpoint = "http://" + cfgConnection.ApiCheckAppService;

      await httpClient.CallApiAsync(apiEndpoint, requestBuf,
        success => apiResult = success,
        error => throw new System.Exception(error)).ConfigureAwait(false);
      httpClient.Dispose();

      return apiResult;
    }
    #endregion

    #endregion
  }
}
