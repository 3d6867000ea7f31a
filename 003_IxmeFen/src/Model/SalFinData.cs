//
// CLASS SalFinData
//
using System;
using System.ComponentModel;
using System.Xml.Serialization;
using IxmeFen.Defines;
using IxmeFen.Objects;
using IxmeFen.Serializer;
using IxmeFen.Store;

namespace IxmeFen.Model
{
    /// <summary>
    /// Holds one record of financial posting settings in the SAL raw store. The record has account,
    /// VAT and CSB reference keys for a DBT side and a TORTEZA side, two split flags, a CSB mode
    /// and an owners array. The integer keys are stored directly. Each key is paired through an
    /// ObjForeign relation with Decor string properties that GetObjPropValue fills from the
    /// matching FinAccData, FinVatData or FinCsbData record. Several getters normalise the stored
    /// state: a split flag drops to false when its account key is not positive, vrtISSPLITT_ROW ORs
    /// the two flags, and fldCSBMODE falls back to None when neither side is split.
    /// vrtSINGLETON_COMPARE builds a signature string from the stored values, and the
    /// ObjRecSingleton attribute names that field.
    /// </summary>
    [RawStore(ERawStore.SAL, EObjEnum.SalFinData, true)]
    [ObjRecSingleton(EField.vrtSINGLETON_COMPARE)]
    public class SalFinData : ObjData<SalFinData>
    {
        /// <summary>
        /// Field identifiers start at 31 rather than 0. The attributes on the fields and properties
        /// refer to these numbers, so existing values must keep their numbers.
        /// </summary>
        public enum EField
        {
            #pragma warning disable CS1591 // Fehlendes Im XML-Kommentar für öffentlich sichtbaren Typ oder Element
            LastDefault       = 31,
            keyFINACC_DBT     = 32,
            keyFINACC_TORTEZA     = 33,
            keyFINVAT_DBT     = 34,
            keyFINVAT_TORTEZA     = 35,
            fldCSBMODE        = 36,
            fldSPLITT_DBT     = 37,
            fldSPLITT_TORTEZA     = 38,
            keyFINCSB_DBT     = 39,
            keyFINCSB_TORTEZA     = 40,
            arrOWNERS         = 41,
            vrtFINACC_DBTKEY  = 42,
            vrtFINACC_DBTNAME = 43,
            vrtFINACC_CDTKEY  = 44,
            vrtFINACC_CDTNAME = 45,
            vrtFINVAT_DBTKEY  = 46,
            vrtFINVAT_DBTNAME = 47,
            vrtFINVAT_CDTKEY  = 48,
            vrtFINVAT_CDTNAME = 49,
            vrtISSPLITT_ROW   = 50,
            vrtFINCSB_DBTKEY  = 51,
            vrtFINCSB_DBTNAME = 52,
            vrtFINCSB_CDTKEY  = 53,
            vrtFINCSB_CDTNAME = 54,
            /// <summary>
            /// Has no explicit value, so it takes 55, one after vrtFINCSB_CDTNAME = 54. Inserting a
            /// member before it would shift that number.
            /// </summary>
            vrtSINGLETON_COMPARE,
            #pragma warning restore CS1591 // Fehlendes Im XML-Kommentar für öffentlich sichtbaren Typ oder Element
        }

        /// <summary>
        /// None is 0. Each other value links one ObjForeign key property to the ObjResult
        /// properties that read fields from the same related record.
        /// </summary>
        public enum ERelation
        {
            #pragma warning disable CS1591 // Fehlendes Im XML-Kommentar für öffentlich sichtbaren Typ oder Element
            None,
            FinAccDataDbt,
            FinAccDataTorteza,
            FinVatDataDbt,
            FinVatDataTorteza,
            FinCsbDataDbt,
            FinCsbDataTorteza,
            #pragma warning restore CS1591 // Fehlendes Im XML-Kommentar für öffentlich sichtbaren Typ oder Element
        }

#region Object Fields

        /// <summary>
        /// Value-segment int key indexed as HashDuplicate, so several records may hold the same
        /// account key. Only the FINACC and FINVAT keys carry an index; the CSB keys do not.
        /// </summary>
        [ObjIndex(EIndexType.HashDuplicate)]
        [ObjMember(EField.keyFINACC_DBT, EBtonSegment.Value, EBtonValue.Int32)]
        private int m_keyFINACC_DBT;

