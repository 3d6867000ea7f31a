using System;
using System.Collections;
using System.Collections.Generic;

namespace IxmeFen.List;

/// <summary>
/// Read access to an array by number or by a member of the enum whose values are the indexes.
/// </summary>
public class IdxWrapper<TSource> : IEnumerable<TSource> {
    private readonly TSource[] m_items;

    /// <summary>keyType names the enum of the keys; null for plain numbers.</summary>
    public IdxWrapper(TSource[] items, Type keyType) {
        m_items = items;
        KeyType = keyType;
    }

    public Type KeyType { get; }

    public TSource this[int index] => m_items[index];

    public TSource this[Enum key] => m_items[Convert.ToInt32(key)];

    public IEnumerator<TSource> GetEnumerator() => ((IEnumerable<TSource>)m_items).GetEnumerator();

    IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
}
