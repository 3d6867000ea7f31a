/*
 * Defines the FinAccData record kept in the FIN raw store. A record carries a unique string key,
 * two multi-culture names, three integer links to FinAccGrp records, a link to a FinVatData
 * record, byte-sized type, sign and rule enums, a currency, and one more integer key. Each
 * persisted member pairs an EField id with a BTON segment and value type through ObjMember, and
 * each public setter writes through the inherited SetObjPropValue. The vrt members hold derived
 * text: name caches that the lng and vrt setters keep in step with each other, and Decor strings
 * that ObjResult ties to a field of the record reached over an ERelation link. The static
 * constructor registers a uniqueness validator on fldKEY once for the type.
 */
using IxmeFen.Defines;
using IxmeFen.Objects;
using IxmeFen.Serializer;
using IxmeFen.Store;
using System;

namespace IxmeFen.Model
{
    /// <summary>
    /// ObjData&lt;FinAccData&gt; is the base through which SetObjPropValue, GetObjPropValue,
    /// SetObjPropError, ReadBtonTag, AddValidator and RecCULTURE are reached unqualified below.
    /// </summary>
    [RawStore(ERawStore.FIN, EObjEnum.FinAccData)]
    [ObjLocalize()]
    public class FinAccData : ObjData<FinAccData>
    {
        public enum EField
        {
            /// <summary>
            /// Members after LastDefault count on from it, so fldKEY is 32, keyFINCSB 43, vrtNAME
            /// 44 and vrtFINVAT_NAME 59; inserting a member mid-list renumbers every member after
            /// it, so new ids keep existing numbers only when appended at the end.
            /// </summary>
            LastDefault = 31,
            fldKEY,
            lngNAME,
            lngNAME_ODD,
            keyGRP1,
            keyGRP2,
            keyGRP3,
            fldACCTYPE,
            fldACCSIGN,
            fldFCISO,
            keyFINVAT,
            fldCSBRULE,
            keyFINCSB,
            /* cache fields */
            vrtNAME,
            vrtNAME_ODD,
            vrtGRP1,
            vrtGRP2,
            vrtGRP3,
            vrtGRP1_NAME,   //NAME Cache-Felder parallel zu IxmeFenApi.ObjResultAttribute
            vrtGRP2_NAME,
            vrtGRP3_NAME,
            vrtGRP4_NAME,
            vrtGRP5_NAME,
            vrtGRP6_NAME,
            vrtGRP7_NAME,
            vrtGRP8_NAME,
            vrtGRP9_NAME,
            vrtFINVAT_KEY,
            vrtFINVAT_NAME,
        };  //EField

        /// <summary>
        /// The relation ids are shared by the ObjForeign and ObjResult attributes: FinAccGrp1 is 1,
        /// FinAccGrp2 2, FinAccGrp3 3 and FinVatData 4, with None as 0.
        /// </summary>
        public enum ERelation
        {
            None = 0,
            FinAccGrp1,
            FinAccGrp2,
            FinAccGrp3,
            FinVatData,
        };  //ERelation

