using System;
using System.Linq;

/// <summary>Extension methods for enums</summary>
public static partial class EnumExt {
    /// <summary>The numeric value of the enum member, whatever its underlying type.</summary>
    public static int ToInt32(this Enum enumValue) => Convert.ToInt32(enumValue);

    /// <summary>
    /// The member by name (any case) or by number; null or unknown text gives the default member.
    /// </summary>
    public static TEnum ToEnum<TEnum>(this string srcText) where TEnum : Enum {
        return Enum.TryParse(typeof(TEnum), srcText?.Trim(), true, out object value) ? (TEnum)value : default;
    }

    /// <summary>The member with this number; numbers without a member are kept as they are.</summary>
    public static TEnum ToEnum<TEnum>(this int value) where TEnum : Enum => (TEnum)Enum.ToObject(typeof(TEnum), value);

    public static TEnum ToEnum<TEnum>(this byte value) where TEnum : Enum => (TEnum)Enum.ToObject(typeof(TEnum), value);

    /// <summary>True when the value has at least one bit of any of the given flags.</summary>
    public static bool IsAnyFlagOf<TEnum>(this TEnum value, params TEnum[] flags) where TEnum : Enum {
        var bits = Convert.ToInt64(value);
        return flags != null && flags.Any(flag => (bits & Convert.ToInt64(flag)) != 0);
    }
}
