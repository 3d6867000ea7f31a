namespace IxmeFen.Defines;
/// <summary>
/// "None", "Switzerland", "Abroad", "Both"
/// </summary>
public enum ESalQSTSideEmploys : byte
{
    None,
    SideCH,
    SideAway,
    SideBoth
}
