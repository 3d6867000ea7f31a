/*
 * SysUsrData is a stored user record holding a unique login key, name, password bytes, login mode,
 * grant string, tax reference contacts, mail and second-service credentials, and three tax flags.
 * Properties wrap ObjMember-tagged fields and route writes through SetObjPropValue; fldKEY and
 * fldTAXREF_THID also call SetObjPropError after each write. A static constructor registers a
 * unique-key validator for fldKEY once for the type. Two vrt properties are computed on each read
 * from other fields, and ObjUpdating attributes tie each source field to the computed one it
 * feeds. GrantLogin decides access from this record's data, while IsEditable consults the current
 * client session.
 */
using System;
using IxmeFen.Objects;
using IxmeFen.Defines;
using IxmeFen.Serializer;
using IxmeFen.Store;
using IxmeFen.Client;

namespace IxmeFen.Model
{
    [RawStore(ERawStore.MEM, EObjEnum.SysUsrData, false)]
    public class SysUsrData : ObjData<SysUsrData>
    {
        /// <summary>
        /// Values continue from LastDefault = 31, so fldKEY is 32, fldSMTPCFG is 40 and
        /// vrtZHSERVICE is 50; numbering follows this declaration order, not the order the
        /// properties appear in the class.
        /// </summary>
        public enum EField { LastDefault = 31, fldKEY, fldNAME, fldPASS, fldLOGIN, fldGRANT
            , fldTAXREFNAME, fldTAXREFMAIL, fldTAXREFPHONE
            , fldSMTPCFG, fldSMTPPWD, fldTAXCFG_LEADIBAN, fldTAXCFG_NOPROVCOPY, fldTAXREF_THID, fldZHSUSR, fldZHSPWD, fldMSAPPSECRET, fldTAXCFG_NOFWDMANUAL, vrtSMTPCFG, vrtZHSERVICE
        }
        public enum ERelation
        {
            None
        }

        public SysUsrData() : base() { }
        public SysUsrData(Guid storeId) : base(storeId) { }
        /// <summary>
        /// The implicit base() call runs before ReadBtonTag loads the fields from rawBytes.
        /// </summary>
        public SysUsrData(byte[] rawBytes)
        {
            ReadBtonTag(rawBytes);
        }

        /// <summary>
        /// The static constructor runs once before the type is first used, so the validator is
        /// registered before any SysUsrData instance exists.
        /// </summary>
        static SysUsrData()
        {
            SetValidators();
        }
        private static void SetValidators()
        {
            // Registers ObjValidate.CheckUniqueIndex for fldKEY with message key
            // "err_NonUniqueKey", alongside the SortUnique index on m_fldKEY.
            AddValidator(EObjEnum.SysUsrData, EField.fldKEY, true,
                ObjValidate.CheckUniqueIndex, "err_NonUniqueKey");
        }

        /// <summary>
        /// Runs two separate CheckForeignKeys calls against TaxPrsData, one on keyFORMJOB and one
        /// on keyFORMREF, both keyed by this record's RecKEY; IsValid is read only after both have
        /// run, so the result reflects both checks.
        /// </summary>
        public override bool ServerCheckRemoval(IObjRemoval objRemoval)
        {
            objRemoval.CheckForeignKeys(new object[] { ERecordFld.RecKEY },
                new EObjView(EObjEnum.TaxPrsData, 0),
                new object[] { TaxPrsData.EField.keyFORMJOB },
                false
            );

            objRemoval.CheckForeignKeys(new object[] { ERecordFld.RecKEY },
                new EObjView(EObjEnum.TaxPrsData, 0),
                new object[] { TaxPrsData.EField.keyFORMREF },
                false
            );

            return objRemoval.IsValid;
        }

