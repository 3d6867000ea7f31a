namespace IxmeFen.Defines;
/// <summary>
/// default = "None"
/// </summary>
public enum ESalFinMode : byte
{
    None,
    Company,
    Department,
    Group,
    Unit,
    Employee
}
