/*
 * Entry point for raw websocket messages. Each message is decoded into an envelope and then run on
 * this server. In router role, it is first dispatched by the session type of its sender. Running a
 * message picks a command class by the envelope's scope, creates a fresh instance, and executes
 * it. Any exception is logged, so a failing command does not escape to the caller.
 */
using System;

using IxmeFen.Config;
using IxmeFen.Defines;
using IxmeFen.Logging;
using IxmeFen.Messaging;
using IxmeFen.Service;

namespace IxmeFen.WebSockets
{
    public class ServerMsgService : IWsMsgService
    {
        public ServerMsgService(IAppService appService)
        {
            m_appService = appService ?? throw new ArgumentNullException("appService");
            // The role is read once at construction, so a later config change does not switch this
            // instance between router and direct mode.
            m_isRouter = m_appService.CfgAppServer.ServerRole == EServerRole.Router;
        }

        public void ProcessMessage(IWsSession wsSession, byte[] rawMsg)
        {
            // Decoding happens outside the try in ExecuteMessage, so an exception from the
            // MsgEnvelope constructor reaches the caller.
            MsgEnvelope msgEnvelope = new MsgEnvelope(rawMsg);
            if (m_isRouter)
            {
                // In router role, client and server sessions go to forwarding with opposite
                // direction flags, callback sessions go to notification, and only Service sessions
                // are executed locally.
                switch (wsSession.SessionType)
                {
                    case ESessionType.WSClient:
                        ForwardMessage(wsSession, msgEnvelope, false);
                        break;
                    case ESessionType.WSServer:
                        ForwardMessage(wsSession, msgEnvelope, true);
                        break;
                    case ESessionType.WSCallback:
                        NotifyMessage(wsSession, msgEnvelope);
                        break;
                    case ESessionType.Service:
                        ExecuteMessage(wsSession, msgEnvelope);
                        break;
                }
            }
            else
            {
                ExecuteMessage(wsSession, msgEnvelope);
            }
        }

        private void ExecuteMessage(IWsSession wsSession, MsgEnvelope msgEnvelope)
        {
            // A scope with no matching case leaves serverCmd null, and the null-conditional call
            // then skips the message without any log entry.
            IServerCmd serverCmd = null;
            switch (msgEnvelope.Scope)
            {
                case EMsgScope.Echo:
                    serverCmd = new ServerCmdEcho();
                    break;

                case EMsgScope.Login:
                    serverCmd = new ServerCmdLogin();
                    break;

                case EMsgScope.Store:
                    serverCmd = new ServerCmdStore();
                    break;

                case EMsgScope.Entity:
                    serverCmd = new ServerCmdEntity();
                    break;
            }
            try
            {
                serverCmd?.Execute(m_appService, wsSession, msgEnvelope);
            }
            catch (Exception error)
            {
                IxmeFenEventLog.Current.WriteLine(ELogEvent.Error, $"ServerMsgService.ExecuteMessage: {error.GetDescription()}");
            }
        }

        private void ForwardMessage(IWsSession wsSession, MsgEnvelope msgEnvelope, bool toClient)
        {
        }

        private void NotifyMessage(IWsSession wsSession, MsgEnvelope msgEnvelope)
        {
        }

        private readonly IAppService m_appService;
        private readonly bool m_isRouter;
    }
}
