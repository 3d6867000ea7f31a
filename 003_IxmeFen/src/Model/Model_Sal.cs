/*
 * Defines the record types of the SAL raw store, each an ObjData<T> subclass whose RawStore
 * attribute names the store, its EObjEnum entry and a flag that is true only for SalValData. Every
 * class numbers its own fields in an EField enum that continues after LastDefault = 31. It marks
 * private backing fields with ObjMember to say how each is encoded, and exposes them through
 * ObjProperty-tagged properties whose setters route through SetObjPropValue with the field id. The
 * byte[] constructors fill the backing fields with ReadBtonTag, while the parameterless ones keep
 * the initializers' defaults. Four classes pair a stored multi-culture lngNAME with an unstored
 * vrtNAME for RecCULTURE, and SalPayData copies the key and name of a linked FinAccData into decor
 * fields.
 */
using IxmeFen.Defines;
using IxmeFen.Objects;
using IxmeFen.Serializer;
using IxmeFen.Store;

namespace IxmeFen.Model
{
    /// <summary>
    /// Stored record with a value type, the keyADRPRS key, a renewal mode and month, and a
    /// per-period amount array; it is the only class here that implements ISalYear.
    /// </summary>
    [RawStore(ERawStore.SAL, EObjEnum.SalValData, true)]
    public class SalValData : ObjData<SalValData>, ISalYear
    {
        public enum ERelation
        {
            None
        }

        public enum EField
        {
            /// <summary>
            /// Own field ids start right after LastDefault, so fldSALVALTYPE is 32, keyADRPRS 33
            /// and fldPER_VALUE 38; inserting a member in the middle would shift every later id
            /// that ObjMember and ObjProperty refer to.
            /// </summary>
            LastDefault = 31,
            fldSALVALTYPE,
            keyADRPRS,
            fldVALIDTO,
            fldVALIDPERIODS,
            fldPER_RENEWALMODE,
            fldPER_RENEWALMONTH,
            fldPER_VALUE
        }

        public SalValData()
        {
        }

        public SalValData(byte[] rawBytes)
        {
            // Field initializers run before this body, so any member that ReadBtonTag does not
            // assign keeps its initializer value, such as EPeriod.Dec or the empty amount array.
            ReadBtonTag(rawBytes);
        }
        [ObjMember(EField.fldSALVALTYPE, EBtonSegment.Value, EBtonValue.Byte)]
        private ESalValType m_fldSALVALTYPE;


        [ObjMember(EField.keyADRPRS, EBtonSegment.Value, EBtonValue.Int32)]
        private int m_keyADRPRS;


        [ObjMember(EField.fldPER_RENEWALMODE, EBtonSegment.Value, EBtonValue.Byte)]
        private ESalYFwdMode m_fldPER_RENEWALMODE;


        /// <summary>
        /// Defaults to EPeriod.Dec rather than the enum's zero value, and is encoded as a single
        /// byte like the other enum fields here.
        /// </summary>
        [ObjMember(EField.fldPER_RENEWALMONTH, EBtonSegment.Value, EBtonValue.Byte)]
        private EPeriod m_fldPER_RENEWALMONTH = EPeriod.Dec;


        /// <summary>
        /// The amount array is sized by ePeriod.Count at construction and encoded as an array
        /// container whose elements use the Money1K value type.
        /// </summary>
        [ObjMember(EField.fldPER_VALUE, EBtonSegment.Value, EBtonValue.Container, ObjContent = EBtonContent.Array, SubValType = EBtonValue.Money1K)]

        private decimal[] m_fldPER_VALUE = new decimal[ePeriod.Count];


        /// <summary>
        /// Each setter passes its EField id together with the backing field by ref, which lets the
        /// base class write the field itself.
        /// </summary>
        [ObjProperty(EField.fldSALVALTYPE, EObjFldDisplay.Default)]
        public ESalValType fldSALVALTYPE
        {
            get
            {
                return m_fldSALVALTYPE;
            }
            set
            {
                SetObjPropValue(EField.fldSALVALTYPE, ref m_fldSALVALTYPE, value);
            }
        }

