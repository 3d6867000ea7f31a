using System;

public static partial class EnumExt {
    /// <summary>The member with the number that the value holds (a boxed number, such as a filter's field).</summary>
    public static TEnum ToEnum<TEnum>(this object value) where TEnum : Enum => (TEnum)Enum.ToObject(typeof(TEnum), Convert.ToInt32(value));
}
