namespace IxmeFen.Defines;
/// <summary>
/// "None", "Usr 01", "Usr 02"
/// </summary>
public enum ESalUsrTotal : byte
{
    None,
    Usr01,
    Usr02
}
