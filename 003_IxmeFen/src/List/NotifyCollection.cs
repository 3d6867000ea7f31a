using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;

namespace IxmeFen.List;

/// <summary>
/// An observable collection that can hold back its change events while it is rebuilt and then
/// tell observers once, with a reset. Without notifyChanges it raises no collection events.
/// </summary>
public class NotifyCollection<TSource> : ObservableCollection<TSource> {
    private readonly bool m_notifyChanges;
    private int m_updateCount;

    public NotifyCollection(bool notifyChanges = true) { m_notifyChanges = notifyChanges; }

    public bool IsUpdating => m_updateCount > 0;

    /// <summary>Holds back change events until the matching EndUpdate; clearItems empties the collection first.</summary>
    public void BeginUpdate(bool clearItems = true) {
        m_updateCount++;
        if (clearItems) Clear();
    }

    /// <summary>Ends an update; the last one tells observers with a reset.</summary>
    public void EndUpdate() {
        if (m_updateCount > 0 && --m_updateCount == 0) NotifyReset();
    }

    /// <summary>Adds the items with a single reset at the end.</summary>
    public void AddList(IEnumerable<TSource> items) {
        BeginUpdate(false);
        foreach (var item in items) Add(item);
        EndUpdate();
    }

    /// <summary>Tells observers that the whole collection may have changed.</summary>
    public void NotifyReset() {
        OnPropertyChanged(new PropertyChangedEventArgs(nameof(Count)));
        OnPropertyChanged(new PropertyChangedEventArgs("Item[]"));
        OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
    }

    protected override void OnCollectionChanged(NotifyCollectionChangedEventArgs eArgs) {
        if (m_notifyChanges && !IsUpdating) FireCollectionChanged(eArgs);
    }

    /// <summary>Raises the event; a derived collection may raise it on another thread.</summary>
    protected virtual void FireCollectionChanged(NotifyCollectionChangedEventArgs eArgs) => BaseCollectionChanged(eArgs);

    protected void BaseCollectionChanged(NotifyCollectionChangedEventArgs eArgs) => base.OnCollectionChanged(eArgs);
}
