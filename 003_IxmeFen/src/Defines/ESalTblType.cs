namespace IxmeFen.Defines;

/// <summary>
/// Tot counts every member of ESalTblType including None (4).
/// </summary>
public static class ESalTblTypeConst
{
    public const int Tot = 4;
}
/// <summary>
/// "None", "Simple", "Normal", "Extended"
/// </summary>
public enum ESalTblType : byte
{
    None,
    Simple,
    Normal,
    Extended
}