        /// <summary>
        /// Decor-segment string whose property getter goes through GetObjPropValue, unlike the
        /// Value-segment keys whose getters return the field directly.
        /// </summary>
        [ObjMember(EField.vrtFINACC_DBTKEY, EBtonSegment.Decor, EBtonValue.String)]
        private string m_vrtFINACC_DBTKEY;

        [ObjMember(EField.vrtFINACC_DBTNAME, EBtonSegment.Decor, EBtonValue.String)]
        private string m_vrtFINACC_DBTNAME;

        [ObjIndex(EIndexType.HashDuplicate)]
        [ObjMember(EField.keyFINACC_TORTEZA, EBtonSegment.Value, EBtonValue.Int32)]
        private int m_keyFINACC_TORTEZA;

        [ObjMember(EField.vrtFINACC_CDTKEY, EBtonSegment.Decor, EBtonValue.String)]
        private string m_vrtFINACC_CDTKEY;

        [ObjMember(EField.vrtFINACC_CDTNAME, EBtonSegment.Decor, EBtonValue.String)]
        private string m_vrtFINACC_CDTNAME;

        [ObjIndex(EIndexType.HashDuplicate)]
        [ObjMember(EField.keyFINVAT_DBT, EBtonSegment.Value, EBtonValue.Int32)]
        private int m_keyFINVAT_DBT;

        [ObjMember(EField.vrtFINVAT_DBTKEY, EBtonSegment.Decor, EBtonValue.String)]
        private string m_vrtFINVAT_DBTKEY;

        [ObjMember(EField.vrtFINVAT_DBTNAME, EBtonSegment.Decor, EBtonValue.String)]
        private string m_vrtFINVAT_DBTNAME;

        [ObjIndex(EIndexType.HashDuplicate)]
        [ObjMember(EField.keyFINVAT_TORTEZA, EBtonSegment.Value, EBtonValue.Int32)]
        private int m_keyFINVAT_TORTEZA;

        [ObjMember(EField.vrtFINVAT_CDTKEY, EBtonSegment.Decor, EBtonValue.String)]
        private string m_vrtFINVAT_CDTKEY;

        [ObjMember(EField.vrtFINVAT_CDTNAME, EBtonSegment.Decor, EBtonValue.String)]
        private string m_vrtFINVAT_CDTNAME;

        /// <summary>
        /// Serialized as a Byte although typed as ESalCstMode. vrtSINGLETON_COMPARE writes it as
        /// its int value.
        /// </summary>
        [ObjMember(EField.fldCSBMODE, EBtonSegment.Value, EBtonValue.Byte)]
        private ESalCstMode m_fldCSBMODE;

        [ObjMember(EField.fldSPLITT_DBT, EBtonSegment.Value, EBtonValue.Boolean)]
        private Boolean m_fldSPLITT_DBT;

        [ObjMember(EField.fldSPLITT_TORTEZA, EBtonSegment.Value, EBtonValue.Boolean)]
        private Boolean m_fldSPLITT_TORTEZA;

        /// <summary>
        /// Cache only: every read of vrtISSPLITT_ROW overwrites it from the two split getters.
        /// </summary>
        [ObjMember(EField.vrtISSPLITT_ROW, EBtonSegment.Decor, EBtonValue.Boolean)]
        private Boolean m_vrtISSPLITT_ROW;

        [ObjMember(EField.keyFINCSB_DBT, EBtonSegment.Value, EBtonValue.Int32)]
        private int m_keyFINCSB_DBT;

        [ObjMember(EField.vrtFINCSB_DBTKEY, EBtonSegment.Decor, EBtonValue.String)]
        private string m_vrtFINCSB_DBTKEY;

        [ObjMember(EField.vrtFINCSB_DBTNAME, EBtonSegment.Decor, EBtonValue.String)]
        private string m_vrtFINCSB_DBTNAME;

        [ObjMember(EField.keyFINCSB_TORTEZA, EBtonSegment.Value, EBtonValue.Int32)]
        private int m_keyFINCSB_TORTEZA;

