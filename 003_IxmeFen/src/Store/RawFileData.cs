/*
 * Declares a stored object type that carries one Guid field. It is registered through RawStore
 * with no raw store, the RawFileData object enum and no store view.
 */
using IxmeFen.Defines;
using IxmeFen.Objects;
using IxmeFen.Serializer;
using System;
using IxmeFen.Config;

namespace IxmeFen.Store
{
    [RawStore(ERawStore.None, EObjEnum.RawFileData, false)]
    public class RawFileData : ObjData<RawFileData>
    {
        /// <summary>
        /// StoreGuid takes the value 32, the next number after LastDefault = 31.
        /// </summary>
        public enum EField { LastDefault = 31, StoreGuid, }
        public enum ERelation { None, }

        #region Constructors
        public RawFileData() : base() { }

        public RawFileData(byte[] rawBytes)
        {
        }
        #endregion

        #region ObjMembers
        /// <summary>
        /// The member attribute and the property attribute both use EField.StoreGuid, which pairs
        /// the private field with its public property.
        /// </summary>
        [ObjMember(EField.StoreGuid, EBtonSegment.Value, EBtonValue.Guid)]
        private Guid m_storeGuid;
        #endregion

        #region ObjProperties
        [ObjProperty(EField.StoreGuid, EObjFldDisplay.Default)]
        public Guid StoreGuid { get { return m_storeGuid; } set { SetPropChanged(ref m_storeGuid, value); } }
        #endregion
    }
}
