using System;
using System.Collections;
using System.Collections.Generic;
using IxmeFen.Defines;
using IxmeFen.Objects;

namespace IxmeFen.List;

/// <summary>
/// Items kept in the order of the comparer, searched by a field value through its DirectCompare.
/// Without allowDuplicates an item equal to one already held is not added.
/// </summary>
public class SortedCollection<TSource> : IEnumerable<TSource> {
    private readonly List<TSource> m_items = new List<TSource>();
    private readonly IObjComparer<TSource> m_comparer;
    private readonly bool m_allowDuplicates;

    public SortedCollection(IObjComparer<TSource> comparer, bool allowDuplicates) {
        m_comparer = comparer;
        m_allowDuplicates = allowDuplicates;
    }

    public int Count => m_items.Count;

    /// <summary>Inserts after any equal items; false when an equal item is held and duplicates are not allowed.</summary>
    public bool Add(TSource item) {
        var index = UpperBound(itm => m_comparer.Compare(itm, item));
        if (!m_allowDuplicates && index > 0 && m_comparer.Compare(m_items[index - 1], item) == 0) return false;
        m_items.Insert(index, item);
        return true;
    }

    /// <summary>Removes this very item from among the items that compare equal to it.</summary>
    public bool Remove(TSource item) {
        var upper = UpperBound(itm => m_comparer.Compare(itm, item));
        for (var i = LowerBound(itm => m_comparer.Compare(itm, item)); i < upper; i++) {
            if (EqualityComparer<TSource>.Default.Equals(m_items[i], item)) {
                m_items.RemoveAt(i);
                return true;
            }
        }
        return false;
    }

    public void Clear() => m_items.Clear();

    /// <summary>The first item whose field equals fldValue, else the default.</summary>
    public TSource FindElementSingle(bool onlyDate, object fldValue) {
        var index = LowerBound(itm => m_comparer.DirectCompare(onlyDate, itm, fldValue));
        return index < m_items.Count && m_comparer.DirectCompare(onlyDate, m_items[index], fldValue) == 0 ? m_items[index] : default;
    }

    /// <summary>The items whose field is equal, greater (or equal), less (or equal) than fldValue, in order.</summary>
    public TSource[] FindElementRange(bool onlyDate, EFilterCriteria filterCriteria, object fldValue) {
        Func<TSource, int> compare = itm => m_comparer.DirectCompare(onlyDate, itm, fldValue);
        return filterCriteria switch {
            EFilterCriteria.Equals => GetRange(LowerBound(compare), UpperBound(compare)),
            EFilterCriteria.Greater => GetRange(UpperBound(compare), m_items.Count),
            EFilterCriteria.GreaterOrEqual => GetRange(LowerBound(compare), m_items.Count),
            EFilterCriteria.Less => GetRange(0, LowerBound(compare)),
            EFilterCriteria.LessOrEqual => GetRange(0, UpperBound(compare)),
            _ => throw new ArgumentOutOfRangeException(nameof(filterCriteria))
        };
    }

    /// <summary>The items whose field lies between the values, with (Including) or without (Excluding) the bounds.</summary>
    public TSource[] FindElementBetween(bool onlyDate, EFilterCriteria filterCriteria, object fromValue, object toValue) {
        Func<TSource, int> compareFrom = itm => m_comparer.DirectCompare(onlyDate, itm, fromValue);
        Func<TSource, int> compareTo = itm => m_comparer.DirectCompare(onlyDate, itm, toValue);
        return filterCriteria switch {
            EFilterCriteria.BetweenIncluding => GetRange(LowerBound(compareFrom), UpperBound(compareTo)),
            EFilterCriteria.BetweenExcluding => GetRange(UpperBound(compareFrom), LowerBound(compareTo)),
            _ => throw new ArgumentOutOfRangeException(nameof(filterCriteria))
        };
    }

    public IEnumerator<TSource> GetEnumerator() => m_items.GetEnumerator();

    IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();

    private TSource[] GetRange(int fromIndex, int toIndex) {
        return toIndex > fromIndex ? m_items.GetRange(fromIndex, toIndex - fromIndex).ToArray() : Array.Empty<TSource>();
    }

    /// <summary>The first index whose item compares at or above the searched value.</summary>
    private int LowerBound(Func<TSource, int> compare) => Bound(itm => compare(itm) < 0);

    /// <summary>The first index whose item compares above the searched value.</summary>
    private int UpperBound(Func<TSource, int> compare) => Bound(itm => compare(itm) <= 0);

    private int Bound(Func<TSource, bool> isBefore) {
        int low = 0, high = m_items.Count;
        while (low < high) {
            var mid = (low + high) / 2;
            if (isBefore(m_items[mid])) low = mid + 1; else high = mid;
        }
        return low;
    }
}
