/*
 * Store-scope message bag carrying server, login and enterprise ids, a list of StoreInfo entries
 * and exception text. Both constructors create an empty StoreInfos list; the byte constructor does
 * so before SetBinary runs. The list is therefore non-null unless a caller assigns null.
 */
using IxmeFen.Defines;
using IxmeFen.Serializer;
using IxmeFen.Store;
using System;
using System.Collections.Generic;

namespace IxmeFen.Messaging
{
  public partial class MsgBagStore : IMsgBag
  {
    #region fields

    #endregion

    #region properties

    public EMsgContent         Content             { get; private set; }
    public EMsgScope           Scope               { get; private set; }  = EMsgScope.Store;
    public Guid                ServerId            { get; set; }
    public Guid                LoginKey            { get; set; }
    public Guid                EnterpriseId        { get; set; }
    public List<StoreInfo>     StoreInfos          { get; set; }
    public string              Exception           { get; set; }

    #endregion

    #region c'tor

    public MsgBagStore(EMsgContent msgContent)
    {
      Content = msgContent;
      StoreInfos = new List<StoreInfo>();
    }

    public MsgBagStore(byte[] msgRaw)
    {
      StoreInfos = new List<StoreInfo>();
      SetBinary(msgRaw);
    }
    #endregion
  }
}
