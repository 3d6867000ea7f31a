namespace IxmeFen.Defines;
/// <summary>
/// "30 Days per Month", "Real Days per Month"
/// </summary>
public enum ESalPerDays : byte
{
    None,
    // for AHV/ALV/UVG
    Base30,
    // for KTG => Krankentaggeld
    BaseReal,
}
