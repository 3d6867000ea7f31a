namespace IxmeFen.Defines;
/// <summary>
/// "None", "Work Location", "Week- Residence", "Home-Residence", "Abroad-Address"
/// </summary>
public enum ESalQSTTaxCity : byte
{
    None,
    WorkLocation,
    WeekResidence,
    HomeResidence,
    AbroadAddress,
}
