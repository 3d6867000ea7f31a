namespace IxmeFen.Objects;

using System;
using System.Linq;
using System.Threading.Tasks;
using IxmeFen.Client;
using IxmeFen.Messaging;

public partial interface IObjQuery
{
    IObjFilter[] QueryFilter { get; }
    void SetFilter(IObjFilter[] objFilters);
}

public partial class ObjQuery
{
    public IObjFilter[] QueryFilter { get; private set; } = [];

    public void SetFilter(IObjFilter[] objFilters) => QueryFilter = objFilters ?? [];
}

/// <summary>
/// A query of a screen on the records of TSource: it asks the server (QueryRecKey, QueryTagIdx),
/// holds the result in ObjList and tells onResult(isResultList, isUpdate) when a result or an
/// update of it arrives, until Close.
/// </summary>
public class EntityQuery<TSource> : IEntityQuery where TSource : IObjData
{
    private readonly Action<bool, bool> m_onResult;
    private readonly ObjStore m_objStore;

    public EntityQuery(Action<bool, bool> onResult)
    {
        m_onResult = onResult;
        m_objStore = AppClient.Current.ObjStore;
        QueryId = Guid.NewGuid();
    }

    public Guid QueryId { get; private set; }
    public IObjQuery ObjQuery { get; private set; }
    public IObjList ObjList => ObjQuery?.ObjList;
    /// <summary>The first record of the result.</summary>
    public IObjData ObjData => ObjList?.GetObjDataItems<IObjData>().FirstOrDefault();

    /// <summary>The record of the key (recView: the view, such as the tax year).</summary>
    public void QueryRecKey(int recView, int recKey) => Query(recView, false, (ERecordFld.RecKEY, recKey));

    public void QueryRecKey(int recKey) => QueryRecKey(0, recKey);

    /// <summary>The records whose tag index is the tag (or one of the tags).</summary>
    public void QueryTagIdx(params string[] tagIdx) => Query(0, true, (ERecordFld.TagINDEX, tagIdx.Length == 1 ? tagIdx[0] : tagIdx));

    private void Query(int recView, bool isResultList, (ERecordFld Field, object Value) filter)
    {
        var objInfo = ObjInfo<TSource>.Current;
        var objView = new EObjView(objInfo.ObjEnum, recView);
        var objFilter = QueryHelper.CreateQueryFilter(typeof(TSource), false, filter.Field, EFilterCriteria.Equals, filter.Value);
        var objQuery = new ObjQuery(QueryId, false);
        objQuery.InitQuery(m_objStore.StoreId, objInfo, objView, isResultList);
        objQuery.SetFilter([objFilter]);
        ObjQuery = objQuery;
        m_objStore.TrackQuery(QueryId, this);
        EntityRequest.Compose().AddQueryRead(objView, QueryId, isResultList, QueryHelper.WriteQueryFilter(objFilter)).InvokeForget();
    }

    public void UpdateResult(bool isUpdate) => m_onResult?.Invoke(ObjQuery?.IsResultList ?? false, isUpdate);

    /// <summary>Ends the query here and on the server.</summary>
    public void Close()
    {
        if (m_objStore.ClearQuery(QueryId) && ObjQuery != null)
            EntityRequest.Compose().AddQueryClose(QueryId).InvokeForget();
    }
}

/// <summary>A one-time search on the server; its answer comes to ProcessQueryResult.</summary>
public class SearchQuery
{
    private readonly TaskCompletionSource<IObjData[]> m_result = new TaskCompletionSource<IObjData[]>(TaskCreationOptions.RunContinuationsAsynchronously);

    public Guid QueryId { get; } = Guid.NewGuid();

    protected Task<IObjData[]> Result => m_result.Task;

    public void ProcessQueryResult(Guid queryGuid, Guid msgGuid, byte[] rawResult)
    {
        if (queryGuid == QueryId)
            m_result.TrySetResult(rawResult == null ? [] : Serializer.BtonFactory.ReadPackage<IObjData[]>(rawResult, Serializer.EBtonOutput.Object, ObjInfoMgr.Current) ?? []);
    }
}

public class SearchQuery<TSource> : SearchQuery where TSource : IObjData
{
    private const int cTIMEOUT = 30000;

    /// <summary>The record found, or default.</summary>
    public TSource ObjResult { get; private set; }

    /// <summary>Searches the record of the key in the view (such as the tax year); waits at most 30 s.</summary>
    public async Task<bool> SearchRecKey(int recView, int recKey)
    {
        var objStore = AppClient.Current.ObjStore;
        var objView = new EObjView(ObjInfo<TSource>.Current.ObjEnum, recView);
        var objFilter = QueryHelper.CreateQueryFilter(typeof(TSource), false, ERecordFld.RecKEY, EFilterCriteria.Equals, recKey);
        objStore.TrackQuery(QueryId, this);
        try
        {
            EntityRequest.Compose().AddSearchRead(objView, QueryId, false, QueryHelper.WriteQueryFilter(objFilter)).InvokeForget();
            if (await Task.WhenAny(Result, Task.Delay(cTIMEOUT)) != Result)
                return false;
            ObjResult = Result.Result.OfType<TSource>().FirstOrDefault();
            return ObjResult != null;
        }
        finally
        {
            objStore.ClearQuery(QueryId);
        }
    }
}
