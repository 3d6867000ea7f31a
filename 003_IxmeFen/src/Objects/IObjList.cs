namespace IxmeFen.Objects;

using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Threading.Tasks;
using IxmeFen.Events;

/// <summary>
/// A cached list of the records of one view: the catalog of a store or the result of a query.
/// Lookups by key, guid and indexed field; ObjChanged tells what a query result added, replaced or
/// removed.
/// </summary>
public partial interface IObjList : IEnumerable
{
    EventRef<ObjChangedArgs> ObjChanged { get; }

    Guid StoreId { get; }
    EObjView ObjView { get; }
    IObjInfo ObjInfo { get; }
    IObjQuery ObjQuery { get; }
    int Count { get; }
    /// <summary>The list holds a result (InitDataList or a query result).</summary>
    bool IsLoaded { get; }
    /// <summary>The cached list is up to date; false from SetCacheDirty until the next result.</summary>
    bool IsCacheReady { get; }

    void InitObjList(IObjQuery objQuery, IObjInfo objInfo, EObjView objView, bool isLive, Guid storeId);
    void InitDataList(IObjData[] dataItems);
    void FinalizeObjInit();
    void Clear();
    void SetCacheDirty();
    /// <summary>Completes when the cache is ready.</summary>
    Task CacheReady();

    TResult GetObjDataByKey<TResult>(int recKey) where TResult : IObjData;
    IObjData GetObjDataByGuid(Guid recGuid);
    /// <summary>The first record whose field (by enum, else by property name) holds the value.</summary>
    IObjData GetObjDataByIndex(object fieldEnum, string propName, object fldValue);
    TResult[] GetObjDataItems<TResult>(bool skipDeleted = false) where TResult : IObjData;

    /// <summary>
    /// Merges a package of records (the server's answer): a deleted record leaves the list, a known
    /// one is replaced, a new one added. A result that is no update replaces the whole list.
    /// </summary>
    void ProcessQueryResult(ObjStore objStore, byte[] rawResult, bool isUpdate, bool isCatalog = false);

    bool ContainsIndex(string propName);
    /// <summary>No other record of the list holds the record's value of the field.</summary>
    bool CheckUpdateSanity(IObjData objData, object fieldEnum);
    IEnumerable<IObjData> IndexedWhere(Expression<Func<IObjData, bool>> predicate, bool checkIndexes);
}

/// <summary>The typed list, with its field indexes.</summary>
public interface IObjList<TSource> : IObjList, IEnumerable<TSource> where TSource : IObjData
{
    bool ContainsHashIndex(string propName);
    IObjIndex<TSource> SearchIndex<TKey>(object fieldEnum, string propName);
    /// <summary>The records whose field holds the value (through its index where there is one).</summary>
    TSource[] GetForeignKeys(object fieldEnum, object fldValue, bool skipDeleted, bool onlyActive);
}
