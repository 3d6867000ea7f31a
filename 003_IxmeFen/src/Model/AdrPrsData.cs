/*
 * Holds one address-book contact record: a person, a legal entity or a group, with names, spouse
 * and employer links, message, phone and address assignments, and identification numbers. Fields
 * whose ObjMember names the None segment are virtual; their getters rebuild them from other fields
 * on each read. Spouse and employer links live in two parallel arrays, a key array and a type
 * array, each kept as a stored copy and a working copy. UpdateLinkItems, run from
 * ManualPreProcessValues, clones the stored arrays into the working ones, and the vrtLNKSPOUSE and
 * vrtLNKEMPLOY setters then edit the working copies. LinkItemHasChanged compacts the working
 * arrays and compares them with the stored ones. The removal and server update hooks read the
 * scope flags and the TaxPrsData records that point at this record.
 */
using IxmeFen.Config;
using System;
using System.Linq;
using System.Diagnostics;
using System.Collections.Generic;

namespace IxmeFen.Model
{
    /// <summary>
    /// The debugger shows GetObjDisplay(true): the record key, fldKEY, the display name and RecGUID
    /// in "N" format, which is 32 hex digits with no hyphens.
    /// </summary>
    [DebuggerDisplay("{GetObjDisplay(true)}")]
    [Store.RawStore(Defines.ERawStore.MEM, Defines.EObjEnum.AdrPrsData, false, RawBlockSize = 128)]
    public class AdrPrsData : Objects.ObjData<AdrPrsData>
    {
        #region === Field Members =================================================================

        /// <summary>
        /// Carries a HashDuplicate index, unlike the SortUnique index on fldKEY further down.
        /// </summary>
        [Objects.ObjIndex(Objects.EIndexType.HashDuplicate)]
        [Objects.ObjMember(EField.fldAPPPRS, Serializer.EBtonSegment.Value, Serializer.EBtonValue.Int32)]
        private Defines.EAppPrs m_fldAPPPRS;
        /// <summary>
        /// Flag set written as UInt32. The seven vrtIS* booleans below are all read from this value
        /// and are never stored on their own.
        /// </summary>
        [Objects.ObjMember(EField.fldSCOPE, Serializer.EBtonSegment.Value, Serializer.EBtonValue.UInt32)]
        private Defines.EAdrScope m_fldSCOPE;
        /// <summary>
        /// Virtual: the backing field only caches the last value the getter derived from fldSCOPE.
        /// </summary>
        [Objects.ObjMember(EField.vrtISCLIENT, Serializer.EBtonSegment.None, Serializer.EBtonValue.None)]
        private bool m_vrtISCLIENT;
        [Objects.ObjMember(EField.vrtISSUPPLIER, Serializer.EBtonSegment.None, Serializer.EBtonValue.None)]
        private bool m_vrtISSUPPLIER;
        [Objects.ObjMember(EField.vrtISASSET, Serializer.EBtonSegment.None, Serializer.EBtonValue.None)]
        private bool m_vrtISASSET;
        [Objects.ObjMember(EField.vrtISCONTRACT, Serializer.EBtonSegment.None, Serializer.EBtonValue.None)]
        private bool m_vrtISCONTRACT;
        [Objects.ObjMember(EField.vrtISADMIN, Serializer.EBtonSegment.None, Serializer.EBtonValue.None)]
        private bool m_vrtISADMIN;
        /// <summary>
        /// Read by ClientCheckRemoval to block removal, and named by the UpdateField command that
        /// ServerUpdateCmd handles.
        /// </summary>
        [Objects.ObjMember(EField.vrtISTAX, Serializer.EBtonSegment.None, Serializer.EBtonValue.None)]
        private bool m_vrtISTAX;
        /// <summary>
        /// When set, ClientCheckRemoval blocks removal before the Tax flag is even checked.
        /// </summary>
        [Objects.ObjMember(EField.vrtISSALARY, Serializer.EBtonSegment.None, Serializer.EBtonValue.None)]
        private bool m_vrtISSALARY;
        /// <summary>
        /// Written as a Byte. vrtISHUMAN, vrtISLEGAL, vrtISGROUP and vrtCLR_GENDER are all derived
        /// from this value.
        /// </summary>
        [Objects.ObjMember(EField.fldENTITY, Serializer.EBtonSegment.Value, Serializer.EBtonValue.Byte)]
        private Defines.EAdrSex m_fldENTITY;
        /// <summary>
        /// Derived from fldENTITY. Both link properties, vrtLNKSPOUSE and vrtLNKEMPLOY, do nothing
        /// unless it is true.
        /// </summary>
        [Objects.ObjMember(EField.vrtISHUMAN, Serializer.EBtonSegment.None, Serializer.EBtonValue.None)]
        private bool m_vrtISHUMAN;
        [Objects.ObjMember(EField.vrtISLEGAL, Serializer.EBtonSegment.None, Serializer.EBtonValue.None)]
        private bool m_vrtISLEGAL;
        [Objects.ObjMember(EField.vrtISGROUP, Serializer.EBtonSegment.None, Serializer.EBtonValue.None)]
        private bool m_vrtISGROUP;
        [Objects.ObjMember(EField.fldLEGALTYPE, Serializer.EBtonSegment.Value, Serializer.EBtonValue.Byte)]
        private Defines.EPrsLegal m_fldLEGALTYPE;
        /// <summary>
        /// The spouse fields have no initializer, so they start as null, whereas the main name
        /// fields start as empty strings.
        /// </summary>
        [Objects.ObjMember(EField.fldSPOUSE_NAMEPREFIX, Serializer.EBtonSegment.Value, Serializer.EBtonValue.String)]
        private string m_fldSPOUSE_NAMEPREFIX;
        [Objects.ObjMember(EField.fldSPOUSE_FIRSTNAME, Serializer.EBtonSegment.Value, Serializer.EBtonValue.String)]
        private string m_fldSPOUSE_FIRSTNAME;
        [Objects.ObjMember(EField.fldSPOUSE_MIDNAME, Serializer.EBtonSegment.Value, Serializer.EBtonValue.String)]
        private string m_fldSPOUSE_MIDNAME;
        [Objects.ObjMember(EField.fldSPOUSE_LASTNAME, Serializer.EBtonSegment.Value, Serializer.EBtonValue.String)]
        private string m_fldSPOUSE_LASTNAME;
        [Objects.ObjMember(EField.fldSPOUSE_BIRTHDATE, Serializer.EBtonSegment.Value, Serializer.EBtonValue.DateOnly)]
        private DateOnly? m_fldSPOUSE_BIRTHDATE;
        /// <summary>
        /// Virtual: either the linked spouse's line or a name built from the spouse first and last
        /// name fields.
        /// </summary>
        [Objects.ObjMember(EField.vrtSPOUSE_DISPLAYNAME, Serializer.EBtonSegment.None, Serializer.EBtonValue.None)]
        private string m_vrtSPOUSE_DISPLAYNAME;
        /// <summary>
        /// Key of the linked spouse record, with 0 for no link. On a client the getter derives it
        /// from the working link arrays.
        /// </summary>
        [Objects.ObjMember(EField.vrtLNKSPOUSE, Serializer.EBtonSegment.None, Serializer.EBtonValue.None)]
        private int m_vrtLNKSPOUSE;
        /// <summary>
        /// Key of the linked employer record, with 0 for no link, derived the same way as
        /// vrtLNKSPOUSE.
        /// </summary>
        [Objects.ObjMember(EField.vrtLNKEMPLOY, Serializer.EBtonSegment.None, Serializer.EBtonValue.None)]
        private int m_vrtLNKEMPLOY;
        /// <summary>
        /// Filled through the AdrPrsSpouse relation result, not derived locally.
        /// </summary>
        [Objects.ObjMember(EField.vrtLNKSPOUSE_LINE, Serializer.EBtonSegment.None, Serializer.EBtonValue.None)]
        private string m_vrtLNKSPOUSE_LINE;
        /// <summary>
        /// These five spouse values use the Decor segment with a real value type, unlike the
        /// None-segment virtuals. Their properties take them from the linked spouse record through
        /// ObjResult.
        /// </summary>
        [Objects.ObjMember(EField.vrtSPOUSE_NAMEPREFIX, Serializer.EBtonSegment.Decor, Serializer.EBtonValue.String)]
        private string m_vrtSPOUSE_NAMEPREFIX;
        [Objects.ObjMember(EField.vrtSPOUSE_FIRSTNAME, Serializer.EBtonSegment.Decor, Serializer.EBtonValue.String)]
        private string m_vrtSPOUSE_FIRSTNAME;
        [Objects.ObjMember(EField.vrtSPOUSE_MIDNAME, Serializer.EBtonSegment.Decor, Serializer.EBtonValue.String)]
        private string m_vrtSPOUSE_MIDNAME;
        [Objects.ObjMember(EField.vrtSPOUSE_LASTNAME, Serializer.EBtonSegment.Decor, Serializer.EBtonValue.String)]
        private string m_vrtSPOUSE_LASTNAME;
        [Objects.ObjMember(EField.vrtSPOUSE_BIRTHDATE, Serializer.EBtonSegment.Decor, Serializer.EBtonValue.DateOnly)]
        private DateOnly? m_vrtSPOUSE_BIRTHDATE;
        [Objects.ObjMember(EField.vrtLNKEMPLOY_LINE, Serializer.EBtonSegment.None, Serializer.EBtonValue.None)]
        private string m_vrtLNKEMPLOY_LINE;
        /// <summary>
        /// Has no initializer, so it can be null, unlike the message, phone and address assignment
        /// arrays further down.
        /// </summary>
        [Objects.ObjMember(EField.fldDBTASSIGNS, Serializer.EBtonSegment.Value, Serializer.EBtonValue.Container, ObjContent = Serializer.EBtonContent.Array, SubValType = Serializer.EBtonValue.Container)]
        private PrsDbtAssign[] m_fldDBTASSIGNS;
        [Objects.ObjMember(EField.fldCDTASSIGNS, Serializer.EBtonSegment.Value, Serializer.EBtonValue.Container, ObjContent = Serializer.EBtonContent.Array, SubValType = Serializer.EBtonValue.Container)]
        private PrsTortezaAssign[] m_fldCDTASSIGNS;
        /// <summary>
        /// Nullable. vrtBIRTHDATE writes this field after clamping future dates.
        /// </summary>
        [Objects.ObjMember(EField.fldBIRTHDATE, Serializer.EBtonSegment.Value, Serializer.EBtonValue.DateOnly)]
        private DateOnly? m_fldBIRTHDATE;
        [Objects.ObjMember(EField.fldDEATHDATE, Serializer.EBtonSegment.Value, Serializer.EBtonValue.DateOnly)]
        private DateOnly? m_fldDEATHDATE;
        [Objects.ObjMember(EField.fldORIGINCTRY, Serializer.EBtonSegment.Value, Serializer.EBtonValue.Int16)]
        private Defines.ECountry m_fldORIGINCTRY;
        [Objects.ObjMember(EField.fldCITIZENCTRY, Serializer.EBtonSegment.Value, Serializer.EBtonValue.Int16)]
        private Defines.ECountry m_fldCITIZENCTRY;
        [Objects.ObjMember(EField.fldLANGUAGE, Serializer.EBtonSegment.Value, Serializer.EBtonValue.Byte)]
        private Defines.ELanguage m_fldLANGUAGE;
        [Objects.ObjMember(EField.fldLANGUAGES, Serializer.EBtonSegment.Value, Serializer.EBtonValue.UInt32)]
        private Defines.ELanguages m_fldLANGUAGES;
        [Objects.ObjMember(EField.fldRELIGION, Serializer.EBtonSegment.Value, Serializer.EBtonValue.Byte)]
        private Defines.EReligion m_fldRELIGION;
        [Objects.ObjMember(EField.fldCONFESSION, Serializer.EBtonSegment.Value, Serializer.EBtonValue.Byte)]
        private Defines.EConfession m_fldCONFESSION;
        /// <summary>
        /// The three identification strings have no initializer and start as null. SetValidators
        /// attaches a format check to each of them.
        /// </summary>
        [Objects.ObjMember(EField.fldCHUID, Serializer.EBtonSegment.Value, Serializer.EBtonValue.String)]
        private string m_fldCHUID;
        [Objects.ObjMember(EField.fldCHZEFIX, Serializer.EBtonSegment.Value, Serializer.EBtonValue.String)]
        private string m_fldCHZEFIX;
        [Objects.ObjMember(EField.fldCHSSN, Serializer.EBtonSegment.Value, Serializer.EBtonValue.String)]
        private string m_fldCHSSN;
        /// <summary>
        /// On a client, setting a nonempty fldCHSSN switches this flag off.
        /// </summary>
        [Objects.ObjMember(EField.fldCHSSN_NONE, Serializer.EBtonSegment.Value, Serializer.EBtonValue.Boolean)]
        private bool m_fldCHSSN_NONE;
        /// <summary>
        /// Virtual: a colour and glyph string picked from fldENTITY.
        /// </summary>
        [Objects.ObjMember(EField.vrtCLR_GENDER, Serializer.EBtonSegment.None, Serializer.EBtonValue.None)]
        private string m_vrtCLR_GENDER;

