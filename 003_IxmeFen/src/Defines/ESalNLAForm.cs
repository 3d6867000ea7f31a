namespace IxmeFen.Defines;
/// <summary>
/// "Form-A", "Form-B"
/// </summary>
public enum ESalNLAForm : byte
{
    FormA = 1,
    FormB = 2
}
