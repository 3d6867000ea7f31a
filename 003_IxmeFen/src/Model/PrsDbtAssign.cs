/*
 * Holds one DbtAssign record as private fields, each tagged by ObjMember with its EField id and an
 * encoding hint, and exposed through a property whose setter passes the change to the inherited
 * SetObjPropValue. Six of the seven key... properties are tied by ObjForeign to a related type
 * through an ERelation value, and the vrt... properties tagged ObjResult name which field of that
 * related record they show; those getters read through GetObjPropValue instead of returning the
 * field. A few setters keep fields in step: the name in its two forms, the project filter with its
 * filter type, and on an app client the owner with the pay destination. An instance starts from
 * the field initializers or is filled from raw bytes.
 */
namespace IxmeFen.Model
{
    using IxmeFen.Config;
    using IxmeFen.Defines;
    using IxmeFen.Objects;
    using IxmeFen.Serializer;
    using IxmeFen.Store;
    using System;
    #region Table
    /// <summary>
    /// <para>Debitoren/Kreditoren - Projektzuordnung: <i/></para>
    /// <para><b>IxmeFen-Tabelle DbtAssign</b>.</para>
    /// </summary>
    /// 
    /// <remarks>
    ///   <b>IxmeFen-Tabellenname: </b> DbtAssign.<br/>
    ///   <b>IxmeFen-Objektname: </b> PrsDbtAssign.
    /// </remarks>
    [RawStore(ERawStore.None, EObjEnum.PrsDbtAssign)]
    public partial class PrsDbtAssign : ObjData<PrsDbtAssign>
    {
        #region Declaration of class fields
        /// <summary>
        /// Names after LastDefault take consecutive numbers from 32, so lngNAME is 33, fldPRJTYPE
        /// 34 and so on down the list. Inserting or moving a name renumbers every name after it,
        /// which changes the number each ObjMember and ObjProperty attribute in this class refers
        /// to.
        /// </summary>
        public enum EField {LastDefault = 31              //31 Fields
            ,fldKEY = 32      ,lngNAME      ,fldPRJTYPE      ,fldPRJFILTER      ,fldPRJFLTTYPE      ,fldINVCURRENCY      ,fldINVEXPORT      ,fldINVLANGUAGE
            ,fldINVDIFFMODE      ,fldINVBUDGET      ,fldINVINTERVAL      ,fldINVREADYNOW      ,keyINVOWNER      ,keyJOBLEADER      ,keyJOBDEPUTY      ,keyJOBOBSERVER
            ,keyDBTACCDATA      ,keyDBTPAYTERM      ,keyDBTPAYDEST      ,fldDOCTITLE1      ,fldDOCTITLE2      ,fldDOCCUSTOMTEXT      ,fldDOCRTFTEXT      ,vrtNAME
            ,vrtPRJFLTGRP_NAME      ,vrtINVOWNER_KEY      ,vrtINVOWNER_NAME      ,vrtINVOWNER_BANKS      ,vrtJOBLEADER_KEY      ,vrtJOBLEADER_NAME      ,vrtJOBDEPUTY_KEY      ,vrtJOBDEPUTY_NAME
            ,vrtJOBOBSERVER_KEY      ,vrtJOBOBSERVER_NAME      ,vrtDBTACCDATA_KEY      ,vrtDBTACCDATA_NAME      ,vrtDBTPAYTERM_KEY      ,vrtDBTPAYTERM_NAME}
        /// <summary>
        /// Each value pairs one ObjForeign key property with the ObjResult properties filled from
        /// it. The three user relations all point at SysUsrData, and the separate values are what
        /// keep leader, deputy and observer lookups apart.
        /// </summary>
        public enum ERelation { None
            ,SysUsrLeader,SysUsrDeputy,SysUsrObserver,SysOrgData,FinAccData,FinTerData
        }
        /// <summary>
        /// Starts as an empty string rather than null, as do lngNAME and vrtNAME below; the name
        /// setters call text-culture methods on m_lngNAME.
        /// </summary>
        [ObjMember(PrsDbtAssign.EField.fldKEY, EBtonSegment.Value, EBtonValue.String)]
        string m_fldKEY = string.Empty;
        /// <summary>
        /// Holds the name in all cultures in one string; vrtNAME holds the text for the record's
        /// culture and each setter updates the other.
        /// </summary>
        [ObjMember(PrsDbtAssign.EField.lngNAME, EBtonSegment.Value, EBtonValue.String)]
        string m_lngNAME = string.Empty;
        /// <summary>
        /// Tagged with segment None and value None, like the other vrt... fields except
        /// vrtPRJFLTGRP_NAME, so no value encoding is named for it.
        /// </summary>
        [ObjMember(PrsDbtAssign.EField.vrtNAME, EBtonSegment.None, EBtonValue.None)]
        string m_vrtNAME = string.Empty;
        /// <summary>
        /// Defaults to External, so a new record that never sets the project type keeps this value;
        /// it is tagged for byte encoding.
        /// </summary>
        [ObjMember(PrsDbtAssign.EField.fldPRJTYPE, EBtonSegment.Value, EBtonValue.Byte)]
        EInvPrjType m_fldPRJTYPE = EInvPrjType.External;
        [ObjMember(PrsDbtAssign.EField.fldPRJFILTER, EBtonSegment.Value, EBtonValue.Byte)]
        EAdrPrjFilter m_fldPRJFILTER;
        /// <summary>
        /// Tagged for UInt32 encoding, unlike the byte-sized enums around it.
        /// </summary>
        [ObjMember(PrsDbtAssign.EField.fldPRJFLTTYPE, EBtonSegment.Value, EBtonValue.UInt32)]
        EPrjFltType m_fldPRJFLTTYPE;
        /// <summary>
        /// The only vrt... field tagged with the Decor segment and a String encoding instead of
        /// None.
        /// </summary>
        [ObjMember(PrsDbtAssign.EField.vrtPRJFLTGRP_NAME, EBtonSegment.Decor, EBtonValue.String)]
        string m_vrtPRJFLTGRP_NAME;
        /// <summary>
        /// Defaults to CHF and is tagged for Int16 encoding.
        /// </summary>
        [ObjMember(PrsDbtAssign.EField.fldINVCURRENCY, EBtonSegment.Value, EBtonValue.Int16)]
        ECurrency m_fldINVCURRENCY = ECurrency.CHF;
        [ObjMember(PrsDbtAssign.EField.fldINVEXPORT, EBtonSegment.Value, EBtonValue.Boolean)]
        bool m_fldINVEXPORT;
        [ObjMember(PrsDbtAssign.EField.fldINVLANGUAGE, EBtonSegment.Value, EBtonValue.Byte)]
        ELanguage m_fldINVLANGUAGE;
        /// <summary>
        /// A value of 0 stands for no owner; the keyINVOWNER setter tests for exactly this value.
        /// </summary>
        [ObjMember(PrsDbtAssign.EField.keyINVOWNER, EBtonSegment.Value, EBtonValue.Int32)]
        int m_keyINVOWNER;
        [ObjMember(PrsDbtAssign.EField.vrtINVOWNER_KEY, EBtonSegment.None, EBtonValue.None)]
        string m_vrtINVOWNER_KEY;
        [ObjMember(PrsDbtAssign.EField.vrtINVOWNER_NAME, EBtonSegment.None, EBtonValue.None)]
        string m_vrtINVOWNER_NAME;
        /// <summary>
        /// Starts as an empty array rather than null, so code reading the banks before they are
        /// resolved gets zero entries.
        /// </summary>
        [ObjMember(PrsDbtAssign.EField.vrtINVOWNER_BANKS, EBtonSegment.None, EBtonValue.None)]
        FinBanAssign[] m_vrtINVOWNER_BANKS = new FinBanAssign[0];
        /// <summary>
        /// The three job-role keys are plain ints, and each one is resolved through its own
        /// ERelation value into a key and a name field.
        /// </summary>
        [ObjMember(PrsDbtAssign.EField.keyJOBLEADER, EBtonSegment.Value, EBtonValue.Int32)]
        int m_keyJOBLEADER;
        [ObjMember(PrsDbtAssign.EField.vrtJOBLEADER_KEY, EBtonSegment.None, EBtonValue.None)]
        string m_vrtJOBLEADER_KEY;
        [ObjMember(PrsDbtAssign.EField.vrtJOBLEADER_NAME, EBtonSegment.None, EBtonValue.None)]
        string m_vrtJOBLEADER_NAME;
        [ObjMember(PrsDbtAssign.EField.keyJOBDEPUTY, EBtonSegment.Value, EBtonValue.Int32)]
        int m_keyJOBDEPUTY;
        [ObjMember(PrsDbtAssign.EField.vrtJOBDEPUTY_KEY, EBtonSegment.None, EBtonValue.None)]
        string m_vrtJOBDEPUTY_KEY;
        [ObjMember(PrsDbtAssign.EField.vrtJOBDEPUTY_NAME, EBtonSegment.None, EBtonValue.None)]
        string m_vrtJOBDEPUTY_NAME;
        [ObjMember(PrsDbtAssign.EField.keyJOBOBSERVER, EBtonSegment.Value, EBtonValue.Int32)]
        int m_keyJOBOBSERVER;
        [ObjMember(PrsDbtAssign.EField.vrtJOBOBSERVER_KEY, EBtonSegment.None, EBtonValue.None)]
        string m_vrtJOBOBSERVER_KEY;
        [ObjMember(PrsDbtAssign.EField.vrtJOBOBSERVER_NAME, EBtonSegment.None, EBtonValue.None)]
        string m_vrtJOBOBSERVER_NAME;
        [ObjMember(PrsDbtAssign.EField.keyDBTACCDATA, EBtonSegment.Value, EBtonValue.Int32)]
        int m_keyDBTACCDATA;
        [ObjMember(PrsDbtAssign.EField.vrtDBTACCDATA_KEY, EBtonSegment.None, EBtonValue.None)]
        string m_vrtDBTACCDATA_KEY;
        [ObjMember(PrsDbtAssign.EField.vrtDBTACCDATA_NAME, EBtonSegment.None, EBtonValue.None)]
        string m_vrtDBTACCDATA_NAME;
        [ObjMember(PrsDbtAssign.EField.keyDBTPAYTERM, EBtonSegment.Value, EBtonValue.Int32)]
        int m_keyDBTPAYTERM;
        [ObjMember(PrsDbtAssign.EField.vrtDBTPAYTERM_KEY, EBtonSegment.None, EBtonValue.None)]
        string m_vrtDBTPAYTERM_KEY;
        [ObjMember(PrsDbtAssign.EField.vrtDBTPAYTERM_NAME, EBtonSegment.None, EBtonValue.None)]
        string m_vrtDBTPAYTERM_NAME;
        /// <summary>
        /// Unlike the other key fields it has no ObjForeign relation and no vrt... partners; the
        /// keyINVOWNER setter resets it.
        /// </summary>
        [ObjMember(PrsDbtAssign.EField.keyDBTPAYDEST, EBtonSegment.Value, EBtonValue.Int32)]
        int m_keyDBTPAYDEST;
        [ObjMember(PrsDbtAssign.EField.fldINVDIFFMODE, EBtonSegment.Value, EBtonValue.Byte)]
        EInvDiffMode m_fldINVDIFFMODE;
        [ObjMember(PrsDbtAssign.EField.fldINVINTERVAL, EBtonSegment.Value, EBtonValue.Byte)]
        EInvInterval m_fldINVINTERVAL;
        /// <summary>
        /// Nullable, so it has three states: null, true and false; it is tagged NullableBoolean to
        /// match.
        /// </summary>
        [ObjMember(PrsDbtAssign.EField.fldINVREADYNOW, EBtonSegment.Value, EBtonValue.NullableBoolean)]
        bool? m_fldINVREADYNOW;
        #endregion
        #region Constructors
        static PrsDbtAssign()
        {
        }
        /// <summary>
        /// Leaves every member at its field initializer, for example fldPRJTYPE External,
        /// fldINVCURRENCY CHF and an empty bank array.
        /// </summary>
        public PrsDbtAssign()
        {
        }
        /// <summary>
        /// Field initializers run before this body, so any member that ReadBtonTag does not assign
        /// keeps its initializer default.
        /// </summary>
        public PrsDbtAssign(byte[] rawBytes)
        {
            ReadBtonTag(rawBytes);
        }
        #endregion
        #region Object Properties
        /// <summary>
        /// Gets or sets the <c>fldKEY</c> field.
        /// </summary>
        [ObjProperty(PrsDbtAssign.EField.fldKEY, EObjFldDisplay.Left16, InputLength = 16)]
        public string fldKEY
        {
            get
            {
                return m_fldKEY;
            }
            set
            {
                // Goes through SetObjPropValue with the EField id, as every setter here does,
                // rather than writing the field directly.
                SetObjPropValue(EField.fldKEY, ref m_fldKEY, value);
            }
        }

