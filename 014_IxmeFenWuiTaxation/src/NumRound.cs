using System;

namespace IxmeFen.Defines
{
    /// <summary>
    /// Rounding steps of RoundTo: DecimalsFinance and N1_2 to two decimals, R005ap to 0.05 (Rappen).
    /// </summary>
    public enum ENumRound
    {
        DecimalsFinance, N1_2, R005ap
    }
}

namespace IxmeFen.Value
{
    using IxmeFen.Defines;

    public static class NumRoundExt
    {
        public static decimal RoundTo(this decimal value, ENumRound numRound, MidpointRounding mode = MidpointRounding.AwayFromZero)
        {
            return numRound == ENumRound.R005ap ? Math.Round(value * 20, 0, mode) / 20 : Math.Round(value, 2, mode);
        }
    }
}
