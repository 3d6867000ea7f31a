/*
 * Outer frame for every socket message, holding a routing target, store, session and sync ids, and
 * a return code, together with a typed bag and an untyped buffer. The bag constructor copies Scope
 * and Content from the bag, so at construction the header matches its payload. The enum
 * constructor sets both values explicitly and leaves Bag null. The raw-bytes constructor builds
 * the envelope through SetBinary.
 */
using IxmeFen.Defines;
using IxmeFen.Serializer;
using System;

namespace IxmeFen.Messaging
{
  public partial class MsgEnvelope : IMsgBag
  {
    #region members: enum's

    #endregion

    #region members: fields

    #endregion

    #region properties

    // envelope part
    //
    public EMsgTarget     Target            { get; set; }     // Target device: Client, Any, etc.
    public Guid           StoreId           { get; set; }
    public Guid           SessionId         { get; set; }
    /// <summary>
    /// WsClient sets this to Guid.Empty for fire-and-forget sends and to a new Guid for awaited
    /// requests.
    /// </summary>
    public Guid           SyncId            { get; set; }
    public int            RetCode           { get; set; }     // Error code: no error (0), else error

    public EMsgScope      Scope             { get; private set; } = EMsgScope.Entity;
    public EMsgContent    Content           { get; private set; }
    public IMsgBag        Bag               { get; set; }     // typed over type info
    public byte[]         Buffer            { get; private set; } // untyped bag


    #endregion

    #region .ctor

    public MsgEnvelope()
    { }

    public MsgEnvelope(byte[] msgRaw) : this()
    {
      SetBinary(msgRaw);
    }

    public MsgEnvelope(EMsgTarget msgTarget, Guid storeId, Guid sessionId, Guid syncId, int retCode, EMsgScope msgScope, EMsgContent msgContent) : this()
    {
      Target    = msgTarget;
      StoreId   = storeId;
      SessionId = sessionId;
      SyncId    = syncId;
      RetCode   = retCode;
      Scope     = msgScope;
      Content   = msgContent;
      Bag       = null;
    }

    /// <summary>
    /// msgBag must not be null, because its Scope and Content are read immediately.
    /// </summary>
    public MsgEnvelope(EMsgTarget msgTarget, Guid storeId, Guid sessionId, Guid syncId, int retCode, IMsgBag msgBag) : this()
    {
      Target    = msgTarget;
      StoreId   = storeId;
      SessionId = sessionId;
      SyncId    = syncId;
      RetCode   = retCode;
      Scope     = msgBag.Scope;
      Content   = msgBag.Content;
      Bag       = msgBag;
    }
    
    #endregion
  }
}
