using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

/// <summary>Extension methods for arrays, lists and other collections</summary>
public static class ListExt {
    /// <summary>A collection is used when it is not null and holds at least one item.</summary>
    public static bool IsUsed(this IEnumerable items) {
        if (items == null) return false;
        if (items is ICollection collection) return collection.Count > 0;
        return items.GetEnumerator().MoveNext();
    }

    public static bool IsEmpty(this IEnumerable items) => !items.IsUsed();

    /// <summary>The last item, or the default when there is none.</summary>
    public static TSource IndexLast<TSource>(this IEnumerable<TSource> items) => items == null ? default : items.LastOrDefault();

    #region array index helpers

    /// <summary>The item at index, or defValue when the array is null or too short.</summary>
    public static TSource GetIndexValue<TSource>(this TSource[] srcArray, int index, TSource defValue = default) {
        return srcArray != null && index >= 0 && index < srcArray.Length ? srcArray[index] : defValue;
    }

    /// <summary>
    /// A copy with value at index. The copy grows to index + 1 when needed, new slots taking
    /// fillValue; the source array is not changed, so a property setter sees a new array.
    /// </summary>
    public static TSource[] SetIndexValue<TSource>(this TSource[] srcArray, int index, TSource value, TSource fillValue = default) {
        var result = srcArray.CloneArray(Math.Max(srcArray?.Length ?? 0, index + 1), fillValue);
        result[index] = value;
        return result;
    }

    /// <summary>A copy without the item at index; an index out of range gives an unchanged copy.</summary>
    public static TSource[] DelIndexValue<TSource>(this TSource[] srcArray, int index) {
        if (srcArray == null) return Array.Empty<TSource>();
        return srcArray.Where((itm, i) => i != index).ToArray();
    }

    /// <summary>A copy of newLength items: the source items first, then fillValue in any further slots.</summary>
    public static TSource[] CloneArray<TSource>(this TSource[] srcArray, int newLength, TSource fillValue = default) {
        var result = new TSource[newLength];
        var srcLength = Math.Min(srcArray?.Length ?? 0, newLength);
        if (srcLength > 0) Array.Copy(srcArray, result, srcLength);
        for (var i = srcLength; i < newLength; i++) result[i] = fillValue;
        return result;
    }

    #endregion
}
