/*
 * Holds a view's records in a list, with lookups by RecGUID, by nonzero RecKEY and by field
 * indexes, all behind one lock. InitDataList fills it in one go and also builds the indexes.
 * ProcessQueryResult instead decodes a package and merges it record by record by RecGUID, queuing
 * Clear, Add, Replace and Remove events in the ObjChangedMgr. Those events are raised only after
 * the lock is released. CacheReady hands out a task that the next ProcessQueryResult completes,
 * and SetCacheDirty makes later callers wait for that result.
 */
namespace IxmeFen.Objects;

using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;
using IxmeFen.Events;
using IxmeFen.Serializer;

/// <summary>
/// The records of one view in load order, with lookups by RecKEY and RecGUID and the indexes of
/// the fields that carry ObjIndex. Changes are collected by an ObjChangedMgr and raised once per
/// merged result.
/// </summary>
public class ObjList<TSource> : IObjList<TSource> where TSource : IObjData
{
    /// <summary>
    /// Guards the item list, both lookup dictionaries and m_cacheReady.
    /// </summary>
    private readonly object m_lock = new object();
    private readonly List<TSource> m_items = new List<TSource>();
    private readonly Dictionary<Guid, TSource> m_byGuid = new Dictionary<Guid, TSource>();
    /// <summary>
    /// Holds only records with a nonzero RecKEY; when two records share a key, the one added later
    /// is the one found.
    /// </summary>
    private readonly Dictionary<int, TSource> m_byKey = new Dictionary<int, TSource>();
    private readonly IndexCollection<TSource> m_indexes = new IndexCollection<TSource>();
    private readonly ObjChangedMgr m_changedMgr = new ObjChangedMgr();
    /// <summary>
    /// Non-null while a caller waits for fresh data; ProcessQueryResult completes it and sets it
    /// back to null.
    /// </summary>
    private TaskCompletionSource<bool> m_cacheReady;
    private bool m_isIndexed;

    public ObjList() : this(0, true, true) { }

    public ObjList(int recView, bool isLive, bool isIndexed)
    {
        // Takes the type's metadata from ObjInfo<TSource>.Current, which builds it on first use;
        // InitObjList may replace it.
        ObjInfo = ObjInfo<TSource>.Current;
        ObjView = new EObjView(ObjInfo.ObjEnum, recView);
        IsLive = isLive;
        m_isIndexed = isIndexed;
    }

    public EventRef<ObjChangedArgs> ObjChanged { get; } = new EventRef<ObjChangedArgs>();
    public Guid StoreId { get; private set; }
    public EObjView ObjView { get; private set; }
    public IObjInfo ObjInfo { get; private set; }
    public IObjQuery ObjQuery { get; private set; }
    /// <summary>The list follows the changes the server broadcasts.</summary>
    public bool IsLive { get; private set; }
    public int Count { get { lock (m_lock) return m_items.Count; } }
    public bool IsLoaded { get; private set; }
    /// <summary>
    /// Stays false after SetCacheDirty until the next ProcessQueryResult, even when the list is
    /// already loaded.
    /// </summary>
    public bool IsCacheReady => IsLoaded && m_cacheReady == null;

    public void InitObjList(IObjQuery objQuery, IObjInfo objInfo, EObjView objView, bool isLive, Guid storeId)
    {
        ObjQuery = objQuery;
        // A null objInfo keeps the metadata taken in the constructor.
        ObjInfo = objInfo ?? ObjInfo;
        ObjView = objView;
        IsLive = isLive;
        StoreId = storeId;
    }

    public void InitDataList(IObjData[] dataItems)
    {
        lock (m_lock)
        {
            ClearItems();
            // Items go in without index updates because the indexes are rebuilt from the full list
            // right after; each item must be a TSource, or the foreach cast throws.
            foreach (TSource item in dataItems ?? [])
                AddItem(item);
            // BuildIndexes is called only here, so a list filled only by ProcessQueryResult has no
            // field indexes and its index lookups fall back to scanning.
            if (m_isIndexed)
                BuildIndexes();
            IsLoaded = true;
        }
    }

    public void FinalizeObjInit()
    {
        // Works on a snapshot, so FinalizeObjInit runs outside the lock.
        foreach (var item in GetObjDataItems<TSource>())
            item.FinalizeObjInit();
    }

    public void Clear()
    {
        lock (m_lock)
            ClearItems();
        // The event is queued and raised after the lock is released, so handlers do not run while
        // the list is locked.
        m_changedMgr.AddEvent(EObjChange.Clear, default(TSource), null);
        m_changedMgr.RaiseObjChanged(this);
    }

