namespace IxmeFen.Defines;

/// <summary>
/// Tot counts every member of ESalEqpType including None (4), and can serve as an array size.
/// </summary>
public static class ESalEqpTypeConst
{
    public const int Tot = 4;
}
/// <summary>
/// "None", "Vehicle", "Key", "Tool-1"
/// </summary>
public enum ESalEqpType : byte
{
    None,
    Vehicle,
    Key,
    Tool1
}
