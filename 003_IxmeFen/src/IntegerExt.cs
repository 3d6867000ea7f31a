using System.Globalization;

/// <summary>Extension methods for integers</summary>
public static partial class IntegerExt {
    /// <summary>
    /// Parses an invariant integer; null, blank or unparsable text gives 0.
    /// </summary>
    public static int ToInteger(this string srcText) {
        return int.TryParse(srcText?.Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture, out int value) ? value : 0;
    }
}
