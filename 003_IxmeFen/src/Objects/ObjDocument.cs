/*
 * Holds a stored document record: its GUID, its owner's GUID and its raw value bytes, set either
 * directly from these parts or from a serialized byte array through SetBinary.
 */
using System;
using IxmeFen.Serializer;

namespace IxmeFen.Objects {
    public partial class ObjDocument : IObjDocument, IBag {
        public Guid RecGUID { get; private set; }
        public Guid RecOWNER { get; private set; }
        public byte[] RecVALUE { get; private set; }

        public ObjDocument(Guid recGuid, Guid recOwner, byte[] recValue) {
            RecGUID = recGuid;
            RecOWNER = recOwner;
            RecVALUE = recValue;
        }

        public ObjDocument(byte[] rawBytes) {
            SetBinary(rawBytes);
        }
    }
}
