/*
 * Handles one incoming envelope for one data store. Execute copies the session, store and sync ids
 * and the return code into fields, finds the ObjStore, and starts the processor for the envelope's
 * content without awaiting it. Each processor waits until the store is loaded, runs its commands
 * in order and collects results or error markers in one EntityResponse, which goes back to the
 * caller. Writes and deletes go through PersistRecord, DeleteRecord and RemoveRecord; these store
 * the data through DataStoreMgr and update the queries of the affected view under the message
 * guid. BroadcastChanges then pushes the recorded changes to sessions, and SendMsgResult sends the
 * closing sync reply.
 */
using IxmeFen.Data;
using IxmeFen.Defines;
using IxmeFen.List;
using IxmeFen.Logging;
using IxmeFen.Model;
using IxmeFen.Objects;
using IxmeFen.Query;
using IxmeFen.Serializer;
using IxmeFen.Service;
using IxmeFen.WebSockets;

namespace IxmeFen.Messaging;

public partial class ServerCmdEntity : IServerCmd
{
    /// <summary>
    /// Request identity copied in Execute and read by every later step. m_storeId selects the
    /// ObjStore and is passed to each DataStoreMgr call. m_sessionId addresses replies and is
    /// handed to query updates when a command sets NoSelfNotify.
    /// </summary>
    private Guid m_storeId = Guid.Empty;
    private Guid m_sessionId = Guid.Empty;
    /// <summary>
    /// The envelope's sync id. When IsUsed reports it set, SendMsgResult sends a closing reply
    /// carrying it, and the two tax form commands only do work when it is set.
    /// </summary>
    private Guid m_syncId = Guid.Empty;

    /// <summary>
    /// Set in Execute. The ObjStorage and DataStoreMgr properties below dereference m_appService
    /// with the null-forgiving operator, so nothing may use them before Execute has assigned it.
    /// </summary>
    private IAppService? m_appService;
    private IWsSession? m_wsSession;
    /// <summary>
    /// Starts as the envelope's return code and goes back unchanged in the sync reply. Only a
    /// successful tax form command replaces it, with the form year it worked on.
    /// </summary>
    private int m_retCode;
    /// <summary>
    /// Fixed once in Execute from the sync id; SendMsgResult does nothing when it is false.
    /// </summary>
    private bool m_sendSync;
    /// <summary>
    /// Counts the notifications BroadcastChanges sends during this request. While it is above zero,
    /// SendMsgResult waits 25 ms before the sync reply.
    /// </summary>
    private int m_notifyCount;

    /// <summary>
    /// The store the envelope names, resolved once in Execute. Every processor dereferences it with
    /// the null-forgiving operator, relying on Execute returning before dispatch when the lookup
    /// yields null.
    /// </summary>
    private ObjStore? m_objStore;
    private ObjStorage ObjStorage { get => m_appService!.ObjStorage; }
    private DataStoreMgr DataStoreMgr { get => m_appService!.DataStoreMgr; }

    /// <summary>
    /// Entry point for one envelope. It stores the context in fields first, because all processors
    /// and helpers read those fields rather than parameters. The processor task is passed to
    /// FireForget and discarded, so Execute returns before the request is handled. A Content value
    /// other than the three listed starts nothing and sends no reply.
    /// </summary>
    public void Execute(IAppService? appService, IWsSession? wsSession, MsgEnvelope msgEnvelope)
    {
        m_appService = appService;
        m_wsSession = wsSession;

        // wsSession is dereferenced here, so callers must pass a session even though the parameter
        // is nullable.
        m_sessionId = wsSession!.SessionId;
        m_storeId = msgEnvelope.StoreId;
        m_syncId = msgEnvelope.SyncId;
        m_retCode = msgEnvelope.RetCode;
        m_sendSync = m_syncId.IsUsed();

        m_objStore = ObjStorage.GetStore(m_storeId);
        if (m_objStore == null)
        {
            // Without a store nothing is processed and no reply of any kind is sent, including the
            // sync reply the client may be waiting for.
            IxmeFenEventLog.Current.WriteLine(ELogEvent.Error, "{0}.{1} > objStore {2} missing", "ServerCmdEntity", "Execute", m_storeId);
            return;
        }
        switch (msgEnvelope.Content)
        {
            case EMsgContent.ExecuteRequests:
                _ = ProcessExecuteRequest(new ExecuteRequest(msgEnvelope.Buffer)).FireForget(true);
                break;

            case EMsgContent.TextRequests:
                _ = ProcessTextRequest(new TextRequest(msgEnvelope.Buffer)).FireForget(true);
                break;

            case EMsgContent.EntityRequests:
                _ = ProcessEntityRequest(new EntityRequest(msgEnvelope.Buffer)).FireForget(true);
                break;
        }
    }

    // process requests
    private async Task ProcessExecuteRequest(ExecuteRequest executeRequest)
    {
        // Runs the commands of an ExecuteRequest. A store that cannot be loaded ends the request
        // silently: no result, broadcast or sync reply follows. Command types not handled in the
        // switch are ignored.
        if (!await EnsureStoreIsLoaded()) return;
        Guid msgGuid = executeRequest.MsgGuid;
        EObjView[]? resultOrder = null;

        foreach (var cmdInfo in executeRequest.ExecuteCmdInfos)
        {
            switch (cmdInfo.ExecuteCmdType)
            {
                case EExecuteCmdType.ChkLicense:
                    // The license check is awaited, so any later command in the same request
                    // starts only after it completes.
                    await DataStoreMgr.CheckLicenseUpdate(msgGuid, m_storeId);
                    break;

                case EExecuteCmdType.CreDefaults:
                    // The command parameters are converted with ToInteger and passed as the third
                    // argument; this call is not awaited.
                    DataStoreMgr.CreateDefaultsSalary(msgGuid, m_storeId, cmdInfo.ExecuteParams.ToInteger());
                    break;
            }
        }
        // Unlike ProcessEntityRequest, this method always broadcasts changes. resultOrder is never
        // assigned here and stays null, which BroadcastChanges treats as keeping the collected
        // catalog order.
        BroadcastChanges(msgGuid, false, resultOrder!);
        await SendMsgResult(msgGuid);
    }

    /// <summary>
    /// Echoes the request text back to the calling session inside a TextResponse, then sends the
    /// sync reply with an empty message guid.
    /// </summary>
    private async Task ProcessTextRequest(TextRequest textRequest)
    {
        if (!await EnsureStoreIsLoaded()) return;

        TextResponse textResponse = new()
        {
            ResultText = textRequest.Request
        };

        // Target Complain with the store and session ids, an empty guid and code 0. Entity results
        // sent directly to the caller use the same envelope shape.
        MsgEnvelope msgResponse = new(EMsgTarget.Complain, m_storeId, m_sessionId, Guid.Empty, 0, textResponse);
        m_wsSession!.SendEnvelope(msgResponse);
        await SendMsgResult(Guid.Empty);
    }

    /// <summary>
    /// Runs every EntityCmdInfo of the request in order against one shared EntityResponse. Read
    /// commands append result payloads. Change commands append ErrChange on failure (deletes also
    /// report removal details) and set isBroadCast, so the changes they record under msgGuid are
    /// pushed out after the loop. Most handlers catch and log their own exceptions, so one failing
    /// command does not stop the rest.
    /// </summary>
    private async Task ProcessEntityRequest(EntityRequest entityRequest)
    {
        if (!await EnsureStoreIsLoaded()) return;

        var msgGuid = entityRequest.MsgGuid;
        // Created once with an empty guid and filled by the handlers below; it is only sent if at
        // least one handler added a result.
        var entityResponse = new EntityResponse(Guid.Empty);
        EObjView[]? resultOrder = null;
        bool isBroadCast = false;

        // ForceObjView may appear anywhere in the list, because resultOrder is only used after the
        // loop. A later ForceObjView replaces an earlier one.
        foreach (var cmdInfo in entityRequest.EntityCmdInfos)
        {
            switch (cmdInfo.EntityCmdType)
            {
                case EEntityCmdType.CloseQry: ProcessCmdCloseQuery(msgGuid, cmdInfo); break;
                case EEntityCmdType.ReadCat: ProcessCmdReadCatalog(msgGuid, cmdInfo, entityResponse); break;
                case EEntityCmdType.ReadQry: ProcessCmdReadQuery(msgGuid, cmdInfo, entityResponse); break;
                case EEntityCmdType.ReadSea: ProcessCmdReadSearch(msgGuid, cmdInfo, entityResponse); break;
                case EEntityCmdType.WriRec:
                    isBroadCast = true;
                    // The only awaited entity handler. A failed write waits 500 ms before its
                    // single retry, which delays all following commands of this request.
                    await ProcessCmdWriteEntity(msgGuid, cmdInfo, entityResponse);
                    break;
                case EEntityCmdType.DelRec:
                    isBroadCast = true;
                    ProcessCmdDeleteEntity(msgGuid, cmdInfo, entityResponse);
                    break;
                case EEntityCmdType.ReadImg:
                    ProcessCmdReadImage(msgGuid, cmdInfo, entityResponse);
                    break;
                case EEntityCmdType.WriImg:
                    isBroadCast = true;
                    ProcessCmdWriteImage(msgGuid, cmdInfo, entityResponse);
                    break;
                case EEntityCmdType.DelImg:
                    isBroadCast = true;
                    ProcessCmdDeleteImage(msgGuid, cmdInfo, entityResponse);
                    break;
                case EEntityCmdType.ReadDoc:
                    ProcessCmdReadDocument(msgGuid, cmdInfo, entityResponse);
                    break;
                case EEntityCmdType.WriDoc:
                    isBroadCast = true;
                    ProcessCmdWriteDocument(msgGuid, cmdInfo, entityResponse);
                    break;
                case EEntityCmdType.DelDoc:
                    isBroadCast = true;
                    ProcessCmdDeleteDocument(msgGuid, cmdInfo, entityResponse);
                    break;
                // Both command types share one handler. It appends to int[] fields only for
                // AttChilds, while int fields are set for either type.
                case EEntityCmdType.AttChilds:
                case EEntityCmdType.AttChild:
                    isBroadCast = true;
                    ProcessCmdAttachEntities(msgGuid, cmdInfo, entityResponse);
                    break;
                case EEntityCmdType.AttNumb:
                    isBroadCast = true;
                    ProcessCmdAttachInteger(msgGuid, cmdInfo, entityResponse);
                    break;
                case EEntityCmdType.AttSing:
                    isBroadCast = true;
                    ProcessCmdAttachSingleton(msgGuid, cmdInfo, entityResponse);
                    break;
                case EEntityCmdType.UpdAdrRel:
                    isBroadCast = true;
                    ProcessCmdUpdateAdrRelation(msgGuid, cmdInfo, entityResponse);
                    break;
                case EEntityCmdType.UpdAdrArr:
                    isBroadCast = true;
                    ProcessCmdUpdateAdrSubArray(msgGuid, cmdInfo, entityResponse);
                    break;
                case EEntityCmdType.EnsObjSib:
                    isBroadCast = true;
                    ProcessCmdEnsureObjSiblings(msgGuid, cmdInfo, entityResponse);
                    break;
                case EEntityCmdType.UpdAssign:
                    isBroadCast = true;
                    ProcessCmdAssignUpdate(msgGuid, cmdInfo, entityResponse);
                    break;
                // Tax forms:
                case EEntityCmdType.TaxForward:
                    isBroadCast = true;
                    ProcessCmdTaxFrmForward(msgGuid, cmdInfo, entityResponse);
                    break;
                case EEntityCmdType.TaxArchive:
                    isBroadCast = true;
                    ProcessCmdTaxFrmArchive(msgGuid, cmdInfo, entityResponse);
                    break;
                // catalog order
                case EEntityCmdType.ForceObjView:
                    resultOrder = ProcessForceCatResultOrder(cmdInfo);
                    break;
            }
        }
        // Successful record writes add no result. A request whose only commands are successful
        // writes therefore sends no direct reply here; the caller learns of its changes through
        // the broadcast and the sync reply.
        if (entityResponse.EntityResults.Count > 0)
        {
            MsgEnvelope msgResponse = new(EMsgTarget.Complain, m_storeId, m_sessionId, Guid.Empty, 0, entityResponse);
            IxmeFenEventLog.Current.WriteLine(ELogEvent.Message, "{0}.{1} > msg {2} result to {3}", "ServerCmdEntity", "ProcessEntityRequest", msgGuid.ToString("N"), m_sessionId.ToString("N"));
            m_wsSession!.SendEnvelope(msgResponse);
        }

        if (isBroadCast)
        {
            // Sent after the direct reply, so the caller gets its query results before the change
            // notifications. Read-only requests skip this step, and so does a request whose only
            // command is ForceObjView.
            BroadcastChanges(msgGuid, false, resultOrder!);
        }
        // Always the last message for the request; it does nothing unless the envelope had a sync
        // id.
        await SendMsgResult(msgGuid);
    }