        /// <summary>
        /// Gets or sets the <c>lngNAME</c> field.
        /// </summary>
        [ObjProperty(PrsDbtAssign.EField.lngNAME, IsCultureText = true)]
        public string lngNAME
        {
            get
            {
                return m_lngNAME;
            }
            set
            {
                SetObjPropValue(EField.lngNAME, ref m_lngNAME, value);
                // Writes m_vrtNAME directly instead of through the vrtNAME property, whose setter
                // would merge the text back into lngNAME. Example: if lngNAME holds texts for two
                // cultures, vrtNAME becomes the one for RecCULTURE.
                m_vrtNAME = m_lngNAME.GetTextCulture(RecCULTURE);
            }
        }
        /// <summary>
        /// Gets or sets the <c>vrtNAME</c> field.
        /// </summary>
        [ObjProperty(PrsDbtAssign.EField.vrtNAME, EObjFldDisplay.Left16)]
        public string vrtNAME
        {
            get
            {
                return m_vrtNAME;
            }
            set
            {
                // Stores the new single-culture text first, because the next step reads m_vrtNAME
                // to build the merged string.
                SetObjPropValue(EField.vrtNAME, ref m_vrtNAME, value);
                // Replaces only the RecCULTURE part of the multi-culture string with the new text
                // and keeps the texts for other cultures.
                string lngName = m_lngNAME.SetTextCulture(RecCULTURE, m_vrtNAME);
                // Sets m_lngNAME through SetObjPropValue rather than through the lngNAME property,
                // whose setter would recompute vrtNAME from the merged string.
                SetObjPropValue(EField.lngNAME, ref m_lngNAME, lngName);
            }
        }