        /// <summary>
        /// Sorted unique index. SetValidators also registers CheckUniqueIndex for this field.
        /// </summary>
        [Objects.ObjIndex(Objects.EIndexType.SortUnique)]
        [Objects.ObjMember(EField.fldKEY, Serializer.EBtonSegment.Value, Serializer.EBtonValue.String)]
        private string m_fldKEY = string.Empty;
        [Objects.ObjMember(EField.fldLEGALNAME, Serializer.EBtonSegment.Value, Serializer.EBtonValue.String)]
        private string m_fldLEGALNAME = string.Empty;
        [Objects.ObjMember(EField.fldFIRSTNAME, Serializer.EBtonSegment.Value, Serializer.EBtonValue.String)]
        private string m_fldFIRSTNAME = string.Empty;
        [Objects.ObjMember(EField.fldMIDNAME, Serializer.EBtonSegment.Value, Serializer.EBtonValue.String)]
        private string m_fldMIDNAME = string.Empty;
        [Objects.ObjMember(EField.fldLASTNAME, Serializer.EBtonSegment.Value, Serializer.EBtonValue.String)]
        private string m_fldLASTNAME = string.Empty;
        [Objects.ObjMember(EField.fldMAIDENNAME, Serializer.EBtonSegment.Value, Serializer.EBtonValue.String)]
        private string m_fldMAIDENNAME = string.Empty;
        [Objects.ObjMember(EField.fldNAMEPREFIX, Serializer.EBtonSegment.Value, Serializer.EBtonValue.String)]
        private string m_fldNAMEPREFIX = string.Empty;
        [Objects.ObjMember(EField.fldNAMESUFFIX, Serializer.EBtonSegment.Value, Serializer.EBtonValue.String)]
        private string m_fldNAMESUFFIX = string.Empty;
        [Objects.ObjMember(EField.fldINFOLINE, Serializer.EBtonSegment.Value, Serializer.EBtonValue.String)]
        private string m_fldINFOLINE = string.Empty;
        /// <summary>
        /// Rebuilt from the legal, first and last names on every read.
        /// </summary>
        [Objects.ObjMember(EField.vrtDISPLAYNAME, Serializer.EBtonSegment.None, Serializer.EBtonValue.None)]
        private string m_vrtDISPLAYNAME = string.Empty;
        [Objects.ObjMember(EField.fldEMPLOYER, Serializer.EBtonSegment.Value, Serializer.EBtonValue.String)]
        private string m_fldEMPLOYER = string.Empty;
        /// <summary>
        /// Stored link keys. Position i pairs with position i in arrLNKTYPES, so the two arrays
        /// must keep the same length and order.
        /// </summary>
        [Objects.ObjMember(EField.arrLNKITEMS, Serializer.EBtonSegment.Value, Serializer.EBtonValue.Container, ObjContent = Serializer.EBtonContent.Array, SubValType = Serializer.EBtonValue.Int32)]
        private int[] m_arrLNKITEMS = new int[0];
        /// <summary>
        /// Working copy of arrLNKITEMS that the link setters edit. It starts as an empty array and
        /// is replaced by a clone in UpdateLinkItems.
        /// </summary>
        [Objects.ObjMember(EField.vrtLNKITEMS, Serializer.EBtonSegment.None, Serializer.EBtonValue.None)]
        private int[] m_vrtLNKITEMS = new int[0];
        /// <summary>
        /// Stored link types, parallel to arrLNKITEMS.
        /// </summary>
        [Objects.ObjMember(EField.arrLNKTYPES, Serializer.EBtonSegment.Value, Serializer.EBtonValue.Container, ObjContent = Serializer.EBtonContent.Array, SubValType = Serializer.EBtonValue.Byte)]
        private Defines.EAdrLnkType[] m_arrLNKTYPES = new Defines.EAdrLnkType[0];
        /// <summary>
        /// Working copy of arrLNKTYPES, kept parallel to vrtLNKITEMS by every edit in this class.
        /// </summary>
        [Objects.ObjMember(EField.vrtLNKTYPES, Serializer.EBtonSegment.None, Serializer.EBtonValue.None)]
        private Defines.EAdrLnkType[] m_vrtLNKTYPES = new Defines.EAdrLnkType[0];
        [Objects.ObjMember(EField.fldMSGNOTES, Serializer.EBtonSegment.Value, Serializer.EBtonValue.String)]
        private string m_fldMSGNOTES = string.Empty;
        /// <summary>
        /// The message, phone and address arrays start empty. The Add*Item methods also handle a
        /// null array.
        /// </summary>
        [Objects.ObjMember(EField.fldMSGASSIGNS, Serializer.EBtonSegment.Value, Serializer.EBtonValue.Container, ObjContent = Serializer.EBtonContent.Array, SubValType = Serializer.EBtonValue.Container)]
        private AdrMsgAssign[] m_fldMSGASSIGNS = new AdrMsgAssign[0];
        [Objects.ObjMember(EField.fldTELNOTES, Serializer.EBtonSegment.Value, Serializer.EBtonValue.String)]
        private string m_fldTELNOTES = string.Empty;
        [Objects.ObjMember(EField.fldTELASSIGNS, Serializer.EBtonSegment.Value, Serializer.EBtonValue.Container, ObjContent = Serializer.EBtonContent.Array, SubValType = Serializer.EBtonValue.Container)]
        private AdrTelAssign[] m_fldTELASSIGNS = new AdrTelAssign[0];
        [Objects.ObjMember(EField.fldLOCNOTES, Serializer.EBtonSegment.Value, Serializer.EBtonValue.String)]
        private string m_fldLOCNOTES = string.Empty;
        [Objects.ObjMember(EField.fldLOCASSIGNS, Serializer.EBtonSegment.Value, Serializer.EBtonValue.Container, ObjContent = Serializer.EBtonContent.Array, SubValType = Serializer.EBtonValue.Container)]
        private AdrLocAssign[] m_fldLOCASSIGNS = new AdrLocAssign[0];
        /// <summary>
        /// The four virtuals below each read the first entry of their assignment array, or give an
        /// empty string when there is none.
        /// </summary>
        [Objects.ObjMember(EField.vrtADRMSG_INFO, Serializer.EBtonSegment.None, Serializer.EBtonValue.None)]
        private string m_vrtADRMSG_INFO = string.Empty;
        [Objects.ObjMember(EField.vrtADRTEL_INFO, Serializer.EBtonSegment.None, Serializer.EBtonValue.None)]
        private string m_vrtADRTEL_INFO = string.Empty;
        [Objects.ObjMember(EField.vrtADRLOC_CITY, Serializer.EBtonSegment.None, Serializer.EBtonValue.None)]
        private string m_vrtADRLOC_CITY = string.Empty;
        [Objects.ObjMember(EField.vrtADRLOC_STREET, Serializer.EBtonSegment.None, Serializer.EBtonValue.None)]
        private string m_vrtADRLOC_STREET = string.Empty;
        [Objects.ObjMember(EField.vrtADRLOC_PLACE, Serializer.EBtonSegment.None, Serializer.EBtonValue.None)]
        private string m_vrtADRLOC_PLACE = string.Empty;
        [Objects.ObjMember(EField.fldPRSNOTES, Serializer.EBtonSegment.Value, Serializer.EBtonValue.String)]
        private string m_fldPRSNOTES = string.Empty;
        [Objects.ObjMember(EField.fldCITIZENTOWN, Serializer.EBtonSegment.Value, Serializer.EBtonValue.String)]
        private string m_fldCITIZENTOWN = string.Empty;

