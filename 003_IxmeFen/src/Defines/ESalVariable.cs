namespace IxmeFen.Defines;
/// <summary>
/// "None", "Prs.Age ", "Prs.Sex"
/// </summary>
public enum ESalVariable : byte
{
    None,
    PrsAge,
    PrsSex
}
