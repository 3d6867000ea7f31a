/*
 * Print targets numbered 0 to 7. _Count = 8 equals the number of distinct values, so a loop from 0
 * below _Count visits each target once. Every other name is an alias of one of these eight.
 */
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
    PrintDms,
    Base = None, MainForm = PrintSte, TAXMOD_1 = PrintSte, Output = PrintSte, Original = PrintOrg, Origin = PrintOrg, External = PrintExt, Copy = PrintExt, Filing = PrintInt, Document = PrintDoc, eReports = PrintDoc, UsrCover = PrintUsr, Dms = PrintDms, Input = PrintDms,
    _Count = 8
}