        /// <summary>
        /// Gets or sets the <c>fldPRJTYPE</c> field.
        /// </summary>
        [ObjProperty(PrsDbtAssign.EField.fldPRJTYPE)]
        public EInvPrjType fldPRJTYPE
        {
            get
            {
                return m_fldPRJTYPE;
            }
            set
            {
                SetObjPropValue(EField.fldPRJTYPE, ref m_fldPRJTYPE, value);
            }
        }

        /// <summary>
        /// Gets or sets the <c>fldPRJFILTER</c> field.
        /// </summary>
        [ObjProperty(PrsDbtAssign.EField.fldPRJFILTER)]
        public EAdrPrjFilter fldPRJFILTER
        {
            get
            {
                return m_fldPRJFILTER;
            }
            set
            {
                SetObjPropValue(EField.fldPRJFILTER, ref m_fldPRJFILTER, value);

                // Tests the stored field after the set. A zero filter resets the filter type
                // through its property, so that change also passes through SetObjPropValue; a
                // non-zero filter leaves fldPRJFLTTYPE as it is.
                if (m_fldPRJFILTER == 0)
                {
                    // clear project filter fields
                    fldPRJFLTTYPE = 0;
                }
            }
        }

        /// <summary>
        /// Gets or sets the <c>fldPRJFLTTYPE</c> field.
        /// </summary>
        [ObjProperty(PrsDbtAssign.EField.fldPRJFLTTYPE)]
        public EPrjFltType fldPRJFLTTYPE
        {
            get
            {
                return m_fldPRJFLTTYPE;
            }
            set
            {
                // This setter has no side effects, so a filter type can be set while fldPRJFILTER
                // is zero; it is reset only when the filter is next set to zero.
                SetObjPropValue(EField.fldPRJFLTTYPE, ref m_fldPRJFLTTYPE, value);
            }
        }

