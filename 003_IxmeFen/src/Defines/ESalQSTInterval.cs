namespace IxmeFen.Defines;
/// <summary>
/// "Month", "Year", "Custom"
/// </summary>
public enum ESalQSTInterval : byte
{
    Month = 1,
    Year = 4,
    Custom = 99,
}
