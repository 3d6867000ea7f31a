namespace IxmeFen.Defines;
/// <summary>
///    'A': 'Days',
///    'B': 'Hours'
/// </summary>
public enum ESalLSEVacationUnit : byte
{
    None,
    Days = 1,
    Hours = 2,
}
