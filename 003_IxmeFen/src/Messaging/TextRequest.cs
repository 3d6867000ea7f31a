/*
 * Entity-scope bag carrying one request string. Each constructor first sets Content to
 * TextRequest, and the raw-bytes constructor then runs SetBinary.
 */
using IxmeFen.Defines;
using IxmeFen.Serializer;

namespace IxmeFen.Messaging
{
  public partial class TextRequest : IMsgBag
  {
    public EMsgContent    Content  { get; private set; }
    public EMsgScope      Scope    { get; private set; } = EMsgScope.Entity;
    public string         Request  { get; set; }

    //--- .ctor -------------------------------------
    //
    public TextRequest()
    {
      Content = EMsgContent.TextRequest;
    }

    public TextRequest(byte[] msgRaw) : this()
    {
      SetBinary(msgRaw);
    }
  }
}
