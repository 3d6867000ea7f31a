namespace IxmeFen.Defines;
/// <summary>
/// "Start", "Document", "Assignment"
/// </summary>
public enum EWizTaxDocument
{
    Start,
    Document,
    Assignment,
}
