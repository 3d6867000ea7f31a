using System.Collections;
using System.Collections.Generic;

namespace IxmeFen.List;

/// <summary>
/// A list that several threads may change at once; it is walked over a snapshot.
/// </summary>
public class ConcurrentList<TSource> : IEnumerable<TSource> {
    private readonly List<TSource> m_items = new List<TSource>();

    public int Count { get { lock (m_items) return m_items.Count; } }

    public void Add(TSource item) { lock (m_items) m_items.Add(item); }

    public bool Remove(TSource item) { lock (m_items) return m_items.Remove(item); }

    public TSource[] ToArray() { lock (m_items) return m_items.ToArray(); }

    public IEnumerator<TSource> GetEnumerator() => ((IEnumerable<TSource>)ToArray()).GetEnumerator();

    IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
}
