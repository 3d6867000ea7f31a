/*
 * Wraps one WebSocket as a session. It owns a WsMsgQueue for outgoing binary messages and runs a
 * receive loop that reassembles fragmented messages. Each complete message goes either to an
 * IWsMsgService or to OnMessage. Login outcome lives in state fields set from a MsgBagLogin, and
 * IsValid needs an open socket and a positive KeyUser. AttachSocket must run before
 * StartMsgProcess, which points the queue at the socket and starts receiving. StopMsgProcess
 * detaches the queue and cancels the receive token.
 */
using IxmeFen.Config;
using IxmeFen.Defines;
using IxmeFen.Messaging;
using System;
using System.IO;
using System.Net.WebSockets;
using System.Security.Cryptography;
using System.Threading;
using System.Threading.Tasks;

namespace IxmeFen.WebSockets
{
    public class WsSession : IWsSession
    {
        #region Constructors
        public WsSession(ESessionType sessionType, Guid sessionId, IWsMsgService? msgService, IWsMgrService? mgrService)
        {
            SessionType = sessionType;
            SessionId = sessionId;
            m_msgService = msgService;
            MgrService = mgrService;
            m_msgQueue = new WsMsgQueue();
        }
        #endregion

        #region Methods
        private readonly IWsMsgService? m_msgService;
        private readonly IWsMsgQueue m_msgQueue;
        private WebSocket? m_webSocket = null;
        private CancellationTokenSource? m_ctsReceive = null;
        private WebSocketCloseStatus? m_closeStatus = null;
        private string? m_closeReason = null;

        public event EventHandler? Disconnected;

        public Action<byte[]>? OnMessage { get; set; } = null;

        public Action<string>? OnError { get; set; } = null;

        public IWsMgrService? MgrService { get; private set; } = null;

        public Guid SessionId { get; private set; }

        public ESessionType SessionType { get; private set; }

        public ESessionState SessionState { get; private set; } = ESessionState.None;

        public Guid StoreId { get; set; } = Guid.Empty;

        public int KeyUser { get; set; } = 0;

        public bool IsAdmUser { get; set; } = false;

        public Guid TanGuid { get; set; } = Guid.Empty;

        public int TanCode { get; set; } = 0;

        public int TanCounter { get; set; } = 0;

        public bool IsTerminated { get; set; } = false;

        public bool IsConnected => m_webSocket?.State == WebSocketState.Open;

        /// <summary>
        /// A session counts as logged in only while the socket is open and KeyUser is above zero.
        /// </summary>
        public bool IsValid => IsConnected && KeyUser > 0;

        public bool IsAdmLogin => IsValid && IsAdmUser;

        public void AttachSocket(WebSocket webSocket)
        {
            m_webSocket = webSocket ?? throw new ArgumentNullException(nameof(webSocket));
        }

        /// <summary>
        /// When a close status has been recorded, it is answered with CloseAsync. Otherwise, a
        /// socket that is still Open or CloseReceived starts a normal closure of its output side
        /// only. Only exceptions thrown synchronously are swallowed; a fault in the returned task
        /// reaches the caller.
        /// </summary>
        public Task DetachSocket()
        {
            if (m_webSocket != null)
            {
                try
                {
                    if (m_closeStatus != null) { return m_webSocket.CloseAsync(m_closeStatus.Value, m_closeReason, CancellationToken.None); }
                    else if (m_webSocket.State.IsAnyOf(WebSocketState.Open, WebSocketState.CloseReceived))
                    {
                        return m_webSocket.CloseOutputAsync(WebSocketCloseStatus.NormalClosure, string.Empty, CancellationToken.None);
                    }
                }
                catch (Exception) { }
            }
            return Task.CompletedTask;
        }

        /// <summary>
        /// With awaitEnd true, the returned task runs until the receive loop ends. Otherwise, in a
        /// browser the loop starts inline and is not awaited, elsewhere it runs on the thread pool,
        /// and a completed task is returned.
        /// </summary>
        public Task StartMsgProcess(bool awaitEnd)
        {
            StartPublish();
            if (awaitEnd)
            {
                return StartReceive();
            }
            else
            {
                if (CfgGlobal.Current.IsWebBrowser) { StartReceive(); }
                else { Task.Run(() => { StartReceive().FireForget(); }).FireForget(); }
            }
            return Task.CompletedTask;
        }

        public void StopMsgProcess()
        {
            StopPublish();
            StopReceive();
        }

        protected Task StartPublish() { return m_msgQueue.SetSocket(m_webSocket); }

        /// <summary>
        /// With a null socket, later sends keep their messages in the held queue.
        /// </summary>
        protected void StopPublish() { m_msgQueue?.SetSocket(null); }

        protected Task StartReceive()
        {
            // A new token source is made on each start, so StopReceive cancels only the latest
            // loop.
            m_ctsReceive = new CancellationTokenSource();
            return receiveMessagesAsync(m_ctsReceive.Token);
        }

        protected void StopReceive() { m_ctsReceive?.Cancel(); }

        /// <summary>
        /// Serializes the envelope and logs its size and content before queueing; the send itself
        /// happens later on the queue's chain.
        /// </summary>
        public void SendEnvelope(MsgEnvelope msgEnvelope)
        {
            byte[] msgBytes = msgEnvelope.GetBinary();
            System.Console.WriteLine($"{DateTime.Now.LogStamp()} {nameof(WsSession)}.{nameof(SendEnvelope)} len of msg: {msgBytes.Length} > {msgEnvelope.Content.ToString()} ");
            m_msgQueue.Enqueue(msgBytes);
        }

        public void SendMessage(byte[] rawMsg)
        {
            m_msgQueue.Enqueue(rawMsg);
        }