        [ObjMember(EField.vrtFINCSB_CDTKEY, EBtonSegment.Decor, EBtonValue.String)]
        private string m_vrtFINCSB_CDTKEY;

        [ObjMember(EField.vrtFINCSB_CDTNAME, EBtonSegment.Decor, EBtonValue.String)]
        private string m_vrtFINCSB_CDTNAME;

        /// <summary>
        /// Starts as an empty array, so a freshly constructed record reports no owners rather than
        /// null.
        /// </summary>
        [ObjMember(EField.arrOWNERS, EBtonSegment.Value, EBtonValue.Container, ObjContent = EBtonContent.Array, SubValType = EBtonValue.Int32)]
        private int[] m_arrOWNERS = new int[0];

        /// <summary>
        /// Declared with segment None and value type None, unlike the Value and Decor fields. Its
        /// content is rebuilt each time the property is read.
        /// </summary>
        [ObjMember(EField.vrtSINGLETON_COMPARE, EBtonSegment.None, EBtonValue.None)]
        private string m_vrtSINGLETON_COMPARE;

#endregion

#region Constructors

        /// <summary>
        /// Leaves every key at 0 and both split flags false, which makes IsUsed false unless the
        /// mode field's default is above zero.
        /// </summary>
        public SalFinData() : base()
        {

        }

        /// <summary>
        /// Fills the fields from serialized bytes through the base class's ReadBtonTag, so no
        /// property setter logic runs during loading.
        /// </summary>
        public SalFinData(byte[] rawBytes) : base()
        {
            ReadBtonTag(rawBytes);
        }

        static SalFinData()
        {

        }

        public void SetDefaults(int curYear)
        {

        }

#endregion

#region Object Properties

        /// <summary>
        /// The ObjUpdating list names the fields that depend on this key. fldSPLITT_DBT is forced
        /// false while the key is 0 or negative, and vrtISSPLITT_ROW and fldCSBMODE follow from
        /// that flag.
        /// </summary>
        [ObjProperty(EField.keyFINACC_DBT, EObjFldDisplay.Default)]
        [ObjForeign(ERelation.FinAccDataDbt, typeof(FinAccData))]
		[ObjUpdating(EField.fldSPLITT_DBT, EField.vrtISSPLITT_ROW, EField.fldCSBMODE)]
        public int keyFINACC_DBT
        {
            get => m_keyFINACC_DBT;
            set => SetObjPropValue(EField.keyFINACC_DBT, ref m_keyFINACC_DBT, value);
        }

        /// <summary>
        /// Reads FinAccData.fldKEY through the FinAccDataDbt relation, so its value follows
        /// whichever record keyFINACC_DBT points to.
        /// </summary>
        [ObjProperty(EField.vrtFINACC_DBTKEY, EObjFldDisplay.Default)]
        [ObjResult(ERelation.FinAccDataDbt, FinAccData.EField.fldKEY)]
        public string vrtFINACC_DBTKEY
        {
            get => GetObjPropValue(EField.vrtFINACC_DBTKEY, ref m_vrtFINACC_DBTKEY);
            set => SetObjPropValue(EField.vrtFINACC_DBTKEY, ref m_vrtFINACC_DBTKEY, value);
        }

        [ObjProperty(EField.vrtFINACC_DBTNAME, EObjFldDisplay.Default)]
        [ObjResult(ERelation.FinAccDataDbt, FinAccData.EField.vrtNAME)]
        public string vrtFINACC_DBTNAME
        {
            get => GetObjPropValue(EField.vrtFINACC_DBTNAME, ref m_vrtFINACC_DBTNAME);
            set => SetObjPropValue(EField.vrtFINACC_DBTNAME, ref m_vrtFINACC_DBTNAME, value);
        }

