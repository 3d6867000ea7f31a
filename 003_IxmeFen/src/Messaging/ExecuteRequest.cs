/*
 * Builds a batch of server execute commands, each a command type plus a parameter string. The
 * batch is composed against the current AppClient and sent fire-and-forget over that client's
 * socket. It follows the same compose-and-chain pattern as EntityRequest, but has no awaited
 * invoke, so no result comes back to the caller.
 */
using IxmeFen.Client;
using IxmeFen.Defines;
using IxmeFen.Serializer;
using System;
using System.Collections.Generic;

namespace IxmeFen.Messaging
{
  public partial class ExecuteRequest : IMsgBag, IExecuteRequest
  {
    private        List<ExecuteCmdInfo>  m_executeCmdInfos;
    private readonly IAppClient          m_appClient;

    public Guid                    StoreId            { get; private set; }
    public Guid                    MsgGuid            { get; private set; }
    public EMsgContent             Content            { get; private set; }
    public EMsgScope               Scope              { get; private set; } = EMsgScope.Entity;
    /// <summary>
    /// Created on first access. Each AddCmdInfo call appends in call order.
    /// </summary>
    public List<ExecuteCmdInfo>    ExecuteCmdInfos    => m_executeCmdInfos ?? (m_executeCmdInfos = new List<ExecuteCmdInfo>());

    //--- .ctor -------------------------------------
    //
    private ExecuteRequest(IAppClient appClient, Guid msgGuid)
    {
      // Composed instances require a client. The raw-bytes constructor skips this step and has no
      // client to send through.
      m_appClient = appClient ?? throw new ArgumentNullException("appClient");
      Content = EMsgContent.ExecuteRequest;
      StoreId = m_appClient.StoreId;
      MsgGuid = msgGuid;
    }

    public ExecuteRequest(byte[] msgRaw)
    {
      SetBinary(msgRaw);
    }

    public static IExecuteRequest Compose()
    {
      return Compose(Guid.NewGuid());
    }

    public static IExecuteRequest Compose(Guid msgGuid)
    {
      return new ExecuteRequest(AppClient.Current, msgGuid);
    }

    // backdoor fo any server related tasks
    //
    public IExecuteRequest AddCmdInfo(EExecuteCmdType cmdType, string cmdParams)
    {
      ExecuteCmdInfo execInfo = new ExecuteCmdInfo(cmdType, cmdParams);
      ExecuteCmdInfos.Add(execInfo);

      return this;
    }

    // Fires a request-message and forgets about the response
    //
    public void InvokeForget()
    {
      // WsClient wraps the request in an envelope with an empty sync id and does not send it when
      // the connection is not valid.
      m_appClient.WsClient.SendRequest(this);
    }
  }
}
