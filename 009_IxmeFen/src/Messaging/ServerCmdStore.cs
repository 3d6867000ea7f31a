/*
 * Answers store-list requests for a session. Execute records the ids from the envelope and
 * dispatches only if the envelope's store id resolves to an ObjStore. A ListStoreRequest is
 * answered with this server's id and the configured store infos. A ListStoreResponse is parsed but
 * has no effect, and other content values are dropped.
 */
using System;

using IxmeFen.Config;
using IxmeFen.Defines;
using IxmeFen.Logging;
using IxmeFen.Messaging;
using IxmeFen.Model;
using IxmeFen.Objects;
using IxmeFen.Service;
using IxmeFen.WebSockets;

namespace IxmeFen.Messaging
{
    public class ServerCmdStore : IServerCmd
    {
        private IAppService m_appService;
        private IWsSession m_wsSession;
        private ObjStore m_objStore;

        private ObjStorage ObjStorage { get { return m_appService.ObjStorage; } }
        private Data.DataStoreMgr DataStoreMgr { get { return m_appService.DataStoreMgr; } }

        public void Execute(IAppService appService, IWsSession wsSession, MsgEnvelope msgEnvelope)
        {
            m_appService = appService;
            m_wsSession = wsSession;
            m_sessionId = wsSession.SessionId;
            m_storeId = msgEnvelope.StoreId;
            m_syncId = msgEnvelope.SyncId;
            // Unlike the login command, an unknown store here is dropped without a log entry.
            m_objStore = ObjStorage.GetStore(m_storeId);
            if (m_objStore != null)
            {
                switch (msgEnvelope.Content)
                {
                    case EMsgContent.ListStoreRequest:
                        ProcessStoreListRequest(new MsgBagStore(msgEnvelope.Buffer));
                        break;
                    case EMsgContent.ListStoreResponse:
                        ProcessStoreListResponse(new MsgBagBinary(msgEnvelope.Buffer));
                        break;
                }
            }
        }

        private void ProcessStoreListRequest(MsgBagStore msgBagStore)
        {
            // The request bag is not read. The reply depends only on the server config and the
            // store list.
            MsgBagStore msgBagResponse = new MsgBagStore(EMsgContent.ListStoreResponse)
            {
                ServerId = m_appService.CfgAppServer.ServerId,
                StoreInfos = m_appService.StoreList.StoreInfos,
            };
            // The reply echoes the request's store, session and sync ids so the client can pair it
            // with its request.
            m_wsSession.SendEnvelope(new MsgEnvelope(EMsgTarget.Client, m_storeId, m_sessionId, m_syncId, msgBag: msgBagResponse));
        }

        private void ProcessStoreListResponse(MsgBagBinary msgBagBinary)
        {
        }

        private Guid m_storeId = Guid.Empty;
        private Guid m_sessionId = Guid.Empty;
        private Guid m_syncId = Guid.Empty;
    }
}