    // process query results
    private async Task<bool> EnsureStoreIsLoaded()
    {
        // Makes sure the store's data is in memory before a processor touches it. If no load is
        // running, EnsureDataStore runs on a thread-pool thread and is awaited. If a load is
        // already running, the caller waits on WaitForStoreReady instead of starting a second one.
        // The return value of EnsureDataStore is ignored: success is judged only by IsLoaded
        // afterwards. A false result is logged here and makes the caller return without any reply.
        if (!m_objStore!.IsLoaded)
        {
            if (!m_objStore.IsLoading)
            {
                await Task.Run(() =>
                {
                    return DataStoreMgr.EnsureDataStore(Guid.Empty, m_storeId);
                });
            }
            else
            {
                await m_objStore.WaitForStoreReady();
            }
        }
        if (!m_objStore.IsLoaded)
        {
            IxmeFenEventLog.Current.WriteLine(ELogEvent.Error, "ServerCmdEntity.EnsureStoreIsLoaded > failed");
        }
        return m_objStore.IsLoaded;
    }

    private void ProcessCmdCloseQuery(Guid msgGuid, EntityCmdInfo cmdInfo)
    {
        // Drops the query this session tracked for the view and query guid. No result is added
        // either way, so the client gets no confirmation, and an exception is only logged.
        IxmeFenEventLog.Current.WriteLine(ELogEvent.Message, "{0}.{1} > qry {2}",
            "ServerCmdEntity", "ProcessCmdCloseQuery", cmdInfo.QueryGuid);

        try
        {            
            m_objStore!.ClearObjQuery(cmdInfo.ObjView, cmdInfo.QueryGuid, m_sessionId);
        }
        catch (Exception ex)
        {
            IxmeFenEventLog.Current!.WriteLine(ELogEvent.Error, "{0}.{1} {2}",
                "ServerCmdEntity", "ProcessCmdCloseQuery", ex.GetDescription());
        }
    }

    private void ProcessCmdReadCatalog(Guid msgGuid, EntityCmdInfo cmdInfo, EntityResponse entityResponse)
    {
        IxmeFenEventLog.Current.WriteLine(ELogEvent.Message, "ServerCmdEntity.ProcessCmdReadCatalog");

        try
        {
            // The query is tracked for this session with the last argument fixed to true.
            // RetrieveCatalogRecords throws unless the returned query is a catalog, and that
            // exception is only logged here.
            IObjQuery regQuery = m_objStore!.TrackObjQuery(cmdInfo.ObjView, cmdInfo.QueryGuid, m_sessionId, true);
            byte[]? oblResult = null;
            IObjData[] resultRecords = RetrieveCatalogRecords(regQuery);

            if (resultRecords.IsUsed())
            {
                // Packages of more than 100 records are compressed: 101 records give ZipOn,
                // exactly 100 give ZipOff. The query and search reads use the same threshold.
                EBtonZip zip = resultRecords.Length > 100 ? EBtonZip.ZipOn : EBtonZip.ZipOff;
                oblResult = BtonFactory.WriteArrayPackage(resultRecords, EBtonValue.IObjData, zip, EBtonSegment.Abstract);
            }
            // A result is added even when no records were found, with a null payload, so the
            // client still gets an answer for its query guid.
            EntityResult objResult = new(cmdInfo.QueryGuid, cmdInfo.ObjView, EEntityResultType.ObjPart, false, true, oblResult);
            entityResponse.EntityResults.Add(objResult);
        }
        catch (Exception ex)
        {
            IxmeFenEventLog.Current!.WriteLine(ELogEvent.Error, "{0}.{1} {2}",
                "ServerCmdEntity", "ProcessCmdReadCatalog", ex.GetDescription());
        }
    }

    private void ProcessCmdReadQuery(Guid msgGuid, EntityCmdInfo cmdInfo, EntityResponse entityResponse)
    {
        try
        {
            byte[]? oblResult = null;
            // Unlike the catalog read, the command decides whether the query holds a result list,
            // and RetrieveQueryRecords receives the same flag.
            IObjQuery objQry = m_objStore!.TrackObjQuery(cmdInfo.ObjView, cmdInfo.QueryGuid, m_sessionId, cmdInfo.IsResultList);
            IObjData[] qryRecords = RetrieveQueryRecords(objQry, cmdInfo.QueryParams, cmdInfo.IsResultList);
            var objList = objQry.ObjList;

            // The tracked list is filled from the fetched records only if it is not loaded yet; a
            // list that is already loaded keeps its content.
            if (!objList.IsLoaded)
            {
                objList.InitDataList(qryRecords);
                objList.FinalizeObjInit();
            }

            if (qryRecords.IsUsed())
            {
                EBtonZip zip = qryRecords.Length > 100 ? EBtonZip.ZipOn : EBtonZip.ZipOff;
                oblResult = BtonFactory.WriteArrayPackage(qryRecords, EBtonValue.IObjData, zip, EBtonSegment.Abstract);
            }
            // Tagged ObjData; catalog reads are tagged ObjPart and searches ObjSear.
            EntityResult objResult = new(cmdInfo.QueryGuid, cmdInfo.ObjView, EEntityResultType.ObjData, false, cmdInfo.IsResultList, oblResult);
            entityResponse.EntityResults.Add(objResult);

            IxmeFenEventLog.Current.WriteLine(ELogEvent.Message, "{0}.{1}  > qry {2} obj {3}",
                "ServerCmdEntity", "ProcessCmdReadQuery", cmdInfo.QueryGuid, cmdInfo.ObjView);
        }
        catch (Exception ex)
        {
            IxmeFenEventLog.Current!.WriteLine(ELogEvent.Error, "{0}.{1} > obj {2} # {3}",
                "ServerCmdEntity", "ProcessCmdReadQuery", cmdInfo.ObjView, ex.GetDescription());
        }
    }

    private void ProcessCmdReadSearch(Guid msgGuid, EntityCmdInfo cmdInfo, EntityResponse entityResponse)
    {
        IxmeFenEventLog.Current.WriteLine(ELogEvent.Message, "{0}.{1} > qry {2}",
            "ServerCmdEntity", "ProcessCmdReadSearch", cmdInfo.QueryGuid);

        try
        {
            IObjQuery? searchQuery = null;
            byte[]? oblResult = null;

            // Search reads do not go through TrackObjQuery. Catalogs reuse the catalog query of
            // the ensured ObjResult; other types get a fresh query from ObjResult.CreateObjQuery,
            // initialised with this store. For a catalog, RetrieveQueryRecords applies the search
            // filter to that shared catalog query through SetFilter.
            var objInfo = ObjInfoMgr.Current.GetObjInfo(cmdInfo.ObjView.ObjEnum);
            if (objInfo.IsCatalog)
            {
                searchQuery = m_objStore!.EnsureObjResult(cmdInfo.ObjView).GetObjCatalog();
            }
            else
            {
                searchQuery = ObjResult.CreateObjQuery(objInfo.ObjType);
                searchQuery.InitQuery(m_storeId, objInfo, cmdInfo.ObjView, cmdInfo.IsResultList);
            }
            IObjData[] qryRecords = RetrieveQueryRecords(searchQuery, cmdInfo.QueryParams, cmdInfo.IsResultList);

            if (qryRecords.IsUsed())
            {
                EBtonZip zip = qryRecords.Length > 100 ? EBtonZip.ZipOn : EBtonZip.ZipOff;
                oblResult = BtonFactory.WriteArrayPackage(qryRecords, EBtonValue.IObjData, zip, EBtonSegment.Abstract);
            }
            EntityResult objResult = new(cmdInfo.QueryGuid, cmdInfo.ObjView, EEntityResultType.ObjSear, false, cmdInfo.IsResultList, oblResult);
            entityResponse.EntityResults.Add(objResult);
        }
        catch (Exception ex)
        {
            IxmeFenEventLog.Current!.WriteLine(ELogEvent.Error, "{0}.{1} {2}",
                "ServerCmdEntity", "ProcessCmdReadSearch", ex.GetDescription());
        }
    }

    /// <summary>
    /// Builds a record from the command parameters through CreateNewObjData and writes it through
    /// PersistRecord, which also updates the view's queries. Any failure ends in an ErrChange
    /// result for the command's query guid.
    /// </summary>
    private async Task ProcessCmdWriteEntity(Guid msgGuid, EntityCmdInfo cmdInfo, EntityResponse entityResponse)
    {
        string msgPrefix = "ServerCmdEntity.ProcessCmdWriteEntity";
        bool fnResult = false;

        IObjInfo? objInfo = null;
        IObjData? objData = null;

        try
        {
            objInfo = ObjInfoMgr.Current.GetObjInfo(cmdInfo.ObjView.ObjEnum);
            objData = objInfo.CreateNewObjData(cmdInfo.QueryParams);

            // The record is only written when its RecVIEW equals the RecView of the command's
            // view. On a mismatch nothing is written and fnResult stays false, which yields
            // ErrChange below.
            if (objData.RecVIEW == cmdInfo.ObjView.RecView)
            {
                fnResult = PersistRecord(msgGuid, cmdInfo.ObjView, objData, cmdInfo.NoSelfNotify, cmdInfo.PreferRecKey);
                if (fnResult)
                {
                    IxmeFenEventLog.Current.WriteLine(ELogEvent.Message,
                      "{0} > obj {1} > rec {2} {3}", msgPrefix, cmdInfo.ObjView, objData.RecGUID, objData.ToString());
                }
                else
                {
                    IxmeFenEventLog.Current.WriteLine(ELogEvent.Error, "{0} > obj {1} > rec {2} # Update failed",
                         msgPrefix, cmdInfo.ObjView, objData.RecGUID);

                    // One retry with the same record after half a second; a second failure is
                    // logged and reported as ErrChange.
                    await Task.Delay(500);

                    fnResult = PersistRecord(msgGuid, cmdInfo.ObjView, objData, cmdInfo.NoSelfNotify, cmdInfo.PreferRecKey);
                    if (fnResult)
                    {
                        IxmeFenEventLog.Current.WriteLine(ELogEvent.Message,
                          "{0} > obj {1} > rec {2} {3}", msgPrefix, cmdInfo.ObjView, objData.RecGUID, objData.ToString());
                    }
                    else
                    {
                        IxmeFenEventLog.Current.WriteLine(ELogEvent.Error, "{0} > obj {1} > rec {2} # Retry failed",
                            msgPrefix, cmdInfo.ObjView, objData.RecGUID);
                    }
                }
            }
        }
        catch (Exception ex)
        {
            IxmeFenEventLog.Current.WriteLine(ELogEvent.Error, "{0} > obj {1} > rec {2} # {3}",
                msgPrefix, cmdInfo?.ObjView, objData?.RecGUID, ex.GetDescription());
        }
        if (!fnResult)
        {
            // Reached on a view mismatch, on two failed writes or on an exception; the result
            // carries no payload.
            entityResponse.EntityResults.Add(new EntityResult(cmdInfo!.QueryGuid, cmdInfo.ObjView, EEntityResultType.ErrChange, true, false, null));
            if (System.Diagnostics.Debugger.IsAttached) System.Diagnostics.Debugger.Break();
        }
    }

