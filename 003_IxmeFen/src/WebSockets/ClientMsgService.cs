/*
 * Decodes raw messages from client sessions into envelopes and runs the matching client command.
 * When the envelope carries a sync Guid, it hands the envelope to the connection so that a waiting
 * SyncMessage call can complete.
 */
using IxmeFen.Defines;
using IxmeFen.Messaging;
using System;

namespace IxmeFen.WebSockets
{
    public class ClientMsgService : IWsMsgService
    {
        public void ProcessMessage(IWsSession wsSession, byte[] rawMsg)
        {
            if (wsSession.SessionType == ESessionType.Client)
            {
                MsgEnvelope msgEnvelope = new(rawMsg);
                // The sync Guid is read before the command runs, so the reply is still matched
                // when the command throws; the error text goes to OnError.
                var syncId = msgEnvelope.SyncId;
                try { ExecuteMessage(msgEnvelope); } catch (Exception ex) { wsSession.OnError?.Invoke(ex.GetDescription()); }

                if (syncId.IsUsed())
                {
                    if (wsSession is WsConnection wsConnection)
                    {
                        if (wsConnection.SyncResponse(syncId, msgEnvelope)) { return; }
                        else { System.Diagnostics.Debugger.Break(); }
                    }
                }
            }
        }

        private void ExecuteMessage(MsgEnvelope msgEnvelope)
        {
            IClientCmd? iClientCmd = null;
            // Only Entity scope maps to a command; envelopes with any other scope are dropped
            // without notice.
            if (msgEnvelope.Scope == EMsgScope.Entity) { iClientCmd = new ClientCmdEntity(); }
            iClientCmd?.Execute(msgEnvelope);
        }
    }
}
