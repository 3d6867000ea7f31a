/*
 * Defines a record type in the SAL raw store holding a canton, a keyADRPRS number, a customer
 * string, an array of subnumber strings and an interval, plus hidden vrt members for name,
 * location and whether a customer is set. Each property returns its backing field and routes
 * writes through SetObjPropValue keyed by EField id, except vrtHASCUSTOMER, whose getter derives
 * its value from fldCUSTOMER. Instances start empty or are decoded by ReadBtonTag, and SetDefaults
 * sets only the canton.
 */
using IxmeFen.Objects;
using IxmeFen.Serializer;
using IxmeFen.Store;
using IxmeFen.Defines;

namespace IxmeFen.Model
{
    [RawStore(ERawStore.SAL, EObjEnum.SalQstData, true)]
    public class SalQstData : ObjData<SalQstData>, ISalYearAdm
    {
        public enum EField
        {
            /// <summary>
            /// Counting up from this value, fldCANTON takes 32, fldINTERVAL 36 and vrtHASCUSTOMER
            /// 39.
            /// </summary>
            LastDefault = 31, // must be first field of new class

            fldCANTON,
            keyADRPRS,
            fldCUSTOMER,
            fldSUBNUMBERS,
            fldINTERVAL,

            vrtADRPRS_NAME,
            vrtADRPRS_LOC1,
            vrtHASCUSTOMER
        }

        public enum ERelation
        {
            None
        }

        [ObjMember(EField.fldCANTON, EBtonSegment.Value, EBtonValue.Byte)]
        private EAdm1CH m_fldCANTON;

        [ObjMember(EField.keyADRPRS, EBtonSegment.Value, EBtonValue.Int32)]
        private int m_keyADRPRS;

        [ObjMember(EField.fldCUSTOMER, EBtonSegment.Value, EBtonValue.String)]
        private string m_fldCUSTOMER = string.Empty;

        [ObjMember(EField.fldSUBNUMBERS, EBtonSegment.Value, EBtonValue.Container, ObjContent = EBtonContent.Array, SubValType = EBtonValue.String)]
        private string[] m_fldSUBNUMBERS;

        /// <summary>
        /// Initialized to Month, so both a new instance and the start of a byte decode hold Month;
        /// like fldCANTON, it is stored with the Byte value type.
        /// </summary>
        [ObjMember(EField.fldINTERVAL, EBtonSegment.Value, EBtonValue.Byte)]
        private ESalQSTInterval m_fldINTERVAL = ESalQSTInterval.Month;

        [ObjMember(EField.vrtADRPRS_NAME, EBtonSegment.None, EBtonValue.None)]
        private string m_vrtADRPRS_NAME;

        [ObjMember(EField.vrtADRPRS_LOC1, EBtonSegment.None, EBtonValue.None)]
        private string m_vrtADRPRS_LOC1;

        [ObjMember(EField.vrtHASCUSTOMER, EBtonSegment.None, EBtonValue.None)]
        private bool m_vrtHASCUSTOMER;

        static SalQstData()
        {
        }

        public SalQstData()
        {
        }

        public SalQstData(byte[] rawBytes)
        {
            // Field initializers have already set the customer to string.Empty and the interval to
            // Month before the bytes are read.
            ReadBtonTag(rawBytes);
        }

        public void SetDefaults(int curYear, EAdm1CH canton)
        {
            // Only the canton is set, through its property; the interval keeps its Month
            // initializer.
            fldCANTON = canton;
        }

        [ObjProperty(EField.fldCANTON, EObjFldDisplay.Default)]
        public EAdm1CH fldCANTON
        {
            get => m_fldCANTON;
            set => SetObjPropValue(EField.fldCANTON, ref m_fldCANTON, value);
        }

        /// <summary>
        /// Uses the Int4 display hint here, where the other record types use Default for keyADRPRS.
        /// </summary>
        [ObjProperty(EField.keyADRPRS, EObjFldDisplay.Int4)]
        public int keyADRPRS
        {
            get => m_keyADRPRS;
            set => SetObjPropValue(EField.keyADRPRS, ref m_keyADRPRS, value);
        }

        [ObjProperty(EField.fldCUSTOMER, EObjFldDisplay.Default)]
        [ObjUpdating(EField.vrtHASCUSTOMER)]
        public string fldCUSTOMER
        {
            get => m_fldCUSTOMER;
            set => SetObjPropValue(EField.fldCUSTOMER, ref m_fldCUSTOMER, value);
        }

        [ObjProperty(EField.fldSUBNUMBERS, EObjFldDisplay.Default)]
        public string[] fldSUBNUMBERS
        {
            get => m_fldSUBNUMBERS;
            set => SetObjPropValue(EField.fldSUBNUMBERS, ref m_fldSUBNUMBERS, value);
        }

        [ObjProperty(EField.fldINTERVAL, EObjFldDisplay.Default)]
        public ESalQSTInterval fldINTERVAL
        {
            get => m_fldINTERVAL;
            set => SetObjPropValue(EField.fldINTERVAL, ref m_fldINTERVAL, value);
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

        [ObjProperty(EField.vrtHASCUSTOMER, EObjFldDisplay.Hidden)]
        public bool vrtHASCUSTOMER
        {
            // Recomputed from fldCUSTOMER on each read, so it follows the current customer, while
            // the setter only stores into m_vrtHASCUSTOMER.
            get => fldCUSTOMER.IsUsed();
            set => m_vrtHASCUSTOMER = value;
        }
    }
}