        #endregion

        /// <summary>
        /// Runs once per type, before first use, so the validators are registered a single time and
        /// not once per instance.
        /// </summary>
        static AdrPrsData()
        {
            SetValidators();
        }

        public AdrPrsData() { }
        /// <summary>
        /// Passes the owning store's id to the base constructor.
        /// </summary>
        public AdrPrsData(Guid storeId) : base(storeId) { }
        /// <summary>
        /// Field initializers run before this body, so any field that ReadBtonTag does not set
        /// keeps its initializer value, for example an empty name or an empty link array.
        /// </summary>
        public AdrPrsData(byte[] rawBytes) { ReadBtonTag(rawBytes); }

        /// <summary>
        /// Registers four field validators under the AdrPrsData object enum. The first uses
        /// CheckUniqueIndex on fldKEY with true as its third argument; the other three use false.
        /// Each check gets an error identifier and its own argument array, which this method passes
        /// through unchanged.
        /// </summary>
        private static void SetValidators()
        {
            AddValidator(Defines.EObjEnum.AdrPrsData, EField.fldKEY, true, Objects.ObjValidate.CheckUniqueIndex, "err_NonUniqueKey", null);
            AddValidator(Defines.EObjEnum.AdrPrsData, EField.fldCHUID, false, Objects.ObjValidate.CheckStringModulo11, "err_UidFormat", new object[] { 9, new int[] { 5, 4, 3, 2, 7, 6, 5, 4 } });
            AddValidator(Defines.EObjEnum.AdrPrsData, EField.fldCHZEFIX, false, Objects.ObjValidate.CheckStringModulo10, "err_ZefixFormat", new object[] { 11 });
            AddValidator(Defines.EObjEnum.AdrPrsData, EField.fldCHSSN, false, Objects.ObjValidate.CheckStringEan13, "err_AhvN13Format", new object[] { 13 });
        }

        /// <summary>
        /// Rebuilds the working link arrays from the stored ones before values are processed, so
        /// the link setters and LinkItemHasChanged start from the stored state.
        /// </summary>
        public override void ManualPreProcessValues()
        {
            UpdateLinkItems();
        }

        /// <summary>
        /// Returns false and adds one removal check when salary or tax data is flagged. Salary is
        /// tested first, so a record with both flags gets only the ActiveSalData check. A record
        /// with neither flag returns true and adds nothing.
        /// </summary>
        public override bool ClientCheckRemoval(Objects.IObjRemoval objRemoval)
        {
            bool result = true;
            if (vrtISSALARY)
            {
                result = false;
                objRemoval.AddRmveCheck(new Objects.ObjRmveCheck(Defines.ERmveCheck.ActiveSalData, this, ObjView, this));
            }
            else if (vrtISTAX)
            {
                result = false;
                objRemoval.AddRmveCheck(new Objects.ObjRmveCheck(Defines.ERmveCheck.ActiveTaxData, this, ObjView, this));
            }
            return result;
        }

        /// <summary>
        /// Asks objRemoval to look for TaxPrsData records whose keyADRPRS holds this record's
        /// RecKEY. The result is whatever objRemoval.IsValid reports after that check.
        /// </summary>
        public override bool ServerCheckRemoval(Objects.IObjRemoval objRemoval)
        {
            objRemoval.CheckForeignKeys(new object[] { Defines.ERecordFld.RecKEY }, new Defines.EObjView(Defines.EObjEnum.TaxPrsData, 0), new object[] { TaxPrsData.EField.keyADRPRS }, false);
            return objRemoval.IsValid;
        }

        /// <summary>
        /// Handles only an UpdateField command whose argument is vrtISTAX and returns false for
        /// every other command. It counts the TaxPrsData records that point at this record and sets
        /// or clears the Tax flag to match.
        /// </summary>
        public override bool ServerUpdateCmd(Objects.ObjStore objStore, Objects.ObjCmdInfo objCmdInfo)
        {
            bool result = false;
            if (objCmdInfo.CmdInfo == Objects.EObjCmdInfo.UpdateField && (EField)objCmdInfo.CmdArgument == EField.vrtISTAX)
            {
                int taxDataCount = objStore.SearchForeignKeys(null, this, new object[] { Defines.ERecordFld.RecKEY }, new Defines.EObjView(Defines.EObjEnum.TaxPrsData, 0), new object[] { TaxPrsData.EField.keyADRPRS }, true, false, false, false);
                Defines.EAdrScope oldScope = fldSCOPE;
                if (taxDataCount > 0) { fldSCOPE |= Defines.EAdrScope.Tax; } else { fldSCOPE &= ~Defines.EAdrScope.Tax; }
                // True only when the flag actually flipped. For example, scope Client|Tax with
                // zero tax records becomes Client and returns true, while scope Client with zero
                // tax records stays Client and returns false.
                result = fldSCOPE != oldScope;
            }
            return result;
        }

        public override string GetObjDisplay(bool isDebug = false)
        {
            // Debug form: RecKEY, fldKEY and the display name, then the GUID in compact "N"
            // format.
            if (isDebug) { return $"{RecKEY} | {fldKEY} {vrtDISPLAYNAME} | {RecGUID.ToString("N")}"; }
            return "[Kontakt: " + fldKEY + "] " + vrtDISPLAYNAME;
        }

        #region === Field Properties ==============================================================

        // Verwaltungskriterien
        [Objects.ObjProperty(EField.fldAPPPRS, Objects.EObjFldDisplay.Left20)]
        public Defines.EAppPrs fldAPPPRS { get { return m_fldAPPPRS; } set { SetObjPropValue(EField.fldAPPPRS, ref m_fldAPPPRS, value); } }

        /// <summary>
        /// Names the seven vrtIS* flags derived from fldSCOPE as updated whenever it changes.
        /// </summary>
        [Objects.ObjUpdating(EField.vrtISCLIENT, EField.vrtISSUPPLIER, EField.vrtISASSET, EField.vrtISCONTRACT, EField.vrtISADMIN, EField.vrtISTAX, EField.vrtISSALARY)]
        [Objects.ObjProperty(EField.fldSCOPE, Objects.EObjFldDisplay.Left16)]
        public Defines.EAdrScope fldSCOPE { get { return m_fldSCOPE; } set { SetObjPropValue(EField.fldSCOPE, ref m_fldSCOPE, value); } }
        /// <summary>
        /// The setter stores its value in the cache, but the next read overwrites it from fldSCOPE.
        /// Setting a vrtIS* property therefore never changes the scope itself.
        /// </summary>
        [Objects.ObjProperty(EField.vrtISCLIENT, Objects.EObjFldDisplay.Hidden)]
        public bool vrtISCLIENT { get { m_vrtISCLIENT = fldSCOPE.HasFlag(Defines.EAdrScope.Client); return m_vrtISCLIENT; } set { SetObjPropValue(EField.vrtISCLIENT, ref m_vrtISCLIENT, value); } }
        [Objects.ObjProperty(EField.vrtISSUPPLIER, Objects.EObjFldDisplay.Hidden)]
        public bool vrtISSUPPLIER { get { m_vrtISSUPPLIER = fldSCOPE.HasFlag(Defines.EAdrScope.Supplier); return m_vrtISSUPPLIER; } set { SetObjPropValue(EField.vrtISSUPPLIER, ref m_vrtISSUPPLIER, value); } }
        [Objects.ObjProperty(EField.vrtISASSET, Objects.EObjFldDisplay.Hidden)]
        public bool vrtISASSET { get { m_vrtISASSET = fldSCOPE.HasFlag(Defines.EAdrScope.Asset); return m_vrtISASSET; } set { SetObjPropValue(EField.vrtISASSET, ref m_vrtISASSET, value); } }
        [Objects.ObjProperty(EField.vrtISCONTRACT, Objects.EObjFldDisplay.Hidden)]
        public bool vrtISCONTRACT { get { m_vrtISCONTRACT = fldSCOPE.HasFlag(Defines.EAdrScope.Contract); return m_vrtISCONTRACT; } set { SetObjPropValue(EField.vrtISCONTRACT, ref m_vrtISCONTRACT, value); } }
        [Objects.ObjProperty(EField.vrtISADMIN, Objects.EObjFldDisplay.Hidden)]
        public bool vrtISADMIN { get { m_vrtISADMIN = fldSCOPE.HasFlag(Defines.EAdrScope.Admin); return m_vrtISADMIN; } set { SetObjPropValue(EField.vrtISADMIN, ref m_vrtISADMIN, value); } }
        /// <summary>
        /// Same pattern as vrtISCLIENT: a view of the Tax bit in fldSCOPE.
        /// </summary>
        [Objects.ObjProperty(EField.vrtISTAX, Objects.EObjFldDisplay.Hidden)]
        public bool vrtISTAX { get { m_vrtISTAX = fldSCOPE.HasFlag(Defines.EAdrScope.Tax); return m_vrtISTAX; } set { SetObjPropValue(EField.vrtISTAX, ref m_vrtISTAX, value); } }
        [Objects.ObjProperty(EField.vrtISSALARY, Objects.EObjFldDisplay.Hidden)]
        public bool vrtISSALARY { get { m_vrtISSALARY = fldSCOPE.HasFlag(Defines.EAdrScope.Salary); return m_vrtISSALARY; } set { SetObjPropValue(EField.vrtISSALARY, ref m_vrtISSALARY, value); } }