        /// <summary>
        /// Gets or sets the <c>vrtPRJFLTGRP_NAME</c> field.
        /// </summary>
        [ObjProperty(PrsDbtAssign.EField.vrtPRJFLTGRP_NAME, EObjFldDisplay.Left8)]
        public string vrtPRJFLTGRP_NAME
        {
            get
            {
                // Reads through GetObjPropValue instead of returning the field; this property
                // carries no ObjResult attribute, unlike the relation-backed vrt... properties.
                return GetObjPropValue(EField.vrtPRJFLTGRP_NAME, ref m_vrtPRJFLTGRP_NAME);
            }
            set
            {
                SetObjPropValue(EField.vrtPRJFLTGRP_NAME, ref m_vrtPRJFLTGRP_NAME, value);
            }
        }

        /// <summary>
        /// Gets or sets the <c>fldINVCURRENCY</c> field.
        /// </summary>
        [ObjProperty(PrsDbtAssign.EField.fldINVCURRENCY)]
        public ECurrency fldINVCURRENCY
        {
            get
            {
                return m_fldINVCURRENCY;
            }
            set
            {
                SetObjPropValue(EField.fldINVCURRENCY, ref m_fldINVCURRENCY, value);
            }
        }

        /// <summary>
        /// Gets or sets the <c>fldINVEXPORT</c> field.
        /// </summary>
        [ObjProperty(PrsDbtAssign.EField.fldINVEXPORT)]
        public bool fldINVEXPORT
        {
            get
            {
                return m_fldINVEXPORT;
            }
            set
            {
                SetObjPropValue(EField.fldINVEXPORT, ref m_fldINVEXPORT, value);
            }
        }

