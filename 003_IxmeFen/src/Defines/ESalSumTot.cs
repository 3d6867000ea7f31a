namespace IxmeFen.Defines;
/// <summary>
/// "None", "Total Income", "Brutto Salary", "Total Deductions", "Net Salary"
/// </summary>
public enum ESalSumTot : byte
{
    None,
    Income,
    BrtSalary,
    Deduction,
    NetSalary
}