    private void ProcessCmdDeleteEntity(Guid msgGuid, EntityCmdInfo cmdInfo, EntityResponse entityResponse)
    {
        IxmeFenEventLog.Current.WriteLine(ELogEvent.Message,
            "{0}.{1} {2} {3}", "ServerCmdEntity", "ProcessCmdDeleteEntity", cmdInfo.QueryGuid, cmdInfo.ObjView.ObjEnum);

        bool fnResult = false;

        try
        {
            // Parameters are read in this fixed order: a Guid, an Int32 record key and one byte
            // for the ERemovalMode. Both key and guid go to DeleteRecord, whose lookup passes
            // PreferRecKey on.
            var query = BinaryFactory.GetReader(cmdInfo.QueryParams);
            Guid tgtGuid = query.ReadGuid();
            int tgtKey = query.ReadInt32();
            var tgtMode = query.ReadEnumByte<ERemovalMode>();
            // DeleteRecord may add its own result. When it returns false, because the record was
            // not found or ServerCheckRemoval refused, an ErrChange is added below as well.
            fnResult = DeleteRecord(msgGuid, cmdInfo, entityResponse, cmdInfo.ObjView, tgtKey, tgtGuid, tgtMode);
        }
        catch (Exception ex)
        {
            IxmeFenEventLog.Current!.WriteLine(ELogEvent.Error, "{0}.{1} {2}",
                "ServerCmdEntity", "ProcessCmdDeleteEntity", ex.GetDescription());
        }
        if (!fnResult)
        {
            entityResponse.EntityResults.Add(new EntityResult(cmdInfo.QueryGuid, cmdInfo.ObjView, EEntityResultType.ErrChange, true, false, null));
        }
    }

    private void ProcessCmdReadImage(Guid msgGuid, EntityCmdInfo cmdInfo, EntityResponse entityResponse)
    {
        IxmeFenEventLog.Current.WriteLine(ELogEvent.Message, "{0}.{1} {2}",
            "ServerCmdEntity", "ProcessCmdReadImage", cmdInfo.QueryGuid);

        try
        {
            // The payload is null when the image record is missing or flagged deleted; the result
            // is still sent, tagged ObjImgVal.
            byte[]? oblResult = RetrieveImageBinary(msgGuid, cmdInfo.QueryGuid);
            EntityResult objResult = new(cmdInfo.QueryGuid, cmdInfo.ObjView, EEntityResultType.ObjImgVal, false, false, oblResult);
            entityResponse.EntityResults.Add(objResult);
        }
        catch (Exception ex)
        {
            IxmeFenEventLog.Current!.WriteLine(ELogEvent.Error, "{0}.{1} {2}",
                "ServerCmdEntity", "ProcessCmdReadImage", ex.GetDescription());
        }
    }

    private void ProcessCmdWriteImage(Guid msgGuid, EntityCmdInfo cmdInfo, EntityResponse entityResponse)
    {
        IxmeFenEventLog.Current.WriteLine(ELogEvent.Message, "ServerCmdEntity.ProcessCmdWriteImage");
        bool fnResult = false;

        try
        {
            // The image is rebuilt from the parameter bytes and handed to DataStoreMgr. No query
            // is updated in this method, and only a failure is reported, as ErrChange.
            var objVal = new ObjImage(cmdInfo.QueryParams);
            fnResult = DataStoreMgr.PersistImage(m_storeId, objVal);
        }
        catch (Exception ex)
        {
            IxmeFenEventLog.Current!.WriteLine(ELogEvent.Error, "{0}.{1} {2}",
                "ServerCmdEntity", "ProcessCmdWriteImage", ex.GetDescription());
        }
        if (!fnResult)
        {
            entityResponse.EntityResults.Add(new EntityResult(cmdInfo.QueryGuid, cmdInfo.ObjView, EEntityResultType.ErrChange, true, false, null));
        }
    }

    private void ProcessCmdDeleteImage(Guid msgGuid, EntityCmdInfo cmdInfo, EntityResponse entityResponse)
    {
        IxmeFenEventLog.Current.WriteLine(ELogEvent.Message, "{0}.{1} {2}",
            "ServerCmdEntity", "ProcessCmdDeleteImage", cmdInfo.QueryGuid);
        bool fnResult = false;

        try
        {
            // Only a Guid is read from the parameters, and an ObjImage built from that guid alone
            // goes to RemoveImage.
            var reader = BinaryFactory.GetReader(cmdInfo.QueryParams);
            var tgtGuid = reader.ReadGuid();
            var objVal = new ObjImage(tgtGuid);
            fnResult = DataStoreMgr.RemoveImage(m_storeId, objVal);
        }
        catch (Exception ex)
        {
            IxmeFenEventLog.Current!.WriteLine(ELogEvent.Error, "{0}.{1} {2}",
                "ServerCmdEntity", "ProcessCmdDeleteImage", ex.GetDescription());
        }
        if (!fnResult)
        {
            entityResponse.EntityResults.Add(new EntityResult(cmdInfo.QueryGuid, cmdInfo.ObjView, EEntityResultType.ErrChange, true, false, null));
        }
    }

    private void ProcessCmdReadDocument(Guid msgGuid, EntityCmdInfo entityCmdInfo, EntityResponse entityResponse)
    {
        IxmeFenEventLog.Current.WriteLine(ELogEvent.Message, "{0}.{1} {2}",
            "ServerCmdEntity", "ProcessCmdReadDocument", entityCmdInfo.QueryGuid);

        try
        {
            // Reading a document can delete it: RetrieveDocumentBinary removes the stored entry
            // when its content cannot be loaded, and the result is then sent with a null payload.
            byte[]? oblResult = RetrieveDocumentBinary(entityCmdInfo.ObjView, entityCmdInfo.QueryGuid);
            EntityResult objResult = new(entityCmdInfo.QueryGuid, entityCmdInfo.ObjView, EEntityResultType.ObjPdfVal, false, false, oblResult);
            entityResponse.EntityResults.Add(objResult);
        }
        catch (Exception ex)
        {
            IxmeFenEventLog.Current!.WriteLine(ELogEvent.Error, "{0}.{1} {2}",
                "ServerCmdEntity", "ProcessCmdReadDocument", ex.GetDescription());
        }
    }

    private void ProcessCmdWriteDocument(Guid msgGuid, EntityCmdInfo cmdInfo, EntityResponse entityResponse)
    {
        IxmeFenEventLog.Current.WriteLine(ELogEvent.Message, "ServerCmdEntity.ProcessCmdWriteDocument");
        bool fnResult = false;

        try
        {
            var objVal = new ObjDocument(cmdInfo.QueryParams);
            // The deserialized ObjDocument supplies owner, guid and content, passed to
            // PersistDocument in that order.
            fnResult = DataStoreMgr.PersistDocument(m_storeId, objVal.RecOWNER, objVal.RecGUID, objVal.RecVALUE);
        }
        catch (Exception ex)
        {
            IxmeFenEventLog.Current!.WriteLine(ELogEvent.Error, "{0}.{1} {2}",
                "ServerCmdEntity", "ProcessCmdWriteDocument", ex.GetDescription());
        }
        if (!fnResult)
        {
            entityResponse.EntityResults.Add(new EntityResult(cmdInfo.QueryGuid, cmdInfo.ObjView, EEntityResultType.ErrChange, true, false, null));
        }
    }

    private void ProcessCmdDeleteDocument(Guid msgGuid, EntityCmdInfo entityCmdInfo, EntityResponse entityResponse)
    {
        IxmeFenEventLog.Current.WriteLine(ELogEvent.Message, "{0}.{1} {2}",
            "ServerCmdEntity", "ProcessCmdDeleteDocument", entityCmdInfo.QueryGuid);
        bool fnResult = false;

        try
        {
            var query = BinaryFactory.GetReader(entityCmdInfo.QueryParams);
            // The parameters put the document guid first and the owner guid second, the reverse of
            // the argument order of RemoveDocument.
            Guid docGuid = query.ReadGuid();
            Guid ownGuid = query.ReadGuid();
            fnResult = DataStoreMgr.RemoveDocument(m_storeId, ownGuid, docGuid);
        }
        catch (Exception ex)
        {
            IxmeFenEventLog.Current!.WriteLine(ELogEvent.Error, "{0}.{1} {2}",
                "ServerCmdEntity", "ProcessCmdDeleteDocument", ex.GetDescription());
        }
        if (!fnResult)
        {
            entityResponse.EntityResults.Add(new EntityResult(entityCmdInfo.QueryGuid, entityCmdInfo.ObjView, EEntityResultType.ErrChange, true, false, null));
        }
    }