        [ObjProperty(EField.keyADRPRS, EObjFldDisplay.Default)]
        public int keyADRPRS
        {
            get
            {
                return m_keyADRPRS;
            }
            set
            {
                SetObjPropValue(EField.keyADRPRS, ref m_keyADRPRS, value);
            }
        }


        [ObjProperty(EField.fldPER_RENEWALMODE, EObjFldDisplay.Default)]
        public ESalYFwdMode fldPER_RENEWALMODE
        {
            get
            {
                return m_fldPER_RENEWALMODE;
            }
            set
            {
                SetObjPropValue(EField.fldPER_RENEWALMODE, ref m_fldPER_RENEWALMODE, value);
            }
        }


        [ObjProperty(EField.fldPER_RENEWALMONTH, EObjFldDisplay.Default)]
        public EPeriod fldPER_RENEWALMONTH
        {
            get
            {
                return m_fldPER_RENEWALMONTH;
            }
            set
            {
                SetObjPropValue(EField.fldPER_RENEWALMONTH, ref m_fldPER_RENEWALMONTH, value);
            }
        }

        /// <summary>
        /// Hidden from display; the getter hands out the live array, so writing one element in
        /// place changes this record without passing through SetObjPropValue, while assigning a
        /// whole array does pass through it.
        /// </summary>
        [ObjProperty(EField.fldPER_VALUE, EObjFldDisplay.Hidden)]
        public decimal[] fldPER_VALUE
        {
            get
            {
                return m_fldPER_VALUE;
            }
            set
            {
                SetObjPropValue(EField.fldPER_VALUE, ref m_fldPER_VALUE, value);
            }
        }

        public void SetDefaults(int curYear)
        {
        }
    }

    /// <summary>
    /// Localized name record; SalGrpData, SalLngData and SalUntData repeat the same lngNAME/vrtNAME
    /// pair and setter logic field for field, so a change to one applies to all four.
    /// </summary>
    [RawStore(ERawStore.SAL, EObjEnum.SalDptData, false)]
    [ObjLocalize]
    public class SalDptData : ObjData<SalDptData>
    {
        public enum ERelation
        {
            None
        }

        public enum EField
        {
            LastDefault = 31,
            lngNAME,
            vrtNAME
        }

        [ObjMember(EField.lngNAME, EBtonSegment.Value, EBtonValue.String)]
        private string m_lngNAME = string.Empty;

        /// <summary>
        /// Declared with segment and value type None, unlike lngNAME, which is written as a string;
        /// its content comes from lngNAME for RecCULTURE through the setters below.
        /// </summary>
        [ObjMember(EField.vrtNAME, EBtonSegment.None, EBtonValue.None)]
        private string m_vrtNAME = string.Empty;

        public SalDptData()
        {
        }

        public SalDptData(byte[] rawBytes)
        {
            ReadBtonTag(rawBytes);
        }

