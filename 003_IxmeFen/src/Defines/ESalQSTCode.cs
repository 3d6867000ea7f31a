namespace IxmeFen.Defines;
/// <summary>
/// "None", "Code-A", "Code-B", "Code-C", "Code-D", "Code-E", "Code-F", "Code-H", "Code-L", "Code-M", "Code-N", "Code-O"
/// </summary>
public enum ESalQSTCode : byte
{
    None,
    A,
    B,
    C,
    D,
    E,
    F,
    H = 8,
    L = 12,
    M,
    N,
    O,
    P
}
