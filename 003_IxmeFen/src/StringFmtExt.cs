/*
 * Shapes a display string by a format choice. Some options cut down the source text, while ValEnum
 * and ValUsed ignore it and show the given number or a marker, or nothing for zero.
 */
using System;
using IxmeFen.Defines;

/// <summary>Extension methods for formatting text values</summary>
public static class StringFmtExt {
    #region FormatCustom()

    public static string FormatCustom(this string srcText, ETxtFmtResult txtFormat, int enumValue) {
        switch (txtFormat) {
            case ETxtFmtResult.Default:
                return srcText;
            case ETxtFmtResult.Word1st:
                // Splits on single spaces, so text that begins with a space yields an empty first
                // word.
                return srcText.Split(' ')[0];
            case ETxtFmtResult.Left1:
                return srcText.Left(1);
            case ETxtFmtResult.Left2:
                return srcText.Left(2);
            case ETxtFmtResult.Left3:
                return srcText.Left(3);
            case ETxtFmtResult.ValEnum:
                if (enumValue != 0) {
                    return enumValue.ToString();
                }
                return String.Empty;
            case ETxtFmtResult.ValUsed:
                if (enumValue != 0) {
                    return "\u25CF";//BLACK CIRCLE
                }
                return String.Empty;
            // Unlisted formats fall back to the unchanged text.
            default:
                return srcText;
        }
    }
    #endregion
}