        [ObjMember(EField.fldKEY, EBtonSegment.Value, EBtonValue.String)]
        [ObjIndex(EIndexType.SortUnique)]
        private string m_fldKEY = string.Empty;
        [ObjProperty(EField.fldKEY, EObjFldDisplay.Left16, InputLength = 16)]
        public string fldKEY
        {
            get => m_fldKEY;
            set
            {
                // The value is stored before SetObjPropError is called, so the error update sees
                // the new key.
                this.SetObjPropValue(EField.fldKEY, ref m_fldKEY, value);
                SetObjPropError(EField.fldKEY);
            }
        }

        [ObjMember(EField.fldNAME, EBtonSegment.Value, EBtonValue.String)]
        private string m_fldNAME = null;
        [ObjProperty(EField.fldNAME, EObjFldDisplay.Default)]
        public string fldNAME
        {
            get => m_fldNAME;
            set => this.SetObjPropValue(EField.fldNAME, ref m_fldNAME, value);
        }

        /// <summary>
        /// Password is held as raw bytes and hidden from display.
        /// </summary>
        [ObjMember(EField.fldPASS, EBtonSegment.Value, EBtonValue.Bytes)]
        private byte[] m_fldPASS = null;
        [ObjProperty(EField.fldPASS, EObjFldDisplay.Hidden)]
        public byte[] fldPASS
        {
            get => m_fldPASS;
            set => this.SetObjPropValue(EField.fldPASS, ref m_fldPASS, value);
        }

        [ObjMember(EField.fldLOGIN, EBtonSegment.Value, EBtonValue.Byte)]
        private ESysLogin m_fldLOGIN;
        [ObjProperty(EField.fldLOGIN, EObjFldDisplay.Left8)]
        public ESysLogin fldLOGIN
        {
            get => m_fldLOGIN;
            set => this.SetObjPropValue(EField.fldLOGIN, ref m_fldLOGIN, value);
        }

        [ObjMember(EField.fldGRANT, EBtonSegment.Value, EBtonValue.String)]
        private string m_fldGRANT = null;
        [ObjProperty(EField.fldGRANT, EObjFldDisplay.Default)]
        public string fldGRANT
        {
            get => m_fldGRANT;
            set => this.SetObjPropValue(EField.fldGRANT, ref m_fldGRANT, value);
        }

        [ObjMember(EField.fldTAXREFNAME, EBtonSegment.Value, EBtonValue.String)]
        private string m_fldTAXREFNAME;
        [ObjProperty(EField.fldTAXREFNAME, EObjFldDisplay.Default)]
        public string fldTAXREFNAME
        {
            get => m_fldTAXREFNAME;
            set => this.SetObjPropValue(EField.fldTAXREFNAME, ref m_fldTAXREFNAME, value);
        }

        [ObjMember(EField.fldTAXREFMAIL, EBtonSegment.Value, EBtonValue.String)]
        private string m_fldTAXREFMAIL;
        [ObjProperty(EField.fldTAXREFMAIL, EObjFldDisplay.Default)]
        public string fldTAXREFMAIL
        {
            get => m_fldTAXREFMAIL;
            set => this.SetObjPropValue(EField.fldTAXREFMAIL, ref m_fldTAXREFMAIL, value);
        }

        [ObjMember(EField.fldTAXREFPHONE, EBtonSegment.Value, EBtonValue.String)]
        private string m_fldTAXREFPHONE;
        [ObjProperty(EField.fldTAXREFPHONE, EObjFldDisplay.Default)]
        public string fldTAXREFPHONE
        {
            get => m_fldTAXREFPHONE;
            set => this.SetObjPropValue(EField.fldTAXREFPHONE, ref m_fldTAXREFPHONE, value);
        }

        [ObjMember(EField.fldTAXREF_THID, EBtonSegment.Value, EBtonValue.String)]
        private string m_fldTAXREF_THID;
        [ObjProperty(EField.fldTAXREF_THID, EObjFldDisplay.Default)]
        public string fldTAXREF_THID
        {
            get => m_fldTAXREF_THID;
            set
            {
                // Same order as fldKEY: store the value, then call SetObjPropError for this field.
                this.SetObjPropValue(EField.fldTAXREF_THID, ref m_fldTAXREF_THID, value);
                SetObjPropError(EField.fldTAXREF_THID);
            }
        }