        /// <summary>
        /// Gets or sets the <c>fldINVLANGUAGE</c> field.
        /// </summary>
        [ObjProperty(PrsDbtAssign.EField.fldINVLANGUAGE, EObjFldDisplay.Left12)]
        public ELanguage fldINVLANGUAGE
        {
            get
            {
                return m_fldINVLANGUAGE;
            }
            set
            {
                SetObjPropValue(EField.fldINVLANGUAGE, ref m_fldINVLANGUAGE, value);
            }
        }

        /// <summary>
        /// Gets or sets the <c>keyINVOWNER</c> field.
        /// </summary>
        [ObjProperty(PrsDbtAssign.EField.keyINVOWNER)]
        [ObjForeign(ERelation.SysOrgData, typeof(SysOrgData))]
        public int keyINVOWNER
        {
            get
            {
                return m_keyINVOWNER;
            }
            set
            {
                // The new owner is stored before the zero check below, which reads the stored
                // field.
                SetObjPropValue(EField.keyINVOWNER, ref m_keyINVOWNER, value);

                // Runs only when CfgGlobal.Current.IsAppClient is true; in any other case clearing
                // the owner leaves keyDBTPAYDEST untouched. A non-zero owner never changes the pay
                // destination.
                if (CfgGlobal.Current.IsAppClient)
                {
                    // when owner will be null
                    // the finance account cannot be defined for debit
                    // then the assignment don't need information for pay destination
                    // also, the payment destination rely per each finance account
                    if (m_keyINVOWNER == 0)
                        keyDBTPAYDEST = 0;
                }
            }
        }

        /// <summary>
        /// Gets or sets the <c>vrtINVOWNER_KEY</c> field.
        /// </summary>
        [ObjProperty(PrsDbtAssign.EField.vrtINVOWNER_KEY, EObjFldDisplay.Left8)]
        [ObjResult(ERelation.SysOrgData, SysOrgData.EField.vrtADRPRS_KEY)]
        public string vrtINVOWNER_KEY
        {
            get
            {
                // Its ObjResult links it through the SysOrgData relation, whose key is
                // keyINVOWNER, to SysOrgData.vrtADRPRS_KEY.
                return GetObjPropValue(EField.vrtINVOWNER_KEY, ref m_vrtINVOWNER_KEY);
            }
            set
            {
                SetObjPropValue(EField.vrtINVOWNER_KEY, ref m_vrtINVOWNER_KEY, value);
            }
        }

        /// <summary>
        /// Gets or sets the <c>vrtINVOWNER_NAME</c> field.
        /// </summary>
        [ObjProperty(PrsDbtAssign.EField.vrtINVOWNER_NAME, EObjFldDisplay.Left24)]
        [ObjResult(ERelation.SysOrgData, SysOrgData.EField.vrtADRPRS_NAME)]
        public string vrtINVOWNER_NAME
        {
            get
            {
                // Filled through the same SysOrgData relation as vrtINVOWNER_KEY, taking
                // SysOrgData.vrtADRPRS_NAME.
                return GetObjPropValue(EField.vrtINVOWNER_NAME, ref m_vrtINVOWNER_NAME);
            }
            set
            {
                SetObjPropValue(EField.vrtINVOWNER_NAME, ref m_vrtINVOWNER_NAME, value);
            }
        }

        /// <summary>
        /// Gets or sets the <c>vrtINVOWNER_BANKS</c> field.
        /// </summary>
        /// <remarks>
        ///    Bankverbindungen
        /// </remarks>
        [ObjProperty(PrsDbtAssign.EField.vrtINVOWNER_BANKS, EObjFldDisplay.Hidden)]
        [ObjResult(ERelation.SysOrgData, SysOrgData.EField.fldBANASSIGNS)]
        public FinBanAssign[] vrtINVOWNER_BANKS
        {
            get
            {
                // Resolved from SysOrgData.fldBANASSIGNS through the owner relation; the property
                // is marked Hidden for display.
                return GetObjPropValue(EField.vrtINVOWNER_BANKS, ref m_vrtINVOWNER_BANKS);
            }
            set
            {
                SetObjPropValue(EField.vrtINVOWNER_BANKS, ref m_vrtINVOWNER_BANKS, value);
            }
        }

