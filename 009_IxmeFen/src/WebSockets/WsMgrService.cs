/*
 * Manages websocket sessions in both directions. The constructor builds a login identity from the
 * config and starts the outgoing service connections in the background. ProcessConnection attaches
 * an accepted socket to a new or reused session and awaits its message loop. Afterwards it keeps
 * the session for later reconnects unless the session reports itself terminated. All registries
 * are concurrent dictionaries shared with the broadcast part of the class.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Net.WebSockets;
using System.Threading.Tasks;

using IxmeFen.Config;
using IxmeFen.Defines;
using IxmeFen.List;
using IxmeFen.Logging;
using IxmeFen.Service;

namespace IxmeFen.WebSockets
{
    public partial class WsMgrService : IWsMgrService
    {
        public WsMgrService(IAppService appService, IWsMsgService msgService)
        {
            m_appService = appService ?? throw new ArgumentNullException("appService");
            m_msgService = msgService ?? throw new ArgumentNullException("msgService");
            m_isRouter = CfgAppServer.ServerRole == EServerRole.Router;
            m_stsIdentity = new CfgUserInfo();
            // The identity is a semicolon-separated raw string: the current time, an empty guid,
            // the configured mail, an empty field, and the credentials decoded from UTF-8.
            // EnsureServiceConnections relies on the mail from this string.
            m_stsIdentity.SetRawString($"{DateTime.Now};{Guid.Empty};{CfgAppServer.StsIdentityMail};;{CfgAppServer.StsCredentialsVal.FromUTF8()}", null);
            // The constructor does not await the connection attempts, so it returns before any
            // service connection exists.
            EnsureServiceConnections(true).FireForget(true, null);
        }

        private CfgAppServer CfgAppServer { get { return m_appService.CfgAppServer; } }

        public async Task EnsureServiceConnections(bool initialStartup)
        {
            NotifyCollection<CfgConnection> svcConnections = CfgAppServer.ServiceConnections;
            // An empty connection list or a blank identity mail stops the method before any
            // connection is made.
            if (svcConnections.Count == 0 || m_stsIdentity.IdentityMail.IsBlank())
            {
                // config not complete - do not try to connect
                return;
            }

            List<WsConnection> wsConnections = new List<WsConnection>();
            if (initialStartup)
            {
                // At startup, one WsConnection is built per configured entry. An entry whose
                // session id is already registered is logged and skipped.
                for (int i = 0; i < svcConnections.Count; ++i)
                {
                    WsConnection wsConn = new WsConnection(svcConnections[i], m_msgService);
                    if (!m_dictService.TryAdd(wsConn.SessionId, wsConn))
                    {
                        IxmeFenEventLog.Current.WriteLine(ELogEvent.Verbose, "WsMgrService error register " + svcConnections[i].WsSocketData);
                        continue;
                    }
                    wsConnections.Add(wsConn);
                }
            }
            else
            {
                // On later calls, only registered connections whose IsValid is false are retried.
                foreach (WsConnection wsConn in m_dictService.Values)
                {
                    if (!wsConn.IsValid)
                    {
                        wsConnections.Add(wsConn);
                    }
                }
            }

            if (wsConnections.Count == 0)
            {
                // nothing to do
                return;
            }

            for (int i = 0; i < wsConnections.Count; ++i)
            {
                WsConnection wsConnection = wsConnections[i];
                // Each login runs fire-and-forget. The two callbacks log a connection failure and
                // a login failure separately. wsConnection is a local inside the loop, so each
                // lambda reports its own target.
                wsConnection.ServiceLoginAsync(m_stsIdentity, () => { IxmeFenEventLog.Current.WriteLine(ELogEvent.Verbose, "WsMgrService unable to connect to " + wsConnection.CfgConnection.AppTarget); }, () => { IxmeFenEventLog.Current.WriteLine(ELogEvent.Verbose, "WsMgrService unable to login at   " + wsConnection.CfgConnection.AppTarget); }).FireForget(true, null);
            }

            // The method contains no real awaits, so it completes once all login attempts have
            // started, not when they finish.
            await Task.CompletedTask;
        }


        public async Task<bool> ProcessConnection(ESessionType sessionType, Guid sessionId, WebSocket webSocket)
        {
            bool fnResult = false;
            if (webSocket?.State == WebSocketState.Open)
            {
                IWsSession wsSession = null;
                // WSClient sessions are registered in m_dictCallback, which makes them reachable
                // by the broadcast methods; every other session type goes to m_dictForward.
                ConcurrentDictionary<Guid, IWsSession> wsConns = m_dictForward;
                if (sessionType == ESessionType.WSClient)
                {
                    wsConns = m_dictCallback;
                }

                string sessionNo = sessionId.ToString("N");
                // A reconnect with a known session id detaches the old socket and stops its
                // processing first. The same session object then takes the new socket, keeping its
                // state, such as its login state, across the reconnect.
                if (wsConns.TryGetValue(sessionId, out wsSession))
                {
                    await wsSession.DetachSocket();
                    wsSession.StopMsgProcess();
                    IxmeFenEventLog.Current.WriteLine(ELogEvent.Info, "Session re-used " + sessionNo);
                }
                else
                {
                    wsSession = new WsSession(sessionType, sessionId, m_msgService, this);
                    // TryAdd fails if a concurrent call registered the same id after the lookup
                    // above. The method then returns false without using the socket.
                    if (!wsConns.TryAdd(sessionId, wsSession))
                    {
                        return false;
                    }
                    IxmeFenEventLog.Current.WriteLine(ELogEvent.Info, "Session created " + sessionNo);
                }

                try
                {
                    wsSession.AttachSocket(webSocket);
                    // This await lasts for the whole life of the socket. fnResult becomes true
                    // only if the loop ends without throwing.
                    await wsSession.StartMsgProcess(true);
                    fnResult = true;
                }
                catch (Exception error)
                {
                    IxmeFenEventLog.Current.WriteLine(ELogEvent.Error, "Session StartMsgProcess: " + error.GetDescription());
                }
                // Detaching runs whether the loop succeeded or threw, leaving the session without
                // a socket but still registered.
                await wsSession.DetachSocket();
                wsSession.StopMsgProcess();

                if (webSocket.State == WebSocketState.Aborted)
                {
                    IxmeFenEventLog.Current.WriteLine(ELogEvent.Info, "Websocket aborted " + sessionNo);
                }

                // Only terminated sessions are dropped. Others stay registered so that a reconnect
                // with the same id can reuse them.
                if (wsSession.IsTerminated)
                {
                    RemoveConnection(wsSession.SessionId);
                    IxmeFenEventLog.Current.WriteLine(ELogEvent.Info, "Session removed " + sessionNo);
                }
            }
            return fnResult;
        }

        /// <summary>
        /// The id is removed from all four registries because the caller need not know which one
        /// holds it. Absent keys are ignored.
        /// </summary>
        public void RemoveConnection(Guid sessionId)
        {
            WsConnection wsRef;
            m_dictService.TryRemove(sessionId, out wsRef);
            m_dictCatalog.TryRemove(sessionId, out wsRef);
            IWsSession wsSession;
            m_dictCallback.TryRemove(sessionId, out wsSession);
            m_dictForward.TryRemove(sessionId, out wsSession);
        }

    }
}