        [ObjMember(EField.fldSMTPCFG, EBtonSegment.Value, EBtonValue.String)]
        private string m_fldSMTPCFG = null;
        [ObjProperty(EField.fldSMTPCFG, EObjFldDisplay.Default)]
        [ObjUpdating(EField.vrtSMTPCFG)]
        public string fldSMTPCFG
        {
            get => m_fldSMTPCFG;
            set => this.SetObjPropValue(EField.fldSMTPCFG, ref m_fldSMTPCFG, value);
        }

        [ObjMember(EField.fldSMTPPWD, EBtonSegment.Value, EBtonValue.Bytes)]
        private byte[] m_fldSMTPPWD = null;
        [ObjProperty(EField.fldSMTPPWD, EObjFldDisplay.Hidden)]
        [ObjUpdating(EField.vrtSMTPCFG)]
        public byte[] fldSMTPPWD
        {
            get => m_fldSMTPPWD;
            set => this.SetObjPropValue(EField.fldSMTPPWD, ref m_fldSMTPPWD, value);
        }

        [ObjMember(EField.fldMSAPPSECRET, EBtonSegment.Value, EBtonValue.Bytes)]
        private byte[] m_fldMSAPPSECRET = null;
        [ObjProperty(EField.fldMSAPPSECRET, EObjFldDisplay.Hidden)]
        [ObjUpdating(EField.vrtSMTPCFG)]
        public byte[] fldMSAPPSECRET
        {
            get => m_fldMSAPPSECRET;
            set => this.SetObjPropValue(EField.fldMSAPPSECRET, ref m_fldMSAPPSECRET, value);
        }

        [ObjMember(EField.vrtSMTPCFG, EBtonSegment.None, EBtonValue.None)]
        private string m_vrtSMTPCFG = null;
        [ObjProperty(EField.vrtSMTPCFG, EObjFldDisplay.Default)]
        public string vrtSMTPCFG
        {
            get
            {
                // Builds its text on every read: a secret with at least one byte yields "(MS365)",
                // while a null or empty secret falls through because a null Length compares as
                // false; then the result is "(SMTP) " plus the config, e.g. "(SMTP) cfg", or just
                // "(SMTP) " when the config is null.
                if (fldMSAPPSECRET?.Length > 0) return "(MS365)";
                return "(SMTP) "+m_fldSMTPCFG;
            }
            set => m_vrtSMTPCFG = value;
        }

        [ObjMember(EField.fldZHSUSR, EBtonSegment.Value, EBtonValue.String)]
        private string m_fldZHSUSR = null;
        [ObjProperty(EField.fldZHSUSR, EObjFldDisplay.Default)]
        [ObjUpdating(EField.vrtZHSERVICE)]
        public string fldZHSUSR
        {
            get => m_fldZHSUSR;
            set => this.SetObjPropValue(EField.fldZHSUSR, ref m_fldZHSUSR, value);
        }

        [ObjMember(EField.fldZHSPWD, EBtonSegment.Value, EBtonValue.Bytes)]
        private byte[] m_fldZHSPWD = null;
        [ObjProperty(EField.fldZHSPWD, EObjFldDisplay.Hidden)]
        [ObjUpdating(EField.vrtZHSERVICE)]
        public byte[] fldZHSPWD
        {
            get => m_fldZHSPWD;
            set => this.SetObjPropValue(EField.fldZHSPWD, ref m_fldZHSPWD, value);
        }

        [ObjMember(EField.vrtZHSERVICE, EBtonSegment.None, EBtonValue.None)]
        private string m_vrtZHSERVICE = null;
        [ObjProperty(EField.vrtZHSERVICE, EObjFldDisplay.Default)]
        public string vrtZHSERVICE
        {
            get
            {
                // User "u1" with a 3-byte password gives "u1+ Pwd"; a null or empty password gives
                // just "u1"; a null user concatenates as empty, so null user and no password gives
                // "".
                return fldZHSUSR + ((m_fldZHSPWD?.Length ?? 0) > 0 ? "+ Pwd" : string.Empty);
            }
            set => m_vrtZHSERVICE = value;
        }

