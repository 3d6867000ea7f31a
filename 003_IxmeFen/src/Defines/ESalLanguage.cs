namespace IxmeFen.Defines;
/// <summary>
///     'A': '10.English',
///     'B': '1. German',
///     'C': '2.French',
///     'D': '3.Italian'
/// </summary>
public enum ESalLanguage : byte
{
    None,
    English = 1,
    German = 2,
    French = 3,
    Italian = 4
}
