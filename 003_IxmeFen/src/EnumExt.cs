using System;

/// <summary>Extension methods for enums</summary>
public static partial class EnumExt {
    /// <summary>The numeric value of the enum member, whatever its underlying type.</summary>
    public static int ToInt32(this Enum enumValue) => Convert.ToInt32(enumValue);
}