        /// <summary>
        /// Exported under the "txt_KeySearch" label. The setter calls SetObjPropError right after
        /// storing the value, so the error state reflects the new key.
        /// </summary>
        [Objects.ObjExport(EField.fldKEY, "txt_KeySearch")]
        [Objects.ObjProperty(EField.fldKEY, Objects.EObjFldDisplay.Left8, InputLength = 16)]
        public string fldKEY { get { return m_fldKEY; } set { SetObjPropValue(EField.fldKEY, ref m_fldKEY, value); SetObjPropError(EField.fldKEY); } }

        // Bezeichnungszeile
        [Objects.ObjUpdating(EField.vrtISHUMAN, EField.vrtISLEGAL, EField.vrtISGROUP, EField.vrtCLR_GENDER)]
        [Objects.ObjProperty(EField.fldENTITY, Objects.EObjFldDisplay.Left8)]
        public Defines.EAdrSex fldENTITY { get { return m_fldENTITY; } set { SetObjPropValue(EField.fldENTITY, ref m_fldENTITY, value); } }
        /// <summary>
        /// True for Female or Male only. Legal, Group, Admin and any other entity count as
        /// non-human.
        /// </summary>
        [Objects.ObjProperty(EField.vrtISHUMAN, Objects.EObjFldDisplay.Hidden)]
        public bool vrtISHUMAN { get { m_vrtISHUMAN = fldENTITY.IsAnyOf(Defines.EAdrSex.Female, Defines.EAdrSex.Male); return m_vrtISHUMAN; } set { SetObjPropValue(EField.vrtISHUMAN, ref m_vrtISHUMAN, value); } }
        /// <summary>
        /// Exact match on Legal. The same kind of test in vrtISGROUP uses Group.
        /// </summary>
        [Objects.ObjProperty(EField.vrtISLEGAL, Objects.EObjFldDisplay.Hidden)]
        public bool vrtISLEGAL { get { m_vrtISLEGAL = fldENTITY.Equals(Defines.EAdrSex.Legal); return m_vrtISLEGAL; } set { SetObjPropValue(EField.vrtISLEGAL, ref m_vrtISLEGAL, value); } }
        [Objects.ObjProperty(EField.vrtISGROUP, Objects.EObjFldDisplay.Hidden)]
        public bool vrtISGROUP { get { m_vrtISGROUP = fldENTITY.Equals(Defines.EAdrSex.Group); return m_vrtISGROUP; } set { SetObjPropValue(EField.vrtISGROUP, ref m_vrtISGROUP, value); } }
        /// <summary>
        /// Stored as a Byte, with no derived fields depending on it.
        /// </summary>
        [Objects.ObjProperty(EField.fldLEGALTYPE, Objects.EObjFldDisplay.Left12)]
        public Defines.EPrsLegal fldLEGALTYPE { get { return m_fldLEGALTYPE; } set { SetObjPropValue(EField.fldLEGALTYPE, ref m_fldLEGALTYPE, value); } }
        
        // Identität
        [Objects.ObjUpdating(EField.vrtDISPLAYNAME)]
        [Objects.ObjProperty(EField.fldLEGALNAME, Objects.EObjFldDisplay.Left24, InputLength = 64)]
        public string fldLEGALNAME { get { return m_fldLEGALNAME; } set { SetObjPropValue(EField.fldLEGALNAME, ref m_fldLEGALNAME, value); } }

        /// <summary>
        /// The legal, first, middle and last name setters all list vrtDISPLAYNAME as updated, even
        /// though the display name does not read the middle name.
        /// </summary>
        [Objects.ObjUpdating(EField.vrtDISPLAYNAME)]
        [Objects.ObjProperty(EField.fldFIRSTNAME, Objects.EObjFldDisplay.Left16, InputLength = 64)]
        public string fldFIRSTNAME { get { return m_fldFIRSTNAME; } set { SetObjPropValue(EField.fldFIRSTNAME, ref m_fldFIRSTNAME, value); } }

        [Objects.ObjUpdating(EField.vrtDISPLAYNAME)]
        [Objects.ObjProperty(EField.fldMIDNAME, Objects.EObjFldDisplay.Left8, InputLength = 64)]
        public string fldMIDNAME { get { return m_fldMIDNAME; } set { SetObjPropValue(EField.fldMIDNAME, ref m_fldMIDNAME, value); } }

        [Objects.ObjUpdating(EField.vrtDISPLAYNAME)]
        [Objects.ObjProperty(EField.fldLASTNAME, Objects.EObjFldDisplay.Left16, InputLength = 64)]
        public string fldLASTNAME { get { return m_fldLASTNAME; } set { SetObjPropValue(EField.fldLASTNAME, ref m_fldLASTNAME, value); } }

        [Objects.ObjProperty(EField.fldMAIDENNAME, Objects.EObjFldDisplay.Left16, InputLength = 64)]
        public string fldMAIDENNAME { get { return m_fldMAIDENNAME; } set { SetObjPropValue(EField.fldMAIDENNAME, ref m_fldMAIDENNAME, value); } }

        /// <summary>
        /// Prefix and suffix are capped at 32 input characters; the other name fields allow 64.
        /// </summary>
        [Objects.ObjProperty(EField.fldNAMEPREFIX, Objects.EObjFldDisplay.Left6, InputLength = 32)]
        public string fldNAMEPREFIX { get { return m_fldNAMEPREFIX; } set { SetObjPropValue(EField.fldNAMEPREFIX, ref m_fldNAMEPREFIX, value); } }

        [Objects.ObjProperty(EField.fldNAMESUFFIX, Objects.EObjFldDisplay.Left6, InputLength = 32)]
        public string fldNAMESUFFIX { get { return m_fldNAMESUFFIX; } set { SetObjPropValue(EField.fldNAMESUFFIX, ref m_fldNAMESUFFIX, value); } }

        [Objects.ObjProperty(EField.fldINFOLINE, Objects.EObjFldDisplay.Left24, InputLength = 64)]
        public string fldINFOLINE { get { return m_fldINFOLINE; } set { SetObjPropValue(EField.fldINFOLINE, ref m_fldINFOLINE, value); } }
        
        /// <summary>
        /// Joins the legal name and the first name with no separator, adds a space and the last
        /// name, then trims. For example, first "F" and last "L" give "F L", a legal name "N" alone
        /// gives "N " and then "N", and both legal "N" and first "F" give "NF".
        /// </summary>
        [Objects.ObjProperty(EField.vrtDISPLAYNAME, Objects.EObjFldDisplay.Hidden)]
        public string vrtDISPLAYNAME { get { m_vrtDISPLAYNAME = $"{m_fldLEGALNAME}{m_fldFIRSTNAME} {m_fldLASTNAME}".Trim(); return m_vrtDISPLAYNAME; } set { SetObjPropValue(EField.vrtDISPLAYNAME, ref m_vrtDISPLAYNAME, value); } }
        
        /// <summary>
        /// When the employer text changes, the two computed employer flags, which have no EField,
        /// are named as updated by their property names.
        /// </summary>
        [Objects.ObjUpdating("prpEMPLOY_CANLINK", "prpEMPLOY_CANEDIT")]
        [Objects.ObjProperty(EField.fldEMPLOYER, Objects.EObjFldDisplay.Left24, InputLength = 64)]
        public string fldEMPLOYER { get { return m_fldEMPLOYER; } set { SetObjPropValue(EField.fldEMPLOYER, ref m_fldEMPLOYER, value); } }

        [Objects.ObjUpdating("prpSPOUSE_CANLINK", "prpSPOUSE_CANEDIT")]
        [Objects.ObjProperty(EField.fldSPOUSE_NAMEPREFIX, Objects.EObjFldDisplay.Left16, InputLength = 64)]
        public string fldSPOUSE_NAMEPREFIX { get { return m_fldSPOUSE_NAMEPREFIX; } set { SetObjPropValue(EField.fldSPOUSE_NAMEPREFIX, ref m_fldSPOUSE_NAMEPREFIX, value); } }

        /// <summary>
        /// First, middle and last spouse names also update vrtSPOUSE_DISPLAYNAME. The prefix and
        /// birth date update only the two flags.
        /// </summary>
        [Objects.ObjUpdating(EField.vrtSPOUSE_DISPLAYNAME, "prpSPOUSE_CANLINK", "prpSPOUSE_CANEDIT")]
        [Objects.ObjProperty(EField.fldSPOUSE_FIRSTNAME, Objects.EObjFldDisplay.Left16, InputLength = 64)]
        public string fldSPOUSE_FIRSTNAME { get { return m_fldSPOUSE_FIRSTNAME; } set { SetObjPropValue(EField.fldSPOUSE_FIRSTNAME, ref m_fldSPOUSE_FIRSTNAME, value); } }