    /// <summary>
    /// Links a source record to a target record by writing the source's key into a field of the
    /// target, then persisting the target. Nothing happens if either record is missing or the field
    /// already holds the key. Failures are only logged and never add a result to the response.
    /// </summary>
    private void ProcessCmdAttachEntities(Guid msgGuid, EntityCmdInfo cmdInfo, EntityResponse entityResponse)
    {
        IxmeFenEventLog.Current.WriteLine(ELogEvent.Message, "{0}.{1} {2}",
            "ServerCmdEntity", "ProcessCmdAttachEntities", cmdInfo.QueryGuid);

        try
        {            
            IObjList objList = m_objStore!.GetObjList(cmdInfo.ObjView);
            // Parameter layout: source guid, target view as two Int32 values (ObjEnum, then
            // RecView), target guid, one byte that is read and ignored, then the target field enum
            // as Int32.
            BinaryReader query = BinaryFactory.GetReader(cmdInfo.QueryParams);
            Guid srcGuid = query.ReadGuid();
            EObjView tgtView = new((EObjEnum)query.ReadInt32(), query.ReadInt32());

            Guid tgtGuid = query.ReadGuid();
            query.ReadByte();
            int fldEnum = query.ReadInt32();

            IObjList tgtList = m_objStore!.GetObjList(tgtView);

            var srcData = objList.GetObjDataByGuid(srcGuid);
            var tgtData = tgtList.GetObjDataByGuid(tgtGuid);

            if (srcData != null && tgtData != null)
            {
                var fieldInfo = tgtData.ObjInfo.GetEnumFieldInfo(fldEnum);
                bool isInteger = fieldInfo.PropertyInfo.PropertyType.Equals(typeof(int));
                bool isArray = fieldInfo.PropertyInfo.PropertyType.Equals(typeof(int[]));
                // A property name starting with idx is passed to ChangeObjData as the indexed
                // flag.
                bool isIndexed = fieldInfo.PropertyName.StartsWith("idx");
                bool doAppend = false;

                int singleton = 0;
                // A source flagged deleted contributes key 0. For an int field the target is then
                // set to 0; for an int[] field nothing is appended, because only keys above 0 are
                // added.
                int srcKey = srcData.RecDEL ? 0 : srcData.RecKEY;
                int[]? oldValue = null;
                int[]? newValue = null;

                if (isInteger)
                {
                    singleton = (int)fieldInfo.GetMemberCall(tgtData);
                    doAppend = (singleton != srcKey);
                }
                else if (isArray && cmdInfo.EntityCmdType == EEntityCmdType.AttChilds)
                {
                    // Only AttChilds appends to int[] fields; AttChild on such a field changes
                    // nothing. Example: field {4, 7} and source key 9 give {4, 7, 9}, while source
                    // key 7 is already present and leaves the record untouched. A null field
                    // counts as empty, so key 9 gives {9}.
                    oldValue = (int[])fieldInfo.GetMemberCall(tgtData);
                    doAppend = (oldValue == null || !oldValue.Contains(srcKey));
                    doAppend = doAppend && (srcKey > 0);
                    if (doAppend)
                    {
                        newValue = new List<int>(oldValue ?? new int[0]) { srcKey }.ToArray();
                    }
                }
                if (doAppend)
                {
                    ObjEdit objEdit = null!;
                    if (isInteger)
                    {
                        objEdit = new ObjEdit(fieldInfo, singleton, srcKey);
                    }
                    else
                    {
                        objEdit = new ObjEdit(fieldInfo, oldValue!, newValue!);
                    }
                    // The target is first changed in its list through ChangeObjData with msgGuid.
                    // The source is then fetched again from its list and its bags invalidated, and
                    // finally the target is written through PersistRecord.
                    tgtList.ChangeObjData(msgGuid, tgtData, [objEdit], true, true, isIndexed);

                    srcData = objList.GetObjDataByGuid(srcGuid);
                    srcData.InvalidateBags();

                    PersistRecord(msgGuid, tgtView, tgtData, false, false);
                }
            }
        }
        catch (Exception ex)
        {
            IxmeFenEventLog.Current!.WriteLine(ELogEvent.Error, "{0}.{1} {2}",
                "ServerCmdEntity", "ProcessCmdAttachEntities", ex.GetDescription());
        }
    }

    /// <summary>
    /// Replaces a whole int[] field of one record in the command's view, editing the cached record
    /// and then writing it through PersistRecord.
    /// </summary>
    private void ProcessCmdAttachInteger(Guid msgGuid, EntityCmdInfo cmdInfo, EntityResponse entityResponse)
    {
        IxmeFenEventLog.Current.WriteLine(ELogEvent.Message, "{0}.{1} {2}",
            "ServerCmdEntity", "ProcessCmdAttachInteger", cmdInfo.QueryGuid);

        try
        {
            // Parameters: record guid, field enum, then an Int32 array; a null array is treated as
            // empty.
            var objReader = BinaryFactory.GetReader(cmdInfo!.QueryParams);

            var recGuid = objReader.ReadGuid();
            int fldEnum = objReader.ReadInt32();
            int[] numArray = objReader.ReadInt32Array(true) ?? [];

            IObjData? objData = RetrieveRecord(null, cmdInfo.ObjView, 0, recGuid, cmdInfo.PreferRecKey);
            if (objData != null)
            {
                IFldInfo? fldInfo = objData.ObjInfo.GetEnumFieldInfo(fldEnum);
                if (fldInfo != null)
                {
                    int[] numItems = (int[])fldInfo.GetMemberCall(objData);
                    // SequenceEqual compares in order, so {1, 2} against {2, 1} counts as a change
                    // and is written. An identical array skips both the list edit and the write.
                    if (!numItems.SequenceEqual(numArray))
                    {
                        ObjEdit updEdit = new(fldInfo, numItems, numArray);
                        m_objStore!.GetObjList(cmdInfo.ObjView).ChangeObjData(msgGuid, objData, [updEdit], true, true, false);
                        objData.InvalidateBags();

                        PersistRecord(msgGuid, cmdInfo.ObjView, objData, cmdInfo.NoSelfNotify, cmdInfo.PreferRecKey);
                    }
                }
            }
        }
        catch (Exception ex)
        {
            IxmeFenEventLog.Current!.WriteLine(ELogEvent.Error, "{0}.{1} {2}",
                "ServerCmdEntity", "ProcessCmdAttachInteger", ex.GetDescription());
        }
    }

    /// <summary>
    /// Makes a set of target records reference the source record's key, and stores the resulting
    /// target keys in a field of the source. Targets that no longer match lose the reference, new
    /// ones gain it, and each affected record is written. Failures are only logged and add no
    /// result.
    /// </summary>
    private void ProcessCmdAttachSingleton(Guid msgGuid, EntityCmdInfo cmdInfo, EntityResponse entityResponse)
    {
        IxmeFenEventLog.Current.WriteLine(ELogEvent.Message, "{0}.{1} {2}",
            "ServerCmdEntity", "ProcessCmdAttachSingleton", cmdInfo.QueryGuid);

        try
        {
            // Parameters: a binary block holding a package of IObjData items to attach, the source
            // view as two Int32 values, the source guid, and an Int32 array. The array's first
            // entry is the target field enum and its second the source field enum, so it must hold
            // at least two entries. The target view is the command's own view.
            var objReader = BinaryFactory.GetReader(cmdInfo.QueryParams);
            var attachItems = BtonFactory.ReadPackage<IObjData[]>(objReader.ReadBinArray())!;

            EObjView tgtView = cmdInfo.ObjView;
            EObjView srcView = new((EObjEnum)objReader.ReadInt32(), objReader.ReadInt32());
            Guid srcGuid = objReader.ReadGuid();
            int[] numArray = objReader.ReadInt32Array(true) ?? [];

            IObjResult tgtResult = m_objStore!.EnsureObjResult(tgtView);
            IObjResult srcResult = m_objStore!.EnsureObjResult(srcView);

            IFldInfo tgtFldInfo = tgtResult.ObjInfo.GetEnumFieldInfo(numArray[0])!;
            IFldInfo srcFldInfo = srcResult.ObjInfo.GetEnumFieldInfo(numArray[1])!;

            IObjData? srcData = RetrieveRecord(srcResult, srcView, 0, srcGuid, cmdInfo.PreferRecKey);
            // Nothing is changed if the source record is missing, has key 0, or either field enum
            // is unknown to its ObjInfo.
            if (srcData == null || srcData.RecKEY == 0 || tgtFldInfo == null || srcFldInfo == null)
            {
                return;
            }
            IObjQuery tgtQuery = tgtResult.GetObjCatalog()!;
            IObjQuery srcQuery = srcResult.GetObjCatalog()!;

            List<Tuple<Guid, ObjRefTrack>> updatedList = [];
            DictGuidOf<ObjRefTrack> trackDict = [];

            // First, every target currently listed in the source's key field gets a detach track
            // that drops the source key from its reference array. Tracks are keyed by target
            // RecGUID.
            int keyOwner = srcData.RecKEY;
            int[] oldKeys = (int[])srcFldInfo.GetMemberCall(srcData);

            if (oldKeys.IsUsed())
            {
                foreach (var key in oldKeys)
                {
                    var objRefs = SingletonDetach(tgtQuery, key, keyOwner, tgtFldInfo);
                    if (objRefs != null)
                    {
                        trackDict.MapValue(objRefs.ObjData.RecGUID, objRefs);
                    }
                }
            }
            if (attachItems.Length > 0)
            {
                // itemsDict starts with the targets already tracked and grows with each attached
                // one. Its values go to SingletonAttach as tmpList, which hands them on to
                // FindSingletonByValue.
                DictGuidOf<IObjData> itemsDict = new(trackDict.Count);
                foreach (var item in trackDict.ValueList)
                {
                    itemsDict.MapValue(item.ObjData.RecGUID, item.ObjData);
                }
                foreach (var attachItem in attachItems)
                {
                    var objRefs = SingletonAttach(tgtQuery, attachItem, srcData.RecKEY, tgtFldInfo, itemsDict.ValueList.ToArray());
                    if (objRefs != null)
                    {
                        trackDict.MapValue(objRefs.ObjData.RecGUID, objRefs);
                        itemsDict.MapValue(objRefs.ObjData.RecGUID, objRefs.ObjData);
                        // Only attached items enter updatedList, in the order of attachItems, and
                        // that order later defines the new key order of the source field.
                        updatedList.Add(new(attachItem.RecGUID, objRefs));
                    }
                }
            }
            // Each tracked target is then settled by what its ObjRefTrack reports. NeedAppend
            // writes it through PersistRecord. NeedRemove deletes it with RemoveEntry mode and no
            // response. NeedUpdate edits the reference field in the catalog list and writes the
            // record directly through DataStoreMgr.
            foreach (var objRefs in trackDict.ValueList)
            {
                objRefs.ObjData.InvalidateBags();
                if (objRefs.NeedAppend())
                {
                    PersistRecord(msgGuid, tgtView, objRefs.ObjData, cmdInfo.NoSelfNotify, cmdInfo.PreferRecKey);
                }
                else if (objRefs.NeedRemove())
                {
                    DeleteRecord(msgGuid, cmdInfo, null, tgtView, 0, objRefs.ObjData.RecGUID, ERemovalMode.RemoveEntry);
                }
                else if (objRefs.NeedUpdate())
                {
                    // A target flagged deleted is first undeleted through an edit of RecDEL from
                    // true to false, then its reference field is edited.
                    if (objRefs.ObjData.RecDEL)
                    {
                        ObjEdit objEdit = new(tgtResult.ObjInfo.FieldInfoRecDEL, true, false);
                        tgtQuery.ObjList.ChangeObjData(msgGuid, objRefs.ObjData, [objEdit], true, true, false);
                    }
                    ObjEdit fltEdit = new(tgtFldInfo, objRefs.OldRefs, objRefs.NewRefs);
                    tgtQuery.ObjList.ChangeObjData(msgGuid, objRefs.ObjData, [fltEdit], true, true, false);
                    objRefs.ObjData.InvalidateBags();

                    DataStoreMgr.PersistRecord(tgtQuery.StoreId, objRefs.ObjData);
                }
            }
            List<int> newKeys = [];
            foreach (var updatedItem in updatedList)
            {
                newKeys.Add(updatedItem.Item2.ObjData.RecKEY);
            }
            // Example: old keys {5, 8} and attached items resolving to targets 8 and 12 give new
            // keys {8, 12}. The arrays differ, so the source field is rewritten. Items resolving
            // to 5 and 8 in that order would leave the source untouched.
            if (!newKeys.SequenceEqual(oldKeys))
            {
                srcData.InvalidateBags();
                ObjEdit setSing = new(srcFldInfo, oldKeys, newKeys.ToArray());
                srcQuery.ObjList.ChangeObjData(msgGuid, srcData, [setSing], true, true, false);
                srcData.InvalidateBags();

                PersistRecord(msgGuid, srcData.ObjView, srcData, cmdInfo.NoSelfNotify, cmdInfo.PreferRecKey);
            }
        }
        catch (Exception ex)
        {
            IxmeFenEventLog.Current!.WriteLine(ELogEvent.Error, "{0}.{1} {2}",
                "ServerCmdEntity", "ProcessCmdAttachSingleton", ex.GetDescription());
        }
    }

