using System;
using System.Globalization;
using System.Linq;
using System.Net.Mail;
using System.Text.RegularExpressions;

/// <summary>Extension methods for strings</summary>
public static partial class StringExt {
    /// <summary>
    /// A text counts as used when it holds anything but white space; null, empty and white space
    /// are blank.
    /// </summary>
    public static bool IsUsed(this string srcText) => !srcText.IsBlank();

    public static bool IsBlank(this string srcText) => string.IsNullOrWhiteSpace(srcText);

    /// <summary>
    /// The first count characters, or the whole text when it is shorter. A negative count drops
    /// that many characters from the end, so Left(-1) cuts off the last one.
    /// </summary>
    public static string Left(this string srcText, int count = -1) {
        if (srcText == null) return null;
        if (count < 0) count = Math.Max(0, srcText.Length + count);
        return count >= srcText.Length ? srcText : srcText.Substring(0, count);
    }

    /// <summary>The last count characters, or the whole text when it is shorter.</summary>
    public static string Right(this string srcText, int count) {
        if (srcText == null) return null;
        return count >= srcText.Length ? srcText : srcText.Substring(srcText.Length - Math.Max(0, count));
    }

    /// <summary>Joins the parts that are not null or empty; a part of white space is kept.</summary>
    public static string JoinWith(this string separator, params string[] textParts) {
        return string.Join(separator, (textParts ?? Array.Empty<string>()).Where(txt => !string.IsNullOrEmpty(txt)));
    }

    public static string StringOrDefault(this string srcText, string defText) => srcText.IsUsed() ? srcText : defText;

    /// <summary>Keeps digits, the decimal point and the minus sign, so "CHF 1'234.50" gives "1234.50".</summary>
    public static string TrimToNumberString(this string srcText) {
        if (srcText == null) return null;
        return new string(srcText.Where(chr => char.IsDigit(chr) || chr == '.' || chr == '-').ToArray());
    }

    /// <summary>"1" and "true" (any case) are true, as are other non-zero integers; anything else is false.</summary>
    public static bool ToBool(this string srcText) {
        var text = srcText?.Trim();
        if (bool.TryParse(text, out bool value)) return value;
        return text.ToInteger() != 0;
    }

    /// <summary>Unparsable text gives Guid.Empty.</summary>
    public static Guid ToGuid(this string srcText) => Guid.TryParse(srcText, out Guid value) ? value : Guid.Empty;

    /// <summary>Parses exactly with the format, culture-invariant; unparsable text gives the default date.</summary>
    public static DateTime ToDateTime(this string srcText, string format) {
        return DateTime.TryParseExact(srcText?.Trim(), format, CultureInfo.InvariantCulture, DateTimeStyles.None, out DateTime value) ? value : default;
    }

    public static DateOnly ToDateOnly(this string srcText, string format) {
        return DateOnly.TryParseExact(srcText?.Trim(), format, CultureInfo.InvariantCulture, DateTimeStyles.None, out DateOnly value) ? value : default;
    }

    /// <summary>As ToDateTime and ToDateOnly, but unparsable text gives null.</summary>
    public static DateTime? ToDateTimeOrNull(this string srcText, string format) {
        return DateTime.TryParseExact(srcText?.Trim(), format, CultureInfo.InvariantCulture, DateTimeStyles.None, out DateTime value) ? value : null;
    }

    public static DateOnly? ToDateOnlyOrNull(this string srcText, string format) {
        return DateOnly.TryParseExact(srcText?.Trim(), format, CultureInfo.InvariantCulture, DateTimeStyles.None, out DateOnly value) ? value : null;
    }

    /// <summary>A single address that parses as given, without display name.</summary>
    public static bool IsValidEmail(this string srcText) {
        return srcText.IsUsed() && MailAddress.TryCreate(srcText, out MailAddress address) && address.Address == srcText;
    }

    /// <summary>An optional leading "+" and at least three digits, with "-", "/", "." or brackets between them.</summary>
    public static bool IsValidPhone(this string srcText) {
        return srcText != null && Regex.IsMatch(srcText, @"^\+?[0-9][0-9\-/().]*$") && srcText.Count(char.IsDigit) >= 3;
    }

    /// <summary>Only the digits of the text (an AHV or phone number without separators); null stays null.</summary>
    public static string TrimToDigitString(this string srcText) => srcText == null ? null : string.Concat(srcText.Where(char.IsDigit));
}