        /// <summary>
        /// Gets or sets the <c>keyJOBLEADER</c> field.
        /// </summary>
        [ObjProperty(PrsDbtAssign.EField.keyJOBLEADER, EObjFldDisplay.Int4)]
        [ObjForeign(ERelation.SysUsrLeader, typeof(SysUsrData))]
        public int keyJOBLEADER
        {
            get
            {
                return m_keyJOBLEADER;
            }
            set
            {
                // Plain int key, like deputy and observer below; its ObjForeign ties it to
                // SysUsrData through SysUsrLeader, and the setter has no side effects.
                SetObjPropValue(EField.keyJOBLEADER, ref m_keyJOBLEADER, value);
            }
        }

        /// <summary>
        /// Gets or sets the <c>vrtJOBLEADER_KEY</c> field.
        /// </summary>
        [ObjProperty(PrsDbtAssign.EField.vrtJOBLEADER_KEY, EObjFldDisplay.Left8)]
        [ObjResult(ERelation.SysUsrLeader, SysUsrData.EField.fldKEY)]
        public string vrtJOBLEADER_KEY
        {
            get
            {
                // Comes from SysUsrData.fldKEY through the SysUsrLeader relation, so it follows
                // keyJOBLEADER and not the deputy or observer key.
                return GetObjPropValue(EField.vrtJOBLEADER_KEY, ref m_vrtJOBLEADER_KEY);
            }
            set
            {
                SetObjPropValue(EField.vrtJOBLEADER_KEY, ref m_vrtJOBLEADER_KEY, value);
            }
        }

        /// <summary>
        /// Gets or sets the <c>vrtJOBLEADER_NAME</c> field.
        /// </summary>
        [ObjProperty(PrsDbtAssign.EField.vrtJOBLEADER_NAME, EObjFldDisplay.Left8)]
        [ObjResult(ERelation.SysUsrLeader, SysUsrData.EField.fldNAME)]
        public string vrtJOBLEADER_NAME
        {
            get
            {
                return GetObjPropValue(EField.vrtJOBLEADER_NAME, ref m_vrtJOBLEADER_NAME);
            }
            set
            {
                SetObjPropValue(EField.vrtJOBLEADER_NAME, ref m_vrtJOBLEADER_NAME, value);
            }
        }

        /// <summary>
        /// Gets or sets the <c>keyJOBDEPUTY</c> field.
        /// </summary>
        [ObjProperty(PrsDbtAssign.EField.keyJOBDEPUTY, EObjFldDisplay.Int4)]
        [ObjForeign(ERelation.SysUsrDeputy, typeof(SysUsrData))]
        public int keyJOBDEPUTY
        {
            get
            {
                return m_keyJOBDEPUTY;
            }
            set
            {
                SetObjPropValue(EField.keyJOBDEPUTY, ref m_keyJOBDEPUTY, value);
            }
        }

        /// <summary>
        /// Gets or sets the <c>vrtJOBDEPUTY_KEY</c> field.
        /// </summary>
        [ObjProperty(PrsDbtAssign.EField.vrtJOBDEPUTY_KEY, EObjFldDisplay.Left8)]
        [ObjResult(ERelation.SysUsrDeputy, SysUsrData.EField.fldKEY)]
        public string vrtJOBDEPUTY_KEY
        {
            get
            {
                // Same pattern as the leader fields, but through SysUsrDeputy, so it tracks
                // keyJOBDEPUTY.
                return GetObjPropValue(EField.vrtJOBDEPUTY_KEY, ref m_vrtJOBDEPUTY_KEY);
            }
            set
            {
                SetObjPropValue(EField.vrtJOBDEPUTY_KEY, ref m_vrtJOBDEPUTY_KEY, value);
            }
        }

        /// <summary>
        /// Gets or sets the <c>vrtJOBDEPUTY_NAME</c> field.
        /// </summary>
        [ObjProperty(PrsDbtAssign.EField.vrtJOBDEPUTY_NAME, EObjFldDisplay.Left8)]
        [ObjResult(ERelation.SysUsrDeputy, SysUsrData.EField.fldNAME)]
        public string vrtJOBDEPUTY_NAME
        {
            get
            {
                return GetObjPropValue(EField.vrtJOBDEPUTY_NAME, ref m_vrtJOBDEPUTY_NAME);
            }
            set
            {
                SetObjPropValue(EField.vrtJOBDEPUTY_NAME, ref m_vrtJOBDEPUTY_NAME, value);
            }
        }

