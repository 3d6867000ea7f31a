namespace IxmeFen.Defines;
/// <summary>
/// "None", "Main", "Side"
/// </summary>
public enum ESalQSTEmployment : byte
{
    None,
    Main,
    Side,
}
