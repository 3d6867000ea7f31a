namespace IxmeFen.Defines;
/// <summary>
/// "None", "Only Employee Costs", "Employee With Direct Assignment", "All Cost Centers"
/// </summary>
public enum ESalCstMode : byte
{
    None,
    PrsOnly,
    PrsPrior,
    RowOnly
}