        /// <summary>
        /// Mirrors keyFINACC_DBT for the TORTEZA side and drives fldSPLITT_TORTEZA the same way.
        /// </summary>
        [ObjProperty(EField.keyFINACC_TORTEZA, EObjFldDisplay.Default)]
        [ObjForeign(ERelation.FinAccDataTorteza, typeof(FinAccData))]
		[ObjUpdating(EField.fldSPLITT_TORTEZA, EField.vrtISSPLITT_ROW, EField.fldCSBMODE)]
        public int keyFINACC_TORTEZA
        {
            get => m_keyFINACC_TORTEZA;
            set => SetObjPropValue(EField.keyFINACC_TORTEZA, ref m_keyFINACC_TORTEZA, value);
        }

        [ObjProperty(EField.vrtFINACC_CDTKEY, EObjFldDisplay.Default)]
        [ObjResult(ERelation.FinAccDataTorteza, FinAccData.EField.fldKEY)]
        public string vrtFINACC_CDTKEY
        {
            get => GetObjPropValue(EField.vrtFINACC_CDTKEY, ref m_vrtFINACC_CDTKEY);
            set => SetObjPropValue(EField.vrtFINACC_CDTKEY, ref m_vrtFINACC_CDTKEY, value);
        }

        [ObjProperty(EField.vrtFINACC_CDTNAME, EObjFldDisplay.Default)]
        [ObjResult(ERelation.FinAccDataTorteza, FinAccData.EField.vrtNAME)]
        public string vrtFINACC_CDTNAME
        {
            get => GetObjPropValue(EField.vrtFINACC_CDTNAME, ref m_vrtFINACC_CDTNAME);
            set => SetObjPropValue(EField.vrtFINACC_CDTNAME, ref m_vrtFINACC_CDTNAME, value);
        }

        /// <summary>
        /// Unlike the account keys, the VAT keys have no ObjUpdating entry, so changing them
        /// affects neither split flag nor the CSB mode.
        /// </summary>
        [ObjProperty(EField.keyFINVAT_DBT, EObjFldDisplay.Default)]
        [ObjForeign(ERelation.FinVatDataDbt, typeof(FinVatData))]
        public int keyFINVAT_DBT
        {
            get => m_keyFINVAT_DBT;
            set => SetObjPropValue(EField.keyFINVAT_DBT, ref m_keyFINVAT_DBT, value);
        }

        [ObjProperty(EField.vrtFINVAT_DBTKEY, EObjFldDisplay.Default)]
        [ObjResult(ERelation.FinVatDataDbt, FinVatData.EField.fldKEY)]
        public string vrtFINVAT_DBTKEY
        {
            get => GetObjPropValue(EField.vrtFINVAT_DBTKEY, ref m_vrtFINVAT_DBTKEY);
            set => SetObjPropValue(EField.vrtFINVAT_DBTKEY, ref m_vrtFINVAT_DBTKEY, value);
        }

        [ObjProperty(EField.vrtFINVAT_DBTNAME, EObjFldDisplay.Default)]
        [ObjResult(ERelation.FinVatDataDbt, FinVatData.EField.vrtNAME)]
        public string vrtFINVAT_DBTNAME
        {
            get => GetObjPropValue(EField.vrtFINVAT_DBTNAME, ref m_vrtFINVAT_DBTNAME);
            set => SetObjPropValue(EField.vrtFINVAT_DBTNAME, ref m_vrtFINVAT_DBTNAME, value);
        }

        [ObjProperty(EField.keyFINVAT_TORTEZA, EObjFldDisplay.Default)]
        [ObjForeign(ERelation.FinVatDataTorteza, typeof(FinVatData))]
        public int keyFINVAT_TORTEZA
        {
            get => m_keyFINVAT_TORTEZA;
            set => SetObjPropValue(EField.keyFINVAT_TORTEZA, ref m_keyFINVAT_TORTEZA, value);
        }

        [ObjProperty(EField.vrtFINVAT_CDTKEY, EObjFldDisplay.Default)]
        [ObjResult(ERelation.FinVatDataTorteza, FinVatData.EField.fldKEY)]
        public string vrtFINVAT_CDTKEY
        {
            get => GetObjPropValue(EField.vrtFINVAT_CDTKEY, ref m_vrtFINVAT_CDTKEY);
            set => SetObjPropValue(EField.vrtFINVAT_CDTKEY, ref m_vrtFINVAT_CDTKEY, value);
        }