        /// <summary>
        /// fldKEY carries the SortUnique index, and SetValidators attaches CheckUniqueIndex to this
        /// same field.
        /// </summary>
        [ObjIndex(EIndexType.SortUnique)]      //primary Key
        [ObjMember(EField.fldKEY, EBtonSegment.Value, EBtonValue.String)]
        private string m_fldKEY = string.Empty;
        [ObjMember(EField.lngNAME, EBtonSegment.Value, EBtonValue.String)]
        private string m_lngNAME = string.Empty;
        /// <summary>
        /// The name cache is declared with segment and value type None, unlike the Decor result
        /// strings, and the lngNAME setter rewrites it rather than any relation.
        /// </summary>
        [ObjMember(EField.vrtNAME, EBtonSegment.None, EBtonValue.None)]
        private string m_vrtNAME = string.Empty;
        [ObjMember(EField.lngNAME_ODD, EBtonSegment.Value, EBtonValue.String)]
        private string m_lngNAME_ODD = string.Empty;
        [ObjMember(EField.vrtNAME_ODD, EBtonSegment.None, EBtonValue.None)]
        private string m_vrtNAME_ODD = string.Empty;
        [ObjMember(EField.keyGRP1, EBtonSegment.Value, EBtonValue.Int32)]
        private int m_keyGRP1;
        /// <summary>
        /// The three vrtGRPn members have no initializer and start as null, while the vrtGRPn_NAME
        /// caches start as empty strings.
        /// </summary>
        [ObjMember(EField.vrtGRP1, EBtonSegment.Decor, EBtonValue.String)]
        private string m_vrtGRP1;
        [ObjMember(EField.keyGRP2, EBtonSegment.Value, EBtonValue.Int32)]
        private int m_keyGRP2;
        [ObjMember(EField.vrtGRP2, EBtonSegment.Decor, EBtonValue.String)]
        private string m_vrtGRP2;
        [ObjMember(EField.keyGRP3, EBtonSegment.Value, EBtonValue.Int32)]
        private int m_keyGRP3;
        [ObjMember(EField.vrtGRP3, EBtonSegment.Decor, EBtonValue.String)]
        private string m_vrtGRP3;
        /* cache fields */
        [ObjMember(EField.vrtGRP1_NAME, EBtonSegment.Decor, EBtonValue.String)]
        private string m_vrtGRP1_NAME = string.Empty;
        [ObjMember(EField.vrtGRP2_NAME, EBtonSegment.Decor, EBtonValue.String)]
        private string m_vrtGRP2_NAME = string.Empty;
        [ObjMember(EField.vrtGRP3_NAME, EBtonSegment.Decor, EBtonValue.String)]
        private string m_vrtGRP3_NAME = string.Empty;
        [ObjMember(EField.vrtGRP4_NAME, EBtonSegment.Decor, EBtonValue.String)]
        private string m_vrtGRP4_NAME = string.Empty;
        [ObjMember(EField.vrtGRP5_NAME, EBtonSegment.Decor, EBtonValue.String)]
        private string m_vrtGRP5_NAME = string.Empty;
        [ObjMember(EField.vrtGRP6_NAME, EBtonSegment.Decor, EBtonValue.String)]
        private string m_vrtGRP6_NAME = string.Empty;
        [ObjMember(EField.vrtGRP7_NAME, EBtonSegment.Decor, EBtonValue.String)]
        private string m_vrtGRP7_NAME = string.Empty;
        [ObjMember(EField.vrtGRP8_NAME, EBtonSegment.Decor, EBtonValue.String)]
        private string m_vrtGRP8_NAME = string.Empty;
        [ObjMember(EField.vrtGRP9_NAME, EBtonSegment.Decor, EBtonValue.String)]
        private string m_vrtGRP9_NAME = string.Empty;
        /// <summary>
        /// Type and sign are declared to the serializer as Byte and the currency as Int16, so enum
        /// values used here have to fit those widths.
        /// </summary>
        [ObjMember(EField.fldACCTYPE, EBtonSegment.Value, EBtonValue.Byte)]
        private EFinAccType m_fldACCTYPE;
        [ObjMember(EField.fldACCSIGN, EBtonSegment.Value, EBtonValue.Byte)]
        private EFinAccSign m_fldACCSIGN;
        [ObjMember(EField.fldFCISO, EBtonSegment.Value, EBtonValue.Int16)]
        private ECurrency m_fldFCISO = ECurrency.CHF;   //fremdwährung
        /// <summary>
        /// The VAT key is indexed as HashDuplicate, a different index kind from the SortUnique one
        /// on fldKEY.
        /// </summary>
        [ObjIndex(EIndexType.HashDuplicate)]
        [ObjMember(EField.keyFINVAT, EBtonSegment.Value, EBtonValue.Int32)]
        private int m_keyFINVAT;
        /// <summary>
        /// Both VAT strings are Decor members bound to the one FinVatData relation: vrtFINVAT_KEY
        /// to its fldKEY and vrtFINVAT_NAME to its vrtNAME.
        /// </summary>
        [ObjMember(EField.vrtFINVAT_KEY, EBtonSegment.Decor, EBtonValue.String)]
        private string m_vrtFINVAT_KEY;
        [ObjMember(EField.vrtFINVAT_NAME, EBtonSegment.Decor, EBtonValue.String)]
        private string m_vrtFINVAT_NAME;
        [ObjMember(EField.fldCSBRULE, EBtonSegment.Value, EBtonValue.Byte)]
        private EFinCsbRule m_fldCSBRULE;
        /// <summary>
        /// The member and its property are named keyFINCCA, but the field id they use for
        /// serialization and SetObjPropValue is keyFINCSB.
        /// </summary>
        [ObjMember(EField.keyFINCSB, EBtonSegment.Value, EBtonValue.Int32)]
        private int m_keyFINCCA;