    /// <summary>
    /// Replaces the link arrays of one record and mirrors the change on every linked record. Each
    /// linked record gets or loses a link back to this record with the same link type.
    /// </summary>
    private void ProcessCmdUpdateAdrRelation(Guid msgGuid, EntityCmdInfo cmdInfo, EntityResponse entityResponse)
    {
        IxmeFenEventLog.Current.WriteLine(ELogEvent.Message, "{0}.{1} {2}",
            "ServerCmdEntity", "ProcessCmdUpdateAdrRelation", cmdInfo.QueryGuid);
        try
        {
            // Parameters: record guid, an Int32 array of linked keys, and a byte array of link
            // types that runs parallel to it.
            var objReader = BinaryFactory.GetReader(cmdInfo.QueryParams);

            var prsGuid = objReader.ReadGuid();
            int[] itmArray = objReader.ReadInt32Array();
            EAdrLnkType[] typArray = objReader.ReadByteArray<EAdrLnkType>();

            EObjView objView = cmdInfo.ObjView;

            IObjResult objResult = m_objStore!.EnsureObjResult(objView);
            IObjData adrPrsData = RetrieveRecord(objResult, objView, 0, prsGuid, cmdInfo.PreferRecKey)!;

            // If the requested list contains the record's own key, the whole command does nothing:
            // neither this record nor any linked record is changed.
            bool prsChanged = true;
            for (int jj = 0; jj < itmArray.Length; jj++)
            {
                if (itmArray[jj] == adrPrsData.RecKEY)
                {
                    prsChanged = false;
                    break;
                }
            }
            if (prsChanged)
            {
                IFldInfo fldLnkItems = objResult.ObjInfo.GetEnumFieldInfo((int)AdrPrsData.EField.arrLNKITEMS)!;
                IFldInfo fldLnkTypes = objResult.ObjInfo.GetEnumFieldInfo((int)AdrPrsData.EField.arrLNKTYPES)!;

                var itmValues = (int[])fldLnkItems.GetMemberCall(adrPrsData);
                var typValues = (EAdrLnkType[])fldLnkTypes.GetMemberCall(adrPrsData);

                // The record itself is written only when items or types differ. The mirror step
                // below runs whenever the old or new list is non-empty, so linked records are
                // brought in line even when this record was already up to date.
                if (!itmValues.SequenceEqual(itmArray) || !typValues.SequenceEqual(typArray))
                {
                    ObjEdit fldUpdate = new(fldLnkItems, itmValues, itmArray);
                    ObjEdit fltUpdate = new(fldLnkTypes, typValues, typArray);
                    IObjQuery objQuery = objResult.GetObjCatalog()!;

                    objQuery.ObjList.ChangeObjData(msgGuid, adrPrsData, [fldUpdate, fltUpdate], true, true, false);
                    adrPrsData.InvalidateBags();

                    PersistRecord(msgGuid, objQuery.ObjView, adrPrsData, false, false);
                }
                if (itmValues.Length > 0 || itmArray.Length > 0)
                {
                    List<int> updItems = new(itmArray);
                    List<EAdrLnkType> updTypes = new(typArray);

                    List<int> fwdItems = [];
                    List<EAdrLnkType> fwdTypes = [];

                    List<int> bwdItems = [];
                    List<EAdrLnkType> bwdTypes = [];

                    int iiItem = 0;
                    EAdrLnkType iiType = 0;
                    bool isMatch = false;
                    int matchIdx = -1;

                    // Splits old pairs into kept (fwd) and dropped (bwd); typValues must be at
                    // least as long as itmValues. Each old pair consumes at most one equal new
                    // pair, so duplicates are counted, and new pairs left over are appended to
                    // fwd. Example: old {3:A, 4:B} and new {4:B, 6:A} give fwd {4:B, 6:A} and bwd
                    // {3:A}. Record 3 loses its A link to this record, while 4 and 6 get or keep
                    // theirs.
                    for (int ii = 0; ii < itmValues!.Length; ii++)
                    {
                        iiItem = itmValues[ii];
                        iiType = typValues[ii];
                        isMatch = false;
                        for (int jj = 0; jj < updItems.Count; jj++)
                        {
                            if (updItems[jj] == iiItem && updTypes[jj] == iiType)
                            {
                                isMatch = true;
                                matchIdx = jj;
                                break;
                            }
                        }
                        if (isMatch)
                        {
                            fwdItems.Add(iiItem);
                            fwdTypes.Add(iiType);

                            updItems.RemoveAt(matchIdx);
                            updTypes.RemoveAt(matchIdx);
                        }
                        else
                        {
                            bwdItems.Add(iiItem);
                            bwdTypes.Add(iiType);
                        }
                    }
                    fwdItems.AddRange(updItems);
                    fwdTypes.AddRange(updTypes);

                    // Removals run before additions. Each call reads the catalog query again and
                    // writes every changed linked record through PersistRecord.
                    for (int jj = 0; jj < bwdItems.Count; jj++)
                    {
                        UpdateAdrLinkKey(msgGuid, objQuery: objResult.GetObjCatalog()!, fldLnkItems: fldLnkItems, fldLnkTypes: fldLnkTypes,
                                         recKey: bwdItems[jj], lnkType: bwdTypes[jj], lnkItem: adrPrsData.RecKEY, isRemoval: true);
                    }
                    for (int jj = 0; jj < fwdItems.Count; jj++)
                    {
                        UpdateAdrLinkKey(msgGuid, objQuery: objResult.GetObjCatalog()!, fldLnkItems: fldLnkItems, fldLnkTypes: fldLnkTypes,
                                         recKey: fwdItems[jj], lnkType: fwdTypes[jj], lnkItem: adrPrsData.RecKEY, isRemoval: false);
                    }
                }
            }
        }
        catch (Exception ex)
        {
            IxmeFenEventLog.Current!.WriteLine(ELogEvent.Error, "{0}.{1} {2}",
                "ServerCmdEntity", "ProcessCmdUpdateAdrRelation", ex.GetDescription());
        }
    }

    private void ProcessCmdUpdateAdrSubArray(Guid msgGuid, EntityCmdInfo cmdInfo, EntityResponse entityResponse)
    {
        IxmeFenEventLog.Current.WriteLine(ELogEvent.Message, "{0}.{1} {2}",
            "ServerCmdEntity", "ProcessCmdUpdateAdrSubArray", cmdInfo.QueryGuid);
    }

    /// <summary>
    /// Creates the companion record of a source record in another object type if none exists yet.
    /// The companion lives in the same RecView as the source and is found through an index field
    /// that holds the source key. An existing companion is left unchanged, and the remaining
    /// parameters are not read.
    /// </summary>
    private void ProcessCmdEnsureObjSiblings(Guid msgGuid, EntityCmdInfo cmdInfo, EntityResponse entityResponse)
    {
        IxmeFenEventLog.Current.WriteLine(ELogEvent.Message, "{0}.{1} {2}",
            "ServerCmdEntity", "ProcessCmdEnsureObjSiblings", cmdInfo.QueryGuid);

        try
        {
            // Parameters: source guid, target ObjEnum, target index field enum, then a byte count
            // N. N entries follow, each a field enum (Int32), a value type (Int32) and a value
            // whose size follows the type.
            BinaryReader objReader = BinaryFactory.GetReader(cmdInfo.QueryParams);
            Guid srcGuid = objReader.ReadGuid();
            int tgtObjEnum = objReader.ReadInt32();
            int tgtFltr = objReader.ReadInt32();
            EObjView srcView = cmdInfo.ObjView;

            IObjData srcData = RetrieveRecord(null, srcView, 0, srcGuid, cmdInfo.PreferRecKey)!;
            if (srcData != null)
            {
                EObjView tgtView = new((EObjEnum)tgtObjEnum, srcView.RecView);
                IObjList tgtList = m_objStore!.EnsureObjResult(tgtView).GetCatalogList()!;

                if (tgtList != null)
                {
                    Guid srcStore = m_storeId;
                    IFldInfo tgtFltrInfo = tgtList.ObjInfo.EnumFieldInfo[tgtFltr];

                    IObjData tgtData = tgtList.GetObjDataByIndex(tgtFltrInfo.FieldEnum, null, srcData.RecKEY);
                    if (tgtData == null)
                    {
                        tgtData = tgtList.ObjInfo.CreateNewObjData(srcStore, tgtView.RecView);
                        tgtData.SetFldValue(tgtFltr, srcData.RecKEY);

                        // The count byte is read once in the initializer. Example: count 2 with
                        // (field F, Int32, 5) and (field G, Byte, 1) sets F to 5 and G to 1 on the
                        // new record. Only Byte, Int16 and Int32 values are handled.
                        for (int ii = objReader.ReadByte(), jj = 0; jj < ii; ++jj)
                        {
                            int fieldEnum = objReader.ReadInt32();
                            EBtonValue valType = (EBtonValue)objReader.ReadInt32();
                            switch (valType)
                            {
                                case EBtonValue.Byte:
                                    tgtData.SetFldValue(fieldEnum, objReader.ReadByte());
                                    break;
                                case EBtonValue.Int16:
                                    tgtData.SetFldValue(fieldEnum, objReader.ReadInt16());
                                    break;
                                case EBtonValue.Int32:
                                    tgtData.SetFldValue(fieldEnum, objReader.ReadInt32());
                                    break;
                                default:
                                    if (System.Diagnostics.Debugger.IsAttached) System.Diagnostics.Debugger.Break();
                                    break;
                            }
                        }
                        // The new record is written through PersistRecord, so the target view's
                        // queries receive it through PersistItem.
                        tgtData.InvalidateBags();
                        PersistRecord(msgGuid, tgtView, tgtData, false, false);
                    }
                }
            }
        }
        catch (Exception ex)
        {
            IxmeFenEventLog.Current!.WriteLine(ELogEvent.Error, "{0}.{1} {2}",
                "ServerCmdEntity", "ProcessCmdEnsureObjSiblings", ex.GetDescription());
        }
    }