        [Objects.ObjUpdating(EField.vrtSPOUSE_DISPLAYNAME, "prpSPOUSE_CANLINK", "prpSPOUSE_CANEDIT")]
        [Objects.ObjProperty(EField.fldSPOUSE_MIDNAME, Objects.EObjFldDisplay.Left16, InputLength = 64)]
        public string fldSPOUSE_MIDNAME { get { return m_fldSPOUSE_MIDNAME; } set { SetObjPropValue(EField.fldSPOUSE_MIDNAME, ref m_fldSPOUSE_MIDNAME, value); } }

        [Objects.ObjUpdating(EField.vrtSPOUSE_DISPLAYNAME, "prpSPOUSE_CANLINK", "prpSPOUSE_CANEDIT")]
        [Objects.ObjProperty(EField.fldSPOUSE_LASTNAME, Objects.EObjFldDisplay.Left16, InputLength = 64)]
        public string fldSPOUSE_LASTNAME { get { return m_fldSPOUSE_LASTNAME; } set { SetObjPropValue(EField.fldSPOUSE_LASTNAME, ref m_fldSPOUSE_LASTNAME, value); } }

        [Objects.ObjUpdating("prpSPOUSE_CANLINK", "prpSPOUSE_CANEDIT")]
        [Objects.ObjProperty(EField.fldSPOUSE_BIRTHDATE, Objects.EObjFldDisplay.DateOnly)]
        public DateOnly? fldSPOUSE_BIRTHDATE { get { return m_fldSPOUSE_BIRTHDATE; } set { SetObjPropValue(EField.fldSPOUSE_BIRTHDATE, ref m_fldSPOUSE_BIRTHDATE, value); } }

        /// <summary>
        /// Prefers the linked spouse line whenever IsUsed reports it in use. Otherwise it joins the
        /// typed first and last name and trims; the middle name is left out.
        /// </summary>
        [Objects.ObjProperty(EField.vrtSPOUSE_DISPLAYNAME, Objects.EObjFldDisplay.Hidden)]
        public string vrtSPOUSE_DISPLAYNAME { get { m_vrtSPOUSE_DISPLAYNAME = vrtLNKSPOUSE_LINE.IsUsed() ? vrtLNKSPOUSE_LINE : $"{m_fldSPOUSE_FIRSTNAME} {m_fldSPOUSE_LASTNAME}".Trim(); return m_vrtSPOUSE_DISPLAYNAME; } set { SetObjPropValue(EField.vrtSPOUSE_DISPLAYNAME, ref m_vrtSPOUSE_DISPLAYNAME, value); } }

        /// <summary>
        /// Linking is allowed when a link already exists or the employer text is blank. For
        /// example, key 0 with text "X" gives false, and key 0 with blank text gives true.
        /// </summary>
        public bool prpEMPLOY_CANLINK { get { return vrtLNKEMPLOY != 0 || fldEMPLOYER.IsBlank(); } }
        /// <summary>
        /// Free-text employer editing is open only while no employer record is linked.
        /// </summary>
        public bool prpEMPLOY_CANEDIT { get { return vrtLNKEMPLOY == 0; } }

        /// <summary>
        /// Same rule as prpEMPLOY_CANLINK, tested against the spouse display name, which itself may
        /// come from the link.
        /// </summary>
        public bool prpSPOUSE_CANLINK { get { return vrtLNKSPOUSE != 0 || vrtSPOUSE_DISPLAYNAME.IsBlank(); } }
        public bool prpSPOUSE_CANEDIT { get { return vrtLNKSPOUSE == 0; } }

        [Objects.ObjProperty(EField.arrLNKITEMS, Objects.EObjFldDisplay.Hidden)]
        public int[] arrLNKITEMS { get { return m_arrLNKITEMS; } set { SetObjPropValue(EField.arrLNKITEMS, ref m_arrLNKITEMS, value); } }
        /// <summary>
        /// Unlike the stored array's setter, this setter passes CfgGlobal.Current.IsAppClient to
        /// SetObjPropValue as an extra argument. vrtLNKTYPES does the same.
        /// </summary>
        [Objects.ObjProperty(EField.vrtLNKITEMS, Objects.EObjFldDisplay.Hidden)]
        public int[] vrtLNKITEMS { get { return m_vrtLNKITEMS; } set { SetObjPropValue(EField.vrtLNKITEMS, ref m_vrtLNKITEMS, value, CfgGlobal.Current.IsAppClient); } }
        [Objects.ObjProperty(EField.arrLNKTYPES, Objects.EObjFldDisplay.Hidden)]
        public Defines.EAdrLnkType[] arrLNKTYPES { get { return m_arrLNKTYPES; } set { SetObjPropValue(EField.arrLNKTYPES, ref m_arrLNKTYPES, value); } }
        [Objects.ObjProperty(EField.vrtLNKTYPES, Objects.EObjFldDisplay.Hidden)]
        public Defines.EAdrLnkType[] vrtLNKTYPES { get { return m_vrtLNKTYPES; } set { SetObjPropValue(EField.vrtLNKTYPES, ref m_vrtLNKTYPES, value, CfgGlobal.Current.IsAppClient); } }
        
        /// <summary>
        /// Declares the AdrPrsSpouse foreign relation to another AdrPrsData. A change also names
        /// the spouse line and the two spouse flags as updated.
        /// </summary>
        [Objects.ObjUpdating(EField.vrtLNKSPOUSE_LINE, "prpSPOUSE_CANLINK", "prpSPOUSE_CANEDIT")]
        [Objects.ObjForeign(ERelation.AdrPrsSpouse, typeof(AdrPrsData))]
        [Objects.ObjProperty(EField.vrtLNKSPOUSE)]
        public int vrtLNKSPOUSE
        {
            // For a human on a client, the getter recomputes the key from the first Spouse entry
            // in the working arrays. On a server it returns the cached value unchanged. For a
            // non-human it always resets the cache to 0.
            get
            {
                if (vrtISHUMAN)
                { // take the first spouse link item:
                    if (CfgGlobal.Current.IsAppClient)
                    {
                        int idx = GetFirstLinkIndex(Defines.EAdrLnkType.Spouse);
                        // The key at the matching slot, read with 0 as the fallback argument. When
                        // no Spouse type exists the key is 0.
                        int val = idx > -1 ? vrtLNKITEMS.GetIndexValue(idx, 0) : 0;
                        m_vrtLNKSPOUSE = val;
                    }
                }
                else { m_vrtLNKSPOUSE = 0; }
                return m_vrtLNKSPOUSE;
            }
            // Ignored entirely for non-human entities: nothing is changed and no notification is
            // raised.
            set
            {
                if (vrtISHUMAN)
                {
                    // Refuses a link to the record itself. It raises ResolverUpdateCancel and a
                    // change notice for vrtLNKSPOUSE, then leaves the arrays alone. The RecKEY > 0
                    // guard keeps a new record with key 0 from matching the value 0 that clears
                    // the link.
                    if (RecKEY > 0 && RecKEY == value) { RaisePropChanged("ResolverUpdateCancel"); RaisePropChanged("vrtLNKSPOUSE"); return; }
                    int keyA = value;
                    bool add = keyA != 0;
                    // With add set, the index is either the existing Spouse slot or one past the
                    // end. For example, types [Employment] give 1, so the spouse is written after
                    // the employer entry.
                    int idx = GetFirstLinkIndex(Defines.EAdrLnkType.Spouse, add);
                    if (add)
                    {
                        // Key and type are written at the same index, so the two working arrays
                        // stay parallel.
                        vrtLNKITEMS = vrtLNKITEMS.SetIndexValue(idx, keyA, 0);
                        vrtLNKTYPES = vrtLNKTYPES.SetIndexValue(idx, Defines.EAdrLnkType.Spouse, Defines.EAdrLnkType.None);
                    }
                    else if (idx > -1)
                    {
                        vrtLNKITEMS = vrtLNKITEMS.DelIndexValue(idx);
                        vrtLNKTYPES = vrtLNKTYPES.DelIndexValue(idx);
                    }
                    // Stores keyA in both cases, including 0 after a removal, through the
                    // change-tracking setter.
                    SetObjPropValue(EField.vrtLNKSPOUSE, ref m_vrtLNKSPOUSE, keyA);
                }
            }
        }

        /// <summary>
        /// Mirror of vrtLNKSPOUSE for the AdrPrsEmployer relation, using Employment entries in the
        /// same shared working arrays.
        /// </summary>
        [Objects.ObjUpdating(EField.vrtLNKEMPLOY_LINE, "prpEMPLOY_CANLINK", "prpEMPLOY_CANEDIT")]
        [Objects.ObjForeign(ERelation.AdrPrsEmployer, typeof(AdrPrsData))]
        [Objects.ObjProperty(EField.vrtLNKEMPLOY)]
        public int vrtLNKEMPLOY
        {
            get
            {
                if (vrtISHUMAN)
                { // take the first employee link item:
                    if (CfgGlobal.Current.IsAppClient)
                    {
                        int idx = GetFirstLinkIndex(Defines.EAdrLnkType.Employment);
                        int val = idx > -1 ? vrtLNKITEMS.GetIndexValue(idx, 0) : 0;
                        m_vrtLNKEMPLOY = val;
                    }
                }
                else { m_vrtLNKEMPLOY = 0; }
                return m_vrtLNKEMPLOY;
            }
            set
            {
                if (vrtISHUMAN)
                {
                    // The same self-link refusal as the spouse setter, raising a change notice for
                    // vrtLNKEMPLOY.
                    if (RecKEY > 0 && RecKEY == value) { RaisePropChanged("ResolverUpdateCancel"); RaisePropChanged("vrtLNKEMPLOY"); return; }
                    int keyA = value;
                    bool add = keyA != 0;
                    // Finds the first Employment slot, or the append slot when adding.
                    int idx = GetFirstLinkIndex(Defines.EAdrLnkType.Employment, add);
                    if (add)
                    {
                        vrtLNKITEMS = vrtLNKITEMS.SetIndexValue(idx, keyA, 0);
                        vrtLNKTYPES = vrtLNKTYPES.SetIndexValue(idx, Defines.EAdrLnkType.Employment, Defines.EAdrLnkType.None);
                    }
                    else if (idx > -1)
                    {
                        // Deletes the Employment entry from both arrays so they keep their
                        // pairing.
                        vrtLNKITEMS = vrtLNKITEMS.DelIndexValue(idx);
                        vrtLNKTYPES = vrtLNKTYPES.DelIndexValue(idx);
                    }
                    SetObjPropValue(EField.vrtLNKEMPLOY, ref m_vrtLNKEMPLOY, keyA);
                }
            }
        }

