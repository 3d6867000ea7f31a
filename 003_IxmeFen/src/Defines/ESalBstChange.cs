namespace IxmeFen.Defines;
/// <summary>
/// "None", "Raise", "Lower",
/// </summary>
public enum ESalBstChange : byte
{
    None,
    Raise,
    Lower
}
