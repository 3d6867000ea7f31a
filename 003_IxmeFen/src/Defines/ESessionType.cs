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
    Service
}
