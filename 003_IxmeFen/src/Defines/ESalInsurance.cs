namespace IxmeFen.Defines;
/// <summary>
/// "None", "PAY", "AHV", "UVG", "UVZ", "KVG", "BVG", "QST"
/// </summary>
public enum ESalInsurance : byte
{
    None,
    PAY,
    AHV,
    UVG,
    UVZ,
    KVG,
    BVG,
    QST
}
