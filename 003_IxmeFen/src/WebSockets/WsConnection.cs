/*
 * Opens a client WebSocket to a server described by either of two configuration shapes, logs in
 * over it and pairs requests with their replies. Connect builds the socket URI, attaches the
 * socket to the base session and starts sending and receiving. The login methods send a login
 * envelope through SyncMessage, which parks a TaskWaitHelper under the envelope's sync Guid.
 * SyncResponse, called by the message service when the reply arrives, removes the waiter and
 * signals it with the reply. Replies update session state through SetSessionState, and IsValid
 * decides whether a login succeeded. Logout and Terminate notify the store manager when the
 * session is valid; only Logout also disconnects.
 */
using IxmeFen.Async;
using IxmeFen.Config;
using IxmeFen.Defines;
using IxmeFen.List;
using IxmeFen.Messaging;
using IxmeFen.Store;
using System;
using System.Net.WebSockets;
using System.Threading;
using System.Threading.Tasks;

namespace IxmeFen.WebSockets
{
    public class WsConnection : WsSession
    {
        #region Constructors
        public WsConnection(ESessionType sessionType)
            : base(sessionType, Guid.NewGuid(), null, null) { }

        public WsConnection(ESessionType sessionType, IWsMsgService msgService)
            : base(sessionType, Guid.NewGuid(), msgService, null) { }

        public WsConnection(CfgConnection cfgConnection, IWsMsgService msgService)
            : base(ESessionType.Service, Guid.NewGuid(), msgService, null) { CfgConnection = cfgConnection; }
        #endregion

        #region Methods
        private ClientWebSocket? m_wsSocket = null;
        /// <summary>
        /// Maps a sync Guid to the waiter of a pending request. SyncMessage adds entries and
        /// SyncResponse removes them when the matching reply comes in.
        /// </summary>
        private DictGuidOf<TaskWaitHelper<MsgEnvelope>> m_msgSync = new();

        public CfgConnection? CfgConnection { get; private set; } = null;

        public CfgUserInfo? CfgUserInfo { get; private set; } = null;

        public CfgServer? CfgServer { get; private set; } = null;

        public CfgUser? CfgUser { get; private set; } = null;

        /// <summary>
        /// Set by each login request; its StoreGuid addresses the login, logout and terminate
        /// envelopes, with Guid.Empty used when it is null.
        /// </summary>
        public StoreInfo? StoreInfo { get; private set; } = null;

        public async Task<bool> ConnectAsync(CfgServer cfgServer, CfgUser cfgUser)
        {
            if (cfgServer == null || cfgUser == null) { System.Diagnostics.Debugger.Break(); return false; }
            // An open socket to the same server address for the same user email is reused without
            // reconnecting.
            if (IsConnected && CfgServer.SrvAddress == cfgServer.SrvAddress && CfgUser.OidEmail == cfgUser.OidEmail) { return true; }
            // A session whose SessionId is unused never opens a socket and just reports the
            // current IsConnected.
            if (GuidExt.IsUsed(SessionId) == false) { return IsConnected; }

            m_wsSocket = new ClientWebSocket();
            CfgServer = cfgServer;
            CfgUser = cfgUser;

            // Outside a browser, the send and receive buffers are set to 16384 bytes, the same
            // size as the receive buffer in WsSession.
            if (CfgGlobal.Current.IsWebBrowser == false) { m_wsSocket.Options.SetBuffer(16384, 16384); }
            // A login key is added to the query when STS is active or the server runs under IIS.
            // IIS also switches the scheme from ws to wss.
            bool hasLoginKey = cfgServer.StsActive | cfgServer.ServerIIS;
            string wsAddress = (cfgServer.ServerIIS ? "wss://" : "ws://") + cfgServer.WsSocketData;
            string wsQueryId = "?id=" + SessionId.ToString("N");
            string wsQuerySess = $"&of={EnumExt.ToInt32(SessionType)}";
            string? wsQueryKey = hasLoginKey ? $"&oid={cfgUser.LoginKey}" : null;
            // The URI is the scheme plus WsSocketData, then "?id=" and the session Guid as 32 hex
            // digits without hyphens, then "&of=" and the session type as an integer. "&oid=" and
            // LoginKey follow only when a login key applies; a null key adds nothing to the
            // string.
            Uri wsUri = new Uri(wsAddress + wsQueryId + wsQuerySess + wsQueryKey);

            // A failed connect is swallowed; the socket state checked next decides whether the
            // connection succeeded.
            try { await m_wsSocket.ConnectAsync(wsUri, CancellationToken.None); } catch (Exception e) { ExceptionExt.GetDescription(e); }
            if (m_wsSocket.State == WebSocketState.Open)
            {
                // AttachSocket must come before StartMsgProcess, because publishing and receiving
                // take the socket from the base session. Passing false starts receiving without
                // waiting for the loop to end.
                AttachSocket(m_wsSocket);
                await StartMsgProcess(false);
            }
            else
            {
                // On failure the socket and the CfgConnection/CfgUserInfo pair are dropped, while
                // CfgServer and CfgUser keep the values just assigned.
                m_wsSocket = null;
                CfgConnection = null;
                CfgUserInfo = null;
            }
            return IsConnected;
        }