        /// <summary>
        /// Gets or sets the <c>keyJOBOBSERVER</c> field.
        /// </summary>
        [ObjProperty(PrsDbtAssign.EField.keyJOBOBSERVER, EObjFldDisplay.Int4)]
        [ObjForeign(ERelation.SysUsrObserver, typeof(SysUsrData))]
        public int keyJOBOBSERVER
        {
            get
            {
                return m_keyJOBOBSERVER;
            }
            set
            {
                SetObjPropValue(EField.keyJOBOBSERVER, ref m_keyJOBOBSERVER, value);
            }
        }

        /// <summary>
        /// Gets or sets the <c>vrtJOBOBSERVER_KEY</c> field.
        /// </summary>
        [ObjProperty(PrsDbtAssign.EField.vrtJOBOBSERVER_KEY, EObjFldDisplay.Left8)]
        [ObjResult(ERelation.SysUsrObserver, SysUsrData.EField.fldKEY)]
        public string vrtJOBOBSERVER_KEY
        {
            get
            {
                // Through SysUsrObserver, so it tracks keyJOBOBSERVER.
                return GetObjPropValue(EField.vrtJOBOBSERVER_KEY, ref m_vrtJOBOBSERVER_KEY);
            }
            set
            {
                SetObjPropValue(EField.vrtJOBOBSERVER_KEY, ref m_vrtJOBOBSERVER_KEY, value);
            }
        }

        /// <summary>
        /// Gets or sets the <c>vrtJOBOBSERVER_NAME</c> field.
        /// </summary>
        [ObjProperty(PrsDbtAssign.EField.vrtJOBOBSERVER_NAME, EObjFldDisplay.Left8)]
        [ObjResult(ERelation.SysUsrObserver, SysUsrData.EField.fldNAME)]
        public string vrtJOBOBSERVER_NAME
        {
            get
            {
                return GetObjPropValue(EField.vrtJOBOBSERVER_NAME, ref m_vrtJOBOBSERVER_NAME);
            }
            set
            {
                SetObjPropValue(EField.vrtJOBOBSERVER_NAME, ref m_vrtJOBOBSERVER_NAME, value);
            }
        }

        /// <summary>
        /// Gets or sets the <c>keyDBTACCDATA</c> field.
        /// </summary>
        [ObjProperty(PrsDbtAssign.EField.keyDBTACCDATA)]
        [ObjForeign(ERelation.FinAccData, typeof(FinAccData))]
        public int keyDBTACCDATA
        {
            get
            {
                return m_keyDBTACCDATA;
            }
            set
            {
                // Linked by ObjForeign to FinAccData; vrtDBTACCDATA_KEY and vrtDBTACCDATA_NAME are
                // taken from that record's fldKEY and vrtNAME.
                SetObjPropValue(EField.keyDBTACCDATA, ref m_keyDBTACCDATA, value);
            }
        }

        /// <summary>
        /// Gets or sets the <c>vrtDBTACCDATA_KEY</c> field.
        /// </summary>
        [ObjProperty(PrsDbtAssign.EField.vrtDBTACCDATA_KEY)]
        [ObjResult(ERelation.FinAccData, FinAccData.EField.fldKEY)]
        public string vrtDBTACCDATA_KEY
        {
            get
            {
                return GetObjPropValue(EField.vrtDBTACCDATA_KEY, ref m_vrtDBTACCDATA_KEY);
            }
            set
            {
                SetObjPropValue(EField.vrtDBTACCDATA_KEY, ref m_vrtDBTACCDATA_KEY, value);
            }
        }

        /// <summary>
        /// Gets or sets the <c>vrtDBTACCDATA_NAME</c> field.
        /// </summary>
        [ObjProperty(PrsDbtAssign.EField.vrtDBTACCDATA_NAME)]
        [ObjResult(ERelation.FinAccData, FinAccData.EField.vrtNAME)]
        public string vrtDBTACCDATA_NAME
        {
            get
            {
                return GetObjPropValue(EField.vrtDBTACCDATA_NAME, ref m_vrtDBTACCDATA_NAME);
            }
            set
            {
                SetObjPropValue(EField.vrtDBTACCDATA_NAME, ref m_vrtDBTACCDATA_NAME, value);
            }
        }