        /// <summary>
        /// IsCultureText is set only on the lngNAME properties; vrtNAME carries the single-culture
        /// view of the same text.
        /// </summary>
        [ObjProperty(EField.lngNAME, EObjFldDisplay.Default, IsCultureText = true)]
        public string lngNAME
        {
            get
            {
                return m_lngNAME;
            }
            set
            {
                // Update both name fields
                SetObjPropValue(EField.lngNAME, ref m_lngNAME, value);
                // Reads m_lngNAME after the call rather than value, so vrtNAME reflects whatever
                // SetObjPropValue left in the field; it is assigned directly, without going
                // through SetObjPropValue.
                m_vrtNAME = m_lngNAME.GetTextCulture(RecCULTURE);
            }
        }
        [ObjProperty(EField.vrtNAME, EObjFldDisplay.Default)]
        public string vrtNAME
        {
            get
            {
                return m_vrtNAME;
            }
            set
            {
                // Update both name fields
                SetObjPropValue(EField.vrtNAME, ref m_vrtNAME, value);
                // Builds the new lngNAME text from the current m_lngNAME, RecCULTURE and
                // m_vrtNAME, and so must follow the first call, which is what puts the new value
                // into m_vrtNAME.
                string lngName = m_lngNAME.SetTextCulture(RecCULTURE, m_vrtNAME);
                // The rebuilt text goes through SetObjPropValue under the lngNAME id, so the
                // stored field changes the same way as a direct lngNAME assignment, only without
                // that setter's vrtNAME refresh.
                SetObjPropValue(EField.lngNAME, ref m_lngNAME, lngName);
            }
        }
    }

    /// <summary>
    /// Same name pair and setter order as SalDptData; the rules noted there hold here.
    /// </summary>
    [RawStore(ERawStore.SAL, EObjEnum.SalGrpData, false)]
    [ObjLocalize]
    public class SalGrpData : ObjData<SalGrpData>
    {
        public enum ERelation
        {
            None
        }

        public enum EField
        {
            LastDefault = 31,
            lngNAME,
            vrtNAME
        }

        [ObjMember(EField.lngNAME, EBtonSegment.Value, EBtonValue.String)]
        private string m_lngNAME = string.Empty;

        [ObjMember(EField.vrtNAME, EBtonSegment.None, EBtonValue.None)]
        private string m_vrtNAME = string.Empty;

        public SalGrpData()
        {
        }

        public SalGrpData(byte[] rawBytes)
        {
            ReadBtonTag(rawBytes);
        }

        [ObjProperty(EField.lngNAME, EObjFldDisplay.Default, IsCultureText = true)]
        public string lngNAME
        {
            get
            {
                return m_lngNAME;
            }
            set
            {
                // Update both name fields
                SetObjPropValue(EField.lngNAME, ref m_lngNAME, value);
                m_vrtNAME = m_lngNAME.GetTextCulture(RecCULTURE);
            }
        }
        [ObjProperty(EField.vrtNAME, EObjFldDisplay.Default)]
        public string vrtNAME
        {
            get
            {
                return m_vrtNAME;
            }
            set
            {
                // Update both name fields
                SetObjPropValue(EField.vrtNAME, ref m_vrtNAME, value);
                string lngName = m_lngNAME.SetTextCulture(RecCULTURE, m_vrtNAME);
                SetObjPropValue(EField.lngNAME, ref m_lngNAME, lngName);
            }
        }
    }

    /// <summary>
    /// Same name pair and setter order as SalDptData; the rules noted there hold here.
    /// </summary>
    [RawStore(ERawStore.SAL, EObjEnum.SalLngData, false)]
    [ObjLocalize]
    public class SalLngData : ObjData<SalLngData>
    {
        public enum ERelation
        {
            None
        }

        public enum EField
        {
            LastDefault = 31,
            lngNAME,
            vrtNAME
        }

        [ObjMember(EField.lngNAME, EBtonSegment.Value, EBtonValue.String)]
        private string m_lngNAME = string.Empty;

        [ObjMember(EField.vrtNAME, EBtonSegment.None, EBtonValue.None)]
        private string m_vrtNAME = string.Empty;

        public SalLngData()
        {
        }

        public SalLngData(byte[] rawBytes)
        {
            ReadBtonTag(rawBytes);
        }

