using System;
using System.Globalization;
using IxmeFen.Defines;

/// <summary>Extension methods for decimals</summary>
public static class DecimalExt {
    /// <summary>Decimals are exact, so this is plain equality (1.0 equals 1.00).</summary>
    public static bool IsSame(this decimal value, decimal other) => value == other;

    public static bool IsNullVal(this decimal value) => value == decimal.Zero;

    /// <summary>Text is read as ToDouble reads it; null and unreadable text give 0.</summary>
    public static decimal ToDecimal(this string srcText) {
        var text = srcText?.Trim().Replace(',', '.');
        return decimal.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out decimal value) ? value : decimal.Zero;
    }

    /// <summary>Rounded to the unit of the money scale, e.g. to 0.05 for twentieths; halves go to even unless told.
    /// Amounts too large to scale (the Min/Max of the value types) hold no digits below the unit and stay as they are.</summary>
    public static decimal ToRounded(this decimal value, EMoney moneyType, MidpointRounding rounding = MidpointRounding.ToEven) {
        decimal factor = MoneyExt.EnumScales[(int)moneyType].Factor;
        return Math.Abs(value) > decimal.MaxValue / factor ? value : decimal.Round(value * factor, rounding) / factor;
    }

    /// <summary>Adds two times written as hours and minutes (8.15 is 8:15): 8.50 + 0.20 = 9.10.</summary>
    public static decimal AddAsMinutes(this decimal value, decimal other) {
        static decimal Minutes(decimal hhmm) => decimal.Truncate(hhmm) * 60 + (hhmm - decimal.Truncate(hhmm)) * 100;
        decimal minutes = Minutes(value) + Minutes(other);
        return decimal.Truncate(minutes / 60) + (minutes % 60) / 100;
    }
}
