namespace IxmeFen.Defines;
/// <summary>
/// "All", "Fix Value", "Amount in Percent of Salary"
/// </summary>
public enum ESalPayCalc : byte
{
    All,
    Fix,
    Percent
}