        [ObjProperty(EField.lngNAME, EObjFldDisplay.Default, IsCultureText = true)]
        public string lngNAME
        {
            get
            {
                return m_lngNAME;
            }
            set
            {
                // Update both name fields
                SetObjPropValue(EField.lngNAME, ref m_lngNAME, value);
                m_vrtNAME = m_lngNAME.GetTextCulture(RecCULTURE);
            }
        }
        [ObjProperty(EField.vrtNAME, EObjFldDisplay.Default)]
        public string vrtNAME
        {
            get
            {
                return m_vrtNAME;
            }
            set
            {
                // Update both name fields
                SetObjPropValue(EField.vrtNAME, ref m_vrtNAME, value);
                string lngName = m_lngNAME.SetTextCulture(RecCULTURE, m_vrtNAME);
                SetObjPropValue(EField.lngNAME, ref m_lngNAME, lngName);
            }
        }
    }

    /// <summary>
    /// Record with a source kind, a key, bank details and a foreign key to FinAccData; it is the
    /// one class here whose ERelation lists anything besides None.
    /// </summary>
    [RawStore(ERawStore.SAL, EObjEnum.SalPayData, false)]
    public class SalPayData : ObjData<SalPayData>
    {
        public enum ERelation
        {
            None,
            FinAccData
        }

        public enum EField
        {
            LastDefault = 31,
            fldPAYSOURCE,
            fldKEY,
            keyFINACC,
            fldFCISO,
            fldIBAN,
            fldBIC,
            vrtFINACC_KEY,
            vrtFINACC_NAME
        }

        [ObjMember(EField.fldPAYSOURCE, EBtonSegment.Value, EBtonValue.Byte)]
        private ESalPaySource m_fldPAYSOURCE;


        [ObjMember(EField.fldKEY, EBtonSegment.Value, EBtonValue.String)]
        private string m_fldKEY = string.Empty;


        /// <summary>
        /// Indexed with EIndexType.HashDuplicate; the same field is declared below as the foreign
        /// key to FinAccData through ObjForeign.
        /// </summary>
        [ObjIndex(EIndexType.HashDuplicate)]
        [ObjMember(EField.keyFINACC, EBtonSegment.Value, EBtonValue.Int32)]
        private int m_keyFINACC;


        /// <summary>
        /// Defaults to ECurrency.CHF and is encoded as Int16, although its property uses the same
        /// Left16 display and 16-character input as the text fields.
        /// </summary>
        [ObjMember(EField.fldFCISO, EBtonSegment.Value, EBtonValue.Int16)]
        private ECurrency m_fldFCISO = ECurrency.CHF;

        [ObjMember(EField.fldIBAN, EBtonSegment.Value, EBtonValue.String)]
        private string m_fldIBAN = string.Empty;


        [ObjMember(EField.fldBIC, EBtonSegment.Value, EBtonValue.String)]
        private string m_fldBIC = string.Empty;


        /// <summary>
        /// The decor fields have no initializer and start as null, unlike the string.Empty defaults
        /// of the stored strings above; they are written in the Decor segment, not the Value
        /// segment.
        /// </summary>
        [ObjMember(EField.vrtFINACC_KEY, EBtonSegment.Decor, EBtonValue.String)]
        private string m_vrtFINACC_KEY;


        [ObjMember(EField.vrtFINACC_NAME, EBtonSegment.Decor, EBtonValue.String)]
        private string m_vrtFINACC_NAME;

        public SalPayData()
        {
        }

        public SalPayData(byte[] rawBytes)
        {
            ReadBtonTag(rawBytes);
        }

        [ObjProperty(EField.fldPAYSOURCE, EObjFldDisplay.Default)]
        public ESalPaySource fldPAYSOURCE
        {
            get
            {
                return m_fldPAYSOURCE;
            }
            set
            {
                SetObjPropValue(EField.fldPAYSOURCE, ref m_fldPAYSOURCE, value);
            }
        }

        /// <summary>
        /// Input is capped at 16 characters for the key, currency and BIC fields; the IBAN field takes up to 34.
        /// </summary>
        [ObjProperty(EField.fldKEY, EObjFldDisplay.Left16, InputLength = 16)]
        public string fldKEY
        {
            get
            {
                return m_fldKEY;
            }
            set
            {
                SetObjPropValue(EField.fldKEY, ref m_fldKEY, value);
            }
        }