        [ObjProperty(EField.vrtFINVAT_CDTNAME, EObjFldDisplay.Default)]
        [ObjResult(ERelation.FinVatDataTorteza, FinVatData.EField.vrtNAME)]
        public string vrtFINVAT_CDTNAME
        {
            get => GetObjPropValue(EField.vrtFINVAT_CDTNAME, ref m_vrtFINVAT_CDTNAME);
            set => SetObjPropValue(EField.vrtFINVAT_CDTNAME, ref m_vrtFINVAT_CDTNAME, value);
        }

        [ObjProperty(EField.fldCSBMODE, EObjFldDisplay.Default)]
        public ESalCstMode fldCSBMODE
        {
            // The getter writes back into the field without going through SetObjPropValue. Reading
            // the mode while no side is split stores None permanently, so the earlier mode is
            // lost, not just hidden. Example: mode set, keyFINACC_DBT changed to 0, TORTEZA not
            // split; the next read clears the mode.
            get => m_fldCSBMODE = vrtISSPLITT_ROW ? m_fldCSBMODE : ESalCstMode.None;
            set => SetObjPropValue(EField.fldCSBMODE, ref m_fldCSBMODE, value);
        }

        [ObjProperty(EField.fldSPLITT_DBT, EObjFldDisplay.Default)]
        [ObjUpdating(EField.vrtISSPLITT_ROW, EField.fldCSBMODE)]
        public bool fldSPLITT_DBT
        {
            // Assignment inside the getter persists the reset. Example: keyFINACC_DBT = 0 with the
            // field true returns false and stores false, so a later positive key does not restore
            // the flag.
            get => m_fldSPLITT_DBT = keyFINACC_DBT > 0 ? m_fldSPLITT_DBT : false;
            set => SetObjPropValue(EField.fldSPLITT_DBT, ref m_fldSPLITT_DBT, value);
        }

        [ObjProperty(EField.fldSPLITT_TORTEZA, EObjFldDisplay.Default)]
        [ObjUpdating(EField.vrtISSPLITT_ROW, EField.fldCSBMODE)]
        public bool fldSPLITT_TORTEZA
        {
            // Same reset rule as fldSPLITT_DBT, tied to keyFINACC_TORTEZA.
            get => m_fldSPLITT_TORTEZA = keyFINACC_TORTEZA > 0 ? m_fldSPLITT_TORTEZA : false;
            set => SetObjPropValue(EField.fldSPLITT_TORTEZA, ref m_fldSPLITT_TORTEZA, value);
        }

        [ObjProperty(EField.vrtISSPLITT_ROW, EObjFldDisplay.Default)]
        public bool vrtISSPLITT_ROW
        {
            // Always derived from the two split getters, which may also reset those flags. The
            // setter ignores its input.
            get => m_vrtISSPLITT_ROW = fldSPLITT_DBT || fldSPLITT_TORTEZA;
            set { }
        }

        /// <summary>
        /// CSB keys have no ObjUpdating or ObjIndex attribute; they only drive the vrtFINCSB Decor
        /// strings.
        /// </summary>
        [ObjProperty(EField.keyFINCSB_DBT, EObjFldDisplay.Default)]
        [ObjForeign(ERelation.FinCsbDataDbt, typeof(FinCsbData))]
        public int keyFINCSB_DBT
        {
            get => m_keyFINCSB_DBT;
            set => SetObjPropValue(EField.keyFINCSB_DBT, ref m_keyFINCSB_DBT, value);
        }

        [ObjProperty(EField.vrtFINCSB_DBTKEY, EObjFldDisplay.Default)]
        [ObjResult(ERelation.FinCsbDataDbt, FinCsbData.EField.fldKEY)]
        public string vrtFINCSB_DBTKEY
        {
            get => GetObjPropValue(EField.vrtFINCSB_DBTKEY, ref m_vrtFINCSB_DBTKEY);
            set => SetObjPropValue(EField.vrtFINCSB_DBTKEY, ref m_vrtFINCSB_DBTKEY, value);
        }

