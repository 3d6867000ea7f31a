namespace IxmeFen.Defines;
/// <summary>
/// "None", "Code 1", "Code 2", "Code 3"
/// </summary>
public enum ESalTblCode : byte
{
    None,
    Code1,
    Code2,
    Code3
}