    /// <summary>
    /// Works on the tax form stored for source year N using the form of year N-1. The person
    /// record's tax year is set to N. The year-N form then takes the data and tree of the year N-1
    /// form, or is cleared when no such form exists. The command only runs when the envelope has a
    /// sync id. Otherwise, or on any failure, ErrChange is added; on success m_retCode becomes N
    /// for the sync reply.
    /// </summary>
    private void ProcessCmdTaxFrmForward(Guid msgGuid, EntityCmdInfo cmdInfo, EntityResponse entityResponse)
    {
        string msgPrefix = "ServerCmdEntity.ProcessCmdTaxFrmForward";
        bool fnResult = false;
        // readLap counts the steps reached and is logged with any exception, showing how far the
        // command got.
        int readLap = 0;

        int recKey = 0, srcYear = 0, tgtYear = 0;
        EObjView prsObjView = EObjView.None;
        EObjView frmObjView = EObjView.None;
        EObjView newObjView = EObjView.None;

        TaxPrsData? prsData = null;
        TaxFrmData? frmData = null;
        TaxFrmData? newData = null;

        if (m_syncId.IsUsed())
        {
            try
            {
                // Parameters: the person record key and the source year, both Int32. All three
                // records are looked up by that key with PreferRecKey set.
                BinaryReader query = BinaryFactory.GetReader(cmdInfo.QueryParams);

                readLap = readLap + 1;
                recKey = query.ReadInt32();
                srcYear = query.ReadInt32();

                tgtYear = srcYear - 1;

                readLap = readLap + 1;
                prsObjView = new(EObjEnum.TaxPrs, 0);
                frmObjView = new(EObjEnum.TaxFrm, srcYear);
                newObjView = new(EObjEnum.TaxFrm, tgtYear);

                readLap = readLap + 1;
                prsData = (TaxPrsData)RetrieveRecord(null, prsObjView, recKey, Guid.Empty, preferRecKey: true)!;
                if (prsData == null)
                {
                    IxmeFenEventLog.Current.WriteLine(ELogEvent.Error, "{0} # prsData recKey={1} > not found", msgPrefix, recKey);
                }
                else
                {
                    readLap = readLap + 1;
                    frmData = (TaxFrmData)RetrieveRecord(null, frmObjView, recKey, Guid.Empty, true)!;

                    readLap = readLap + 1;
                    newData = (TaxFrmData)RetrieveRecord(null, newObjView, recKey, Guid.Empty, true)!;

                    readLap = readLap + 1;
                    // The person record is cloned before its tax year is set, and the clone is
                    // written through PersistRecord. The form is only touched after that write
                    // succeeds.
                    TaxPrsData updData = prsData.CreateClone<TaxPrsData>();
                    updData.fldTAXYEAR = srcYear.ToEnum<ETaxFormYear>();

                    if (PersistRecord(msgGuid, prsObjView, updData, false, false))
                    {
                        IxmeFenEventLog.Current!.WriteLine(ELogEvent.Message, "{0}.{1} > obj {2} > {3}",
                            "ServerCmdEntity", "ProcessCmdWriteEntity", prsObjView, updData.ToString());

                        // update
                        readLap = readLap + 1;
                        // A missing year-N form is created with the person's store, the year as
                        // RecView and the person's key.
                        if (frmData == null)
                        {
                            frmData = (TaxFrmData)ObjInfoMgr.Current.GetObjInfo(frmObjView.ObjEnum).CreateNewObjData(prsData.RecSTORE, (uint)srcYear);
                            frmData.RecKEY = recKey;
                        }

                        readLap = readLap + 1;
                        // Without a year N-1 form, the year, data, tree and task list are cleared
                        // and the PDF data is kept. With one, year, data and tree come from it,
                        // and the task list and PDF data are cleared.
                        if (newData == null)
                        {
                            if (frmData != null)
                            {
                                frmData.fldFRMYEAR = 0;
                                frmData.fldFRMDATA = null;
                                frmData.fldFRMTREE = null;
                                frmData.fldTSKLIST = null;
                            }
                        }
                        else
                        {
                            frmData.fldFRMYEAR = tgtYear.ToEnum<ETaxFormYear>();
                            frmData.fldFRMDATA = newData.fldFRMDATA;
                            frmData.fldFRMTREE = newData.fldFRMTREE;
                            frmData.fldTSKLIST = null;
                            frmData.fldPDFDATA = null;
                        }
                        frmData!.InvalidateBags();

                        readLap = readLap + 1;
                        // The form is written straight to DataStoreMgr with its own RecSTORE, so
                        // this call updates no query of the form view.
                        if (DataStoreMgr.PersistRecord(frmData.RecSTORE, frmData))
                        {
                            fnResult = true;
                            IxmeFenEventLog.Current.WriteLine(ELogEvent.Message, "{0} > obj {1} > rec {2}", msgPrefix, frmData.ObjView, frmData.RecGUID);
                        }
                        else
                        {
                            IxmeFenEventLog.Current.WriteLine(ELogEvent.Error, "{0} # obj {1} Update recKey={2} > failed", msgPrefix, frmData.ObjView, recKey);
                        }
                    }
                    else
                    {
                        IxmeFenEventLog.Current!.WriteLine(ELogEvent.Error, "{0}.{1} > obj {2} > rec {3} # Update failed",
                            "ServerCmdEntity", "ProcessCmdWriteEntity", prsObjView, updData.RecGUID);
                    }
                }
            }
            catch (Exception ex)
            {
                IxmeFenEventLog.Current.WriteLine(ELogEvent.Error, "{0} > Step {1} #  {2}", msgPrefix, readLap, ex.GetDescription());
            }
        }
        if (fnResult)
        {
            // The source year becomes the return code sent back by SendMsgResult.
            m_retCode = srcYear;
        }
        else
        {
            entityResponse.EntityResults.Add(new EntityResult(cmdInfo.QueryGuid, cmdInfo.ObjView, EEntityResultType.ErrChange, true, false, null));
            if (System.Diagnostics.Debugger.IsAttached) System.Diagnostics.Debugger.Break();
        }
    }

    /// <summary>
    /// Stores a file as the PDF data of the tax form for one year, creating the form with the
    /// person record's store when it does not exist. It runs only with a sync id. Failures are only
    /// logged and add no result; success sets m_retCode to the year. Parameters: person key and
    /// year as Int32, then the file as a binary block.
    /// </summary>
    private void ProcessCmdTaxFrmArchive(Guid msgGuid, EntityCmdInfo cmdInfo, EntityResponse entityResponse)
    {
        if (m_syncId.IsUsed())
        {
            IxmeFenEventLog.Current.WriteLine(ELogEvent.Message, "{0}.{1} {2}", 
                "ServerCmdEntity", "ProcessCmdTaxFrmArchive", cmdInfo.QueryGuid);

            try
            {
                BinaryReader query = BinaryFactory.GetReader(cmdInfo.QueryParams);

                int recKey = query.ReadInt32();
                int frmYear = query.ReadInt32();
                byte[] fileData = query.ReadBinArray();

                EObjView prsObjView = new(EObjEnum.TaxPrs, 0);
                EObjView frmObjView = new(EObjEnum.TaxFrm, frmYear);

                TaxPrsData prsData = (TaxPrsData)RetrieveRecord(null, prsObjView, recKey, Guid.Empty, preferRecKey: true)!;
                TaxFrmData frmData = (TaxFrmData)RetrieveRecord(null, frmObjView, recKey, Guid.Empty, preferRecKey: true)!;

                if (prsData == null)
                {
                    if (System.Diagnostics.Debugger.IsAttached) System.Diagnostics.Debugger.Break();
                }
                if (frmData == null)
                {
                    frmData = (TaxFrmData)ObjInfoMgr.Current.GetObjInfo(frmObjView.ObjEnum).CreateNewObjData(prsData.RecSTORE, frmObjView.RecView);
                    frmData.RecKEY = recKey;
                }

                frmData.fldPDFDATA = fileData;
                frmData.InvalidateBags();

                // Written directly through DataStoreMgr, so this call updates no query of the form
                // view.
                if (DataStoreMgr.PersistRecord(frmData.RecSTORE, frmData))
                {
                    m_retCode = frmYear;
                }
            }
            catch (Exception ex)
            {
                IxmeFenEventLog.Current.WriteLine(ELogEvent.Error, "{0}.{1} {2}",
                    "ServerCmdEntity", "ProcessCmdTaxFrmArchive", ex.GetDescription());
            }
        }
    }

    /// <summary>
    /// Reads an Int64 array and turns each value into an EObjView through its Int64 constructor.
    /// ProcessEntityRequest hands the list to BroadcastChanges as the order in which catalog
    /// changes are sent. If reading fails, the views converted before the failure are still
    /// returned, so the result is never null.
    /// </summary>
    private EObjView[]? ProcessForceCatResultOrder(EntityCmdInfo cmdInfo)
    {
        IxmeFenEventLog.Current.WriteLine(ELogEvent.Message, "{0}.{1} {2}",
            "ServerCmdEntity", "ProcessForceCatResultOrder", cmdInfo.QueryGuid);

        List<EObjView> resultOrder = [];
        try
        {
            var query = BinaryFactory.GetReader(cmdInfo.QueryParams);

            long[] viewValues = query.ReadInt64Array(true)!;
            foreach (var elem in viewValues)
            {
                resultOrder.Add(new(elem));
            }
        }
        catch (Exception ex)
        {
            IxmeFenEventLog.Current!.WriteLine(ELogEvent.Error, "{0}.{1} {2}",
                "ServerCmdEntity", "ProcessForceCatResultOrder", ex.GetDescription());
        }
        return resultOrder.ToArray();
    }

    // support actions
    private IObjData[] RetrieveCatalogRecords(IObjQuery objQuery)
    {
        // Returns the whole in-memory catalog list. A non-catalog query is rejected with
        // NotSupportedException, and an unloaded list yields null instead of an empty array.
        if (!objQuery.IsCatalog)
            throw new NotSupportedException("RetrieveCatalogRecords");

        if (!objQuery.ObjList.IsLoaded)
            return null!;

        return objQuery.ObjList.GetObjDataItems<IObjData>();
    }

    /// <summary>
    /// Parses the binary filter with QueryHelper and installs it on the query. Catalogs are
    /// filtered in memory through ComposeWhereCmd over the loaded list. Other queries are loaded
    /// from DataStoreMgr according to the field of their first filter, which must exist, and their
    /// list is refilled from the result or cleared.
    /// </summary>
    private IObjData[] RetrieveQueryRecords(IObjQuery objQuery, byte[]? binQuery, bool isResultList)
    {
        IObjData[]? objRecords = null;

        QueryHelper queryHelper = new();
        queryHelper.ReadQueryFilter(objQuery.ObjInfo.ObjType, binQuery);

        objQuery.SetFilter([.. queryHelper.QueryFilter]);
        if (objQuery.IsCatalog)
        {
            objRecords = [.. queryHelper.ComposeWhereCmd(objQuery.ObjList)];
        }
        else
        {
            // !Catalog, case #1: ObjQuery holds only one Where filter
            IObjFilter whereFilter = queryHelper.QueryFilter[0];
            IObjData? objResult = null;

            // Key and guid filters load one record, which is wrapped into a one-element array;
            // owner, guid-list and TagINDEX filters load many. Any other field leaves the result
            // null, so the list is cleared and null is returned. RecLCL is rejected after the
            // switch.
            var fldEnum = whereFilter.FieldEnum.ToEnum<ERecordFld>();
            int recKey = 0;
            Guid recGuid;
            string[]? recGuids = null;

            switch (fldEnum)
            {
                case ERecordFld.RecOWNER:
                    recKey = (int)whereFilter.FilterValue!;
                    objRecords = DataStoreMgr.LoadRecords(m_storeId, objQuery.ObjView, recKey);
                    break;

                case ERecordFld.RecGUIDs:
                    // The guid list arrives as a string array; the as cast yields null for any
                    // other value type.
                    recGuids = whereFilter.FilterValue as string[];
                    objRecords = DataStoreMgr.LoadRecords(m_storeId, objQuery.ObjView, 0, recGuids);
                    break;

                case ERecordFld.RecKEY:
                    recKey = (int)whereFilter.FilterValue!;
                    objResult = DataStoreMgr.LoadRecord(m_storeId, objQuery.ObjView, recKey, Guid.Empty)!;
                    break;

                case ERecordFld.RecGUID:
                    recGuid = (Guid)whereFilter.FilterValue!;
                    objResult = DataStoreMgr.LoadRecord(m_storeId, objQuery.ObjView, 0, recGuid)!;
                    break;

                case ERecordFld.TagINDEX:
                    objRecords = DataStoreMgr.LoadRecords(m_storeId, objQuery.ObjView, whereFilter);
                    break;
            }
            if (objResult != null)
            {
                objRecords = [objResult];
            }
            if (fldEnum == ERecordFld.RecLCL)
            {
                throw new NotSupportedException("RecLCL");
            }
            // Only the non-catalog branch changes the list here, so a new filter always replaces
            // the previous content of that query's list.
            if (objRecords.IsUsed())
            {
                objQuery.ObjList.InitDataList([.. objRecords]);
                objQuery.ObjList.FinalizeObjInit();
            }
            else
            {
                objQuery.ObjList.Clear();
            }
        }
        return objRecords!;
    }

