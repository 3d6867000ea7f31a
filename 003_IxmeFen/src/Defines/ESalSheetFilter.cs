namespace IxmeFen.Defines;
/// <summary>
/// "None", "Input", "Variable", "Unique"
/// </summary>
public enum ESalSheetFilter
{
    None,
    Input,
    Variable,
    Unique
}
