/*
 * One result inside an entity response: the query it answers, the object view, the result type,
 * flags for update and list results, and the raw result bytes. The byte array is stored by
 * reference as given.
 */
using IxmeFen.Defines;
using IxmeFen.Objects;
using IxmeFen.Serializer;
using System;

namespace IxmeFen.Messaging
{
  public partial class EntityResult : IBag
  {
    public Guid          QueryGuid     { get; set; }
    public EObjView      ObjView       { get; set; }    // ObjView of error result
    public EEntityResultType ResultType    { get; set; }
    public bool          ResultIsUpdate { get; set; }
    public bool          ResultIsList   { get; set; }
    public byte[]        ResultData     { get; set; }

    //--- .ctor -------------------------------------
    //
    public EntityResult()
    {
    }

    public EntityResult(Guid queryGuid, EObjView objView, EEntityResultType resultType, bool resultIsUpdate, bool resultIsList, byte[] resultData) : this()
    {
      QueryGuid     = queryGuid;
      ObjView       = objView;
      ResultType    = resultType;
      ResultIsUpdate = resultIsUpdate;
      ResultIsList  = resultIsList;
      ResultData    = resultData;
    }
  }
}
