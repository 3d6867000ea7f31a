/*
 * Login-scope message bag holding credentials, TAN data, session type and state, and the resulting
 * store id, user key and admin flag. Content is set by the content constructor or through
 * SetBinary. All other fields are publicly settable.
 */
using IxmeFen.Defines;
using IxmeFen.Serializer;
using System;

namespace IxmeFen.Messaging
{
  public partial class MsgBagLogin : IMsgBag
  {
    public EMsgContent     Content            { get; private set; }
    /// <summary>
    /// Scope defaults to Login, unlike the Entity default of most other bags.
    /// </summary>
    public EMsgScope       Scope              { get; private set; } = EMsgScope.Login;

    public string          Username           { get; set; }
    public byte[]          Password           { get; set; }
    public string          Credentials        { get; set; }

    public Guid            TanGuid            { get; set; }
    public int             TanCode            { get; set; }

    public ESessionType    SessionType        { get; set; }
    public ESessionState   SessionState       { get; set; }

    public Guid            StoreId            { get; set; }
    public int             KeyUser            { get; set; }
    public bool            IsAdmUser          { get; set; }

    //--- .ctor -------------------------------------
    //
    public MsgBagLogin()
    {
    }

    public MsgBagLogin(EMsgContent msgContent) : this()
    {
      Content = msgContent;
    }

    public MsgBagLogin(byte[] msgRaw) : this()
    {
      SetBinary(msgRaw);
    }
  }
}