        /// <summary>
        /// InputLength 16 matches the Left16 display width used for the key.
        /// </summary>
        [ObjProperty(EField.fldKEY, EObjFldDisplay.Left16, InputLength = 16)]
        public string fldKEY
        {
            get { return m_fldKEY; }
            // SetObjPropError gets only the field id and runs after the new key is stored, so
            // anything it reads from the record sees the new value.
            set { SetObjPropValue(EField.fldKEY, ref m_fldKEY, value); SetObjPropError(EField.fldKEY); }
        }
        [ObjProperty(EField.lngNAME, EObjFldDisplay.Default, IsCultureText = true)]
        public string lngNAME
        {
            get { return m_lngNAME; }
            // After storing the multi-culture text, the setter assigns the vrtNAME cache directly,
            // so the cache update makes no SetObjPropValue call of its own.
            set { SetObjPropValue(EField.lngNAME, ref m_lngNAME, value); m_vrtNAME = StringLngExt.GetTextCulture(m_lngNAME, RecCULTURE); }
        }
        [ObjProperty(EField.vrtNAME, EObjFldDisplay.Left16)]
        public string vrtNAME
        {
            get { return m_vrtNAME; }
            // The order matters: m_vrtNAME is stored first, SetTextCulture then merges it into the
            // current lngNAME for RecCULTURE, and the merged text goes to m_lngNAME through
            // SetObjPropValue, not through the lngNAME property, so the cache is not recomputed
            // from it.
            set { SetObjPropValue(EField.vrtNAME, ref m_vrtNAME, value); string lng = StringLngExt.SetTextCulture(m_lngNAME, RecCULTURE, m_vrtNAME); SetObjPropValue(EField.lngNAME, ref m_lngNAME, lng); }
        }
        [ObjProperty(EField.lngNAME_ODD, EObjFldDisplay.Default, IsCultureText = true)]
        public string lngNAME_ODD
        {
            get { return m_lngNAME_ODD; }
            // This is the same cache pairing as lngNAME and vrtNAME, applied to the ODD name.
            set { SetObjPropValue(EField.lngNAME_ODD, ref m_lngNAME_ODD, value); m_vrtNAME_ODD = StringLngExt.GetTextCulture(m_lngNAME_ODD, RecCULTURE); }
        }
        [ObjProperty(EField.vrtNAME_ODD, EObjFldDisplay.Left16)]
        public string vrtNAME_ODD
        {
            get { return m_vrtNAME_ODD; }
            // As with vrtNAME, the cache is stored before SetTextCulture merges it into
            // lngNAME_ODD.
            set { SetObjPropValue(EField.vrtNAME_ODD, ref m_vrtNAME_ODD, value); string lng = StringLngExt.SetTextCulture(m_lngNAME_ODD, RecCULTURE, m_vrtNAME_ODD); SetObjPropValue(EField.lngNAME_ODD, ref m_lngNAME_ODD, lng); }
        }

        /// <summary>
        /// ObjForeign binds keyGRP1 to relation FinAccGrp1 on FinAccGrp; vrtGRP1 names the same
        /// relation and FinAccGrp.EField.vrtNAME as its source.
        /// </summary>
        [ObjProperty(EField.keyGRP1, EObjFldDisplay.Int4)]
        [ObjForeign(ERelation.FinAccGrp1, typeof(FinAccGrp))]
        public int keyGRP1
        {
            get { return m_keyGRP1; }
            set { SetObjPropValue(EField.keyGRP1, ref m_keyGRP1, value); }
        }
        [ObjProperty(EField.vrtGRP1, EObjFldDisplay.Left8)]
        [ObjResult(ERelation.FinAccGrp1, FinAccGrp.EField.vrtNAME)]
        public string vrtGRP1
        {
            // Every ObjResult property here reads through GetObjPropValue with its field id and
            // backing field, not a plain return.
            get { return GetObjPropValue(EField.vrtGRP1, ref m_vrtGRP1); }
            set { SetObjPropValue(EField.vrtGRP1, ref m_vrtGRP1, value); }
        }

