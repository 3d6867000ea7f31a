/*
 * Handles an echo command by recording the session, store and sync ids from the incoming envelope,
 * looking up that store, and sending the same envelope back over the web-socket session only when
 * the store exists.
 */
using System;

using IxmeFen.Data;
using IxmeFen.Objects;
using IxmeFen.Service;
using IxmeFen.WebSockets;

namespace IxmeFen.Messaging
{
    public class ServerCmdEcho : IServerCmd
    {
        #region Property Variables 
        private Guid m_storeId = Guid.Empty;
        private Guid m_sessionId = Guid.Empty;
        private Guid m_syncId = Guid.Empty;
        private IAppService m_appService;
        private IWsSession m_wsSession;
        private ObjStore m_objStore;
        #endregion

        #region Instance Properties
        /// <summary>
        /// Reads through m_appService, so this property works only after Execute has assigned that
        /// field; reading it earlier throws a NullReferenceException.
        /// </summary>
        private ObjStorage ObjStorage
        { get { return m_appService.ObjStorage; } }

        private DataStoreMgr DataStoreMgr
        { get { return m_appService.DataStoreMgr; } }
        #endregion



        #region IServerCmd - Public Interface Members
        public void Execute(IAppService appService, IWsSession wsSession, MsgEnvelope msgEnvelope)
        {
            m_appService = appService;
            m_wsSession = wsSession;

            m_sessionId = wsSession.SessionId;
            m_storeId = msgEnvelope.StoreId;
            m_syncId = msgEnvelope.SyncId;
            m_objStore = ObjStorage.GetStore(m_storeId);

            // An unknown store id leaves m_objStore null, and the command then ends without any
            // reply.
            if (m_objStore is null)
                return;

            // The message goes back to the session as it came, with its sync id.
            m_wsSession.SendEnvelope(msgEnvelope);
        }
        #endregion
    }
}
