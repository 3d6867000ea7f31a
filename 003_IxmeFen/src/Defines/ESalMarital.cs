namespace IxmeFen.Defines;
/// <summary>
///    'A': '0.divorced',
///    'D': '8.registered partnership dissolved by death',
///    'E': '9.registered partnership dissolved by judicial decision',
///    'G': '6.registered partnership',
///    'H': '7.dissolved registered partnership',
///    'L': '2. separated',
///    'M': '3.codified',
///    'N': '0.Widowed',
///    'S': '1.Single',
///    'U': '0.Other Status'
/// </summary>
public enum ESalMarital : byte
{
    None,
    Single = 1,
    Married = 2,
    Separated = 3,
    Divorced = 4,
    Widowed = 5,
    HomoMarried = 6,
    HomoDivorced = 7,
    HomoWidowed = 8,
    HomoLost = 9
}