        [ObjProperty(EField.keyFINACC, EObjFldDisplay.Default)]
        [ObjForeign(ERelation.FinAccData, typeof(FinAccData), null)]
        public int keyFINACC
        {
            get
            {
                return m_keyFINACC;
            }
            set
            {
                SetObjPropValue(EField.keyFINACC, ref m_keyFINACC, value);
            }
        }


        /// <summary>
        /// ObjResult ties this value to FinAccData.EField.fldKEY over the FinAccData relation, the
        /// same relation that keyFINACC declares with ObjForeign.
        /// </summary>
        [ObjProperty(EField.vrtFINACC_KEY, EObjFldDisplay.Default)]
        [ObjResult(ERelation.FinAccData, FinAccData.EField.fldKEY)]
        public string vrtFINACC_KEY
        {
            get
            {
                // Read through GetObjPropValue instead of returning the field; only the two decor
                // getters in this file do so.
                return GetObjPropValue(EField.vrtFINACC_KEY, ref m_vrtFINACC_KEY);
            }
            set
            {
                SetObjPropValue(EField.vrtFINACC_KEY, ref m_vrtFINACC_KEY, value);
            }
        }


        [ObjProperty(EField.vrtFINACC_NAME, EObjFldDisplay.Default)]
        [ObjResult(ERelation.FinAccData, FinAccData.EField.vrtNAME)]
        public string vrtFINACC_NAME
        {
            get
            {
                return GetObjPropValue(EField.vrtFINACC_NAME, ref m_vrtFINACC_NAME);
            }
            set
            {
                SetObjPropValue(EField.vrtFINACC_NAME, ref m_vrtFINACC_NAME, value);
            }
        }

        [ObjProperty(EField.fldFCISO, EObjFldDisplay.Left16, InputLength = 16)]
        public ECurrency fldFCISO
        {
            get
            {
                return m_fldFCISO;
            }
            set
            {
                SetObjPropValue(EField.fldFCISO, ref m_fldFCISO, value);
            }
        }


        [ObjProperty(EField.fldIBAN, EObjFldDisplay.Left16, InputLength = 34)]
        public string fldIBAN
        {
            get
            {
                return m_fldIBAN;
            }
            set
            {
                SetObjPropValue(EField.fldIBAN, ref m_fldIBAN, value);
            }
        }
        [ObjProperty(EField.fldBIC, EObjFldDisplay.Left16, InputLength = 16)]
        public string fldBIC
        {
            get
            {
                return m_fldBIC;
            }
            set
            {
                SetObjPropValue(EField.fldBIC, ref m_fldBIC, value);
            }
        }

    }

    /// <summary>
    /// Record holding fldYEAR, displayed as Int4, and two enum arrays of fixed length.
    /// </summary>
    [RawStore(ERawStore.SAL, EObjEnum.SalSysData, false)]
    public class SalSysData : ObjData<SalSysData>
    {
        public enum ERelation
        {
            None
        }

        public enum EField
        {
            LastDefault = 31,
            fldYEAR,
            fldVAL_ENTRYSCALE,
            fldEQP_SELFCOST,
            vrtNAME
        }

        [ObjMember(EField.fldYEAR, EBtonSegment.Value, EBtonValue.Int32)]
        private int m_fldYEAR;


        /// <summary>
        /// Ten ESalEntryScale entries, each encoded as a byte inside an array container; the length
        /// 10 is set here at construction.
        /// </summary>
        [ObjMember(EField.fldVAL_ENTRYSCALE, EBtonSegment.Value, EBtonValue.Container, ObjContent = EBtonContent.Array, SubValType = EBtonValue.Byte)]

        private ESalEntryScale[] m_fldVAL_ENTRYSCALE = new ESalEntryScale[10];

