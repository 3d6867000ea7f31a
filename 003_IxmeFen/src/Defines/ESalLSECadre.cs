namespace IxmeFen.Defines;
/// <summary>
///        '__': Nothing
/// 'Lowest': A
/// 'Lower' : C
/// 'Middle': F
/// 'Highest: I
/// </summary>
public enum ESalLSECadre : byte
{
    None,
    LowestCadre = 1,
    LowerCadre = 3,
    MiddleCadre = 6,
    HighestCadre = 9
}
