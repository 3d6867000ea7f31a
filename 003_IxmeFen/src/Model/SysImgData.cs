/*
 * Describes an image record in the memory store, holding only an owner GUID and an image name
 * beside the inherited record data. Its tag index is the owner GUID alone, so every image of one
 * owner shares a tag. As an IFileCache, it raises a change under its own notification name. It
 * places the cached image file in a per-store subfolder of the user-data image folder, named by
 * the record GUID.
 */
using IxmeFen.Defines;
using IxmeFen.Objects;
using IxmeFen.Serializer;
using IxmeFen.Store;
using System;

namespace IxmeFen.Model
{
    [RawStore(ERawStore.MEM, EObjEnum.SysImgData, RawTagIndex = true)]
    public class SysImgData : ObjData<SysImgData>, IFileCache
    {
        public enum EField
        {
            LastDefault = 31,

            fldOWNER,

            fldIMGNAME, // max-length recommended: 16 chars
        }

        public enum ERelation
        {
            None = 0
        }

        //---

        #region Keys

        [ObjMember(EField.fldOWNER, EBtonSegment.Value, EBtonValue.Guid)]
        private Guid m_fldOWNER = Guid.Empty;
        [ObjProperty(EField.fldOWNER, EObjFldDisplay.Guid)]
        public Guid fldOWNER { get { return m_fldOWNER; } set { SetObjPropValue(EField.fldOWNER, ref m_fldOWNER, value); } }

        #endregion

        //---

        #region Fields

        [ObjMember(EField.fldIMGNAME, EBtonSegment.Value, EBtonValue.String)]
        private string m_fldIMGNAME = String.Empty;
        [ObjProperty(EField.fldIMGNAME, EObjFldDisplay.Left16, InputLength = 16)]
        public string fldIMGNAME { get { return m_fldIMGNAME; } set { SetObjPropValue(EField.fldIMGNAME, ref m_fldIMGNAME, value); } }

        #endregion

        //---

        public SysImgData() { }
        public SysImgData(byte[] rawBytes) { ReadBtonTag(rawBytes); }

        public override string GetTagIndex()
        {
            // Unlike documents, images have no year part in the tag; it is just the owner in
            // 32-digit form.
            return KeyOwner;
        }

        /// <summary>
        /// The owner string is rebuilt from fldOWNER on every use, so the tag follows changes of
        /// the owner.
        /// </summary>
        private string KeyOwner { get { return this.fldOWNER.ToString("N"); } }

        #region IFileCache

        public string NotifyPropName { get { return "DxImageSource"; } }

        /// <summary>
        /// Posts a notification to all IFileCache observers that their image (in the CacheFolder) needs to be refreshed.
        /// </summary>
        public void RefreshCache()
        {
            RaisePropChanged(NotifyPropName);
        }

        /// <summary>
        /// This uses the same layout as the document cache, but built from the Img folder instead
        /// of the Doc folder.
        /// </summary>
        public string CacheFolder { get { return IxmeFenFolder.GetFolder(ECfgLocation.UserData, EAppFolder.Img) + @"\" + this.RecSTORE.ToString("N"); } }

        public string CachePath { get { return this.CacheFolder + @"\" + this.RecGUID.ToString("N") + ".img"; } }

        #endregion
    }
}