        public void ClearSessionState()
        {
            SetSessionState(new MsgBagLogin());
        }

        public void SetSessionState(MsgBagLogin msgLogin)
        {
            SessionState = msgLogin.SessionState;
            StoreId = msgLogin.StoreId;
            KeyUser = msgLogin.KeyUser;
            IsAdmUser = msgLogin.IsAdmUser;
            // TanGuid is kept when the bag's Guid is unused, so the Guid from a TAN reply stays
            // available for the follow-up LoginTanCode request.
            if (msgLogin.TanGuid.IsUsed()) { TanGuid = msgLogin.TanGuid; }
        }

        public void SetSessionState(ESessionState sessionState, Guid storeId, int keyUser, bool isAdmUser)
        {
            SessionState = sessionState;
            StoreId = storeId;
            KeyUser = keyUser;
            IsAdmUser = isAdmUser;
        }

        /// <summary>
        /// While a TAN is required, a new TanGuid is made when TanCounter is 0. A fresh code from
        /// 102030 to 998876 is drawn whenever TanCounter is a multiple of 3, and the method returns
        /// true. So counters 0, 3 and 6 draw a code, while 1, 2 and 4 do not. TanCounter itself is
        /// not changed here. Any other state resets the counter, Guid and code and returns false.
        /// </summary>
        public bool UpdateTanInfo()
        {
            if (SessionState == ESessionState.TanRequired)
            {
                if (TanCounter == 0) { TanGuid = Guid.NewGuid(); }
                if (TanCounter % 3 == 0)
                {
                    TanCode = RandomNumberGenerator.GetInt32(102030, 998877);
                    return true;
                }
            }
            else
            {
                TanCounter = 0;
                TanGuid = Guid.Empty;
                TanCode = 0;
            }
            return false;
        }

        public async Task receiveMessagesAsync(CancellationToken ctsReceive)
        {
            bool isSocketAlive = !ctsReceive.IsCancellationRequested;
            try
            {
                byte[]? rcvPayload = new byte[16384];
                // The starting result has Count 0 and EndOfMessage false, so the first
                // ReceivePayloadAsync call copies nothing and reads from the socket.
                WebSocketReceiveResult rcvResult = new(0, WebSocketMessageType.Binary, false);
                while (isSocketAlive && rcvResult.MessageType != WebSocketMessageType.Close)
                {
                    byte[]? msgBytes = await ReceivePayloadAsync(rcvResult, rcvPayload, ctsReceive);
                    isSocketAlive = msgBytes != null;
                    // A null payload ends the loop, an empty one is skipped, and anything else is
                    // processed.
                    if (isSocketAlive && msgBytes.Length > 0) { processMessage(msgBytes); }
                }
                m_closeStatus = rcvResult.CloseStatus;
                m_closeReason = rcvResult.CloseStatusDescription;
                IsTerminated = true;

                Disconnected?.Invoke(null, null);
            }
            catch (Exception ex)
            {
                m_closeReason = ex.Message;
                // The catch raises Disconnected only if the normal end path has not already marked
                // the session terminated.
                if (!IsTerminated)
                {
                    IsTerminated = true;
                    Disconnected?.Invoke(null, null);
                }
            }
        }

        /// <summary>
        /// Appends Binary frames to a MemoryStream until EndOfMessage. For example, a 40000-byte
        /// message arrives through the 16384-byte buffer as 16384, 16384 and 7232 bytes. Returns
        /// null when the token is cancelled, when a receive throws, or when the socket has left
        /// Open, as it does after a Close frame.
        /// </summary>
        private async Task<byte[]?> ReceivePayloadAsync(WebSocketReceiveResult wsResult, byte[] wsBuffer, CancellationToken ctsReceive)
        {
            bool isSocketAlive = !ctsReceive.IsCancellationRequested;
            byte[] msgPayload = null;
            if (wsResult.EndOfMessage)
            {
                msgPayload = new byte[wsResult.Count];
                Array.Copy(wsBuffer, msgPayload, wsResult.Count);
            }
            else
            {
                MemoryStream msgPayloadStream = new();
                msgPayloadStream.Write(wsBuffer, 0, wsResult.Count);
                while (m_webSocket.State == WebSocketState.Open & isSocketAlive && wsResult.EndOfMessage == false)
                {
                    try
                    {
                        wsResult = await m_webSocket.ReceiveAsync(new ArraySegment<byte>(wsBuffer), ctsReceive);
                    }
                    catch { isSocketAlive = false; }
                    if (isSocketAlive && ctsReceive.IsCancellationRequested) { isSocketAlive = false; }
                    if (isSocketAlive && wsResult.MessageType == WebSocketMessageType.Binary) { msgPayloadStream.Write(wsBuffer, 0, wsResult.Count); }
                }
                if (isSocketAlive && m_webSocket.State == WebSocketState.Open) { msgPayload = msgPayloadStream.ToArray(); }
            }
            return msgPayload;
        }

        /// <summary>
        /// With a message service, each message outside a browser is handled on the thread pool, so
        /// messages may be processed at the same time and finish out of order. In a browser the
        /// handling runs inline. Without a service, the raw bytes go to OnMessage.
        /// </summary>
        private void processMessage(byte[] rawMsg)
        {
            System.Console.WriteLine($"{DateTime.Now.LogStamp()} {nameof(WsSession)}.{nameof(processMessage)} len of msg: {rawMsg.Length}");

            if (m_msgService != null)
            {
                if (CfgGlobal.Current.IsWebBrowser) { m_msgService.ProcessMessage(this, rawMsg); }
                else { Task.Run(() => { m_msgService.ProcessMessage(this, rawMsg); }).FireForget(); }
            }
            else { OnMessage?.Invoke(rawMsg); }
        }
        #endregion
    }
}