        /// <summary>
        /// Display name of the linked spouse record, read through GetObjPropValue instead of a
        /// plain field read.
        /// </summary>
        [Objects.ObjResult(ERelation.AdrPrsSpouse, EField.vrtDISPLAYNAME)]
        [Objects.ObjProperty(EField.vrtLNKSPOUSE_LINE, Objects.EObjFldDisplay.Hidden)]
        public string vrtLNKSPOUSE_LINE { get { return GetObjPropValue(EField.vrtLNKSPOUSE_LINE, ref m_vrtLNKSPOUSE_LINE); } set { SetObjPropValue(EField.vrtLNKSPOUSE_LINE, ref m_vrtLNKSPOUSE_LINE, value); } }

        /// <summary>
        /// Taken from the linked record's own fldSPOUSE_NAMEPREFIX, not from its fldNAMEPREFIX. The
        /// next four take that record's first, middle and last name and its birth date.
        /// </summary>
        [Objects.ObjResult(ERelation.AdrPrsSpouse, EField.fldSPOUSE_NAMEPREFIX)]
        [Objects.ObjProperty(EField.vrtSPOUSE_NAMEPREFIX, Objects.EObjFldDisplay.Hidden)]
        public string vrtSPOUSE_NAMEPREFIX { get { return GetObjPropValue(EField.vrtSPOUSE_NAMEPREFIX, ref m_vrtSPOUSE_NAMEPREFIX); } set { SetObjPropValue(EField.vrtSPOUSE_NAMEPREFIX, ref m_vrtSPOUSE_NAMEPREFIX, value); } }
        [Objects.ObjResult(ERelation.AdrPrsSpouse, EField.fldFIRSTNAME)]
        [Objects.ObjProperty(EField.vrtSPOUSE_FIRSTNAME, Objects.EObjFldDisplay.Hidden)]
        public string vrtSPOUSE_FIRSTNAME { get { return GetObjPropValue(EField.vrtSPOUSE_FIRSTNAME, ref m_vrtSPOUSE_FIRSTNAME); } set { SetObjPropValue(EField.vrtSPOUSE_FIRSTNAME, ref m_vrtSPOUSE_FIRSTNAME, value); } }
        [Objects.ObjResult(ERelation.AdrPrsSpouse, EField.fldMIDNAME)]
        [Objects.ObjProperty(EField.vrtSPOUSE_MIDNAME, Objects.EObjFldDisplay.Hidden)]
        public string vrtSPOUSE_MIDNAME { get { return GetObjPropValue(EField.vrtSPOUSE_MIDNAME, ref m_vrtSPOUSE_MIDNAME); } set { SetObjPropValue(EField.vrtSPOUSE_MIDNAME, ref m_vrtSPOUSE_MIDNAME, value); } }
        [Objects.ObjResult(ERelation.AdrPrsSpouse, EField.fldLASTNAME)]
        [Objects.ObjProperty(EField.vrtSPOUSE_LASTNAME, Objects.EObjFldDisplay.Hidden)]
        public string vrtSPOUSE_LASTNAME { get { return GetObjPropValue(EField.vrtSPOUSE_LASTNAME, ref m_vrtSPOUSE_LASTNAME); } set { SetObjPropValue(EField.vrtSPOUSE_LASTNAME, ref m_vrtSPOUSE_LASTNAME, value); } }
        [Objects.ObjResult(ERelation.AdrPrsSpouse, EField.fldBIRTHDATE)]
        [Objects.ObjProperty(EField.vrtSPOUSE_BIRTHDATE, Objects.EObjFldDisplay.Hidden)]
        public DateOnly? vrtSPOUSE_BIRTHDATE { get { return GetObjPropValue(EField.vrtSPOUSE_BIRTHDATE, ref m_vrtSPOUSE_BIRTHDATE); } set { SetObjPropValue(EField.vrtSPOUSE_BIRTHDATE, ref m_vrtSPOUSE_BIRTHDATE, value); } }


        /// <summary>
        /// Display name of the linked employer record.
        /// </summary>
        [Objects.ObjResult(ERelation.AdrPrsEmployer, EField.vrtDISPLAYNAME)]
        [Objects.ObjProperty(EField.vrtLNKEMPLOY_LINE, Objects.EObjFldDisplay.Hidden)]
        public string vrtLNKEMPLOY_LINE { get { return GetObjPropValue(EField.vrtLNKEMPLOY_LINE, ref m_vrtLNKEMPLOY_LINE); } set { SetObjPropValue(EField.vrtLNKEMPLOY_LINE, ref m_vrtLNKEMPLOY_LINE, value); } }

        /// <summary>
        /// Relation ids used by the ObjForeign and ObjResult attributes above. None is not used by
        /// any attribute in this class.
        /// </summary>
        public enum ERelation { None, AdrPrsSpouse, AdrPrsEmployer }

        /// <summary>
        /// Returns the index of the first entry of lnkType in the working link types, or -1 when
        /// none exists. With incrementMissing it returns the current length instead, so a caller
        /// can append a new entry at that slot. For example, three stored types with no Spouse
        /// entry give 3.
        /// </summary>
        private int GetFirstLinkIndex(Defines.EAdrLnkType lnkType, bool incrementMissing = false)
        {
            // Scans the backing field of the working types directly, so it sees edits to the
            // working copy and never looks at arrLNKTYPES.
            for (int i = 0; i < m_vrtLNKTYPES.Length; i++)
            {
                if (m_vrtLNKTYPES[i] == lnkType) { return i; }
            }
            // Without incrementMissing a miss gives -1, which callers test before reading or
            // deleting.
            if (!incrementMissing) { return -1; }
            return m_vrtLNKTYPES.Length;
        }

        /// <summary>
        /// Cloning gives the working arrays their own copies, so edits made through the link
        /// setters leave arrLNKITEMS and arrLNKTYPES untouched until something assigns them.
        /// </summary>
        public void UpdateLinkItems()
        {
            vrtLNKITEMS = (int[])arrLNKITEMS.Clone();
            vrtLNKTYPES = (Defines.EAdrLnkType[])arrLNKTYPES.Clone();
            // The null-conditional length makes a null working array count as empty here. The step
            // runs only on a client with at least one link.
            if (CfgGlobal.Current.IsAppClient && vrtLNKITEMS?.Length > 0)
            {
                // The discarded reads run the getters, which refresh the cached employer and
                // spouse keys from the newly cloned arrays.
                _ = vrtLNKEMPLOY;
                _ = vrtLNKSPOUSE;
            }
        }

        /// <summary>
        /// Has side effects: before comparing, it removes every zero key from the working arrays
        /// along with its paired type. It then returns true when either working array differs from
        /// its stored array in length, order or content.
        /// </summary>
        public bool LinkItemHasChanged()
        {
            bool result = false;
            bool adjusted = false;
            List<int> tmpLinkItems = new List<int>();
            List<Defines.EAdrLnkType> tmpLinkTypes = new List<Defines.EAdrLnkType>();
            int itemLink = 0;
            // Indexes vrtLNKTYPES with the same i, which relies on the two working arrays having
            // equal length.
            for (int i = 0; i < vrtLNKITEMS.Length; i++)
            {
                itemLink = vrtLNKITEMS[i];
                if (itemLink == 0)
                {
                    // Marks that compaction is needed. The working arrays are replaced only when
                    // at least one zero key was dropped.
                    adjusted = true;
                    continue;
                }
                tmpLinkItems.Add(itemLink);
                tmpLinkTypes.Add(vrtLNKTYPES[i]);
            }
            if (adjusted)
            {
                vrtLNKITEMS = tmpLinkItems.ToArray();
                vrtLNKTYPES = tmpLinkTypes.ToArray();
            }
            // For example, working [5, 0] with [Spouse, Employment] against stored [5] with
            // [Spouse] compacts to [5] and [Spouse] and returns false.
            result = result || !Enumerable.SequenceEqual(vrtLNKITEMS, arrLNKITEMS);
            result = result || !Enumerable.SequenceEqual(vrtLNKTYPES, arrLNKTYPES);
            return result;
        }

