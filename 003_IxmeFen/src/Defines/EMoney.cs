namespace IxmeFen.Defines
{
    /// <summary>
    /// Money scales, indexing MoneyExt.EnumScales in this order; the kind is kept in the low six
    /// bits of a stored Money. Aliases name the same scale as callers know it.
    /// </summary>
    public enum EMoney : byte
    {
        UNIT, HALF, THIRD, QUARTER, FIFTH, SIXTH, EIGHTH, TENTH, TWELFTH, TWENTIETH,
        CENT, MIL, MIL04, MIL05, MIL06, MIL09,

        None = UNIT, NoEuro = UNIT, Money0 = UNIT, FullAmount = UNIT, Fixed_P00 = UNIT,
        Euro10 = TENTH, Point10 = TENTH,
        Euro05 = TWENTIETH, NeC05 = TWENTIETH,
        Euro01 = CENT, Cent01 = CENT, Decimal = CENT, M100 = CENT, Standard = CENT,
        Euro1k = MIL, NeK1 = MIL, Kilo = MIL,
        Euro10k = MIL04, NeK10 = MIL04, TenK = MIL04, Money4 = MIL04,
        Euro100k = MIL05, NeK100 = MIL05, Hundredk = MIL05,
        EuroMicro = MIL06, NeMicro = MIL06, Million = MIL06,
        EuroNano = MIL09, NeNano = MIL09, Billion = MIL09,
    }
}