        /// <summary>
        /// Four ESalEqpSelfCost entries, encoded the same way as the array above.
        /// </summary>
        [ObjMember(EField.fldEQP_SELFCOST, EBtonSegment.Value, EBtonValue.Container, ObjContent = EBtonContent.Array, SubValType = EBtonValue.Byte)]
        private ESalEqpSelfCost[] m_fldEQP_SELFCOST = new ESalEqpSelfCost[4];

        public SalSysData()
        {
        }

        public SalSysData(byte[] rawBytes)
        {
            ReadBtonTag(rawBytes);
        }

        [ObjProperty(EField.fldYEAR, EObjFldDisplay.Int4)]
        public int fldYEAR
        {
            get
            {
                return m_fldYEAR;
            }
            set
            {
                SetObjPropValue(EField.fldYEAR, ref m_fldYEAR, value);
            }
        }

        /// <summary>
        /// As with fldPER_VALUE, in-place element writes on the returned array bypass
        /// SetObjPropValue; only assigning a new array goes through it.
        /// </summary>
        [ObjProperty(EField.fldVAL_ENTRYSCALE, EObjFldDisplay.Hidden)]
        public ESalEntryScale[] fldVAL_ENTRYSCALE
        {
            get
            {
                return m_fldVAL_ENTRYSCALE;
            }
            set
            {
                SetObjPropValue(EField.fldVAL_ENTRYSCALE, ref m_fldVAL_ENTRYSCALE, value);
            }
        }

        /// <summary>
        /// Same array-handling rule as fldVAL_ENTRYSCALE: replacing the array is tracked, changing
        /// an element of it is not.
        /// </summary>
        [ObjProperty(EField.fldEQP_SELFCOST, EObjFldDisplay.Hidden)]
        public ESalEqpSelfCost[] fldEQP_SELFCOST
        {
            get
            {
                return m_fldEQP_SELFCOST;
            }
            set
            {
                SetObjPropValue(EField.fldEQP_SELFCOST, ref m_fldEQP_SELFCOST, value);
            }
        }
    }

    /// <summary>
    /// Fourth copy of the localized name pattern; lngNAME is stored, and both setters keep vrtNAME
    /// in step for RecCULTURE.
    /// </summary>
    [RawStore(ERawStore.SAL, EObjEnum.SalUntData, false)]
    [ObjLocalize]
    public class SalUntData : ObjData<SalUntData>
    {
        public enum ERelation
        {
            None
        }

        public enum EField
        {
            LastDefault = 31,
            lngNAME,
            vrtNAME
        }

        [ObjMember(EField.lngNAME, EBtonSegment.Value, EBtonValue.String)]
        private string m_lngNAME = string.Empty;

        [ObjMember(EField.vrtNAME, EBtonSegment.None, EBtonValue.None)]
        private string m_vrtNAME = string.Empty;

        public SalUntData()
        {
        }

        public SalUntData(byte[] rawBytes)
        {
            ReadBtonTag(rawBytes);
        }

        [ObjProperty(EField.lngNAME, EObjFldDisplay.Default, IsCultureText = true)]
        public string lngNAME
        {
            get
            {
                return m_lngNAME;
            }
            set
            {
                // Update both name fields
                SetObjPropValue(EField.lngNAME, ref m_lngNAME, value);
                m_vrtNAME = m_lngNAME.GetTextCulture(RecCULTURE);
            }
        }
        [ObjProperty(EField.vrtNAME, EObjFldDisplay.Default)]
        public string vrtNAME
        {
            get
            {
                return m_vrtNAME;
            }
            set
            {
                // Update both name fields
                SetObjPropValue(EField.vrtNAME, ref m_vrtNAME, value);
                string lngName = m_lngNAME.SetTextCulture(RecCULTURE, m_vrtNAME);
                SetObjPropValue(EField.lngNAME, ref m_lngNAME, lngName);
            }
        }
    }
}
