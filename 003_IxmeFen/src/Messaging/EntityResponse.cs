/*
 * Carries the results for one entity request, identified by MsgGuid. Results sit in a
 * ConcurrentBag, so several threads can add to it without locking, but the bag keeps no order. The
 * parameterless constructor leaves Content at its default value; the Guid constructor marks the
 * object as an entity response.
 */
using IxmeFen.Defines;
using IxmeFen.Serializer;
using System;
using System.Collections.Concurrent;

namespace IxmeFen.Messaging
{
  public partial class EntityResponse : IMsgBag
  {
    private ConcurrentBag<EntityResult>   m_entityResults;

    public Guid                           MsgGuid             { get; set; }
    public EMsgContent                Content       { get; private set; }
    public EMsgScope                      Scope               { get; private set; } = EMsgScope.Entity;
    /// <summary>
    /// Created lazily on read. The setter can replace the bag, and if it is set to null the next
    /// read creates a new empty bag.
    /// </summary>
    public ConcurrentBag<EntityResult>    EntityResults       { get => m_entityResults ?? (m_entityResults = new ConcurrentBag<EntityResult>());
                                                                set => m_entityResults = value; }

    //--- .ctor -------------------------------------
    //  
    public EntityResponse() : base()
    {
    }

    public EntityResponse(Guid msgGuid) : this()
    {
      Content = EMsgContent.EntityResponse;
      MsgGuid = msgGuid;
    }

    public EntityResponse(byte[] msgRaw) : this()
    {
      SetBinary(msgRaw);
    }
  }
}