    private byte[]? RetrieveImageBinary(Guid msgGuid, Guid imgGuid)
    {
        byte[]? imgBinary = null;
        // The SysImgData record is checked first, so a deleted image yields null even if its
        // binary still exists.
        var imgRecord = (SysImgData)DataStoreMgr.LoadRecord(m_storeId, new EObjView(EObjEnum.SysImgData, 0), 0, imgGuid)!;

        if (imgRecord != null && !imgRecord.RecDEL)
        {
            var objImage = DataStoreMgr.LoadImage(m_storeId, imgGuid);
            if (objImage?.RecVALUE != null)
            {
                imgBinary = objImage.GetBinary();
            }
        }
        return imgBinary;
    }

    private byte[]? RetrieveDocumentBinary(EObjView objView, Guid docGuid)
    {
        byte[]? pdfBinary = null;
        // The document record is loaded in the caller's view and cast to SysDocData; its fldOWNER
        // names the owner under which the content is stored.
        var sysDoc = (SysDocData)DataStoreMgr.LoadRecord(m_storeId, objView, 0, docGuid)!;

        if (sysDoc != null && !sysDoc.RecDEL)
        {
            Guid pdfGuid = sysDoc.RecGUID;
            Guid ownGuid = sysDoc.fldOWNER;

            pdfBinary = DataStoreMgr.LoadDocument(m_storeId, ownGuid, pdfGuid);
            // When the content cannot be loaded, the stored document is removed and null is
            // returned.
            if (pdfBinary == null)
            {
                DataStoreMgr.RemoveDocument(m_storeId, ownGuid, pdfGuid);
            }
        }
        return pdfBinary;
    }

    /// <summary>
    /// Looks in memory first. When the view's ObjResult is a catalog, its catalog list is searched
    /// with guid, key and preferRecKey. On a miss, or for non-catalog results, the record is loaded
    /// from DataStoreMgr. A caller that passes objResult saves the lookup through GetObjResult.
    /// </summary>
    private IObjData? RetrieveRecord(IObjResult? objResult, EObjView objView, int recKey, Guid recGuid, bool preferRecKey)
    {
        IObjData? objRecord = null;
        if (objResult == null)
        {
            objResult = m_objStore!.GetObjResult(objView);
        }
        if (objResult != null && objResult.IsCatalog)
        {
            objRecord = objResult.GetCatalogList()!.GetObjData(recGuid, recKey, preferRecKey);
        }
        if (objRecord == null)
        {
            objRecord = DataStoreMgr.LoadRecord(m_storeId, objView, recKey, recGuid)!;
        }
        return objRecord;
    }

    /// <summary>
    /// Writes one record and updates the queries of its view. If the view has registered queries,
    /// at least one CheckSanity must accept the record, and the || stops calling CheckSanity after
    /// the first acceptance; with no queries the write is allowed. After a successful store write,
    /// the record is finalised and every query gets PersistItem, with the session id when omitOwner
    /// is set. Returns false when every query rejects the record.
    /// </summary>
    private bool PersistRecord(Guid msgGuid, EObjView objView, IObjData objData, bool omitOwner, bool preferRecKey)
    {
        bool result = false;
        string msgPrefix = "ServerCmdEntity.PersistRecord";

        try
        {
            var regQuery = m_objStore!.GetObjResult(objView)?.GetAllQueries();

            if (regQuery != null && regQuery.Length > 0)
            {
                for (int ii = 0; ii < regQuery!.Length; ii++)
                {
                    result = result || regQuery[ii].CheckSanity(objData);
                }
            }
            else
            {
                result = true;
            }
            if (result)
            {
                if (DataStoreMgr.PersistRecord(m_storeId, objData))
                {
                    objData.FinalizeObjInit();
                    // When regQuery is null, the lifted comparison ii < null is false, so the loop
                    // does not run.
                    for (int ii = 0; ii < regQuery?.Length; ii++)
                    {
                        regQuery![ii].PersistItem(msgGuid, objData, omitOwner ? m_sessionId : Guid.Empty, preferRecKey);
                    }
                }
            }
            else
            {
                IxmeFenEventLog.Current.WriteLine(ELogEvent.Error, "{0} > obj {1} > rec {2} # Sanity", msgPrefix, objView, objData?.RecGUID);
                if (System.Diagnostics.Debugger.IsAttached) System.Diagnostics.Debugger.Break();
            }
        }
        catch (Exception ex)
        {
            IxmeFenEventLog.Current?.WriteLine(ELogEvent.Error, "{0} > obj {1} > rec {2} # {3}",
                msgPrefix, objView, objData?.RecGUID, ex.GetDescription());
        }
        return result;
    }

    /// <summary>
    /// Deletes a record together with its dependants, as decided by the record's
    /// ServerCheckRemoval. An allowed removal whose mode is not Invalidate first removes the
    /// record, then every key listed in LstRmveInfo within that entry's view. Each LstCmdInfo
    /// update is then applied to a clone of the named record, which is written when ServerUpdateCmd
    /// reports a change. Returns the check result, and false for a missing record.
    /// </summary>
    private bool DeleteRecord(Guid msgGuid, EntityCmdInfo cmdInfo, EntityResponse? entityResponse, EObjView objView, 
                              int recKey, Guid recGuid, ERemovalMode removalMode)
    {
        bool result = false;
        bool hasErr = false;
        IObjResult? objResult = m_objStore!.GetObjResult(objView);
        IObjData? objData = RetrieveRecord(objResult, objView, recKey, recGuid, cmdInfo.PreferRecKey);
        IObjRemoval objRemoval = null!;

        if (objData != null)
        {
            objRemoval = new ObjRemoval(m_objStore, objResult, objData, removalMode);
            result = objData.ServerCheckRemoval(objRemoval)!;
            if (result && objRemoval.RemovalMode != ERemovalMode.Invalidate)
            {
                // The record found above is passed in, so RemoveRecord does not look it up again.
                hasErr = !RemoveRecord(msgGuid, cmdInfo, objView, recKey, recGuid, objResult, null, objData);

                if (objRemoval.LstRmveInfo.Count > 0)
                {
                    ObjRmveInfo objRmve = null!;
                    IObjQuery[] objQueries = null!;

                    for (int ii = 0; ii < objRemoval.LstRmveInfo.Count; ii++)
                    {
                        objRmve = objRemoval.LstRmveInfo[ii];
                        objResult = m_objStore!.GetObjResult(objRmve.ObjView);
                        objQueries = objResult?.GetAllQueries()!;

                        for (int jj = 0; jj < objRmve.RmveKeys?.Length; jj++)
                        {
                            hasErr = hasErr || !RemoveRecord(msgGuid, cmdInfo, objRmve.ObjView, objRmve.RmveKeys[jj], Guid.Empty, objResult, objQueries, null);
                        }
                    }
                }
                if (objRemoval.LstCmdInfo.Count > 0)
                {
                    ObjCmdInfo objCmdUpdate = null!;
                    for (int ii = 0; ii < objRemoval.LstCmdInfo.Count; ii++)
                    {
                        objCmdUpdate = objRemoval.LstCmdInfo[ii];
                        objData = RetrieveRecord(null, objCmdUpdate.ObjView, objCmdUpdate.RecKey, Guid.Empty, cmdInfo.PreferRecKey)!;

                        if (objData != null)
                        {
                            // ServerUpdateCmd works on a clone of the record, and the clone is
                            // what gets written.
                            objData = objData.CreateClone<IObjData>();
                            if (objData.ServerUpdateCmd(m_objStore, objCmdUpdate))
                            {
                                objData.InvalidateBags();
                                PersistRecord(msgGuid, objCmdUpdate.ObjView, objData, cmdInfo.NoSelfNotify, cmdInfo.PreferRecKey);
                            }
                        }
                    }
                }
            }
        }
        // With a response, an error adds ErrChange. Otherwise a built ObjRemoval is reported as
        // ErrRemove with its binary, whether the removal succeeded or was refused. AttachSingleton
        // passes null and gets no result.
        if (entityResponse != null)
        {
            if (hasErr)
            {
                entityResponse.EntityResults.Add(new EntityResult(cmdInfo.QueryGuid, cmdInfo.ObjView, EEntityResultType.ErrChange, false, false, null));
            }
            else if (objRemoval != null)
            {
                entityResponse.EntityResults.Add(new EntityResult(cmdInfo.QueryGuid, cmdInfo.ObjView, EEntityResultType.ErrRemove, false, false, objRemoval.GetBinary()));
            }
        }
        return result;
    }

    /// <summary>
    /// Soft-deletes one record. The record is flagged RecDEL, its info refreshed and its bags
    /// invalidated before DataStoreMgr.RemoveRecord; on success every query of the view gets
    /// DeleteItem. Missing arguments are filled in: the ObjResult, its queries and the record
    /// itself. Returns true when no record is found.
    /// </summary>
    private bool RemoveRecord(Guid msgGuid, EntityCmdInfo cmdInfo, EObjView objView, int recKey, Guid recGuid, IObjResult? objResult, IObjQuery[]? objQueries, IObjData? objData)
    {
        bool result = true;

        if (objResult == null)
        {
            objResult = m_objStore!.GetObjResult(objView);
        }
        if (objQueries == null)
        {
            objQueries = objResult?.GetAllQueries()!;
        }
        if (objData == null)
        {
            objData = RetrieveRecord(objResult, objView, recKey, recGuid, cmdInfo.PreferRecKey)!;
        }

        if (objData != null)
        {
            objData.RecDEL = true;
            objData.RecINFO_Update();
            objData.InvalidateBags();

            result = DataStoreMgr.RemoveRecord(m_storeId, objData);
            if (result)
            {
                for (int jj = 0; jj < objQueries?.Length; jj++)
                {
                    objQueries![jj].DeleteItem(msgGuid, objData, cmdInfo.NoSelfNotify ? m_sessionId : Guid.Empty);
                }
            }
        }
        return result;
    }

