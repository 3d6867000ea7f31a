/*
 * Defines a record type in the SAL raw store that holds a canton, a keyADRPRS number, branch and
 * customer strings, a decimal rate and two string arrays, plus three hidden vrt members. Each
 * public property returns its private backing field and sends writes through SetObjPropValue with
 * the matching EField id, and the attributes tie each field to that id and a Bton value type. An
 * instance is either built empty and then filled by SetDefaults, or built from raw bytes that
 * ReadBtonTag decodes. The static constructor registers a validator for the rate, and the rate
 * setter follows each write with SetObjPropError.
 */
using IxmeFen.Objects;
using IxmeFen.Serializer;
using IxmeFen.Store;
using IxmeFen.Defines;

namespace IxmeFen.Model
{
    [RawStore(ERawStore.SAL, EObjEnum.SalFakData, true)]
    public class SalFakData : ObjData<SalFakData>, ISalYearAdm
    {
        public enum EField
        {
            /// <summary>
            /// Members after this one take consecutive values, so fldCANTON is 32, fldAG_FAK_RATE
            /// 36 and vrtHASCUSTOMER 41; inserting a member in the middle shifts every later id.
            /// </summary>
            LastDefault = 31, // must be first field of new class

            fldCANTON,
            keyADRPRS,
            fldBRANCH,
            fldCUSTOMER,
            fldAG_FAK_RATE,
            fldSUBNUMBERS,
            fldAGETABLES,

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

        [ObjMember(EField.fldBRANCH, EBtonSegment.Value, EBtonValue.String)]
        private string m_fldBRANCH = string.Empty;

        [ObjMember(EField.fldCUSTOMER, EBtonSegment.Value, EBtonValue.String)]
        private string m_fldCUSTOMER = string.Empty;

        [ObjMember(EField.fldAG_FAK_RATE, EBtonSegment.Value, EBtonValue.Money01)]
        private decimal m_fldAG_FAK_RATE;

        /// <summary>
        /// Has no initializer, unlike the string fields, so it stays null until something assigns
        /// it and readers must allow for a null array.
        /// </summary>
        [ObjMember(EField.fldSUBNUMBERS, EBtonSegment.Value, EBtonValue.Container, ObjContent = EBtonContent.Array, SubValType = EBtonValue.String)]
        private string[] m_fldSUBNUMBERS;

        [ObjMember(EField.fldAGETABLES, EBtonSegment.Value, EBtonValue.Container, ObjContent = EBtonContent.Array, SubValType = EBtonValue.String)]
        private string[] m_fldAGETABLES;

        /// <summary>
        /// The vrt fields use EBtonSegment.None and EBtonValue.None instead of a Bton value type,
        /// and their properties are marked Hidden.
        /// </summary>
        [ObjMember(EField.vrtADRPRS_NAME, EBtonSegment.None, EBtonValue.None)]
        private string m_vrtADRPRS_NAME;

        [ObjMember(EField.vrtADRPRS_LOC1, EBtonSegment.None, EBtonValue.None)]
        private string m_vrtADRPRS_LOC1;

        [ObjMember(EField.vrtHASCUSTOMER, EBtonSegment.None, EBtonValue.None)]
        private bool m_vrtHASCUSTOMER;

        static SalFakData()
        {
            // The static constructor runs once before the type is first used, so the rate
            // validator is in place before any instance exists.
            SetValidators();
        }

        public SalFakData()
        {
        }

        public SalFakData(byte[] rawBytes)
        {
            // Field initializers have already run here, so decoding starts from empty branch and
            // customer strings and null arrays.
            ReadBtonTag(rawBytes);
        }

        private static void SetValidators()
        {
            // Registers CheckNumberGreater on fldAG_FAK_RATE with 0d as the comparison value; the
            // rate of 1.0 set in SetDefaults is compared against that 0.
            AddValidator(EObjEnum.SalFakData, EField.fldAG_FAK_RATE, true, ObjValidate.CheckNumberGreater, "err_NonUniqueKey", 0d);
        }

        public void SetDefaults(int curYear, EAdm1CH canton)
        {
            // Both values are set through their properties, so the rate write also triggers the
            // setter's SetObjPropError call.
            fldCANTON = canton;
            fldAG_FAK_RATE = 1.0M;
        }

        [ObjProperty(EField.fldCANTON, EObjFldDisplay.Default)]
        public EAdm1CH fldCANTON
        {
            get => m_fldCANTON;
            set => SetObjPropValue(EField.fldCANTON, ref m_fldCANTON, value);
        }

        [ObjProperty(EField.keyADRPRS, EObjFldDisplay.Default)]
        public int keyADRPRS
        {
            get => m_keyADRPRS;
            set => SetObjPropValue(EField.keyADRPRS, ref m_keyADRPRS, value);
        }

        [ObjProperty(EField.fldBRANCH, EObjFldDisplay.Default)]
        public string fldBRANCH
        {
            get => m_fldBRANCH;
            set => SetObjPropValue(EField.fldBRANCH, ref m_fldBRANCH, value);
        }

        [ObjProperty(EField.fldCUSTOMER, EObjFldDisplay.Default)]
        [ObjUpdating(EField.vrtHASCUSTOMER)]
        public string fldCUSTOMER
        {
            get => m_fldCUSTOMER;
            set => SetObjPropValue(EField.fldCUSTOMER, ref m_fldCUSTOMER, value);
        }

        [ObjProperty(EField.fldAG_FAK_RATE, EObjFldDisplay.Default)]
        public decimal fldAG_FAK_RATE
        {
            get => m_fldAG_FAK_RATE;
            set
            {
                SetObjPropValue(EField.fldAG_FAK_RATE, ref m_fldAG_FAK_RATE, value);
                // Runs after SetObjPropValue, so the backing field already holds the new rate when
                // the error state for this field is set.
                SetObjPropError(EField.fldAG_FAK_RATE);
            }
        }

        [ObjProperty(EField.fldSUBNUMBERS, EObjFldDisplay.Default)]
        public string[] fldSUBNUMBERS
        {
            get => m_fldSUBNUMBERS;
            set => SetObjPropValue(EField.fldSUBNUMBERS, ref m_fldSUBNUMBERS, value);
        }

        [ObjProperty(EField.fldAGETABLES, EObjFldDisplay.Default)]
        public string[] fldAGETABLES
        {
            get => m_fldAGETABLES;
            set => SetObjPropValue(EField.fldAGETABLES, ref m_fldAGETABLES, value);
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
            // Derived from fldCUSTOMER on every read; the value the setter stores in
            // m_vrtHASCUSTOMER is not consulted here.
            get => fldCUSTOMER.IsUsed();
            set => m_vrtHASCUSTOMER = value;
        }
    }
}
