namespace IxmeFen.Defines;
/// <summary>
/// "None", "Total 01", "Total 02"
/// </summary>
public enum ESalSumTotal : byte
{
    None,
    Sum01,
    Sum02
}
