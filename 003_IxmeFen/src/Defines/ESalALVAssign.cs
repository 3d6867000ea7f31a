namespace IxmeFen.Defines;
/// <summary>
/// "None", "Special", "Youth", "Normal", "Retired"
/// </summary>
public enum ESalALVAssign : byte
{
    None,
    Special,
    Youth,
    Normal,
    Retired
}
