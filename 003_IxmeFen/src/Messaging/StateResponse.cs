/*
 * Reports the state of one record: its view, its record Guid and whether it belongs to the
 * catalog. The parameterized constructor stamps a new MsgGuid and sets Content to StateResponse.
 * The empty constructor and the raw-bytes constructor leave these values to defaults or to
 * SetBinary.
 */
using IxmeFen.Defines;
using IxmeFen.Serializer;
using System;

namespace IxmeFen.Messaging
{
  public partial class StateResponse : IMsgBag
  {
    public Guid                 MsgGuid      { get; private set; }
    public EMsgContent      Content    { get; private set; }
    public EMsgScope            Scope        { get; private set; } = EMsgScope.Entity;
    public EObjView             ObjView      { get; private set; }
    public Guid                 RecGuid      { get; private set; }
    public bool                 IsCatalog    { get; private set; }

    //--- .ctor -------------------------------------
    //
    public StateResponse() : base()
    {
    }

    public StateResponse(EObjView objView, bool isCatalog, Guid recGuid) : this()
    {
      Content   = EMsgContent.StateResponse;
      MsgGuid   = Guid.NewGuid();
      ObjView   = objView;
      RecGuid   = recGuid;
      IsCatalog = isCatalog;
    }

    public StateResponse(byte[] msgRaw) : this()
    {
      SetBinary(msgRaw);
    }
  }
}