        /// <summary>
        /// Follows the same steps as the CfgServer overload, but reuses an open socket only when
        /// AppTarget and IdentityMail match.
        /// </summary>
        public async Task<bool> ConnectAsync(CfgConnection cfgConnection, CfgUserInfo cfgUserInfo)
        {
            if (cfgConnection == null || cfgUserInfo == null) { System.Diagnostics.Debugger.Break(); return false; }
            if (IsConnected && CfgConnection.AppTarget == cfgConnection.AppTarget && CfgUserInfo.IdentityMail == cfgUserInfo.IdentityMail) { return true; }
            if (GuidExt.IsUsed(SessionId) == false) { return IsConnected; }

            m_wsSocket = new ClientWebSocket();
            CfgConnection = cfgConnection;
            CfgUserInfo = cfgUserInfo;

            if (CfgGlobal.Current.IsWebBrowser == false) { m_wsSocket.Options.SetBuffer(16384, 16384); }
            bool hasLoginKey = cfgConnection.StsActive | cfgConnection.ServerIIS;
            string wsAddress = (cfgConnection.ServerIIS ? "wss://" : "ws://") + cfgConnection.WsSocketData;
            string wsQueryId = "?id=" + SessionId.ToString("N");
            string wsQuerySess = $"&of={EnumExt.ToInt32(SessionType)}";
            string? wsQueryKey = hasLoginKey ? $"&oid={cfgUserInfo.LoginKey}" : null;
            Uri wsUri = new Uri(wsAddress + wsQueryId + wsQuerySess + wsQueryKey);

            try { await m_wsSocket.ConnectAsync(wsUri, CancellationToken.None); } catch (Exception e) { ExceptionExt.GetDescription(e); }
            if (m_wsSocket.State == WebSocketState.Open)
            {
                AttachSocket(m_wsSocket);
                await StartMsgProcess(false);
            }
            else
            {
                // On failure only the socket is dropped; the connection and user info stay
                // assigned.
                m_wsSocket = null;
                CfgConnection = cfgConnection;
                CfgUserInfo = cfgUserInfo;
            }
            return IsConnected;
        }

        /// <summary>
        /// Closes the socket through the base session first, then detaches the send queue and
        /// cancels the receive token.
        /// </summary>
        public async Task DisconnectAsync()
        {
            await DetachSocket();
            StopMsgProcess();
            m_wsSocket = null;
        }

        /// <summary>
        /// Connects with the stored CfgConnection and the given user info, clears any earlier
        /// session state and sends one login request without a password or store. A failed connect
        /// calls connectError, and a session that is not valid afterwards is cleared and calls
        /// loginError. The result is IsValid, which needs an open socket and a KeyUser above zero.
        /// </summary>
        public async Task<bool> ServiceLoginAsync(CfgUserInfo cfgUserInfo, Action? connectError, Action? loginError)
        {
            if (await ConnectAsync(CfgConnection, cfgUserInfo))
            {
                ClearSessionState();
                await LoginRequestAsync(cfgUserInfo, null, null, false, 0);
                if (IsValid == false)
                {
                    ClearSessionState();
                    loginError?.Invoke();
                }
            }
            else
            {
                connectError?.Invoke();
            }
            return IsValid;
        }

        /// <summary>
        /// Each TanRequired reply asks funcTanInput for a code. A positive code is sent as a TAN
        /// request, while zero or a negative code ends the loop as a failed login. The loop keeps
        /// going while the server answers TanRequired. For example, if the first reply is
        /// TanRequired and the input returns 0, the state becomes None and loginError runs. Without
        /// a callback, TanRequired counts as a failure.
        /// </summary>
        public async Task<bool> ClientLoginAsync(CfgServer cfgServer, CfgUser cfgUser, byte[] pwdHash, StoreInfo storeInfo, Func<int>? funcTanInput, Action? connectError, Action? loginError)
        {
            if (await ConnectAsync(cfgServer, cfgUser))
            {
                ClearSessionState();
                ESessionState sessionState = await LoginRequestAsync(cfgUser, pwdHash, storeInfo, false, 0);
                if (funcTanInput != null)
                {
                    while (sessionState == ESessionState.TanRequired)
                    {
                        int tanCode = funcTanInput.Invoke();
                        if (tanCode > 0)
                        {
                            sessionState = await LoginRequestAsync(cfgUser, pwdHash, storeInfo, true, tanCode);
                        }
                        else
                        {
                            sessionState = ESessionState.None;
                        }
                    }
                }
                else if (sessionState == ESessionState.TanRequired) { sessionState = ESessionState.None; }
                // A login succeeds only when the socket is open, KeyUser is positive and the last
                // reply state is Valid; otherwise state is cleared.
                if (IsValid == false || sessionState != ESessionState.Valid)
                {
                    ClearSessionState();
                    loginError?.Invoke();
                }
            }
            else
            {
                connectError?.Invoke();
            }
            return IsValid;
        }