        /// <summary>
        /// This is the same key and result pairing as group 1, over relation FinAccGrp2.
        /// </summary>
        [ObjProperty(EField.keyGRP2, EObjFldDisplay.Int4)]
        [ObjForeign(ERelation.FinAccGrp2, typeof(FinAccGrp))]
        public int keyGRP2
        {
            get { return m_keyGRP2; }
            set { SetObjPropValue(EField.keyGRP2, ref m_keyGRP2, value); }
        }
        [ObjProperty(EField.vrtGRP2, EObjFldDisplay.Left8)]
        [ObjResult(ERelation.FinAccGrp2, FinAccGrp.EField.vrtNAME)]
        public string vrtGRP2
        {
            get { return GetObjPropValue(EField.vrtGRP2, ref m_vrtGRP2); }
            set { SetObjPropValue(EField.vrtGRP2, ref m_vrtGRP2, value); }
        }
        /// <summary>
        /// This is the same key and result pairing, over relation FinAccGrp3.
        /// </summary>
        [ObjProperty(EField.keyGRP3, EObjFldDisplay.Int4)]
        [ObjForeign(ERelation.FinAccGrp3, typeof(FinAccGrp))]
        public int keyGRP3
        {
            get { return m_keyGRP3; }
            set { SetObjPropValue(EField.keyGRP3, ref m_keyGRP3, value); }
        }
        [ObjProperty(EField.vrtGRP3, EObjFldDisplay.Left8)]
        [ObjResult(ERelation.FinAccGrp3, FinAccGrp.EField.vrtNAME)]
        public string vrtGRP3
        {
            get { return GetObjPropValue(EField.vrtGRP3, ref m_vrtGRP3); }
            set { SetObjPropValue(EField.vrtGRP3, ref m_vrtGRP3, value); }
        }
        /* cache field */
        [ObjProperty(EField.vrtGRP1_NAME, EObjFldDisplay.Left16)]
        public string vrtGRP1_NAME
        {
            get { return m_vrtGRP1_NAME; }
            set { SetObjPropValue(EField.vrtGRP1_NAME, ref m_vrtGRP1_NAME, value); }
        }
        [ObjProperty(EField.vrtGRP2_NAME, EObjFldDisplay.Left16)]
        public string vrtGRP2_NAME
        {
            get { return m_vrtGRP2_NAME; }
            set { SetObjPropValue(EField.vrtGRP2_NAME, ref m_vrtGRP2_NAME, value); }
        }
        [ObjProperty(EField.vrtGRP3_NAME, EObjFldDisplay.Left16)]
        public string vrtGRP3_NAME
        {
            get { return m_vrtGRP3_NAME; }
            set { SetObjPropValue(EField.vrtGRP3_NAME, ref m_vrtGRP3_NAME, value); }
        }
        [ObjProperty(EField.vrtGRP4_NAME, EObjFldDisplay.Left16)]
        public string vrtGRP4_NAME
        {
            get { return m_vrtGRP4_NAME; }
            set { SetObjPropValue(EField.vrtGRP4_NAME, ref m_vrtGRP4_NAME, value); }
        }
        [ObjProperty(EField.vrtGRP5_NAME, EObjFldDisplay.Left16)]
        public string vrtGRP5_NAME
        {
            get { return m_vrtGRP5_NAME; }
            set { SetObjPropValue(EField.vrtGRP5_NAME, ref m_vrtGRP5_NAME, value); }
        }
        [ObjProperty(EField.vrtGRP6_NAME, EObjFldDisplay.Left16)]
        public string vrtGRP6_NAME
        {
            get { return m_vrtGRP6_NAME; }
            set { SetObjPropValue(EField.vrtGRP6_NAME, ref m_vrtGRP6_NAME, value); }
        }
        [ObjProperty(EField.vrtGRP7_NAME, EObjFldDisplay.Left16)]
        public string vrtGRP7_NAME
        {
            get { return m_vrtGRP7_NAME; }
            set { SetObjPropValue(EField.vrtGRP7_NAME, ref m_vrtGRP7_NAME, value); }
        }
        [ObjProperty(EField.vrtGRP8_NAME, EObjFldDisplay.Left16)]
        public string vrtGRP8_NAME
        {
            get { return m_vrtGRP8_NAME; }
            set { SetObjPropValue(EField.vrtGRP8_NAME, ref m_vrtGRP8_NAME, value); }
        }
        [ObjProperty(EField.vrtGRP9_NAME, EObjFldDisplay.Left16)]
        public string vrtGRP9_NAME
        {
            get { return m_vrtGRP9_NAME; }
            set { SetObjPropValue(EField.vrtGRP9_NAME, ref m_vrtGRP9_NAME, value); }
        }

