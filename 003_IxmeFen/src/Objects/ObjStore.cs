namespace IxmeFen.Objects;

using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;

/// <summary>
/// The records of one store: the results per view (catalogs and queries), the queries the
/// screens have open, and the requests that wait for the server's answer (writes of catalog and
/// query records, image and document reads).
/// </summary>
public partial class ObjStore
{
    private readonly ConcurrentDictionary<EObjView, ObjResult> m_results = new ConcurrentDictionary<EObjView, ObjResult>();
    private readonly ConcurrentDictionary<Guid, List<ResponseTrack>> m_catalogTracks = new ConcurrentDictionary<Guid, List<ResponseTrack>>();
    private readonly ConcurrentDictionary<Guid, List<ResponseTrack>> m_queryTracks = new ConcurrentDictionary<Guid, List<ResponseTrack>>();
    private readonly ConcurrentDictionary<Guid, IObjData> m_imageTracks = new ConcurrentDictionary<Guid, IObjData>();

    public ObjStore(Guid storeId)
    {
        StoreId = storeId;
    }

    public Guid StoreId { get; private set; }

    #region Results

    public IObjResult GetObjResult(EObjView objView) => m_results.GetValueOrDefault(objView);

    public IObjResult EnsureObjResult(EObjView objView) => m_results.GetOrAdd(objView, view => new ObjResult(StoreId, view));

    public IObjResult[] GetObjResults() => m_results.Values.ToArray<IObjResult>();

    /// <summary>The catalog list of the view (made empty on first use).</summary>
    public IObjList GetObjList(EObjView objView) => EnsureObjResult(objView).GetCatalogList();

    /// <summary>The query of the id on the view (the catalog for an empty id), made on first use.</summary>
    public IObjQuery TrackObjQuery(EObjView objView, Guid queryId, Guid sessionId, bool isResultList) =>
        ((ObjResult)EnsureObjResult(objView)).EnsureObjQuery(queryId, isResultList);

    public void ClearObjQuery(EObjView objView, Guid queryId, Guid sessionId)
    {
        foreach (var result in m_results.Values)
            if (objView.ObjEnum == EObjEnum.None || result.ObjView.Equals(objView))
                result.RemoveObjQuery(queryId);
    }

    /// <summary>A new record of the store's view, not yet written.</summary>
    public TSource CreateObjItem<TSource>(int recView) where TSource : IObjData, new()
    {
        var objItem = new TSource { RecSTORE = StoreId, RecVIEW = recView, RecGUID = Guid.NewGuid() };
        objItem.FinalizeObjInit();
        return objItem;
    }

    /// <summary>
    /// Counts the records of the target view whose target fields hold the source record's values
    /// of the source fields (in the query's list, else in the view's catalog); with firstOnly it
    /// stops at the first. Deleted records count only with withDeleted, inactive ones only with
    /// withInactive.
    /// </summary>
    public int SearchForeignKeys(IObjQuery objQuery, IObjData srcData, object[] srcFields, EObjView tgtView, object[] tgtFields,
                                 bool withInactive, bool withDeleted, bool firstOnly, bool skipSelf)
    {
        if (srcFields.Length != tgtFields.Length)
            return 0;
        var found = FindForeignKeys(objQuery, srcData, srcFields, tgtView, tgtFields, withInactive, withDeleted, skipSelf);
        return firstOnly ? (found.Any() ? 1 : 0) : found.Count();
    }

    /// <summary>The records that SearchForeignKeys counts, in list order.</summary>
    internal IEnumerable<IObjData> FindForeignKeys(IObjQuery objQuery, IObjData srcData, object[] srcFields, EObjView tgtView, object[] tgtFields,
                                                   bool withInactive, bool withDeleted, bool skipSelf)
    {
        var objList = objQuery?.ObjList ?? EnsureObjResult(tgtView).GetCatalogList();
        if (objList == null)
            return [];
        var srcValues = srcFields.Select(fld => srcData.ObjInfo.GetFieldInfo(fld)?.GetMemberCall(srcData)).ToArray();
        var tgtInfos = tgtFields.Select(fld => objList.ObjInfo.GetFieldInfo(fld)).ToArray();
        return objList.GetObjDataItems<IObjData>().Where(tgtData =>
            !(tgtData.RecDEL && !withDeleted || !tgtData.RecACTIV && !withInactive || skipSelf && tgtData.RecGUID == srcData.RecGUID)
            && tgtInfos.Select((fld, i) => fld != null && Equals(fld.GetMemberCall(tgtData), srcValues[i])).All(isMatch => isMatch));
    }

    #endregion

    #region Response tracks

    public void SetCatalogTrackIdle(ResponseTrack resTrack) => AddTrack(m_catalogTracks, resTrack);

    public ResponseTrack[] SetCatalogTrackDone(Guid recGuid) => TakeTracks(m_catalogTracks, recGuid);

    public void SetQueryTrackIdle(ResponseTrack resTrack) => AddTrack(m_queryTracks, resTrack);

    public ResponseTrack[] SetQueryTrackDone(Guid recGuid) => TakeTracks(m_queryTracks, recGuid);

    /// <summary>Waits for the image or document of the record (read or written).</summary>
    public void SetImageTrackIdle(IObjData objData) => m_imageTracks[objData.RecGUID] = objData;

    /// <summary>The record whose image or document arrived, no longer waited for.</summary>
    public IObjData SetImageTrackDone(Guid recGuid) => m_imageTracks.TryRemove(recGuid, out var objData) ? objData : null;

    private static void AddTrack(ConcurrentDictionary<Guid, List<ResponseTrack>> tracks, ResponseTrack resTrack)
    {
        var list = tracks.GetOrAdd(resTrack.ObjData.RecGUID, _ => new List<ResponseTrack>());
        lock (list)
            list.Add(resTrack);
    }

    private static ResponseTrack[] TakeTracks(ConcurrentDictionary<Guid, List<ResponseTrack>> tracks, Guid recGuid)
    {
        if (!tracks.TryRemove(recGuid, out var list))
            return null;
        lock (list)
            return list.ToArray();
    }

    #endregion
}

/// <summary>The stores of this program by their id.</summary>
public class ObjStorage
{
    private static ObjStorage s_current;
    private readonly ConcurrentDictionary<Guid, ObjStore> m_stores = new ConcurrentDictionary<Guid, ObjStore>();

    public static ObjStorage Current => s_current ??= new ObjStorage();

    /// <summary>The store of the id, made on first use.</summary>
    public ObjStore GetStore(Guid storeId) => m_stores.GetOrAdd(storeId, id => new ObjStore(id));

    /// <summary>At the server's end: the stores are let go, each one logged.</summary>
    public System.Threading.Tasks.Task ShutDown(IxmeFen.Func.IFuncLogger funcLogger)
    {
        foreach (Guid storeId in m_stores.Keys)
            funcLogger?.WriteLine($"store {storeId:N} closed");
        m_stores.Clear();
        return System.Threading.Tasks.Task.CompletedTask;
    }
}
