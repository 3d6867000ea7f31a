/*
 * Holds one entity command: the query it belongs to, its command type, the object view and
 * optional serialized parameters. Instances are either built from these values or restored from
 * raw bytes through SetBinary.
 */
using System;

using IxmeFen.Defines;
using IxmeFen.Serializer;

namespace IxmeFen.Messaging
{
	public partial class EntityCmdInfo: IxmeFen.Serializer.IBag
	{
		public Guid QueryGuid { get; private set; }
		public EEntityCmdType EntityCmdType { get; private set; }
		public EObjView ObjView { get; private set; }
		/// <summary>
		/// These three flags can be set only within the assembly; the value constructor leaves them
		/// false.
		/// </summary>
		public bool IsResultList { get; internal set; }
		public bool NoSelfNotify { get ;internal set; }
		public bool PreferRecKey { get; internal set; }
		/// <summary>
		/// Null when the caller passes no parameter bytes.
		/// </summary>
		public byte[] QueryParams { get; private set; }

    public EntityCmdInfo(): base()
    {
    }

    public EntityCmdInfo(Guid queryGuid, EObjView objView, EEntityCmdType cmdType, byte[] paramsData = null): this()
    {
			this.QueryGuid = queryGuid;
			this.EntityCmdType = cmdType;
			this.ObjView = objView;
			this.QueryParams = paramsData;
    }

    public EntityCmdInfo(byte[] msgRaw)
    {
			this.SetBinary(msgRaw);
    }
	}
}