        [ObjProperty(EField.fldACCTYPE, EObjFldDisplay.Left8)]
        public EFinAccType fldACCTYPE
        {
            get { return m_fldACCTYPE; }
            set { SetObjPropValue(EField.fldACCTYPE, ref m_fldACCTYPE, value); }
        }
        [ObjProperty(EField.fldACCSIGN, EObjFldDisplay.Left8)]
        public EFinAccSign fldACCSIGN
        {
            get { return m_fldACCSIGN; }
            set { SetObjPropValue(EField.fldACCSIGN, ref m_fldACCSIGN, value); }
        }
        /// <summary>
        /// The field initializer sets ECurrency.CHF, so a new record, or one whose raw bytes leave
        /// this member unset, reports CHF.
        /// </summary>
        [ObjProperty(EField.fldFCISO, EObjFldDisplay.Int4)]
        public ECurrency fldFCISO
        {
            get { return m_fldFCISO; }
            set { SetObjPropValue(EField.fldFCISO, ref m_fldFCISO, value); }
        }
        /// <summary>
        /// keyFINVAT shows at Int8 width where the group keys use Int4; its FinVatData relation
        /// feeds both vrtFINVAT properties.
        /// </summary>
        [ObjProperty(EField.keyFINVAT, EObjFldDisplay.Int8)]
        [ObjForeign(ERelation.FinVatData, typeof(FinVatData))]
        public int keyFINVAT
        {
            get { return m_keyFINVAT; }
            set { SetObjPropValue(EField.keyFINVAT, ref m_keyFINVAT, value); }
        }
        [ObjProperty(EField.vrtFINVAT_KEY, EObjFldDisplay.Left8)]
        [ObjResult(ERelation.FinVatData, FinVatData.EField.fldKEY)]
        public string vrtFINVAT_KEY
        {
            get { return GetObjPropValue(EField.vrtFINVAT_KEY, ref m_vrtFINVAT_KEY); }
            set { SetObjPropValue(EField.vrtFINVAT_KEY, ref m_vrtFINVAT_KEY, value); }
        }
        [ObjProperty(EField.vrtFINVAT_NAME, EObjFldDisplay.Left16)]
        [ObjResult(ERelation.FinVatData, FinVatData.EField.vrtNAME)]
        public string vrtFINVAT_NAME
        {
            get { return GetObjPropValue(EField.vrtFINVAT_NAME, ref m_vrtFINVAT_NAME); }
            set { SetObjPropValue(EField.vrtFINVAT_NAME, ref m_vrtFINVAT_NAME, value); }
        }
        
        [ObjProperty(EField.fldCSBRULE, EObjFldDisplay.Left8)]
        public EFinCsbRule fldCSBRULE
        {
            get { return m_fldCSBRULE; }
            set { SetObjPropValue(EField.fldCSBRULE, ref m_fldCSBRULE, value); }
        }
        [ObjProperty(EField.keyFINCSB, EObjFldDisplay.Int4)]
        public int keyFINCCA
        {
            get { return m_keyFINCCA; }
            set { SetObjPropValue(EField.keyFINCSB, ref m_keyFINCCA, value); }
        }

        /// <summary>
        /// A static constructor runs once before the first instance or static member access, so the
        /// key validator is in place before any FinAccData exists.
        /// </summary>
        static FinAccData()
        {
            SetValidators();
        }
        public FinAccData() : base()
        {
        }
        /// <summary>
        /// The store id is passed to the base constructor, which handles it.
        /// </summary>
        public FinAccData(Guid storeId) : base(storeId)
        {
        }
        /// <summary>
        /// Field initializers run before ReadBtonTag, so any member the bytes do not set keeps its
        /// empty string, null or CHF default; this overload chains to the parameterless base.
        /// </summary>
        public FinAccData(byte[] rawBytes)
        {
            ReadBtonTag(rawBytes);
        }
        private static void SetValidators()
        {
            // CheckUniqueIndex is registered for fldKEY under EObjEnum.FinAccData, with
            // err_NonUniqueKey as its message key.
            AddValidator(EObjEnum.FinAccData, EField.fldKEY, true, ObjValidate.CheckUniqueIndex, "err_NonUniqueKey");
        }
    }; //class FinAccData
} //namespace IxmeFen.Model
