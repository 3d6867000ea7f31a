namespace IxmeFen.Defines;
/// <summary>
///    'F': 'Hours',
///    'Z': 'Lessons'
/// </summary>
public enum ESalLSEContractUnit : byte
{
    None,
    Hours = 1,
    Lessons = 2
}
