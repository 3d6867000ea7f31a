namespace IxmeFen.Defines;
/// <summary>
/// "None", "PrintSte", "PrintOrg", "PrintExt", "PrintInt", "PrintDoc", "PrintUsr", "PrintDms"
/// </summary>
public enum ETaxPrintInfo
{
    None,
    PrintSte,
    PrintOrg,
    PrintExt,
    PrintInt,
    PrintDoc,
    PrintUsr,
    PrintDms
}
