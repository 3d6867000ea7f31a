namespace IxmeFen.Defines;
/// <summary>
///    'I': '9. Workforce (Male)',
///    'J': '10.Workforce (Female)',
///    'K': '11.Interns (Male)',
///    'L': '12.Interns (Female)',
///    'M': '13.Working and learning (Male)',
///    'O': '15.Paying students (Male)',
///    'P': '16.Paying students (Female)',
///    'Q': '17.Special needs (Male)',
///    'R': '18.Special needs (Female)',
///    'S': '19.Special positions (Male)',
///    'T': '20.Special positions (Female)',
///    'Y': '25.Male',
///    'Z': '26.Female
/// </summary>
public enum ESalLSECode : byte
{
    None,
    Sum_I = 9,
    Sum_J = 10,
    Sum_K = 11,
    Sum_L = 12,
    Sum_M = 13,
    Sum_O = 15,
    Sum_P = 16,
    Sum_Q = 17,
    Sum_R = 18,
    Sum_S = 19,
    Sum_T = 20,
    Sum_Y = 25,
    Sum_Z = 26,
}
