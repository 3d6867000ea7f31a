/*
 * Holds one user's login identity and converts it to and from a separator-joined raw string of
 * last login, identity id, mail and phone; the credential field is always written empty. Loading a
 * raw string fills the notifying properties while change tracking is suppressed. After that, each
 * tracked setter passes UpdateChanges, which rebuilds NewRawString so it follows edits.
 * CurRawString keeps the text that was loaded or built at construction.
 */
using IxmeFen.IniData;
using IxmeFen.Mvvm;
using System;
using System.Diagnostics;
using System.Security;

namespace IxmeFen.Config
{
    public class CfgUserInfo : PropNotify
    {
        string CfgTarget => $"cfg.storeservice.example";
        int PortCfgApi => 443;

        // api methods
        public string ApiGetUserData => $"{CfgTarget}:{PortCfgApi}/{CfgApiLib.ApiGetUserData}";
        public string ApiSetUserData => $"{CfgTarget}:{PortCfgApi}/{CfgApiLib.ApiSetUserData}";

        // HTTP only for login status
        internal string NewRawString { get; private set; }
        string CurRawString { get; set; } = null;

        public string AccessToken {get;set;}
        public Guid LoginKey {get;set;}
        public string WebConfig { get;set; }
        /// <summary>
        /// IsValid depends only on the identity id, and IsCfgValid only on whether the mail is a
        /// valid address.
        /// </summary>
        public bool IsValid => m_identityId.IsUsed();
        public bool IsCfgValid => m_identityMail.IsValidEmail();

        public CfgUserInfo()
        {
            // A new instance starts with a random IdentityId from the field initializer, so its
            // raw string already carries that id.
            CurRawString = GetRawString();
        }
        public CfgUserInfo(IDxIniEntry iniEntry)
        {
            // With a null entry, both raw strings stay null.
            if (iniEntry != null)
            { // each config entry
                SetRawString(iniEntry.IniValue.TxtValue, iniEntry.IniValue.SubValues);
            }
        }
        public void SetRawString(string rawString, string[] fldValues = null)
        {
            CurRawString = rawString;
            NewRawString = rawString;
            // Field values passed in take precedence over splitting the raw string. The raw text
            // is stored in both raw strings even when parsing is skipped.
            fldValues = fldValues ?? rawString?.Split(CfgApiLib.cSepChr);
            if (fldValues != null && fldValues.Length >= 5)
            {
                // The flag stops UpdateChanges from rewriting NewRawString after each field, so
                // NewRawString stays exactly the loaded text. An id that is not a Guid string
                // makes the Guid constructor throw.
                m_isProcessing = true;
                LastLogin = fldValues[0].ToDateTime(CfgApiLib.cDteFmt);
                IdentityId = new Guid(fldValues[1]);
                IdentityMail = fldValues[2];
                IdentityPhone = fldValues[3];
                Credentials = fldValues[4].ToUTF8();
                m_isProcessing = false;
            }
            else if (fldValues != null && fldValues.Length >= 2)
            {
                Debugger.Break();
            }
        }
        public string GetRawString()
        { // plain login info
            // Writing the separator as S, the result looks like dateSidSmailSphoneSS, with the id
            // in format N (32 hex digits, no dashes). Split again, this gives six fields, and the
            // fifth is empty.
            var rawString = $"{LastLogin.ToString(CfgApiLib.cDteFmt)}{CfgApiLib.cSepChr}" +
                            $"{IdentityId.ToString("N")}{CfgApiLib.cSepChr}" +
                            $"{IdentityMail}{CfgApiLib.cSepChr}" +
                            $"{IdentityPhone}{CfgApiLib.cSepChr}" +
                            $"{CfgApiLib.cSepChr}"; // login credentials are never saved
            return rawString;
        }
        public void UpdateChanges()
        {
            if (!m_isProcessing)
                NewRawString = GetRawString();
        }

        #region "--- properties [updating new raw string]"
        bool m_isProcessing = false;
        DateTime m_lastLogin;
        public DateTime LastLogin
        {
            get { return m_lastLogin; }
            set { SetPropChanged(ref m_lastLogin, value, UpdateChanges, "LastLogin"); }
        }

        Guid m_identityId = Guid.NewGuid();
        public Guid IdentityId
        {
            get { return m_identityId; }
            set { SetPropChanged(ref m_identityId, value, UpdateChanges, "IdentityId"); }
        }

        string m_identityMail;
        public string IdentityMail
        {
            get { return m_identityMail; }
            set { SetPropChanged(ref m_identityMail, value, UpdateChanges, "IdentityMail"); }
        }

        string m_identityPhone;
        public string IdentityPhone
        {
            get { return m_identityPhone; }
            set { SetPropChanged(ref m_identityPhone, value, UpdateChanges, "IdentityPhone"); }
        }

        string m_identityName;
        public string IdentityName
        {
            get { return m_identityName; }
            // IdentityName triggers UpdateChanges like the other properties but is not part of the
            // raw string.
            set { SetPropChanged(ref m_identityName, value, UpdateChanges, "IdentityName"); }
        }

        SecureString m_credentials = null;
        public byte[] Credentials
        {
            get { return m_credentials.ToUTF8(); }
            set { m_credentials = value.ToSecString(); }
        }
        #endregion
        public void SetLastLogin(DateTime dteStamp) => LastLogin = dteStamp;
    }
}
