namespace IxmeFen.Defines;
/// <summary>
/// "None", "Client", "Proxy", "Catalog Service"
/// </summary>
public enum ESessionType : byte
{
    None,
    Client,
    Proxy,
    Catalog,
    Service,
    // the names the app server uses
    Invalid = None,
    WSClient = Client,
    WSServer = Proxy,
    WSCallback = Catalog
}