        [ObjMember(EField.fldTAXCFG_LEADIBAN, EBtonSegment.Value, EBtonValue.Boolean)]
        private bool m_fldTAXCFG_LEADIBAN = false;
        [ObjProperty(EField.fldTAXCFG_LEADIBAN, EObjFldDisplay.Hidden)]
        public bool fldTAXCFG_LEADIBAN
        {
            get => m_fldTAXCFG_LEADIBAN;
            set => this.SetObjPropValue(EField.fldTAXCFG_LEADIBAN, ref m_fldTAXCFG_LEADIBAN, value);
        }
        [ObjMember(EField.fldTAXCFG_NOPROVCOPY, EBtonSegment.Value, EBtonValue.Boolean)]
        private bool m_fldTAXCFG_NOPROVCOPY = false;
        [ObjProperty(EField.fldTAXCFG_NOPROVCOPY, EObjFldDisplay.Hidden)]
        public bool fldTAXCFG_NOPROVCOPY
        {
            get => m_fldTAXCFG_NOPROVCOPY;
            set => this.SetObjPropValue(EField.fldTAXCFG_NOPROVCOPY, ref m_fldTAXCFG_NOPROVCOPY, value);
        }
        [ObjMember(EField.fldTAXCFG_NOFWDMANUAL, EBtonSegment.Value, EBtonValue.Boolean)]
        private bool m_fldTAXCFG_NOFWDMANUAL = false;
        [ObjProperty(EField.fldTAXCFG_NOFWDMANUAL, EObjFldDisplay.Hidden)]
        public bool fldTAXCFG_NOFWDMANUAL
        {
            get => m_fldTAXCFG_NOFWDMANUAL;
            set => this.SetObjPropValue(EField.fldTAXCFG_NOFWDMANUAL, ref m_fldTAXCFG_NOFWDMANUAL, value);
        }
       
        /// <summary>
        /// Ordinal, case-sensitive comparison, so only the exact key "adm" counts; "ADM" does not.
        /// </summary>
        public bool IsUsrAdmin => fldKEY == "adm";
        public bool IsEditable
        {
            get
            { // текущий логин является администратором или залогиненным пользователем:
                // Both answers come from the session in AppClient.Current.WsClient; of this record
                // only RecKEY is used.
                bool isAdmin = AppClient.Current.WsClient.IsAdmLogin;
                bool isSelf = AppClient.Current.WsClient.IsSelfLogin(RecKEY);
                return isAdmin || isSelf;
            }
        }
        /// <summary>
        /// With isAdmLogin set, identity is ignored and only the record keyed "adm" passes; a
        /// non-admin login on the "adm" record still goes through the grant checks below.
        /// </summary>
        public bool GrantLogin(bool isAdmLogin, string identity)
        {
            if (isAdmLogin) return IsUsrAdmin;
            // Otherwise the grant passes when fldGRANT equals the identity or lists it as a
            // separate entry; a null fldGRANT or an empty identity refuses.
            if (string.IsNullOrEmpty(identity)) return false;
            // Exact match comes first, and it is the only way an identity that itself contains a
            // separator character can pass.
            if (fldGRANT == identity) return true;
            if (GrantListsIdentity(fldGRANT, identity)) return true;
            return false;
        }

        /// <summary>
        /// Splits grant on comma, semicolon, pipe, CR and LF, drops empty pieces and trims each one
        /// before an ordinal comparison; for example "u1; u2|u3" gives "u1", " u2", "u3", so
        /// identity "u2" matches after trimming while "U2" does not.
        /// </summary>
        private static bool GrantListsIdentity(string grant, string identity)
        {
            if (grant == null) return false;
            foreach (string entry in grant.Split(new[] { ',', ';', '|', '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries))
                if (string.Equals(entry.Trim(), identity, StringComparison.Ordinal)) return true;
            return false;
        }
    }
}