        [Objects.ObjProperty(EField.fldMSGNOTES, Objects.EObjFldDisplay.Left6, InputLength = 64)]
        public string fldMSGNOTES { get { return m_fldMSGNOTES; } set { SetObjPropValue(EField.fldMSGNOTES, ref m_fldMSGNOTES, value); } }
        [Objects.ObjProperty(EField.fldMSGASSIGNS, Objects.EObjFldDisplay.Hidden)]
        public AdrMsgAssign[] fldMSGASSIGNS { get { return m_fldMSGASSIGNS; } set { SetObjPropValue(EField.fldMSGASSIGNS, ref m_fldMSGASSIGNS, value); } }
        /// <summary>
        /// Copies the current messages into a list, treating null as empty. It picks a key with
        /// GetFirstValidKey over the existing RecKEYs, then assigns that key to the given item or a
        /// new one and calls FinalizeObjInit.
        /// </summary>
        public AdrMsgAssign AddMsgItem(AdrMsgAssign adrMsgAssign)
        {
            List<AdrMsgAssign> items = fldMSGASSIGNS?.ToList() ?? new List<AdrMsgAssign>();
            int key = items.Select(itm => itm.RecKEY).ToArray().GetFirstValidKey();
            // A caller-supplied item is changed in place: its RecKEY is overwritten and
            // FinalizeObjInit is called on it. The method returns that same instance.
            AdrMsgAssign result = adrMsgAssign ?? new AdrMsgAssign(); result.RecKEY = key; result.FinalizeObjInit();
            items.Add(result);
            // Replaces the whole array through the property so the change passes through
            // SetObjPropValue; the old array is not modified.
            fldMSGASSIGNS = items.ToArray();
            return result;
        }

        // Telefon
        [Objects.ObjProperty(EField.fldTELNOTES, Objects.EObjFldDisplay.Left6, InputLength = 64)]
        public string fldTELNOTES { get { return m_fldTELNOTES; } set { SetObjPropValue(EField.fldTELNOTES, ref m_fldTELNOTES, value); } }
        [Objects.ObjProperty(EField.fldTELASSIGNS, Objects.EObjFldDisplay.Hidden)]
        public AdrTelAssign[] fldTELASSIGNS { get { return m_fldTELASSIGNS; } set { SetObjPropValue(EField.fldTELASSIGNS, ref m_fldTELASSIGNS, value); } }

        /// <summary>
        /// Same flow as AddMsgItem, applied to the phone assignments.
        /// </summary>
        public AdrTelAssign AddTelItem(AdrTelAssign adrTelAssign)
        {
            List<AdrTelAssign> items = fldTELASSIGNS?.ToList() ?? new List<AdrTelAssign>();
            int key = items.Select(itm => itm.RecKEY).ToArray().GetFirstValidKey();
            AdrTelAssign result = adrTelAssign ?? new AdrTelAssign(); result.RecKEY = key; result.FinalizeObjInit();
            items.Add(result);
            fldTELASSIGNS = items.ToArray();
            return result;
        }

        // Anschriften
        [Objects.ObjProperty(EField.fldLOCNOTES, Objects.EObjFldDisplay.Left6, InputLength = 64)]
        public string fldLOCNOTES { get { return m_fldLOCNOTES; } set { SetObjPropValue(EField.fldLOCNOTES, ref m_fldLOCNOTES, value); } }
        [Objects.ObjProperty(EField.fldLOCASSIGNS, Objects.EObjFldDisplay.Hidden)]
        public AdrLocAssign[] fldLOCASSIGNS { get { return m_fldLOCASSIGNS; } set { SetObjPropValue(EField.fldLOCASSIGNS, ref m_fldLOCASSIGNS, value); } }

        /// <summary>
        /// Same flow as AddMsgItem. A newly created address defaults fldCOUNTRY to CH, while a
        /// supplied address keeps its own country.
        /// </summary>
        public AdrLocAssign AddLocItem(AdrLocAssign adrLocAssign)
        {
            List<AdrLocAssign> items = fldLOCASSIGNS?.ToList() ?? new List<AdrLocAssign>();
            int key = items.Select(itm => itm.RecKEY).ToArray().GetFirstValidKey();
            AdrLocAssign result = adrLocAssign ?? new AdrLocAssign() { fldCOUNTRY = Defines.ECountry.CH }; result.RecKEY = key; result.FinalizeObjInit();
            items.Add(result);
            fldLOCASSIGNS = items.ToArray();
            return result;
        }

        // Finanzstatus
        [Objects.ObjProperty(EField.fldDBTASSIGNS, Objects.EObjFldDisplay.Hidden)]
        public PrsDbtAssign[] fldDBTASSIGNS { get { return m_fldDBTASSIGNS; } set { SetObjPropValue(EField.fldDBTASSIGNS, ref m_fldDBTASSIGNS, value); } }

        // Bonität
        [Objects.ObjProperty(EField.fldCDTASSIGNS, Objects.EObjFldDisplay.Hidden)]
        public PrsTortezaAssign[] fldCDTASSIGNS { get { return m_fldCDTASSIGNS; } set { SetObjPropValue(EField.fldCDTASSIGNS, ref m_fldCDTASSIGNS, value); } }

        /// <summary>
        /// Shows the first message assignment's fldADDRESS, or an empty string when the array is
        /// null or empty. The empty setter discards any value written to it.
        /// </summary>
        [Objects.ObjProperty(EField.vrtADRMSG_INFO, Objects.EObjFldDisplay.Hidden)]
        public string vrtADRMSG_INFO { 
            get { m_vrtADRMSG_INFO = (fldMSGASSIGNS?.Length ?? 0) > 0 ? fldMSGASSIGNS[0].fldADDRESS : string.Empty; return m_vrtADRMSG_INFO; }
            set { }
        }

        /// <summary>
        /// First phone assignment's fldADDRESS, with the same empty fallback and write-ignoring
        /// setter.
        /// </summary>
        [Objects.ObjProperty(EField.vrtADRTEL_INFO, Objects.EObjFldDisplay.Hidden)]
        public string vrtADRTEL_INFO {
            get { m_vrtADRTEL_INFO = (fldTELASSIGNS?.Length ?? 0) > 0 ? fldTELASSIGNS[0].fldADDRESS : string.Empty; return m_vrtADRTEL_INFO; }
            set { }
        }

        /// <summary>
        /// City of the first address assignment. Street and place below use the same first entry.
        /// </summary>
        [Objects.ObjProperty(EField.vrtADRLOC_CITY, Objects.EObjFldDisplay.Hidden)]
        public string vrtADRLOC_CITY {
            get { m_vrtADRLOC_CITY = (fldLOCASSIGNS?.Length ?? 0) > 0 ? fldLOCASSIGNS[0].vrtLOC_CITY : string.Empty; return m_vrtADRLOC_CITY; }
            set { }
        }

        [Objects.ObjProperty(EField.vrtADRLOC_STREET, Objects.EObjFldDisplay.Hidden)]
        public string vrtADRLOC_STREET {
            get { m_vrtADRLOC_STREET = (fldLOCASSIGNS?.Length ?? 0) > 0 ? fldLOCASSIGNS[0].vrtLOC_STREET : string.Empty; return m_vrtADRLOC_STREET; }
            set { }
        }

        [Objects.ObjProperty(EField.vrtADRLOC_PLACE, Objects.EObjFldDisplay.Hidden)]
        public string vrtADRLOC_PLACE {
            get { m_vrtADRLOC_PLACE = (fldLOCASSIGNS?.Length ?? 0) > 0 ? fldLOCASSIGNS[0].vrtLOC_PLACE : string.Empty; return m_vrtADRLOC_PLACE; }
            set { }
        }

        // Kontakt
        [Objects.ObjProperty(EField.fldPRSNOTES, Objects.EObjFldDisplay.Left6, InputLength = 64)]
        public string fldPRSNOTES { get { return m_fldPRSNOTES; } set { SetObjPropValue(EField.fldPRSNOTES, ref m_fldPRSNOTES, value); } }
        // Person
        [Objects.ObjProperty(EField.fldBIRTHDATE, Objects.EObjFldDisplay.DateOnly)]
        public DateOnly? fldBIRTHDATE { get { return m_fldBIRTHDATE; } set { SetObjPropValue(EField.fldBIRTHDATE, ref m_fldBIRTHDATE, value); } }
        /// <summary>
        /// Setting this field directly does not clamp the date; only vrtDEATHDATE clamps.
        /// </summary>
        [Objects.ObjProperty(EField.fldDEATHDATE, Objects.EObjFldDisplay.DateOnly)]
        public DateOnly? fldDEATHDATE { get { return m_fldDEATHDATE; } set { SetObjPropValue(EField.fldDEATHDATE, ref m_fldDEATHDATE, value); } }
        /// <summary>
        /// Origin and citizen countries are written as Int16 values of ECountry.
        /// </summary>
        [Objects.ObjProperty(EField.fldORIGINCTRY, Objects.EObjFldDisplay.Default)]
        public Defines.ECountry fldORIGINCTRY { get { return m_fldORIGINCTRY; } set { SetObjPropValue(EField.fldORIGINCTRY, ref m_fldORIGINCTRY, value); } }
        [Objects.ObjProperty(EField.fldCITIZENCTRY, Objects.EObjFldDisplay.Default)]
        public Defines.ECountry fldCITIZENCTRY { get { return m_fldCITIZENCTRY; } set { SetObjPropValue(EField.fldCITIZENCTRY, ref m_fldCITIZENCTRY, value); } }
        [Objects.ObjProperty(EField.fldCITIZENTOWN, Objects.EObjFldDisplay.Left16, InputLength = 64)]
        public string fldCITIZENTOWN { get { return m_fldCITIZENTOWN; } set { SetObjPropValue(EField.fldCITIZENTOWN, ref m_fldCITIZENTOWN, value); } }
        [Objects.ObjProperty(EField.fldLANGUAGE, Objects.EObjFldDisplay.Left12)]
        public Defines.ELanguage fldLANGUAGE { get { return m_fldLANGUAGE; } set { SetObjPropValue(EField.fldLANGUAGE, ref m_fldLANGUAGE, value); } }
        /// <summary>
        /// Uses a separate enum type from the single fldLANGUAGE above and is written as a UInt32.
        /// </summary>
        [Objects.ObjProperty(EField.fldLANGUAGES, Objects.EObjFldDisplay.Left20)]
        public Defines.ELanguages fldLANGUAGES { get { return m_fldLANGUAGES; } set { SetObjPropValue(EField.fldLANGUAGES, ref m_fldLANGUAGES, value); } }
        [Objects.ObjProperty(EField.fldRELIGION, Objects.EObjFldDisplay.Left12)]
        public Defines.EReligion fldRELIGION { get { return m_fldRELIGION; } set { SetObjPropValue(EField.fldRELIGION, ref m_fldRELIGION, value); } }
        [Objects.ObjProperty(EField.fldCONFESSION, Objects.EObjFldDisplay.Left12)]
        public Defines.EConfession fldCONFESSION { get { return m_fldCONFESSION; } set { SetObjPropValue(EField.fldCONFESSION, ref m_fldCONFESSION, value); } }