        [ObjProperty(EField.vrtFINCSB_DBTNAME, EObjFldDisplay.Default)]
        [ObjResult(ERelation.FinCsbDataDbt, FinCsbData.EField.vrtNAME)]
        public string vrtFINCSB_DBTNAME
        {
            get => GetObjPropValue(EField.vrtFINCSB_DBTNAME, ref m_vrtFINCSB_DBTNAME);
            set => SetObjPropValue(EField.vrtFINCSB_DBTNAME, ref m_vrtFINCSB_DBTNAME, value);
        }

        [ObjProperty(EField.keyFINCSB_TORTEZA, EObjFldDisplay.Default)]
        [ObjForeign(ERelation.FinCsbDataTorteza, typeof(FinCsbData))]
        public int keyFINCSB_TORTEZA
        {
            get => m_keyFINCSB_TORTEZA;
            set => SetObjPropValue(EField.keyFINCSB_TORTEZA, ref m_keyFINCSB_TORTEZA, value);
        }

        [ObjProperty(EField.vrtFINCSB_CDTKEY, EObjFldDisplay.Default)]
        [ObjResult(ERelation.FinCsbDataTorteza, FinCsbData.EField.fldKEY)]
        public string vrtFINCSB_CDTKEY
        {
            get => GetObjPropValue(EField.vrtFINCSB_CDTKEY, ref m_vrtFINCSB_CDTKEY);
            set => SetObjPropValue(EField.vrtFINCSB_CDTKEY, ref m_vrtFINCSB_CDTKEY, value);
        }

        [ObjProperty(EField.vrtFINCSB_CDTNAME, EObjFldDisplay.Default)]
        [ObjResult(ERelation.FinCsbDataTorteza, FinCsbData.EField.vrtNAME)]
        public string vrtFINCSB_CDTNAME
        {
            get => GetObjPropValue(EField.vrtFINCSB_CDTNAME, ref m_vrtFINCSB_CDTNAME);
            set => SetObjPropValue(EField.vrtFINCSB_CDTNAME, ref m_vrtFINCSB_CDTNAME, value);
        }

        /// <summary>
        /// Hidden from default display. It is not part of vrtSINGLETON_COMPARE or IsUsed.
        /// </summary>
        [ObjProperty(EField.arrOWNERS, EObjFldDisplay.Hidden)]
        public int[] arrOWNERS
        {
            get => m_arrOWNERS;
            set => SetObjPropValue(EField.arrOWNERS, ref m_arrOWNERS, value);
        }

        [ObjProperty(EField.vrtSINGLETON_COMPARE, EObjFldDisplay.Default)]
        public string vrtSINGLETON_COMPARE
        {
            // Reads the backing fields directly, not the normalising getters, so a split flag
            // still stored true with a zero key stays in the string until a getter resets it.
            // Example: keys 5/0, VAT 7/0, mode 1, splits true/false, CSB 0/0 gives
            // "<5|0#7|0#1#1|0#0|0>". Decor strings and owners are excluded.
            get => m_vrtSINGLETON_COMPARE = $"<{m_keyFINACC_DBT}|{m_keyFINACC_TORTEZA}" +
                                                  $"#{m_keyFINVAT_DBT}|{m_keyFINVAT_TORTEZA}" +
                                                  $"#{((int) m_fldCSBMODE)}#{(m_fldSPLITT_DBT ? 1 : 0)}|{(m_fldSPLITT_TORTEZA ? 1 : 0)}" +
                                                  $"#{m_keyFINCSB_DBT}|{m_keyFINCSB_TORTEZA}>";
            // Ignores assigned values; the content comes only from the getter.
            set { }
        }

        public bool IsUsed
        {
            // True when any key is positive, the mode's numeric value is above zero, or either
            // split flag is set. It uses raw fields, so it does not apply the getter resets, and
            // it ignores arrOWNERS and the Decor strings.
            get => false || m_keyFINACC_DBT > 0 || m_keyFINACC_TORTEZA > 0 || m_keyFINVAT_DBT > 0 || m_keyFINVAT_TORTEZA > 0 || m_fldCSBMODE > 0 || m_fldSPLITT_DBT || m_fldSPLITT_TORTEZA || m_keyFINCSB_DBT > 0 || m_keyFINCSB_TORTEZA > 0;
            // Assignments are discarded; the value is derived only from the stored fields.
            set { }
        }

#endregion
    }
}
