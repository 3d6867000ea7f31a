namespace IxmeFen.Defines;
/// <summary>
/// "None", "Fixed Value", "Depends on income"
/// </summary>
public enum ESalTblSearchCount : byte
{
    None,
    Value,
    Rated
}
