/*
 * Client side of the socket connection, set up as a Client session with a ClientMsgService. It
 * wraps request bags in envelopes stamped with this connection's store and session ids. It then
 * either just sends them or waits for the matching response. Both paths do nothing for a null
 * request, and call Debugger.Break instead of sending when IsValid is false.
 */
using IxmeFen.Defines;
using IxmeFen.Messaging;
using System;
using System.Diagnostics;
using System.Threading.Tasks;

namespace IxmeFen.WebSockets
{
  public class WsClient : WsConnection, IWsClient
  {
    /// <summary>
    /// Returned by SyncRequest when the request is null or the connection is not valid.
    /// </summary>
    public const int cMSGRESULT_ERROR = -1;
    public const int cMSGRESULT_TIMEOUT = -2;

    public WsClient() : base(ESessionType.Client, new ClientMsgService())
    {  }
    
    public void SendRequest(IMsgBag msgRequest)
    {
      if (msgRequest != null)
      {
        if (IsValid)
        {
          MsgEnvelope msgEnvelope = new MsgEnvelope(EMsgTarget.Any, StoreId, SessionId, Guid.Empty, 0, msgRequest);
          SendEnvelope(msgEnvelope);
        }
        else
          Debugger.Break();
      }
    }

    public async Task<int> SyncRequest(IMsgBag msgRequest, int timeOut, int msgDelay)
    {
      int retCode = cMSGRESULT_ERROR;

      if (msgRequest != null)
      {
        if (IsValid)
        {
          MsgEnvelope msgEnvelope = new MsgEnvelope(EMsgTarget.Any, StoreId, SessionId, Guid.NewGuid(), 0, msgRequest);
          MsgEnvelope msgResponse = await SyncMessage(msgEnvelope, timeOut);

          // The result is the response envelope's RetCode, where 0 means no error. A msgDelay of 0
          // adds no wait.
          retCode = msgResponse.RetCode;
          await Task.Delay(msgDelay); // give the message system a little peace of mind
        }
        else
          Debugger.Break();
      }

      return retCode;
    }

    //-- test fox selflogin -------------------

    public bool IsSelfLogin(int keyUser)
    {
      // Zero or negative keys never match, so IsSelfLogin(0) is false even when KeyUser is 0.
      return (keyUser > 0) && (KeyUser == keyUser);
    }
  }
}
