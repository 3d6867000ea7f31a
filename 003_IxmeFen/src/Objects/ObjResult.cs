namespace IxmeFen.Objects;

using System;
using System.Collections.Concurrent;
using System.Linq;

/// <summary>A query on the records of one view, with the list that holds its result.</summary>
public partial interface IObjQuery
{
    Guid QueryId { get; }
    EObjView ObjView { get; }
    IObjInfo ObjInfo { get; }
    bool IsCatalog { get; }
    bool IsResultList { get; }
    IObjList ObjList { get; }

    void InitQuery(Guid storeId, IObjInfo objInfo, EObjView objView, bool isResultList);
}

/// <summary>The queries of one view in a store: its catalog (every record of the view) and the others by id.</summary>
public interface IObjResult
{
    EObjView ObjView { get; }
    IObjInfo ObjInfo { get; }
    bool IsCatalog { get; }
    IObjQuery GetObjCatalog();
    IObjList GetCatalogList();
    IObjQuery GetObjQuery(Guid queryId);
    IObjQuery[] GetAllQueries();
}

public partial class ObjQuery : IObjQuery
{
    public ObjQuery(Guid queryId, bool isCatalog)
    {
        QueryId = queryId;
        IsCatalog = isCatalog;
    }

    public Guid QueryId { get; private set; }
    public EObjView ObjView { get; private set; }
    public IObjInfo ObjInfo { get; private set; }
    public bool IsCatalog { get; private set; }
    public bool IsResultList { get; private set; }
    public IObjList ObjList { get; private set; }

    /// <summary>Binds the query to its view and makes its list.</summary>
    public void InitQuery(Guid storeId, IObjInfo objInfo, EObjView objView, bool isResultList)
    {
        ObjInfo = objInfo;
        ObjView = objView;
        IsResultList = isResultList;
        ObjList = ObjInfoMgr.Current.CreateObjList(storeId, this);
    }
}

public class ObjResult : IObjResult
{
    private readonly Guid m_storeId;
    private readonly IObjInfo m_objInfo;
    private readonly ConcurrentDictionary<Guid, IObjQuery> m_queries = new ConcurrentDictionary<Guid, IObjQuery>();
    private IObjQuery m_catalog;

    public ObjResult(Guid storeId, EObjView objView)
    {
        m_storeId = storeId;
        ObjView = objView;
        m_objInfo = ObjInfoMgr.Current.GetObjInfo(objView.ObjEnum);
    }

    /// <summary>A query (not a catalog) of the record type, to be bound by InitQuery.</summary>
    public static IObjQuery CreateObjQuery(Type objType) => new ObjQuery(Guid.NewGuid(), false);

    public EObjView ObjView { get; private set; }
    public IObjInfo ObjInfo => m_objInfo;
    public bool IsCatalog => m_objInfo?.IsCatalog ?? false;

    public IObjQuery GetObjCatalog()
    {
        if (m_catalog == null && m_objInfo != null)
        {
            var catalog = new ObjQuery(Guid.Empty, true);
            catalog.InitQuery(m_storeId, m_objInfo, ObjView, true);
            m_catalog = catalog;
        }
        return m_catalog;
    }

    public IObjList GetCatalogList() => GetObjCatalog()?.ObjList;

    public IObjQuery GetObjQuery(Guid queryId) => queryId == Guid.Empty ? GetObjCatalog() : m_queries.GetValueOrDefault(queryId);

    /// <summary>The query of the id, made and bound on first use.</summary>
    public IObjQuery EnsureObjQuery(Guid queryId, bool isResultList)
    {
        if (queryId == Guid.Empty)
            return GetObjCatalog();
        return m_queries.GetOrAdd(queryId, id =>
        {
            var query = new ObjQuery(id, false);
            query.InitQuery(m_storeId, m_objInfo, ObjView, isResultList);
            return query;
        });
    }

    public bool RemoveObjQuery(Guid queryId) => m_queries.TryRemove(queryId, out _);

    public IObjQuery[] GetAllQueries() => (m_catalog != null ? new[] { m_catalog } : []).Concat(m_queries.Values).ToArray();
}
