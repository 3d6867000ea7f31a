/*
 * Builds one batched entity request. Compose binds it to the current AppClient's store and a
 * message Guid. Chained Add* calls then append EntityCmdInfo commands, and InvokeForget or
 * InvokeResult hands the whole object to the client's web socket. Query, search, catalog and close
 * commands are only queued, while image and document reads also mark the object in the store's
 * image tracker. Writes and deletes also register a ResponseTrack in the ObjStore: in the catalog
 * tracker when the query id is blank, otherwise in the query tracker.
 */
using IxmeFen.Client;
using IxmeFen.Defines;
using IxmeFen.Model;
using IxmeFen.Objects;
using IxmeFen.Serializer;
using IxmeFen.Store;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace IxmeFen.Messaging
{
  public partial class EntityRequest : IMsgBag, IEntityRequest
  {
    /// <summary>
    /// The list is created on first access through EntityCmdInfos. HasCmdInfos reads the field
    /// directly, so checking for commands never allocates the list.
    /// </summary>
    private List<EntityCmdInfo>  m_entityCmdInfos;
    /// <summary>
    /// Only the private constructor sets this, so only instances made through Compose have a client
    /// to invoke through. An instance built from raw bytes leaves it null.
    /// </summary>
    private readonly IAppClient m_appClient;

    public Guid                    StoreId          { get; private set; }
    public Guid                    MsgGuid          { get; private set; }
    public Guid                    WaitForMsgGuid   { get; set; }
    public EMsgContent             Content          { get; private set; }
    public EMsgScope               Scope            { get; private set; } = EMsgScope.Entity;
    public List<EntityCmdInfo>     EntityCmdInfos   => m_entityCmdInfos ?? (m_entityCmdInfos = new List<EntityCmdInfo>());
    public bool                    HasCmdInfos      => (m_entityCmdInfos?.Count ?? 0) > 0;

    /// <summary>
    /// Looked up by StoreId again on every access, so the tracker used is the one registered for
    /// that id at call time.
    /// </summary>
    private ObjStore ObjStore => ObjStorage.Current.GetStore(StoreId);

    //--- .ctor -------------------------------------
    //
    private EntityRequest(IAppClient appClient, Guid msgGuid)
    {
      m_appClient = appClient ?? throw new ArgumentNullException("appClient");
      Content = EMsgContent.EntityRequest;
      // StoreId is a Guid copied once from the client, so a later store change on the client does
      // not reach an already composed request.
      StoreId = m_appClient.StoreId;
      MsgGuid = msgGuid;
    }

    public EntityRequest(byte[] msgRaw)
    {
      SetBinary(msgRaw);
    }

    public static IEntityRequest Compose()
    {
      // Each call gets a fresh message Guid; the overload takes a caller-supplied one.
      return Compose(Guid.NewGuid());
    }

    public static IEntityRequest Compose(Guid msgGuid)
    {
      return new EntityRequest(AppClient.Current, msgGuid);
    }

    // special: catalog
    //
    public IEntityRequest AddCatalogRead(EObjView objView)
    {
      // Catalog reads carry no query id (Guid.Empty) and no parameter data.
      EntityCmdInfo eci = new EntityCmdInfo(Guid.Empty, objView, EEntityCmdType.ReadCatalog, null);
      EntityCmdInfos.Add(eci);

      return this;
    }

    // query
    //
    public IEntityRequest AddQueryRead(EObjView objView, Guid queryGuid, bool isResultList, byte[] paramsData)
    {
      EntityCmdInfo eci = new EntityCmdInfo(queryGuid, objView, EEntityCmdType.ReadQuery, paramsData);
      eci.IsResultList = isResultList;
      EntityCmdInfos.Add(eci);

      return this;
    }

    public IEntityRequest AddQueryClose(Guid queryId)
    {
      // Closing needs only the query id. The view is the None object type and no payload is
      // attached.
      EntityCmdInfo eci = new EntityCmdInfo(queryId, new EObjView(EObjEnum.None), EEntityCmdType.CloseQuery);
      EntityCmdInfos.Add(eci);

      return this;
    }

    // search
    //
    public IEntityRequest AddSearchRead(EObjView objView, Guid queryId, bool isResultList, byte[] paramsData)
    {
      EntityCmdInfo eci = new EntityCmdInfo(queryId, objView, EEntityCmdType.ReadSearch, paramsData);
      eci.IsResultList = isResultList;
      EntityCmdInfos.Add(eci);

      return this;
    }

    // mixed
    // -------------------------
    public IEntityRequest AddImageRead(SysImgData sysImgData)
    {
      // Marks the image as accessed in the store before queueing the read, which is keyed by its
      // RecGUID.
      ObjStore.SetImageTrackIdle(sysImgData); // track object access
      EntityCmdInfo entityCmd = new EntityCmdInfo(sysImgData.RecGUID, new EObjView(EObjEnum.SysImgData), EEntityCmdType.ReadImage);
      EntityCmdInfos.Add(entityCmd);
      return this;
    }

    public IEntityRequest AddDocumentRead(SysDocData sysDocData)
    {
      // Documents are registered through the same image tracker call as images.
      ObjStore.SetImageTrackIdle(sysDocData); // track object access
      EntityCmdInfo entityCmd = new EntityCmdInfo(sysDocData.RecGUID, new EObjView(EObjEnum.SysDocData), EEntityCmdType.ReadDocument);
      EntityCmdInfos.Add(entityCmd);
      return this;
    }

    // write
    //
    public IEntityRequest AddEntityWrite(IObjData objData, bool noSelfNotify = false)
    {
      return AddEntityWrite(objData, true, null, Guid.Empty, noSelfNotify, false);
    }

    public IEntityRequest AddEntityWrite(IObjData objData, bool noSelfNotify, Guid queryId)
    {
      return AddEntityWrite(objData, true, null, queryId, noSelfNotify, false);
    }

    public IEntityRequest AddEntityWrite(IObjData objData, bool noSelfNotify, bool preferRecKey)
    {
      return AddEntityWrite(objData, true, null, Guid.Empty, noSelfNotify, preferRecKey);
    }

    public IEntityRequest AddEntityWrite(IObjData objData, bool isStandardAction, Action<IObjData> customAction, Guid queryId, bool noSelfNotify, bool preferRecKey)
    {
      // A record flagged RecDEL is queued through AddEntityDelete in QueryRemove mode instead of
      // as a write. The response track below is still registered for it.
      if (objData.RecDEL)
      {
        AddEntityDelete(objData.ObjView, Guid.Empty, objData.RecGUID, 0, ERemovalMode.QueryRemove, noSelfNotify);
      }
      else
      {
        byte[] objBare = objData.WriteBtonTag(EBtonSegment.Value); // do no prepend by typeinfo
        EntityCmdInfo entityCmd = new EntityCmdInfo(Guid.Empty, objData.ObjView, EEntityCmdType.WriteEntity, objBare);
        entityCmd.NoSelfNotify = noSelfNotify;
        entityCmd.PreferRecKey = preferRecKey;
        EntityCmdInfos.Add(entityCmd);
      }

      // Every write, delete included, gets one ResponseTrack holding the object, the
      // standard-action flag and the optional custom action. Routing depends on queryId: a blank
      // id goes to the catalog tracker and any other id to the query tracker.
      ResponseTrack resTrack = new ResponseTrack(objData, isStandardAction, customAction, queryId);
      if (queryId.IsBlank())
        ObjStore.SetCatalogTrackIdle(resTrack); // track catalog write response
      else
        ObjStore.SetQueryTrackIdle(resTrack); // track query write response
      return this;
    }

    public IEntityRequest AddImageWrite(SysImgData sysImgData, Guid queryId, byte[] rawData)
    {
      return AddImageWrite(sysImgData, true, null, queryId, rawData);
    }

    public IEntityRequest AddImageWrite(SysImgData sysImgData, bool isStandardAction, Action<IObjData> customAction, Guid queryId, byte[] rawImage) // rawImage already jpg
    {
      if (sysImgData.RecDEL)
      {
        AddImageDelete(sysImgData.RecGUID, sysImgData.fldOWNER);
      }
      else
      {
        // The image command is queued before the record write added at the end, so the batch
        // carries the binary first and the SysImgData record second.
        ObjImage objImage = new ObjImage(sysImgData.RecGUID, rawImage);
        byte[] extData = objImage.GetBinary(); // do not prepend by typeinfo
        EntityCmdInfo entityCmd = new EntityCmdInfo(Guid.Empty, new EObjView(), EEntityCmdType.WriteImage, extData);
        EntityCmdInfos.Add(entityCmd);
      }

      // This also runs for deleted images. With RecDEL set, AddImageDelete queues one command and
      // this call queues a second, entity delete, so a deleted image yields two commands plus one
      // tracker entry.
      return AddEntityWrite(sysImgData, isStandardAction, customAction, queryId, false, false);
    }

    public IEntityRequest AddDocumentWrite(SysDocData docData, Guid queryId, byte[] rawData)
    {
      return AddDocumentWrite(docData, true, null, queryId, rawData);
    }

    public IEntityRequest AddDocumentWrite(SysDocData sysDocData, bool isStandardAction, Action<IObjData> customAction, Guid queryId, byte[] rawDocument)
    {
      if (sysDocData.RecDEL)
      {
        AddDocumentDelete(sysDocData.RecGUID, sysDocData.fldOWNER);
      }
      else
      {
        ObjDocument objDocument = new ObjDocument(sysDocData.RecGUID, sysDocData.fldOWNER, rawDocument);
        byte[] extData = objDocument.GetBinary(); // do not prepend by typeinfo
        EntityCmdInfo entityCmd = new EntityCmdInfo(Guid.Empty, new EObjView(), EEntityCmdType.WriteDocument, extData);
        EntityCmdInfos.Add(entityCmd);
      }

      // Same two-step order as images: first the document payload or document delete, then the
      // SysDocData record write or delete with its response track.
      return AddEntityWrite(sysDocData, isStandardAction, customAction, queryId, false, false);
    }

    // Fires a request-message and forgets about the response
    //
    public void InvokeForget()
    {
      // Sends without waiting. WsClient frames it with an empty sync id.
      m_appClient.WsClient.SendRequest(this);
    }

    // Fires a request-message and waits for the response
    //
    public Task<int> InvokeResult(int timeOut = 0, int msgDelay = 0)
    {
      // Resolves to the response envelope's RetCode, or to WsClient's error constant when the
      // connection is not valid. timeOut and msgDelay pass straight through.
      return m_appClient.WsClient.SyncRequest(this, timeOut, msgDelay);
    }
  }
}
