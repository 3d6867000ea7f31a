namespace IxmeFen.Defines;
/// <summary>
/// "None", "Fixed Value", "Depends on income"
/// </summary>
public enum ESalTblSearchUnit : byte
{
    None,
    Value,
    Rated
}
