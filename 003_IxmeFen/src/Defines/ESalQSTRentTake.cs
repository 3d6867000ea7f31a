namespace IxmeFen.Defines;
/// <summary>
/// "None", "Yes"
/// </summary>
public enum ESalQSTRentTake : byte
{
    None,
    Yes
}