    public void SetCacheDirty()
    {
        // Only the first call makes a waiter; later calls share it.
        lock (m_lock)
            m_cacheReady ??= new TaskCompletionSource<bool>(TaskCreationOptions.RunContinuationsAsynchronously);
    }

    public Task CacheReady()
    {
        lock (m_lock)
        {
            if (IsCacheReady)
                return Task.CompletedTask;
            // RunContinuationsAsynchronously keeps awaiting code from running inside the lock when
            // ProcessQueryResult completes the task.
            m_cacheReady ??= new TaskCompletionSource<bool>(TaskCreationOptions.RunContinuationsAsynchronously);
            return m_cacheReady.Task;
        }
    }

    #region Lookups

    /// <summary>
    /// Key 0 never matches because such records are not in m_byKey; a record that is not a TResult
    /// also gives default.
    /// </summary>
    public TResult GetObjDataByKey<TResult>(int recKey) where TResult : IObjData
    {
        lock (m_lock)
            return m_byKey.TryGetValue(recKey, out var item) && item is TResult result ? result : default;
    }

    public IObjData GetObjDataByGuid(Guid recGuid)
    {
        lock (m_lock)
            return m_byGuid.TryGetValue(recGuid, out var item) ? item : null;
    }

    public IObjData GetObjDataByIndex(object fieldEnum, string propName, object fldValue)
    {
        // A HashDuplicate index is not used here; those lookups scan the items for the first
        // match.
        var index = m_indexes.SearchIndex(fieldEnum, propName);
        if (index != null && index.IndexType != EIndexType.HashDuplicate)
            return (index.GetForeignKeys(fldValue) ?? []).FirstOrDefault();
        // The scan compares boxed values with object.Equals, so the types must agree: an int 5
        // does not match a long 5.
        var fldInfo = fieldEnum != null ? ObjInfo.GetFieldInfo(fieldEnum) : ObjInfo.GetFieldInfo(propName);
        return fldInfo == null ? null : GetObjDataItems<TSource>().FirstOrDefault(itm => Equals(fldInfo.GetMemberCall(itm), fldValue));
    }

    /// <summary>
    /// Returns an array copied under the lock, so callers can iterate it while the list changes.
    /// </summary>
    public TResult[] GetObjDataItems<TResult>(bool skipDeleted = false) where TResult : IObjData
    {
        lock (m_lock)
            return m_items.Where(itm => !(skipDeleted && itm.RecDEL)).OfType<TResult>().ToArray();
    }

    public TSource[] GetForeignKeys(object fieldEnum, object fldValue, bool skipDeleted, bool onlyActive)
    {
        // Only an index found by fieldEnum is used, and the two flags filter the records after the
        // lookup.
        var index = m_indexes.SearchIndex(fieldEnum, null);
        IEnumerable<TSource> found;
        if (index != null && index.IndexType != EIndexType.HashDuplicate)
            found = index.GetForeignKeys(fldValue) ?? [];
        else
        {
            var fldInfo = ObjInfo.GetFieldInfo(fieldEnum);
            found = GetObjDataItems<TSource>().Where(itm => Equals(fldInfo.GetMemberCall(itm), fldValue));
        }
        // With skipDeleted false and onlyActive true, a deleted record that is active is still
        // returned.
        return found.Where(itm => !(skipDeleted && itm.RecDEL) && !(onlyActive && !itm.RecACTIV)).ToArray();
    }

    public bool ContainsIndex(string propName) => m_indexes.ContainsIndex(null, propName);

    /// <summary>
    /// False both when there is no index and when the index is of another type.
    /// </summary>
    public bool ContainsHashIndex(string propName) => m_indexes.SearchIndex(null, propName)?.IndexType == EIndexType.HashDuplicate;

    public IObjIndex<TSource> SearchIndex<TKey>(object fieldEnum, string propName) => m_indexes.SearchIndex(fieldEnum, propName);

    /// <summary>
    /// True when no other live record (different RecGUID, not deleted) has the same value in the
    /// field, and an unknown field passes; two live records with Code 7 fail the check for either
    /// one.
    /// </summary>
    public bool CheckUpdateSanity(IObjData objData, object fieldEnum)
    {
        var fldInfo = ObjInfo.GetFieldInfo(fieldEnum);
        if (fldInfo == null)
            return true;
        var fldValue = fldInfo.GetMemberCall(objData);
        return !GetObjDataItems<TSource>(true).Any(itm => itm.RecGUID != objData.RecGUID && Equals(fldInfo.GetMemberCall(itm), fldValue));
    }

    /// <summary>The records that match; the typed Where (ObjListExt) is the one that uses the indexes.</summary>
    public IEnumerable<IObjData> IndexedWhere(Expression<Func<IObjData, bool>> predicate, bool checkIndexes) =>
        GetObjDataItems<IObjData>().Where(predicate.Compile());

