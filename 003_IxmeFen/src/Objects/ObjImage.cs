/*
 * Holds an image record as a GUID plus value bytes, and offers a matching encrypt and decrypt pair
 * that both use the image store key.
 */
using System;
using IxmeFen.Encryption;
using IxmeFen.Store;
using IxmeFen.Serializer;

namespace IxmeFen.Objects {
    public partial class ObjImage : IObjImage, IBag {
        public Guid RecGUID { get; private set; }
        public byte[] RecVALUE { get; private set; }

        public ObjImage(Guid recGuid, byte[] recValue) {
            RecGUID = recGuid;
            RecVALUE = recValue;
        }

        public ObjImage(IImgObj imgObj) {
            // A null imgObj leaves RecGUID empty and RecVALUE null.
            if (imgObj != null) {
                RecGUID = imgObj.P;
                RecVALUE = imgObj.V;
            }
        }

        public ObjImage(byte[] rawBytes) {
            SetBinary(rawBytes);
        }

        public static byte[] EncryptImage(byte[] rawBytes) {
            return TEAEncryption.Encrypt(rawBytes, Protected.ProtectedKeys.ImgStoreKey);
        }

        /// <summary>
        /// Reverses EncryptImage, since both use the same key.
        /// </summary>
        public static byte[] DecryptImage(byte[] rawBytes) {
            return TEAEncryption.Decrypt(rawBytes, Protected.ProtectedKeys.ImgStoreKey);
        }
    }
}
