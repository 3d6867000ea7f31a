/*
 * Defines two serializable message bags, each tagged with a content kind and a default scope: one
 * carries key material, a hash secret and error text, the other carries server metadata such as
 * ports, name and flags. Each bag is created either from a content value or from raw bytes via
 * SetBinary.
 */
using System;

using IxmeFen.Defines;
using IxmeFen.Serializer;

namespace IxmeFen.Messaging
{
	public partial class MsgBagKeys : IMsgBag, IxmeFen.Serializer.IBag
	{
		public MsgBagKeys(EMsgContent msgContent)
		{
			this.Content = msgContent;
		}

		/// <summary>
		/// Property initializers run before this body, so Scope starts as Store and changes only if
		/// SetBinary assigns it.
		/// </summary>
		public MsgBagKeys(byte[] msgRaw)
		{
			this.SetBinary(msgRaw);
		}

		public EMsgScope Scope { get; private set; } = EMsgScope.Store;
		public byte[] ZipFileKey { get; set; }
		public byte[] DatStoreKey { get; set; }
		public byte[] ImgStoreKey { get; set; }
		public byte[] HashSecret { get; set; }
		public string Exception { get; set; }
		public EMsgContent Content { get; private set; }
	}

	public partial class MsgBagMeta : IMsgBag, IxmeFen.Serializer.IBag
	{
		public MsgBagMeta(EMsgContent msgContent)
		{
			this.Content = msgContent;
		}

		/// <summary>
		/// Scope starts as Meta before SetBinary runs, as in the byte constructor above.
		/// </summary>
		public MsgBagMeta(byte[] msgRaw)
		{
			this.SetBinary(msgRaw);
		}

		public EMsgScope Scope { get; private set; } = EMsgScope.Meta;
		/// <summary>
		/// Has no public setter, so callers cannot change it after construction.
		/// </summary>
		public int AppVersion { get; private set; }
		public bool ServerIIS { get; set; }
		public bool StsActive { get; set; }
		public int PortApi { get; set; }
		public int PortData { get; set; }
		public String ServerName { get; set; }
		public String Exception { get; set; }
		public EMsgContent Content { get; private set; }
	}
}
