using System;
using System.Collections.Generic;
using System.Linq;

namespace IxmeFen.List;

/// <summary>
/// A dictionary that answers missing keys with the default instead of throwing. With
/// disposeResources, values that are IDisposable are disposed when they are removed.
/// </summary>
public class Dict<TKey, TValue> : Dictionary<TKey, TValue> {
    private readonly bool m_disposeResources;

    public Dict(bool disposeResources) { m_disposeResources = disposeResources; }

    public Dict(int capacity = 0) : base(capacity) { }

    /// <summary>A copy of the keys, so the dictionary may change while it is walked.</summary>
    public List<TKey> KeyList => Keys.ToList();

    /// <summary>A copy of the values.</summary>
    public List<TValue> ValueList => Values.ToList();

    public bool HasKey(TKey key) => key != null && ContainsKey(key);

    /// <summary>
    /// Sets the value of the key and returns it. With delDefault a default value (such as null)
    /// removes the key instead.
    /// </summary>
    public TValue MapValue(TKey key, TValue value, bool delDefault = false) {
        if (delDefault && EqualityComparer<TValue>.Default.Equals(value, default)) {
            DelKey(key);
        } else {
            if (m_disposeResources && TryGetValue(key, out TValue oldValue) && !ReferenceEquals(oldValue, value))
                (oldValue as IDisposable)?.Dispose();
            this[key] = value;
        }
        return value;
    }

    /// <summary>
    /// The value of the key. A missing key gives the default, or, with a factory, the value the
    /// factory creates, which is then mapped to the key.
    /// </summary>
    public TValue GetValue(TKey key, Func<TValue> createValue = null) {
        if (key != null && TryGetValue(key, out TValue value)) return value;
        return createValue == null || key == null ? default : MapValue(key, createValue());
    }

    public bool DelKey(TKey key) {
        if (key == null || !Remove(key, out TValue oldValue)) return false;
        if (m_disposeResources) (oldValue as IDisposable)?.Dispose();
        return true;
    }

    public new void Clear() {
        if (m_disposeResources) foreach (var value in Values) (value as IDisposable)?.Dispose();
        base.Clear();
    }
}

public class DictIntOf<TValue> : Dict<int, TValue> {
    public DictIntOf(int capacity = 0) : base(capacity) { }
}

public class DictTxtOf<TValue> : Dict<string, TValue> {
    public DictTxtOf(int capacity = 0) : base(capacity) { }
}

public class DictGuidOf<TValue> : Dict<Guid, TValue> {
    public DictGuidOf(int capacity = 0) : base(capacity) { }
}

public class DictTypeOf<TValue> : Dict<Type, TValue> {
    public DictTypeOf(int capacity = 0) : base(capacity) { }
}
