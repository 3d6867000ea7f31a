/*
 * Holds open query objects in a concurrent map by id; each typed getter returns null for an
 * unknown id or for an object of another kind, since it casts with as.
 */
namespace IxmeFen.Objects;

using System;
using System.Collections.Concurrent;

/// <summary>The queries the client has open (entity, search and removal queries), by their id.</summary>
public partial class ObjStore
{
    private readonly ConcurrentDictionary<Guid, object> m_openQueries = new ConcurrentDictionary<Guid, object>();

    /// <summary>
    /// Tracking an id again replaces the earlier query.
    /// </summary>
    public void TrackQuery(Guid queryId, object query) => m_openQueries[queryId] = query;

    public bool ClearQuery(Guid queryId) => m_openQueries.TryRemove(queryId, out _);

    public IEntityQuery GetEntityQuery(Guid queryId) => m_openQueries.GetValueOrDefault(queryId) as IEntityQuery;

    public SearchQuery GetSearchQuery(Guid queryId) => m_openQueries.GetValueOrDefault(queryId) as SearchQuery;

    public IObjRemoval GetRemovalQuery(Guid queryId) => m_openQueries.GetValueOrDefault(queryId) as IObjRemoval;
}
