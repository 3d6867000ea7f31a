namespace IxmeFen.Defines;

/// <summary>
/// Tot equals the number of ESalValType members including None: None plus Value1 to Value9 gives
/// 10.
/// </summary>
public static class ESalValTypeConst
{
    public const int Tot = 10;
}
/// <summary>
///		Formatter
///		Malus
///		IN_RentCar
///		IN_ForeignCurrency
///		IN_Stock
///		IN_Furniture
///		Income additional [user defined]
///		Deduction 1 additional[user defined]
///		Deduction 2 additional[user defined]
///		Tax additional[user defined]
///		needs Parameters
/// </summary>
public enum ESalValType : byte
{
    None,
    Value1,
    Value2,
    Value3,
    Value4,
    Value5,
    Value6,
    Value7,
    Value8,
    Value9
}
