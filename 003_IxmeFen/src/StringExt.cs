/// <summary>Extension methods for strings</summary>
public static partial class StringExt {
    /// <summary>
    /// A text counts as used when it holds anything but white space; null, empty and white space
    /// are blank.
    /// </summary>
    public static bool IsUsed(this string srcText) => !srcText.IsBlank();

    public static bool IsBlank(this string srcText) => string.IsNullOrWhiteSpace(srcText);
}
