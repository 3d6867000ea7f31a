using System;
using System.Globalization;
using IxmeFen.Defines;

/// <summary>Extension methods for doubles</summary>
public static class DoubleExt {
    /// <summary>
    /// Equal within 1e-11 of the larger magnitude (at least 1), so rounding noise of a
    /// calculation does not count as a difference.
    /// </summary>
    public static bool IsSame(this double value, double other) {
        return Math.Abs(value - other) <= 1E-11 * Math.Max(1.0, Math.Max(Math.Abs(value), Math.Abs(other)));
    }

    /// <summary>Zero, judged by IsSame.</summary>
    public static bool IsNullVal(this double value) => value.IsSame(0.0);

    /// <summary>Not zero, judged by IsSame: the value is there.</summary>
    public static bool NotNullVal(this double value) => !value.IsNullVal();

    /// <summary>
    /// Text is read culture-invariant, with "," taken as the decimal point; numbers and bools are
    /// converted; null and anything unreadable give 0.
    /// </summary>
    public static double ToDouble(this string srcText) {
        var text = srcText?.Trim().Replace(',', '.');
        return double.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out double value) ? value : 0.0;
    }

    public static double ToDouble(this object value) {
        if (value is IConvertible and not string) return Convert.ToDouble(value, CultureInfo.InvariantCulture);
        return value?.ToString().ToDouble() ?? 0.0;
    }

    /// <summary>Rounded to the unit of the money scale, e.g. to 0.05 for twentieths; halves go to even unless told.
    /// Amounts too large to scale (the Min/Max of the value types) hold no digits below the unit and stay as they are.</summary>
    public static double ToRounded(this double value, EMoney moneyType, MidpointRounding rounding = MidpointRounding.ToEven) {
        double factor = MoneyExt.EnumScales[(int)moneyType].Factor;
        return Math.Abs(value) > double.MaxValue / factor ? value : Math.Round(value * factor, rounding) / factor;
    }
}
