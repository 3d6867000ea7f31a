namespace IxmeFen.Defines;
/// <summary>
/// "None", "Cash", "Banking", "PCEEE"
/// </summary>
public enum ESalPaySource : byte
{
    None,
    Cash,
    Banking,
    Clearing
}