        /// <summary>
        /// Follows the same TAN flow as the CfgServer overload, using the CfgConnection connect
        /// step and the CfgUserInfo login request.
        /// </summary>
        public async Task<bool> ClientLoginAsync(CfgConnection cfgConnection, CfgUserInfo cfgUserInfo, byte[] pwdHash, StoreInfo storeInfo, Func<int>? funcTanInput, Action? connectError, Action? loginError)
        {
            if (await ConnectAsync(cfgConnection, cfgUserInfo))
            {
                ClearSessionState();
                ESessionState sessionState = await LoginRequestAsync(cfgUserInfo, pwdHash, storeInfo, false, 0);
                if (funcTanInput != null)
                {
                    while (sessionState == ESessionState.TanRequired)
                    {
                        int tanCode = funcTanInput.Invoke();
                        if (tanCode > 0)
                        {
                            sessionState = await LoginRequestAsync(cfgUserInfo, pwdHash, storeInfo, true, tanCode);
                        }
                        else
                        {
                            sessionState = ESessionState.None;
                        }
                    }
                }
                else if (sessionState == ESessionState.TanRequired) { sessionState = ESessionState.None; }
                if (IsValid == false || sessionState != ESessionState.Valid)
                {
                    ClearSessionState();
                    loginError?.Invoke();
                }
            }
            else
            {
                connectError?.Invoke();
            }
            return IsValid;
        }

        /// <summary>
        /// Stores the user and store, then sends one login envelope to the store manager and waits
        /// up to 5000 ms. A TAN request carries TanGuid and the code, and a first request carries
        /// the email and password hash. A reply with RetCode 0 and a buffer is applied only when
        /// its StoreId matches the requested store; a reply for another store leaves state
        /// unchanged. RetCode -1 (not connected or no sync Guid) and -2 (the default SyncMessage
        /// hands to AwaitResult) are only logged. SessionState is returned in every case.
        /// </summary>
        private async Task<ESessionState> LoginRequestAsync(CfgUser cfgUser, byte[] pwdHash, StoreInfo? storeInfo, bool hasTanCode, int tanCode = 0)
        {
            CfgUser = cfgUser;
            StoreInfo = storeInfo;
            if (IsConnected)
            {
                Guid storeId = StoreInfo?.StoreGuid ?? Guid.Empty;
                MsgBagLogin msgBagLogin = new(hasTanCode ? EMsgContent.LoginTanCode : EMsgContent.LoginRequest);
                msgBagLogin.SessionType = SessionType;
                if (hasTanCode) { msgBagLogin.TanGuid = TanGuid; msgBagLogin.TanCode = tanCode; } else { msgBagLogin.Username = cfgUser.OidEmail; msgBagLogin.Password = pwdHash; msgBagLogin.Credentials = null; }
                MsgEnvelope msgReq = new(EMsgTarget.StoreMgr, storeId, SessionId, Guid.NewGuid(), 0, msgBagLogin);
                MsgEnvelope msgAck = await SyncMessage(msgReq, 5000);

                if (msgAck.RetCode == 0 && msgAck.Buffer != null)
                {
                    MsgBagLogin msgBagLoginAck = new(msgAck.Buffer);
                    if (msgBagLoginAck.StoreId == storeId) { SetSessionState(msgBagLoginAck); }
                }
                else if (msgAck.RetCode == -1)
                {
                    System.Console.WriteLine($"StoreLogin error");
                }
                else if (msgAck.RetCode == -2)
                {
                    System.Console.WriteLine($"StoreLogin timed out");
                }
            }
            else
            {
                System.Diagnostics.Debugger.Break();
            }
            return SessionState;
        }

