namespace IxmeFen.Defines;
/// <summary>
/// 'None', 'Usage', 'Forward', 'Initial'
/// </summary>
public enum ESalYFwdMode : byte
{
    None,
    UseSpecificMonth,
    CopyYearStructure,
    FinishUsage
}
