/*
 * Entity-scope bag carrying one result string. Both constructors set Content to TextResponse; the
 * raw-bytes constructor does this before SetBinary runs.
 */
using IxmeFen.Defines;
using IxmeFen.Serializer;

namespace IxmeFen.Messaging
{
  public partial class TextResponse : IMsgBag
  {
    public EMsgContent        Content       { get; private set; }
    public EMsgScope          Scope         { get; private set; } = EMsgScope.Entity;
    public string             ResultText    { get; set; }

    //--- .ctor -------------------------------------
    //
    public TextResponse()
    {
      Content = EMsgContent.TextResponse;
    }

    public TextResponse(byte[] msgRaw) : this()
    {
      SetBinary(msgRaw);
    }
  }
}
