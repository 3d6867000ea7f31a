namespace IxmeFen.Defines;
/// <summary>
/// "Count", "Unit", "Rate", "Value"
/// </summary>
public enum ESalRowColumn
{
    Count,
    Unit,
    Rate,
    Value
}
