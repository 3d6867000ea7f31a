namespace IxmeFen.NetZhs30;

using System;
using System.ServiceModel;
using System.Threading.Tasks;
using System.Xml;

/// <summary>
/// The connection to the trustee tax service and its session: the login, the terms of use that the
/// service asks to confirm before it serves a session, and the logout. A session id of "#" marks a
/// session the service has ended (the callers set it on "Session ist abgelaufen"): it needs a new
/// login.
/// </summary>
public class ZHServiceProxy
{
  public const string cSessionExpired = "#";

  /// <summary>
  /// The service's address, from the setting IXMEFEN_ZHSERVICE (an environment variable). Without
  /// an address there is no WebSvc, and nothing asks for a login.
  /// </summary>
  public static string ServiceAddress { get; set; } = Environment.GetEnvironmentVariable("IXMEFEN_ZHSERVICE");

  public THWebServiceClient WebSvc { get; }
  public string SessionId { get; set; }
  public string TermsOfUse { get; private set; }

  public bool IsLoggedIn => SessionId.IsUsed() && SessionId != cSessionExpired;
  public bool NeedLogin => WebSvc != null && !IsLoggedIn;
  public bool NeedApproval => IsLoggedIn && TermsOfUse.IsUsed();
  public bool HasSession => IsLoggedIn && !TermsOfUse.IsUsed();

  /// <summary>
  /// http goes without security, https over TLS. Receipts and PDFs come back as base64 in one
  /// message, so neither the message size nor the reader's quotas hold them back.
  /// </summary>
  public ZHServiceProxy(string address)
  {
    if (address.IsBlank()) return;
    var binding = new BasicHttpBinding(address.StartsWith("https:", StringComparison.OrdinalIgnoreCase) ? BasicHttpSecurityMode.Transport : BasicHttpSecurityMode.None)
    {
      MaxReceivedMessageSize = int.MaxValue,
      MaxBufferSize = int.MaxValue,
      ReaderQuotas = XmlDictionaryReaderQuotas.Max,
    };
    WebSvc = new THWebServiceClient(binding, new EndpointAddress(address));
  }

  /// <summary>
  /// Opens a session and fetches the terms of use it must confirm; no terms text means they are
  /// confirmed already.
  /// </summary>
  public async Task Login(string username, string password)
  {
    var login = await WebSvc.loginTHUserAsync(new loginTHUser { username = username, password = password, authType = authenticationType.password });
    SessionId = login.loginTHUserResponse.sessionId;
    var terms = await WebSvc.getTermsOfUseToConfirmAsync(new getTermsOfUseToConfirm { sessionId = SessionId });
    TermsOfUse = terms.getTermsOfUseToConfirmResponse.termsOfUse;
  }

  public async Task ConfirmTerms()
  {
    await WebSvc.confirmTermsOfUseAsync(new confirmTermsOfUse { sessionId = SessionId });
    TermsOfUse = null;
  }

  /// <summary>
  /// The session is dropped here even when the service refuses the logout.
  /// </summary>
  public async Task Logout()
  {
    try
    {
      if (IsLoggedIn) await WebSvc.logoutAsync(new logout { sessionId = SessionId });
    }
    finally
    {
      SessionId = null;
      TermsOfUse = null;
    }
  }
}