    /// <summary>
    /// Finds the target that matches objData for this owner, also looking at tmpList. The returned
    /// track's NewRefs adds keyOwner to the target's reference array when it is missing, and a null
    /// array becomes {keyOwner}. Returns null when no target matches.
    /// </summary>
    private ObjRefTrack? SingletonAttach(IObjQuery objQuery, IObjData objData, int keyOwner, IFldInfo refFldInfo, IObjData[] tmpList)
    {
        ObjRefTrack? objRefs = null;

        var objItem = objQuery.ObjList.FindSingletonByValue(objData, keyOwner, tmpList);
        if (objItem != null)
        {
            int[] refValue = (int[])refFldInfo.GetMemberCall(objItem);
            objRefs = new ObjRefTrack(objItem, refValue, refValue);

            if (refValue == null)
            {
                objRefs.NewRefs = new int[] { keyOwner };
            }
            else if (!refValue.Contains(keyOwner))
            {
                objRefs.NewRefs = refValue.CloneArray(refValue.Length + 1, keyOwner);
            }
        }
        return objRefs;
    }

    /// <summary>
    /// Finds the target by key and returns a track whose NewRefs drops every occurrence of
    /// keyOwner: {9, 3, 9} with owner 9 becomes {3}. OldRefs and NewRefs stay equal when the owner
    /// is absent. Returns null when no target has that key.
    /// </summary>
    private ObjRefTrack? SingletonDetach(IObjQuery objQuery, int keyItem, int keyOwner, IFldInfo refFldInfo)
    {
        ObjRefTrack objRefs = null!;
        IObjData objData = objQuery.ObjList.GetObjDataByKey<IObjData>(keyItem)!;

        if (objData != null)
        {
            int[] refValue = (int[])refFldInfo.GetMemberCall(objData);
            objRefs = new ObjRefTrack(objData, refValue, refValue);
            if (refValue != null && refValue.Contains(keyOwner))
            {
                objRefs.NewRefs = refValue.Where(val => val != keyOwner).ToArray();
            }
        }
        return objRefs;
    }

    /// <summary>
    /// Adds or removes the link (lnkItem, lnkType) in the two parallel arrays of linked record
    /// recKey, matching the first pair where both values are equal. Keys of 0 or below and unknown
    /// records are skipped. The record is edited in the catalog list and written through
    /// PersistRecord only if an array changes. The return value is that write's result, and false
    /// when nothing was written.
    /// </summary>
    private bool UpdateAdrLinkKey(Guid msgGuid, IObjQuery objQuery, IFldInfo fldLnkItems, IFldInfo fldLnkTypes, int recKey, EAdrLnkType lnkType, int lnkItem, bool isRemoval)
    {
        bool result = false;

        if (recKey > 0)
        {
            AdrPrsData fwdPrs = objQuery.ObjList.GetObjDataByKey<AdrPrsData>(recKey)!;
            if (fwdPrs != null)
            {
                var fwdItems = (int[])fldLnkItems.GetMemberCall(fwdPrs);
                var fwdTypes = (EAdrLnkType[])fldLnkTypes.GetMemberCall(fwdPrs);
                int offset = -1;

                for (int ii = 0; ii < fwdItems.Length; ii++)
                {
                    if (fwdItems.GetIndexValue(ii) == lnkItem && fwdTypes.GetIndexValue(ii) == lnkType)
                    {
                        offset = ii;
                        break;
                    }
                }

                int[] newItems = [];
                EAdrLnkType[] newTypes = [];

                if (isRemoval)
                {
                    if (offset > -1)
                    {
                        newItems = fwdItems.DelIndexValue(offset);
                        newTypes = fwdTypes.DelIndexValue(offset);
                    }
                }
                else if (offset > -1)
                {
                    newItems = fwdItems.SetIndexValue(offset, lnkItem);
                    newTypes = fwdTypes.SetIndexValue(offset, lnkType);
                }
                else
                {
                    // A new link is appended to both arrays, keeping their positions aligned.
                    newItems = fwdItems.CloneArray(fwdItems.Length + 1, lnkItem);
                    newTypes = fwdTypes.CloneArray(fwdTypes.Length + 1, lnkType);
                }

                if (!fwdItems.SequenceEqual(newItems) || !fwdTypes.SequenceEqual(newTypes))
                {
                    ObjEdit fldUpdate = new(fldLnkItems, fwdItems, newItems);
                    ObjEdit fltUpdate = new(fldLnkTypes, fwdTypes, newTypes);
                    objQuery.ObjList.ChangeObjData(msgGuid, fwdPrs, [ fldUpdate, fltUpdate ], true, true, false);
                    fwdPrs.InvalidateBags();
                    result = PersistRecord(msgGuid, objQuery.ObjView, fwdPrs, false, false);
                }
            }
        }
        return result;
    }

    // send messages
    private void BroadcastChanges(Guid msgGuid, bool omitSender, EObjView[] catResultOrder)
    {
        // Pushes the changes recorded under msgGuid to sessions. CollectChanges groups changed
        // queries by guid. Guid.Empty holds catalog queries, sent together in one Notify message.
        // Each other key holds non-catalog queries, sent as a Complain message addressed with that
        // key. Every caller in this file passes omitSender false, so msgSessId is Guid.Empty.
        Guid msgSessId = omitSender ? m_sessionId : Guid.Empty;
        DictGuidOf<List<IObjQuery>> updtMap = [];

        foreach (var objResult in m_objStore!.GetObjResults())
        {
            objResult.CollectChanges(msgGuid, updtMap);
        }
        if (updtMap.Count == 0)
        {
            return;
        }
        var objQryList = updtMap.GetValue(Guid.Empty);
        if (objQryList != null)
        {
            // catalogs are handled first and sent out, result list second portion
            List<IObjQuery>? orderedList = null;
            if (catResultOrder != null)
            {
                orderedList = new List<IObjQuery>(objQryList.Count);
                for (int ii = 0; ii < catResultOrder.Length; ii++)
                {
                    EObjView catObjView = catResultOrder[ii];
                    // Example: collected [A, B, C] with order [C, A] gives [C, A, B]. Matched
                    // queries are removed from the collected list so they are not added twice, and
                    // listed views without changes are skipped.
                    int jj = objQryList.FindIndex(x => x.ObjView.Equals(catObjView));
                    if (jj > -1)
                    {
                        orderedList.Add(objQryList[jj]);
                        objQryList.RemoveAt(jj);
                    }
                }
                for (int ii = 0; ii < objQryList.Count; ii++)
                {
                    orderedList.Add(objQryList[ii]);
                }
            }
            else
            {
                orderedList = objQryList;
            }
            EntityResponse entityResponse = new(Guid.Empty);
            try
            {
                for (int ii = 0; ii < orderedList.Count; ii++)
                {
                    var objQuery = orderedList[ii];
                    if (!objQuery.IsCatalog)
                    {
                        // A non-catalog query under Guid.Empty aborts building. The empty catch
                        // keeps the results added so far, and those are still sent.
                        throw new NotSupportedException();
                    }
                    IObjData[]? resultList = objQuery.AccessChanges(msgGuid, Guid.Empty);
                    if (resultList != null)
                    {
                        byte[] oblResults = BtonFactory.WriteArrayPackage(resultList, EBtonValue.IObjData, EBtonZip.ZipOff, EBtonSegment.Abstract);
                        if (oblResults.IsUsed())
                        {
                            entityResponse.EntityResults.Add(new EntityResult(Guid.Empty, objQuery.ObjView, EEntityResultType.ObjPart, true, true, oblResults));
                        }
                    }
                }
            }
            catch {}
            if (entityResponse.EntityResults.Count > 0)
            {
                IxmeFenEventLog.Current.WriteLine(ELogEvent.Message, "{0}.{1} > msg {2} result to {3}", 
                    "ServerCmdEntity", "BroadcastChanges", msgGuid.ToString("N"), m_sessionId.ToString("N"));

                MsgEnvelope msgResponse = new(EMsgTarget.Complain, m_storeId, m_sessionId, Guid.Empty, 0, entityResponse);
                m_wsSession!.MgrService.NotifyMessage(m_storeId, EMsgTarget.Notify, Guid.Empty, msgSessId, entityResponse);
                m_notifyCount = m_notifyCount + 1;
            }
            // The catalog group leaves the map before the per-key loop, which would otherwise
            // reject its catalog queries.
            updtMap.DelKey(Guid.Empty);
        }
        foreach (var kvp in updtMap)
        {
            var objGuid = kvp.Key;
            var objList = kvp.Value;
            var entityResponse = new EntityResponse(Guid.Empty);

            try
            {
                for (int ii = 0; ii < objList.Count; ii++)
                {
                    var objQuery = objList[ii];
                    if (objQuery.IsCatalog)
                    {
                        throw new NotSupportedException();
                    }
                    IObjData[]? resultList = objQuery.AccessChanges(msgGuid, objGuid);
                    if (resultList.IsUsed())
                    {
                        byte[] oblResults = BtonFactory.WriteArrayPackage(resultList!, EBtonValue.IObjData, EBtonZip.ZipOff, EBtonSegment.Abstract);
                        if (oblResults.IsUsed())
                        {
                            // Non-catalog results carry their QueryId and type ObjData; the
                            // catalog results above carry an empty guid and type ObjPart.
                            entityResponse.EntityResults.Add(new EntityResult(objQuery.QueryId, objQuery.ObjView, EEntityResultType.ObjData, true, true, oblResults));
                        }
                    }
                }
            }
            catch { }
            if (entityResponse.EntityResults.Count > 0)
            {
                IxmeFenEventLog.Current.WriteLine(ELogEvent.Message, "{0}.{1} > msg {2} result to {3}", 
                    "ServerCmdEntity", "BroadcastChanges", msgGuid.ToString("N"), m_sessionId.ToString("N"));

                MsgEnvelope msgResponse = new(EMsgTarget.Complain, m_storeId, m_sessionId, Guid.Empty, 0, entityResponse);
                m_wsSession!.MgrService.NotifyMessage(m_storeId, EMsgTarget.Complain, objGuid, msgSessId, entityResponse);
                m_notifyCount = m_notifyCount + 1;
            }
        }
        // Once all messages are out, the remaining queries clean up their changes for msgGuid.
        foreach (var objList in updtMap.ValueList)
        {
            for (int ii = 0; ii < objList.Count; ii++)
            {
                objList[ii].CleanupChanges(msgGuid);
            }
        }
    }

    /// <summary>
    /// Sends the closing reply only when the envelope had a sync id: an empty envelope carrying
    /// m_syncId and m_retCode, one to one, to the calling session. When BroadcastChanges sent
    /// anything, it first waits 25 ms; with no notifications, Task.Delay(0) completes at once.
    /// msgGuid only appears in the log.
    /// </summary>
    private async Task SendMsgResult(Guid msgGuid)
    {
        if (m_sendSync)
        {
            await Task.Delay(m_notifyCount == 0 ? 0 : 25);

            IxmeFenEventLog.Current.WriteLine(ELogEvent.Message, "{0}.{1}    > msg {2} result to {3}", 
                "ServerCmdEntity", "SendMsgResult", msgGuid.ToString("N"), m_sessionId.ToString("N"));

            MsgEnvelope msgResponse = new(EMsgTarget.Complain, m_storeId, m_sessionId, m_syncId, m_retCode,
                                          EMsgScope.OneToOne, EMsgContent.NoneEmpty);
            m_wsSession!.SendEnvelope(msgResponse);
        }
    }
}