        /// <summary>
        /// Clamps a future date to Date.CurDateOnly before writing through fldBIRTHDATE; null
        /// passes through unchanged. For example, a date one day after the current date is stored
        /// as the current date.
        /// </summary>
        public DateOnly? vrtBIRTHDATE { get { return m_fldBIRTHDATE; } set { DateOnly? date = value; DateOnly maxDate = Date.CurDateOnly; if (date.HasValue && date.Value > maxDate) { date = maxDate; } fldBIRTHDATE = date; } }
        /// <summary>
        /// Same clamping as vrtBIRTHDATE, written through fldDEATHDATE.
        /// </summary>
        public DateOnly? vrtDEATHDATE { get { return m_fldDEATHDATE; } set { DateOnly? date = value; DateOnly maxDate = Date.CurDateOnly; if (date.HasValue && date.Value > maxDate) { date = maxDate; } fldDEATHDATE = date; } }

        // Identifikation
        [Objects.ObjProperty(EField.fldCHUID, Objects.EObjFldDisplay.Left12, InputLength = 12)]
        public string fldCHUID { get { return m_fldCHUID; } set { SetObjPropValue(EField.fldCHUID, ref m_fldCHUID, value); SetObjPropError(EField.fldCHUID); } }

        /// <summary>
        /// Like fldCHUID, this setter refreshes the error state right after storing the value, so
        /// the registered format check applies to the new text.
        /// </summary>
        [Objects.ObjProperty(EField.fldCHZEFIX, Objects.EObjFldDisplay.Left12, InputLength = 12)]
        public string fldCHZEFIX { get { return m_fldCHZEFIX; } set { SetObjPropValue(EField.fldCHZEFIX, ref m_fldCHZEFIX, value); SetObjPropError(EField.fldCHZEFIX); } }

        /// <summary>
        /// The value is stored and its error state refreshed first. Then, on a client only, a value
        /// that IsUsed reports in use switches fldCHSSN_NONE off.
        /// </summary>
        [Objects.ObjProperty(EField.fldCHSSN, Objects.EObjFldDisplay.Left14, InputLength = 13)]
        public string fldCHSSN { get { return m_fldCHSSN; } set { SetObjPropValue(EField.fldCHSSN, ref m_fldCHSSN, value); SetObjPropError(EField.fldCHSSN); if (CfgGlobal.Current.IsAppClient && m_fldCHSSN.IsUsed()) { fldCHSSN_NONE = false; } } }

        /// <summary>
        /// Turning this flag on does not clear fldCHSSN, so both may be set.
        /// </summary>
        [Objects.ObjProperty(EField.fldCHSSN_NONE, Objects.EObjFldDisplay.Boolean)]
        public bool fldCHSSN_NONE { get { return m_fldCHSSN_NONE; } set { SetObjPropValue(EField.fldCHSSN_NONE, ref m_fldCHSSN_NONE, value); } }

        /// <summary>
        /// Admin and Legal share one glyph and Male and Female share another, each with its own
        /// colour. Any other entity, Group included, gives an empty string. The empty setter
        /// discards writes.
        /// </summary>
        [Objects.ObjProperty(EField.vrtCLR_GENDER, Objects.EObjFldDisplay.Hidden)]
        public string vrtCLR_GENDER
        {
            get
            {
                switch (fldENTITY)
                {
                    case Defines.EAdrSex.Admin: m_vrtCLR_GENDER = "clr#FFC1B0B0;\uF1AD"; break; // fa-building
                    case Defines.EAdrSex.Legal: m_vrtCLR_GENDER = "clr#FF8A6363;\uF1AD"; break; // fa-building
                    case Defines.EAdrSex.Male: m_vrtCLR_GENDER = "clr#FF2B97EF;\uF007"; break;  // fa-user
                    case Defines.EAdrSex.Female: m_vrtCLR_GENDER = "clr#FFE760D8;\uF007"; break;// fa-user
                    default: m_vrtCLR_GENDER = string.Empty; break;
                }
                return m_vrtCLR_GENDER;
            }
            set { }
        }

        /// <summary>
        /// A key of 0 returns null. A negative key returns the first address. A positive key
        /// returns the first address with that RecKEY, or null when there is none. An array that
        /// IsUsed does not report as in use also gives null.
        /// </summary>
        public AdrLocAssign GetAdrLocAssign(int keyLocAssign)
        {
            if (keyLocAssign != 0) { AdrLocAssign[] itms = fldLOCASSIGNS; if (itms.IsUsed()) {
                    if (keyLocAssign < 0) { return itms[0]; }
                    for (int i = 0; i < itms.Length; i++)
                    {
                        if (itms[i].RecKEY == keyLocAssign) { return itms[i]; }
                    }
                } }
            return null;
        }

        /// <summary>
        /// Same lookup rules as GetAdrLocAssign, applied to the message assignments.
        /// </summary>
        public AdrMsgAssign GetAdrMsgAssign(int keyMsgAssign)
        {
            if (keyMsgAssign != 0) { AdrMsgAssign[] itms = fldMSGASSIGNS; if (itms.IsUsed()) {
                    if (keyMsgAssign < 0) { return itms[0]; }
                    for (int i = 0; i < itms.Length; i++)
                    {
                        if (itms[i].RecKEY == keyMsgAssign) { return itms[i]; }
                    }
                } }
            return null;
        }

        #endregion

        /// <summary>
        /// Member numbers start after LastDefault = 31 and are cited by name in every ObjMember,
        /// ObjProperty, ObjUpdating and ObjResult attribute above, as well as in SetValidators and
        /// ServerUpdateCmd.
        /// </summary>
        public enum EField : int
        {
            LastDefault = 31,
            fldAPPPRS = 32,
            fldSCOPE = 33,
            fldKEY = 34,
            fldENTITY = 35,
            fldLEGALTYPE = 36,
            fldLEGALNAME = 37,
            fldFIRSTNAME = 38,
            fldMIDNAME = 39,
            fldLASTNAME = 40,
            fldMAIDENNAME = 41,
            fldNAMEPREFIX = 42,
            fldNAMESUFFIX = 43,
            fldINFOLINE = 44,
            fldEMPLOYER = 45,
            fldSPOUSE_FIRSTNAME = 46,
            fldSPOUSE_MIDNAME = 47,
            fldSPOUSE_LASTNAME = 48,
            fldSPOUSE_BIRTHDATE = 49,
            fldMARITAL = 50,
            fldSAMESEX = 51,
            arrLNKITEMS = 52,
            arrLNKTYPES = 53,
            fldMSGNOTES = 54,
            fldMSGASSIGNS = 55,
            fldTELNOTES = 56,
            fldTELASSIGNS = 57,
            fldLOCNOTES = 58,
            fldLOCASSIGNS = 59,
            fldDBTASSIGNS = 60,
            fldCDTASSIGNS = 61,
            fldPRSNOTES = 62,
            fldBIRTHDATE = 63,
            fldDEATHDATE = 64,
            fldORIGINCTRY = 65,
            fldCITIZENCTRY = 66,
            fldCITIZENTOWN = 67,
            fldLANGUAGE = 68,
            fldLANGUAGES = 69,
            fldRELIGION = 70,
            fldCONFESSION = 71,
            fldCHUID = 72,
            fldCHZEFIX = 73,
            fldCHSSN = 74,
            fldCHSSN_NONE = 75,
            /// <summary>
            /// Numbered after fldCHSSN_NONE instead of beside the other spouse fields, so the
            /// numbering does not follow the field order of the class.
            /// </summary>
            fldSPOUSE_NAMEPREFIX = 76,
            /// <summary>
            /// The vrt members from here on identify the derived and relation-filled values that
            /// are not held as ordinary stored fields.
            /// </summary>
            vrtISCLIENT = 77,
            vrtISSUPPLIER = 78,
            vrtISASSET = 79,
            vrtISCONTRACT = 80,
            vrtISADMIN = 81,
            vrtISTAX = 82,
            vrtISSALARY = 83,
            vrtISHUMAN = 84,
            vrtISLEGAL = 85,
            vrtISGROUP = 86,
            vrtDISPLAYNAME = 87,
            vrtSPOUSE_DISPLAYNAME = 88,
            vrtSPOUSE_NAMEPREFIX = 89,
            vrtSPOUSE_FIRSTNAME = 90,
            vrtSPOUSE_MIDNAME = 91,
            vrtSPOUSE_LASTNAME = 92,
            vrtSPOUSE_BIRTHDATE = 93,
            vrtLNKITEMS = 94,
            vrtLNKTYPES = 95,
            vrtLNKSPOUSE = 96,
            vrtLNKEMPLOY = 97,
            vrtLNKSPOUSE_LINE = 98,
            vrtLNKEMPLOY_LINE = 99,
            vrtADRMSG_INFO = 100,
            vrtADRTEL_INFO = 101,
            vrtADRLOC_CITY = 102,
            vrtADRLOC_STREET = 103,
            vrtADRLOC_PLACE = 104,
            vrtCLR_GENDER = 105,
        }
    }
}
