/*
 * Holds one person's family relations as a stored record: an int person key plus two optional
 * arrays, one of marriage assignments and one of sibling assignments. The attributes tie each
 * field to an EField id and a serializer value type, and each array is declared as an array of
 * containers. Property setters go through SetObjPropValue with the matching EField id instead of
 * writing the backing field directly. The byte-array constructor fills the record through
 * ReadBtonTag.
 */
using IxmeFen.Defines;
using IxmeFen.Objects;
using IxmeFen.Store;

namespace IxmeFen.Model
{
    /// <summary>
    /// Family relations (marriage and sibling assignments) of a person
    /// </summary>
    [RawStore(ERawStore.MEM, EObjEnum.AdrFamData)]
    public class AdrFamData : ObjData<AdrFamData>
    {
        /// <summary>
        /// The person key is the record's index, declared as sort-unique.
        /// </summary>
        [ObjIndex(EIndexType.SortUnique)]
        [ObjMember(EField.keyADRPRS, IxmeFen.Serializer.EBtonSegment.Value, IxmeFen.Serializer.EBtonValue.Int32)]
        private int m_keyADRPRS;

        [ObjMember(EField.fldMARASSIGNS, IxmeFen.Serializer.EBtonSegment.Value, IxmeFen.Serializer.EBtonValue.Container, ObjContent = IxmeFen.Serializer.EBtonContent.Array, SubValType = IxmeFen.Serializer.EBtonValue.Container)]
        private PrsMarAssign[]? m_fldMARASSIGNS;

        [ObjMember(EField.fldSIBASSIGNS, IxmeFen.Serializer.EBtonSegment.Value, IxmeFen.Serializer.EBtonValue.Container, ObjContent = IxmeFen.Serializer.EBtonContent.Array, SubValType = IxmeFen.Serializer.EBtonValue.Container)]
        private PrsSibAssign[]? m_fldSIBASSIGNS;

        /// <summary>
        /// Numbering continues after LastDefault = 31, so keyADRPRS is 32, fldMARASSIGNS is 33 and
        /// fldSIBASSIGNS is 34.
        /// </summary>
        public enum EField { LastDefault = 31, keyADRPRS, fldMARASSIGNS, fldSIBASSIGNS };
        public enum ERelation { None = 0 };

        static AdrFamData()
        {
        }

        public AdrFamData()
        {
        }

        public AdrFamData(byte[] rawBytes)
        {
            ReadBtonTag(rawBytes);
        }

        [ObjProperty(EField.keyADRPRS)]
        public int keyADRPRS
        {
            get { return m_keyADRPRS; }
            set { SetObjPropValue(EField.keyADRPRS, ref m_keyADRPRS, value); }
        }

        [ObjProperty(EField.fldMARASSIGNS, EObjFldDisplay.Hidden)]
        public PrsMarAssign[]? fldMARASSIGNS
        {
            get { return m_fldMARASSIGNS; }
            set { SetObjPropValue(EField.fldMARASSIGNS, ref m_fldMARASSIGNS, value); }
        }

        [ObjProperty(EField.fldSIBASSIGNS, EObjFldDisplay.Hidden)]
        public PrsSibAssign[]? fldSIBASSIGNS
        {
            get { return m_fldSIBASSIGNS; }
            set { SetObjPropValue(EField.fldSIBASSIGNS, ref m_fldSIBASSIGNS, value); }
        }
    }
}
