using System;
using System.Globalization;
using System.Linq;

/// <summary>Extension methods for integers</summary>
public static partial class IntegerExt {
    /// <summary>
    /// Parses an invariant integer; null, blank or unparsable text gives 0.
    /// </summary>
    public static int ToInteger(this string srcText) {
        return int.TryParse(srcText?.Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture, out int value) ? value : 0;
    }

    /// <summary>The digit value of a digit character, else 0.</summary>
    public static int ToInteger(this char srcChar) => char.IsDigit(srcChar) ? (int)char.GetNumericValue(srcChar) : 0;

    /// <summary>
    /// Numbers, bools and enums are converted (true is 1, fractions are rounded); anything else
    /// is parsed from its text as above, and null gives 0.
    /// </summary>
    public static int ToInteger(this object value) {
        if (value is IConvertible and not string) return Convert.ToInt32(value, CultureInfo.InvariantCulture);
        return value?.ToString().ToInteger() ?? 0;
    }

    /// <summary>Parses an invariant number and rounds it half away from zero; unparsable text gives 0.</summary>
    public static int ToRndInt(this string srcText) => (int)Math.Round(srcText.ToDouble(), MidpointRounding.AwayFromZero);

    /// <summary>"1" for true, "0" for false, as settings store flags.</summary>
    public static string ToNumString(this bool value) => value ? "1" : "0";

    /// <summary>True when minValue &lt;= value &lt;= maxValue, both ends included.</summary>
    public static bool IsWithin(this int value, int minValue, int maxValue) => value >= minValue && value <= maxValue;

    public static long MultiplyBy(this long value, long factor) => value * factor;

    /// <summary>Integer division, truncating toward zero.</summary>
    public static long DividedBy(this long value, long divisor) => value / divisor;

    /// <summary>The smallest number from 1 on that the array does not hold, so freed numbers are used again.</summary>
    public static int GetFirstUnusedIndex(this int[] usedIndexes) {
        var index = 1;
        while (usedIndexes != null && usedIndexes.Contains(index)) index++;
        return index;
    }

    /// <summary>The first free record key among the keys in use; keys start at 1.</summary>
    public static int GetFirstValidKey(this int[] usedKeys) => usedKeys.GetFirstUnusedIndex();

    /// <summary>The tax engine's name of IsWithin: min and max both included.</summary>
    public static bool IsBetween(this int value, int min, int max) => value.IsWithin(min, max);
}
