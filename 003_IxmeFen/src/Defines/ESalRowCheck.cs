namespace IxmeFen.Defines;
/// <summary>
/// "None", "Limit Min", "Limit Max"
/// </summary>
public enum ESalRowCheck : byte
{
    None,
    Min,
    Max
}
