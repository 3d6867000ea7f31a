/*
 * Defines a record type in the SAL raw store holding a name, a keyADRPRS number, insurance,
 * customer and contract strings, a decimal maximum and an array of work-unit strings, plus two
 * hidden vrt strings. Each property returns its backing field and routes writes through
 * SetObjPropValue keyed by EField id. Instances start empty or are decoded from raw bytes by
 * ReadBtonTag, and SetDefaults fills in the name and the maximum.
 */
using IxmeFen.Objects;
using IxmeFen.Serializer;
using IxmeFen.Store;
using IxmeFen.Defines;

namespace IxmeFen.Model
{
    [RawStore(ERawStore.SAL, EObjEnum.SalUvgData, true)]
    public class SalUvgData : ObjData<SalUvgData>, ISalYear
    {
        public enum EField
        {
            /// <summary>
            /// Ids run from fldNAME at 32 to vrtADRPRS_LOC1 at 40; adding a stored field before the
            /// vrt members moves both vrt ids up by one.
            /// </summary>
            LastDefault = 31, // must be first field of new class

            fldNAME,
            keyADRPRS,
            fldINSURANCE,
            fldCUSTOMER,
            fldCONTRACT,
            fldUVG_MAX,
            fldWORKUNITS,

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
        /// Uses the Money01 value type, the same as the rate in SalFakData; as a decimal it is 0
        /// until it is assigned.
        /// </summary>
        [ObjMember(EField.fldUVG_MAX, EBtonSegment.Value, EBtonValue.Money01)]
        private decimal m_fldUVG_MAX;

        /// <summary>
        /// Null until it is assigned, since it has no initializer.
        /// </summary>
        [ObjMember(EField.fldWORKUNITS, EBtonSegment.Value, EBtonValue.Container, ObjContent = EBtonContent.Array, SubValType = EBtonValue.String)]
        private string[] m_fldWORKUNITS;

        [ObjMember(EField.vrtADRPRS_NAME, EBtonSegment.None, EBtonValue.None)]
        private string m_vrtADRPRS_NAME;

        [ObjMember(EField.vrtADRPRS_LOC1, EBtonSegment.None, EBtonValue.None)]
        private string m_vrtADRPRS_LOC1;

        /// <summary>
        /// No validators are registered for this type, so fldUVG_MAX has no check like the one on
        /// the SalFakData rate.
        /// </summary>
        static SalUvgData()
        {
        }

        public SalUvgData()
        {
        }

        public SalUvgData(byte[] rawBytes)
        {
            // Decodes into an instance whose string fields are already string.Empty and whose
            // maximum is 0.
            ReadBtonTag(rawBytes);
        }

        public void SetDefaults(int curYear)
        {
            // Both defaults go through the properties, so a new instance has fldNAME "UVG" and
            // fldUVG_MAX 148200 only after this call, not after the constructor.
            fldNAME = "UVG";
            fldUVG_MAX = 148200M;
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

        [ObjProperty(EField.fldUVG_MAX, EObjFldDisplay.Default)]
        public decimal fldUVG_MAX
        {
            get => m_fldUVG_MAX;
            // Writes take the plain SetObjPropValue path, with no SetObjPropError call, unlike
            // fldAG_FAK_RATE.
            set => SetObjPropValue(EField.fldUVG_MAX, ref m_fldUVG_MAX, value);
        }

        [ObjProperty(EField.fldWORKUNITS, EObjFldDisplay.Default)]
        public string[] fldWORKUNITS
        {
            get => m_fldWORKUNITS;
            set => SetObjPropValue(EField.fldWORKUNITS, ref m_fldWORKUNITS, value);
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
