/*
 * Generic message bag carrying an opaque byte buffer tagged with a content type. Scope starts as
 * Entity, and the raw-bytes constructor passes its input to SetBinary.
 */
using IxmeFen.Defines;
using IxmeFen.Serializer;

namespace IxmeFen.Messaging
{
  public partial class MsgBagBinary : IMsgBag
  {
    public EMsgContent    Content    { get; private set; }
    public EMsgScope      Scope      { get; private set; } = EMsgScope.Entity;

    public byte[]         BinValue   { get; set; }

    //--- .ctor -------------------------------------
    //
    public MsgBagBinary()
    {
    }

    public MsgBagBinary(EMsgContent msgContent) : this()
    {
      Content = msgContent;
    }

    public MsgBagBinary(byte[] msgRaw) : this()
    {
      SetBinary(msgRaw);
    }
  }
}
