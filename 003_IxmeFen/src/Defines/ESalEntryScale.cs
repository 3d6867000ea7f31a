namespace IxmeFen.Defines;
/// <summary>
/// "One", "Hundred", "Thousend"
/// </summary>
public enum ESalEntryScale : byte
{
    One,
    Hundred,
    Thousand,
}
