using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

/// <summary>Extension methods for any value</summary>
public static class ObjectExt {
    /// <summary>True when the value equals one of the given values.</summary>
    public static bool IsAnyOf<TSource>(this TSource value, params TSource[] values) {
        return values != null && values.Contains(value, EqualityComparer<TSource>.Default);
    }

    public static bool NotAnyOf<TSource>(this TSource value, params TSource[] values) => !value.IsAnyOf(values);

    public static string ToStringOrEmpty(this object value) => value?.ToString() ?? string.Empty;

    /// <summary>The target while it is alive, else null.</summary>
    public static TSource GetTarget<TSource>(this WeakReference<TSource> weakRef) where TSource : class {
        return weakRef != null && weakRef.TryGetTarget(out TSource target) ? target : null;
    }

    /// <summary>True when the type or member carries the attribute, by default also when it is inherited.</summary>
    public static bool ContainsCustomAttribute<TAttribute>(this MemberInfo member, bool inherit = true) where TAttribute : Attribute {
        return member.IsDefined(typeof(TAttribute), inherit);
    }
}
