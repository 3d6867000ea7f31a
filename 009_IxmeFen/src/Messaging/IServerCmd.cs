using IxmeFen.Service;
using IxmeFen.WebSockets;

namespace IxmeFen.Messaging
{
    /// <summary>A command of the app server: handles one received message of its scope.</summary>
    public interface IServerCmd
    {
        void Execute(IAppService appService, IWsSession wsSession, MsgEnvelope msgEnvelope);
    }
}
