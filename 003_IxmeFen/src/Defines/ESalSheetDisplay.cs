namespace IxmeFen.Defines;
/// <summary>
/// "Data", "Employees", "Configuration"
/// </summary>
public enum ESalSheetDisplay
{
    Data,
    Person,
    Config
}
