namespace IxmeFen.Defines;
/// <summary>
/// "None", "Input", "Variable","Fixed Value", "Employee Table", "Salary Entry Summary", "Customized Summary"
/// </summary>
public enum ESalEntryMode : byte
{
    None,
    Input,
    ValueFix,
    ValuePrs,
    ValueTbl,
    SalTotal,
    UsrTotal,
    Variable
}
