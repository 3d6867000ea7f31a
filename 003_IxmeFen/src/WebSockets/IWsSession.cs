using System;
using System.Net.WebSockets;
using System.Threading.Tasks;
using IxmeFen.Defines;
using IxmeFen.Messaging;

namespace IxmeFen.WebSockets
{
    /// <summary>A WebSocket session (WsSession): its login state and message flow.</summary>
    public interface IWsSession
    {
        IWsMgrService MgrService { get; }
        Action<string> OnError { get; set; }
        Guid SessionId { get; }
        ESessionType SessionType { get; }
        ESessionState SessionState { get; }
        Guid StoreId { get; set; }
        int KeyUser { get; set; }
        bool IsAdmUser { get; set; }
        Guid TanGuid { get; set; }
        int TanCode { get; set; }
        int TanCounter { get; set; }
        bool IsTerminated { get; set; }
        bool IsConnected { get; }
        bool IsValid { get; }
        bool IsAdmLogin { get; }

        void AttachSocket(WebSocket webSocket);
        Task DetachSocket();
        Task StartMsgProcess(bool awaitEnd);
        void StopMsgProcess();
        void SendEnvelope(MsgEnvelope msgEnvelope);
        void SendMessage(byte[] rawMsg);
        void ClearSessionState();
        void SetSessionState(MsgBagLogin msgLogin);
        void SetSessionState(ESessionState sessionState, Guid storeId, int keyUser, bool isAdmUser);
        bool UpdateTanInfo();
    }

    /// <summary>The client's connection to the app server (WsClient).</summary>
    public interface IWsClient : IWsSession
    {
        void SendRequest(IMsgBag msgRequest);
        Task<int> SyncRequest(IMsgBag msgRequest, int timeOut, int msgDelay);
        bool IsSelfLogin(int keyUser);
    }

    /// <summary>Handles the messages a session receives.</summary>
    public interface IWsMsgService
    {
        void ProcessMessage(IWsSession wsSession, byte[] rawMsg);
    }

    /// <summary>The outgoing messages of a session, sent while its socket is open.</summary>
    public interface IWsMsgQueue
    {
        void Enqueue(byte[] rawMsg);
        Task SetSocket(WebSocket webSocket);
    }

    /// <summary>The server's sessions: it takes new connections and sends to the sessions of a store.</summary>
    public interface IWsMgrService
    {
        Task<bool> ProcessConnection(ESessionType sessionType, Guid sessionId, WebSocket webSocket);
        void NotifyMessage(Guid storeId, EMsgTarget msgTarget, Guid targetGuid, Guid omitConnectionGuid, IMsgBag msgBag);
    }
}