        /// <summary>
        /// Makes the same exchange as the CfgUser overload, except the name comes from IdentityMail
        /// and the first request also carries Credentials converted through FromUTF8.
        /// </summary>
        private async Task<ESessionState> LoginRequestAsync(CfgUserInfo cfgUserInfo, byte[] pwdHash, StoreInfo? storeInfo, bool hasTanCode, int tanCode = 0)
        {
            CfgUserInfo = cfgUserInfo;
            StoreInfo = storeInfo;
            if (IsConnected)
            {
                Guid storeId = StoreInfo?.StoreGuid ?? Guid.Empty;
                MsgBagLogin msgBagLogin = new(hasTanCode ? EMsgContent.LoginTanCode : EMsgContent.LoginRequest);
                msgBagLogin.SessionType = SessionType;
                if (hasTanCode) { msgBagLogin.TanGuid = TanGuid; msgBagLogin.TanCode = tanCode; } else { msgBagLogin.Username = cfgUserInfo.IdentityMail; msgBagLogin.Password = pwdHash; msgBagLogin.Credentials = cfgUserInfo.Credentials.FromUTF8(); }
                MsgEnvelope msgReq = new(EMsgTarget.StoreMgr, storeId, SessionId, Guid.NewGuid(), 0, msgBagLogin);
                MsgEnvelope msgAck = await SyncMessage(msgReq, 5000);

                if (msgAck.RetCode == 0 && msgAck.Buffer != null)
                {
                    MsgBagLogin msgBagLoginAck = new(msgAck.Buffer);
                    if (msgBagLoginAck.StoreId == storeId) { SetSessionState(msgBagLoginAck); }
                }
                else if (msgAck.RetCode == -1)
                {
                    System.Console.WriteLine($"StoreLogin error");
                }
                else if (msgAck.RetCode == -2)
                {
                    System.Console.WriteLine($"StoreLogin timed out");
                }
            }
            else
            {
                System.Diagnostics.Debugger.Break();
            }
            return SessionState;
        }

        /// <summary>
        /// Only a valid session sends the logout envelope and clears its state; it uses an empty
        /// sync Guid and is queued without waiting for a reply. The disconnect runs in every case.
        /// </summary>
        public async Task Logout()
        {
            if (IsValid)
            {
                MsgBagLogin msgBagLogin = new(EMsgContent.LogoutRequest);
                MsgEnvelope msgEnvelope = new(EMsgTarget.StoreMgr, StoreInfo?.StoreGuid ?? Guid.Empty, SessionId, Guid.Empty, 0, msgBagLogin);
                SendEnvelope(msgEnvelope);
                ClearSessionState();
            }
            await DisconnectAsync();
        }

        /// <summary>
        /// Like Logout, this notifies the store manager and clears state when the session is valid,
        /// but it leaves the socket open.
        /// </summary>
        public void Terminate()
        {
            if (IsValid)
            {
                MsgBagLogin msgBagLogin = new(EMsgContent.TermRequest);
                MsgEnvelope msgEnvelope = new(EMsgTarget.StoreMgr, StoreInfo?.StoreGuid ?? Guid.Empty, SessionId, Guid.Empty, 0, msgBagLogin);
                SendEnvelope(msgEnvelope);
                ClearSessionState();
            }
        }

        /// <summary>
        /// Removes the waiter before signalling it, so a second reply with the same Guid finds
        /// nothing and returns false; ClientMsgService then breaks into the debugger.
        /// </summary>
        public bool SyncResponse(Guid syncID, MsgEnvelope msgResult)
        {
            if (m_msgSync.GetValue(syncID) is TaskWaitHelper<MsgEnvelope> waitHelper)
            {
                m_msgSync.DelKey(syncID);
                waitHelper.SignalState(msgResult);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Returns the reply that SyncResponse signals, or the RetCode -2 envelope given to
        /// AwaitResult as its default. If the socket is not connected or the SyncId is unused, it
        /// returns RetCode -1 at once without sending anything.
        /// </summary>
        public async Task<MsgEnvelope> SyncMessage(MsgEnvelope msgEnvelope, int msTimeout = 0)
        {
            if (IsConnected)
            {
                if (GuidExt.IsUsed(msgEnvelope.SyncId))
                {
                    MsgEnvelope msgResult = new MsgEnvelope() { RetCode = -2 };
                    TaskWaitHelper<MsgEnvelope> waitHelper = new(TaskCreationOptions.None);
                    // The waiter is registered before SendEnvelope, so a reply handled on another
                    // thread can always find it.
                    m_msgSync.MapValue(msgEnvelope.SyncId, waitHelper, false);
                    SendEnvelope(msgEnvelope);
                    return await waitHelper.AwaitResult(msgResult, msTimeout);
                }
                else
                {
                    System.Diagnostics.Debugger.Break();
                }
            }
            return new MsgEnvelope() { RetCode = -1 };
        }
        #endregion

    }
}
