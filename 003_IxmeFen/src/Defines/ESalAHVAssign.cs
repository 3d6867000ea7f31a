namespace IxmeFen.Defines;
/// <summary>
/// "None", "Special", "Youth", "Normal", "Retired"
/// </summary>
public enum ESalAHVAssign : byte
{
    None,
    Special,
    Youth,
    Normal,
    Retired
}
