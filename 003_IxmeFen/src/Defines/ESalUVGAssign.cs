namespace IxmeFen.Defines;
/// <summary>
/// "None", "First NBU", "First NBU", "BUV", ""
/// </summary>
public enum ESalUVGAssign : byte
{
    None,
    NBU1,
    NBU2,
    BUV,
}
