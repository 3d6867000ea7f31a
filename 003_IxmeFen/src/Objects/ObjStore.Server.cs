namespace IxmeFen.Objects;

using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using IxmeFen.List;
using IxmeFen.Serializer;

/// <summary>
/// The app server's side of a store: its records are loaded once from the data store (the
/// requests that come meanwhile wait for it).
/// </summary>
public partial class ObjStore
{
    private TaskCompletionSource<bool> m_storeReady;

    public bool IsLoaded { get; private set; }
    public bool IsLoading => m_storeReady != null;

    /// <summary>Starts the load; false when the store is loaded or another load runs.</summary>
    public bool BeginStoreLoad()
    {
        lock (m_results)
        {
            if (IsLoaded || m_storeReady != null)
                return false;
            m_storeReady = new TaskCompletionSource<bool>(TaskCreationOptions.RunContinuationsAsynchronously);
            return true;
        }
    }

    public void EndStoreLoad(bool isLoaded)
    {
        TaskCompletionSource<bool> storeReady;
        lock (m_results)
        {
            IsLoaded = isLoaded;
            storeReady = m_storeReady;
            m_storeReady = null;
        }
        storeReady?.TrySetResult(isLoaded);
    }

    public Task WaitForStoreReady() => m_storeReady?.Task ?? Task.CompletedTask;
}

/// <summary>
/// The server's queries follow the records that are written and removed: each change is kept
/// under the id of the message that made it, until the message's changes are sent out.
/// </summary>
public partial interface IObjQuery
{
    Guid StoreId { get; }
    /// <summary>The record belongs to the query's view and has an id.</summary>
    bool CheckSanity(IObjData objData);
    void PersistItem(Guid msgGuid, IObjData objData, Guid omitSession, bool preferRecKey);
    void DeleteItem(Guid msgGuid, IObjData objData, Guid omitSession);
    /// <summary>The records the message changed in the query (removed ones with RecDEL), else null.</summary>
    IObjData[] AccessChanges(Guid msgGuid, Guid targetGuid);
    void CleanupChanges(Guid msgGuid);
}

public partial class ObjQuery
{
    private readonly ConcurrentDictionary<Guid, List<IObjData>> m_changes = new ConcurrentDictionary<Guid, List<IObjData>>();

    public Guid StoreId => ObjList?.StoreId ?? Guid.Empty;

    public bool CheckSanity(IObjData objData) => objData != null && objData.RecGUID != Guid.Empty && objData.ObjView.Equals(ObjView);

    /// <summary>
    /// A catalog takes every written record; another query the records it holds or that match its
    /// filter. With preferRecKey the record replaces the one of the same key.
    /// </summary>
    public void PersistItem(Guid msgGuid, IObjData objData, Guid omitSession, bool preferRecKey)
    {
        var current = preferRecKey && objData.RecKEY > 0 ? ObjList.GetObjDataByKey<IObjData>(objData.RecKEY) : ObjList.GetObjDataByGuid(objData.RecGUID);
        if (!IsCatalog && current == null && !(QueryFilter.Length > 0 && QueryFilter.All(filter => filter.IsMatch(objData))))
            return;
        if (current != null && current.RecGUID != objData.RecGUID)
        {
            current = current.CreateClone<IObjData>();
            current.RecDEL = true;
            MergeItem(current);
        }
        MergeItem(objData);
        AddChange(msgGuid, objData);
    }

    public void DeleteItem(Guid msgGuid, IObjData objData, Guid omitSession)
    {
        if (!IsCatalog && ObjList.GetObjDataByGuid(objData.RecGUID) == null)
            return;
        MergeItem(objData);
        AddChange(msgGuid, objData);
    }

    public IObjData[] AccessChanges(Guid msgGuid, Guid targetGuid)
    {
        if (!m_changes.TryGetValue(msgGuid, out var changes))
            return null;
        lock (changes)
            return changes.ToArray();
    }

    public void CleanupChanges(Guid msgGuid) => m_changes.TryRemove(msgGuid, out _);

    private void AddChange(Guid msgGuid, IObjData objData)
    {
        var changes = m_changes.GetOrAdd(msgGuid, _ => new List<IObjData>());
        lock (changes)
        {
            changes.RemoveAll(itm => itm.RecGUID == objData.RecGUID);
            changes.Add(objData);
        }
    }

