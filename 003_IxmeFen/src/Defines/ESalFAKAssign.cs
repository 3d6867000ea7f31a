namespace IxmeFen.Defines;
/// <summary>
/// "None", "Special", "Youth", "Normal", "Retired"
/// </summary>
public enum ESalFAKAssign : byte
{
    None,
    Special,
    Youth,
    Normal,
    Retired
}
