namespace IxmeFen.Defines;
/// <summary>
/// "None", "Valid", "TAN Required"
/// </summary>
public enum ESessionState : byte
{
    None,
    Valid,
    TanRequired,
    // the names the app server uses
    NotAuthorized = None,
    Authorized = Valid,
    WaitingForTAN = TanRequired
}
