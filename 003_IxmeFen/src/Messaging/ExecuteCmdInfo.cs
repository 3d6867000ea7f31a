/*
 * A single command inside an ExecuteRequest, made of a command type and a free-form parameter
 * string. It is built directly or from raw bytes through SetBinary.
 */
using IxmeFen.Defines;
using IxmeFen.Serializer;

namespace IxmeFen.Messaging
{
  public partial class ExecuteCmdInfo : IBag
  {
    public EExecuteCmdType ExecuteCmdType { get; set; }
    public string          ExecuteParams  { get; set; }

    //--- .ctor -------------------------------------
    //
    public ExecuteCmdInfo()
    {
    }

    public ExecuteCmdInfo(EExecuteCmdType cmdType, string cmdParams) : this()
    {
      ExecuteCmdType  = cmdType;
      ExecuteParams   = cmdParams;
    }

    public ExecuteCmdInfo(byte[] msgRaw) : this()
    {
      SetBinary(msgRaw);
    }
  }
}
