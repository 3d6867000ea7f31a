namespace IxmeFen.Defines;
/// <summary>
/// "None", "Valid", "TAN Required"
/// </summary>
public enum ESessionState : byte
{
    None,
    Valid,
    TanRequired
}