    /// <summary>Merges the record into the list as a result update (a removed one leaves it).</summary>
    private void MergeItem(IObjData objData)
    {
        if (!ObjList.IsLoaded)
            ObjList.InitDataList([]);
        ObjList.ProcessQueryResult(null, BtonFactory.WriteArrayPackage(new[] { objData }, EBtonValue.IObjData, EBtonZip.ZipOff, EBtonSegment.Abstract), true, IsCatalog);
    }
}

/// <summary>The members the app server calls on the results, lists, records and their metadata.</summary>
public static class ObjServerExt
{
    /// <summary>
    /// Adds the queries of the result that the message changed to the map: the catalog under the
    /// empty id, another query under its own id.
    /// </summary>
    public static void CollectChanges(this IObjResult objResult, Guid msgGuid, DictGuidOf<List<IObjQuery>> updtMap)
    {
        foreach (var objQuery in objResult.GetAllQueries())
            if (objQuery.AccessChanges(msgGuid, Guid.Empty) != null)
                updtMap.GetValue(objQuery.IsCatalog ? Guid.Empty : objQuery.QueryId, () => new List<IObjQuery>()).Add(objQuery);
    }

    extension(IObjInfo objInfo)
    {
        /// <summary>The fields by their number.</summary>
        public IReadOnlyDictionary<int, IFldInfo> EnumFieldInfo => objInfo.FieldInfos.ToDictionary(fld => Convert.ToInt32(fld.FieldEnum));
        public IFldInfo FieldInfoRecDEL => objInfo.GetFieldInfo(ERecordFld.RecDEL);
    }

    /// <summary>A new record of the store and view, with a new id.</summary>
    public static IObjData CreateNewObjData(this IObjInfo objInfo, Guid storeId, long recView)
    {
        var objData = objInfo.CreateNewObjData();
        objData.RecSTORE = storeId;
        objData.RecVIEW = (int)recView;
        objData.RecGUID = Guid.NewGuid();
        objData.FinalizeObjInit();
        return objData;
    }

    /// <summary>The record of the key (first with preferRecKey, or where no id is given), else of the id.</summary>
    public static IObjData GetObjData(this IObjList objList, Guid recGuid, int recKey, bool preferRecKey)
    {
        if (recKey > 0 && (preferRecKey || recGuid == Guid.Empty))
            return objList.GetObjDataByKey<IObjData>(recKey) ?? objList.GetObjDataByGuid(recGuid);
        return objList.GetObjDataByGuid(recGuid);
    }

    /// <summary>
    /// The record of the list (or of tmpList, those attached meanwhile) whose singleton field
    /// (ObjRecSingleton) holds objData's value; objData itself where none does.
    /// </summary>
    public static IObjData FindSingletonByValue(this IObjList objList, IObjData objData, int keyOwner, IObjData[] tmpList)
    {
        var fldInfo = objList.ObjInfo.GetFieldInfo(objList.ObjInfo.MetaRecSingleton?.ComparisonFieldEnum);
        if (fldInfo == null)
            return objData;
        var value = fldInfo.GetMemberCall(objData);
        return tmpList.Concat(objList.GetObjDataItems<IObjData>(true)).FirstOrDefault(itm => Equals(fldInfo.GetMemberCall(itm), value)) ?? objData;
    }

    /// <summary>Sets the edits' new values in the record (with isChange); with isNotify the list takes the changed record.</summary>
    public static void ChangeObjData(this IObjList objList, Guid msgGuid, IObjData objData, ObjEdit[] objEdits, bool isChange, bool isNotify, bool isIndexed)
    {
        if (isChange)
            foreach (var objEdit in objEdits)
                objData.SetFldValue(objEdit.FieldEnum, objEdit.NewValue);
        if (isNotify || isIndexed)
            objList.ProcessQueryResult(null, BtonFactory.WriteArrayPackage(new[] { objData }, EBtonValue.IObjData, EBtonZip.ZipOff, EBtonSegment.Abstract), true);
    }

    /// <summary>Stamps the record as changed now.</summary>
    public static void RecINFO_Update(this IObjData objData) => objData.RecCHANGED = DateTime.Now;
}
