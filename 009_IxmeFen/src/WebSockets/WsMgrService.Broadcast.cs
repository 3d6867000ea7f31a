/*
 * Holds the broadcast helpers of WsMgrService and the registries shared with its other part. Both
 * send methods copy m_dictCallback's values into an array first. Sessions added or removed
 * concurrently therefore do not disturb the loop, but they are not seen by it either.
 */
using System;
using System.Collections.Concurrent;
using System.Linq;

using IxmeFen.Config;
using IxmeFen.Defines;
using IxmeFen.Logging;
using IxmeFen.Messaging;

namespace IxmeFen.WebSockets
{
    public partial class WsMgrService
    {
        public void BroadcastMessage(byte[] rawMsg)
        {
            IWsSession[] allServices = m_dictCallback.Values.ToArray();
            for (int i = 0; i < allServices.Length; ++i)
            {
                allServices[i].SendMessage(rawMsg);
            }
        }

        public void NotifyMessage(Guid storeId, EMsgTarget msgTarget, Guid targetGuid, Guid omitConnectionGuid, IMsgBag msgBag)
        {
            IWsSession[] serviceConnections = m_dictCallback.Values.ToArray();
            // One envelope is reused for every recipient. Its SessionId is overwritten before each
            // GetBinary call, so each serialized copy carries its own recipient's id.
            MsgEnvelope msgEnvelope = new MsgEnvelope(msgTarget, storeId, Guid.Empty, Guid.Empty, msgBag: msgBag);
            for (int i = 0; i < serviceConnections.Length; ++i)
            {
                // Only sessions bound to storeId receive the message, and the session whose id
                // equals omitConnectionGuid is skipped.
                if (serviceConnections[i].StoreId == storeId && serviceConnections[i].SessionId != omitConnectionGuid)
                {
                    msgEnvelope.SessionId = serviceConnections[i].SessionId;
                    serviceConnections[i].SendMessage(msgEnvelope.GetBinary());
                }
            }
        }

        private readonly IxmeFen.Service.IAppService m_appService;
        private readonly IWsMsgService m_msgService;
        private readonly bool m_isRouter;

        private readonly IxmeFen.Config.CfgUserInfo m_stsIdentity;

        /// <summary>
        /// Outgoing service connections keyed by their session id, filled in
        /// EnsureServiceConnections.
        /// </summary>
        private readonly ConcurrentDictionary<Guid, WsConnection> m_dictService = new ConcurrentDictionary<Guid, WsConnection>();
        private readonly ConcurrentDictionary<Guid, WsConnection> m_dictCatalog = new ConcurrentDictionary<Guid, WsConnection>();

        /// <summary>
        /// Incoming WSClient sessions. These are the only ones reached by BroadcastMessage and
        /// NotifyMessage.
        /// </summary>
        private readonly ConcurrentDictionary<Guid, IWsSession> m_dictCallback = new ConcurrentDictionary<Guid, IWsSession>();
        /// <summary>
        /// Incoming sessions of every other type. ProcessConnection picks between this registry and
        /// m_dictCallback.
        /// </summary>
        private readonly ConcurrentDictionary<Guid, IWsSession> m_dictForward = new ConcurrentDictionary<Guid, IWsSession>();
    }
}