        /// <summary>
        /// Gets or sets the <c>keyDBTPAYTERM</c> field.
        /// </summary>
        [ObjProperty(PrsDbtAssign.EField.keyDBTPAYTERM)]
        [ObjForeign(ERelation.FinTerData, typeof(FinTerData))]
        public int keyDBTPAYTERM
        {
            get
            {
                return m_keyDBTPAYTERM;
            }
            set
            {
                // Linked by ObjForeign to FinTerData; the two vrtDBTPAYTERM fields below are taken
                // from its fldKEY and vrtNAME.
                SetObjPropValue(EField.keyDBTPAYTERM, ref m_keyDBTPAYTERM, value);
            }
        }

        /// <summary>
        /// Gets or sets the <c>vrtDBTPAYTERM_KEY</c> field.
        /// </summary>
        [ObjProperty(PrsDbtAssign.EField.vrtDBTPAYTERM_KEY)]
        [ObjResult(ERelation.FinTerData, FinTerData.EField.fldKEY)]
        public string vrtDBTPAYTERM_KEY
        {
            get
            {
                return GetObjPropValue(EField.vrtDBTPAYTERM_KEY, ref m_vrtDBTPAYTERM_KEY);
            }
            set
            {
                SetObjPropValue(EField.vrtDBTPAYTERM_KEY, ref m_vrtDBTPAYTERM_KEY, value);
            }
        }

        /// <summary>
        /// Gets or sets the <c>vrtDBTPAYTERM_NAME</c> field.
        /// </summary>
        [ObjProperty(PrsDbtAssign.EField.vrtDBTPAYTERM_NAME)]
        [ObjResult(ERelation.FinTerData, FinTerData.EField.vrtNAME)]
        public string vrtDBTPAYTERM_NAME
        {
            get
            {
                return GetObjPropValue(EField.vrtDBTPAYTERM_NAME, ref m_vrtDBTPAYTERM_NAME);
            }
            set
            {
                SetObjPropValue(EField.vrtDBTPAYTERM_NAME, ref m_vrtDBTPAYTERM_NAME, value);
            }
        }

        /// <summary>
        /// Gets or sets the <c>keyDBTPAYDEST</c> field.
        /// </summary>
        [ObjProperty(PrsDbtAssign.EField.keyDBTPAYDEST)]
        public int keyDBTPAYDEST
        {
            get
            {
                return m_keyDBTPAYDEST;
            }
            set
            {
                // Setting it has no side effects; it is also cleared by the keyINVOWNER setter on
                // an app client when the owner becomes 0.
                SetObjPropValue(EField.keyDBTPAYDEST, ref m_keyDBTPAYDEST, value);
            }
        }

        /// <summary>
        /// Gets or sets the <c>fldINVDIFFMODE</c> field.
        /// </summary>
        [ObjProperty(PrsDbtAssign.EField.fldINVDIFFMODE)]
        public EInvDiffMode fldINVDIFFMODE
        {
            get
            {
                return m_fldINVDIFFMODE;
            }
            set
            {
                SetObjPropValue(EField.fldINVDIFFMODE, ref m_fldINVDIFFMODE, value);
            }
        }

        /// <summary>
        /// Gets or sets the <c>fldINVINTERVAL</c> field.
        /// </summary>
        [ObjProperty(PrsDbtAssign.EField.fldINVINTERVAL)]
        public EInvInterval fldINVINTERVAL
        {
            get
            {
                return m_fldINVINTERVAL;
            }
            set
            {
                SetObjPropValue(EField.fldINVINTERVAL, ref m_fldINVINTERVAL, value);
            }
        }
        /// <summary>
        /// Gets or sets the <c>fldINVREADYNOW</c> field.
        /// </summary>
        [ObjProperty(PrsDbtAssign.EField.fldINVREADYNOW, EObjFldDisplay.Boolean)]
        public Boolean? fldINVREADYNOW
        {
            get
            {
                // May return null, which is distinct from false.
                return m_fldINVREADYNOW;
            }
            set
            {
                SetObjPropValue(EField.fldINVREADYNOW, ref m_fldINVREADYNOW, value);
            }
        }

        public string vrtDISPLAY
        {
            get
            {
                // Joins key and name with one space; for example fldKEY K1 and vrtNAME Alpha give
                // K1 Alpha. An empty or null name still leaves the trailing space. This property
                // has no setter, ObjProperty attribute or EField entry.
                return $"{fldKEY} {vrtNAME}";
            }
        }
        #endregion
    }
    #endregion
}