    #endregion

    #region Query results

    public void ProcessQueryResult(ObjStore objStore, byte[] rawResult, bool isUpdate, bool isCatalog = false)
    {
        // Decoded before the lock is taken; a null package counts as an empty result, and records
        // that are not TSource are skipped below.
        var records = rawResult == null ? [] : BtonFactory.ReadPackage<IObjData[]>(rawResult, EBtonOutput.Object, ObjInfoMgr.Current) ?? [];
        lock (m_lock)
        {
            // A full result starts from empty, so every record below takes the Add path.
            if (!isUpdate)
            {
                ClearItems();
                m_changedMgr.AddEvent(EObjChange.Clear, default(TSource), null);
            }
            foreach (var record in records.OfType<TSource>())
            {
                record.ManualPreProcessValues();
                record.ManualPostProcessValues();
                record.FinalizeObjInit();
                // Records merge by RecGUID: a known one is replaced, or removed when flagged
                // deleted, and an unknown deleted one is dropped.
                if (m_byGuid.TryGetValue(record.RecGUID, out var current))
                {
                    RemoveItem(current);
                    if (record.RecDEL)
                    {
                        m_changedMgr.AddEvent(EObjChange.Remove, current, null);
                        continue;
                    }
                    // The record is reinserted at the end of the list, so [A, B, C] with B updated
                    // becomes [A, C, B].
                    InsertItem(record);
                    // The Replace event carries the fields whose values differ between the old and
                    // the new record.
                    m_changedMgr.AddEvent(EObjChange.Replace, record, GetEdits(current, record));
                }
                else if (!record.RecDEL)
                {
                    InsertItem(record);
                    m_changedMgr.AddEvent(EObjChange.Add, record, null);
                }
            }
            IsLoaded = true;
            // Wakes any CacheReady waiter; setting the field to null then makes IsCacheReady true.
            m_cacheReady?.TrySetResult(true);
            m_cacheReady = null;
        }
        m_changedMgr.RaiseObjChanged(this);
    }

    /// <summary>The fields with a property whose value differs between the two records.</summary>
    private ObjEdit[] GetEdits(TSource oldItem, TSource newItem)
    {
        var edits = new List<ObjEdit>();
        foreach (var fldInfo in ObjInfo.FieldInfos)
        {
            // Only fields with both a property and a getter are compared, and values are compared
            // with object.Equals.
            if (fldInfo.MetaProperty == null || fldInfo.GetMemberCall == null)
                continue;
            object oldValue = fldInfo.GetMemberCall(oldItem), newValue = fldInfo.GetMemberCall(newItem);
            if (!Equals(oldValue, newValue))
                edits.Add(new ObjEdit(fldInfo, oldValue, newValue));
        }
        return edits.ToArray();
    }

    #endregion

    #region Items

    /// <summary>
    /// Leaves the indexes alone; InsertItem is the form that keeps them current.
    /// </summary>
    private void AddItem(TSource item)
    {
        m_items.Add(item);
        m_byGuid[item.RecGUID] = item;
        if (item.RecKEY != 0)
            m_byKey[item.RecKEY] = item;
    }

    private void InsertItem(TSource item)
    {
        AddItem(item);
        foreach (var index in m_indexes)
            index.AddToIndex(item);
    }

    private void RemoveItem(TSource item)
    {
        m_items.Remove(item);
        m_byGuid.Remove(item.RecGUID);
        // The key entry is removed only if it still points at this record, so a later record with
        // the same RecKEY keeps its entry.
        if (m_byKey.TryGetValue(item.RecKEY, out var keyItem) && ReferenceEquals(keyItem, item))
            m_byKey.Remove(item.RecKEY);
        foreach (var index in m_indexes)
            index.RemoveFromIndex(item);
    }

    private void ClearItems()
    {
        m_items.Clear();
        m_byGuid.Clear();
        m_byKey.Clear();
        // Empties each index but keeps the index definitions; only BuildIndexes changes which
        // fields are indexed.
        foreach (var index in m_indexes)
            index.ClearIndex();
    }

    private void BuildIndexes()
    {
        m_indexes.Clear();
        foreach (ObjFieldInfo<TSource> fldInfo in ObjInfo.FieldInfos.OfType<ObjFieldInfo<TSource>>())
            if (fldInfo.MetaIndex != null && fldInfo.MetaIndex.IndexType != EIndexType.RecGUID)
                m_indexes.AddIndex(fldInfo, m_items);
    }

    #endregion

    /// <summary>
    /// Enumerates a snapshot, so the list may change during a foreach.
    /// </summary>
    public IEnumerator<TSource> GetEnumerator() => ((IEnumerable<TSource>)GetObjDataItems<TSource>()).GetEnumerator();

    IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
}
