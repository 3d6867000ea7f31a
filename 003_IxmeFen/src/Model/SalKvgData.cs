/*
 * Defines a record type in the SAL raw store holding a name, a keyADRPRS number, insurance,
 * customer and contract strings and an array of category strings, plus two hidden vrt strings.
 * Each property returns its backing field and routes writes through SetObjPropValue keyed by its
 * EField id. An instance starts empty or is decoded from raw bytes by ReadBtonTag, and SetDefaults
 * fills in only the name.
 */
using IxmeFen.Objects;
using IxmeFen.Serializer;
using IxmeFen.Store;
using IxmeFen.Defines;

namespace IxmeFen.Model
{
    [RawStore(ERawStore.SAL, EObjEnum.SalKvgData, true)]
    public class SalKvgData : ObjData<SalKvgData>, ISalYear
    {
        public enum EField
        {
            /// <summary>
            /// With this at 31, fldNAME becomes 32, fldCATEGORIES 37 and vrtADRPRS_LOC1 39; each id
            /// follows from the member's position in the enum, so reordering members changes the
            /// stored ids.
            /// </summary>
            LastDefault = 31, // must be first field of new class

            fldNAME,
            keyADRPRS,
            fldINSURANCE,
            fldCUSTOMER,
            fldCONTRACT,
            fldCATEGORIES,

            vrtADRPRS_NAME,
            vrtADRPRS_LOC1
        }

        public enum ERelation
        {
            None
        }

        [ObjMember(EField.fldNAME, EBtonSegment.Value, EBtonValue.String)]
        private string m_fldNAME = string.Empty;

        [ObjMember(EField.keyADRPRS, EBtonSegment.Value, EBtonValue.Int32)]
        private int m_keyADRPRS;

        [ObjMember(EField.fldINSURANCE, EBtonSegment.Value, EBtonValue.String)]
        private string m_fldINSURANCE = string.Empty;

        [ObjMember(EField.fldCUSTOMER, EBtonSegment.Value, EBtonValue.String)]
        private string m_fldCUSTOMER = string.Empty;

        [ObjMember(EField.fldCONTRACT, EBtonSegment.Value, EBtonValue.String)]
        private string m_fldCONTRACT = string.Empty;

        /// <summary>
        /// No initializer, so fldCATEGORIES is null rather than an empty array until it is
        /// assigned.
        /// </summary>
        [ObjMember(EField.fldCATEGORIES, EBtonSegment.Value, EBtonValue.Container, ObjContent = EBtonContent.Array, SubValType = EBtonValue.String)]
        private string[] m_fldCATEGORIES;

        /// <summary>
        /// The vrt fields carry no Bton segment or value type, and their properties are marked
        /// Hidden.
        /// </summary>
        [ObjMember(EField.vrtADRPRS_NAME, EBtonSegment.None, EBtonValue.None)]
        private string m_vrtADRPRS_NAME;

        [ObjMember(EField.vrtADRPRS_LOC1, EBtonSegment.None, EBtonValue.None)]
        private string m_vrtADRPRS_LOC1;

        /// <summary>
        /// The static constructor is empty: unlike SalFakData, this type registers no validators.
        /// </summary>
        static SalKvgData()
        {
        }

        public SalKvgData()
        {
        }

        public SalKvgData(byte[] rawBytes)
        {
            // Field initializers have already run, so decoding starts from string.Empty for the
            // four string fields and null for fldCATEGORIES.
            ReadBtonTag(rawBytes);
        }

        public void SetDefaults(int curYear)
        {
            // Only fldNAME is defaulted, and it is set through the property, so the write takes
            // the same SetObjPropValue path as any later edit.
            fldNAME = "KVG";
        }

        [ObjProperty(EField.fldNAME, EObjFldDisplay.Default)]
        public string fldNAME
        {
            get => m_fldNAME;
            set => SetObjPropValue(EField.fldNAME, ref m_fldNAME, value);
        }

        [ObjProperty(EField.keyADRPRS, EObjFldDisplay.Default)]
        public int keyADRPRS
        {
            get => m_keyADRPRS;
            set => SetObjPropValue(EField.keyADRPRS, ref m_keyADRPRS, value);
        }

        [ObjProperty(EField.fldINSURANCE, EObjFldDisplay.Default)]
        public string fldINSURANCE
        {
            get => m_fldINSURANCE;
            set => SetObjPropValue(EField.fldINSURANCE, ref m_fldINSURANCE, value);
        }

        [ObjProperty(EField.fldCUSTOMER, EObjFldDisplay.Default)]
        public string fldCUSTOMER
        {
            get => m_fldCUSTOMER;
            set => SetObjPropValue(EField.fldCUSTOMER, ref m_fldCUSTOMER, value);
        }

        [ObjProperty(EField.fldCONTRACT, EObjFldDisplay.Default)]
        public string fldCONTRACT
        {
            get => m_fldCONTRACT;
            set => SetObjPropValue(EField.fldCONTRACT, ref m_fldCONTRACT, value);
        }

        [ObjProperty(EField.fldCATEGORIES, EObjFldDisplay.Default)]
        public string[] fldCATEGORIES
        {
            get => m_fldCATEGORIES;
            set => SetObjPropValue(EField.fldCATEGORIES, ref m_fldCATEGORIES, value);
        }

        [ObjProperty(EField.vrtADRPRS_NAME, EObjFldDisplay.Hidden)]
        public string vrtADRPRS_NAME
        {
            get => m_vrtADRPRS_NAME;
            set => SetObjPropValue(EField.vrtADRPRS_NAME, ref m_vrtADRPRS_NAME, value);
        }

        [ObjProperty(EField.vrtADRPRS_LOC1, EObjFldDisplay.Hidden)]
        public string vrtADRPRS_LOC1
        {
            get => m_vrtADRPRS_LOC1;
            set => SetObjPropValue(EField.vrtADRPRS_LOC1, ref m_vrtADRPRS_LOC1, value);
        }
    }
}
