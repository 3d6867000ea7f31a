/*
 * Dialog view model that edits a user's outgoing mail setup, either as an SMTP server or as a
 * Microsoft 365 app login. InjectVMData takes the SysUsrData to edit and fills the form from its
 * parsed fldSMTPCFG. The confirm command writes the form back into fldSMTPCFG and stores the one
 * secret the chosen mode needs, encrypted, in fldSMTPPWD or fldMSAPPSECRET. The object is changed
 * in place, so the caller sees the result on the instance it passed in.
 */
using System;
using IxmeFen.Defines;
using IxmeFen.Messaging;
using IxmeFen.Model;
using IxmeFen.Mvvm;
using IxmeFen.List;
using System.Threading.Tasks;
using IxmeFen.Encryption;

namespace IxmeFen.WuiSystem
{
    public class SmtpConfigBrowserVM : VMChildWnd
    {
        #region Construction

        // SmtpConfigBrowserVM
        public SmtpConfigBrowserVM()
        {
            BrowserConfirmCmd = new VMCommand(ExeBrowserConfirmCmd, CanBrowserConfirmCmd);
            BrowserCancelCmd = new VMCommand
            (
                (p) => { CloseCancel(); },
                null
            );

            HasShortClose = true;
        }

        #endregion

        #region Data Access

        public override Task InjectVMData(object[] vmData)
        {
            // Only entry 0 is read. If it is not a SysUsrData, the form keeps its defaults of SMTP
            // mode with empty fields, and the confirm command stays disabled because EditObj is
            // null.
            SysUsrData? usrData = vmData?[0] as SysUsrData;
            if (usrData != null)
            {
                EditObj = usrData;

                // The entry count tells the format: 3 entries mean Microsoft 365 (tenant;app id;mail),
                // 5 mean SMTP (host;port;ssl;starttls;mail), and any other count is ignored.
                // Secrets are stored in separate fields, so the dialog never loads them back and
                // they must be entered again.
                SmtpSettings cfg = SmtpSettings.Parse(EditObj?.fldSMTPCFG);
                if (cfg != null)
                {
                    // Setting IsMS365 also sets IsSMTP through its callback, so this one
                    // assignment selects the mode. All the other values are copied whichever mode
                    // is chosen.
                    IsMS365 = cfg.IsMS365;
                    MsTenant = cfg.MsTenant;
                    MsAppId = cfg.MsAppId;
                    SmtpHost = cfg.SmtpHost;
                    SmtpPort = cfg.SmtpPort;
                    UseSSL = cfg.UseSSL;
                    StartTLS = cfg.StartTLS;
                    SmtpMail = cfg.SmtpMail;
                }
            }

            return Task.CompletedTask;
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// IsSMTP and IsMS365 are kept opposite, because each setter sets the other to the negated
        /// value. Starting with SMTP true and MS365 false keeps the pair consistent before any data
        /// arrives.
        /// </summary>
        private bool m_isSMTP = true;
        public bool IsSMTP
        {
            get { return m_isSMTP; }
            set { SetPropChanged(ref m_isSMTP, value, () => { IsMS365 = !value; }); }
        }

        private bool m_isMS365;
        public bool IsMS365
        {
            get { return m_isMS365; }
            set { SetPropChanged(ref m_isMS365, value, () => { IsSMTP = !value; }); }
        }

        private string m_smtpHost;
        public string SmtpHost
        {
            get { return m_smtpHost; }
            set { SetPropChanged(ref m_smtpHost, value); }
        }

        private int m_smtpPort;
        public int SmtpPort
        {
            get { return m_smtpPort; }
            set { SetPropChanged(ref m_smtpPort, value); }
        }

        private bool m_useSSL;
        public bool UseSSL
        {
            get { return m_useSSL; }
            set { SetPropChanged(ref m_useSSL, value); }
        }

        private bool m_startTLS;
        public bool StartTLS
        {
            get { return m_startTLS; }
            set { SetPropChanged(ref m_startTLS, value); }
        }

        private string? m_msTenant;
        public string? MsTenant
        {
            get { return m_msTenant; }
            set { SetPropChanged(ref m_msTenant, value); }
        }

        private string? m_msAppId;
        public string? MsAppId
        {
            get { return m_msAppId; }
            set { SetPropChanged(ref m_msAppId, value); }
        }

        private string? m_msAppSecret;
        public string? MsAppSecret
        {
            get { return m_msAppSecret; }
            set { SetPropChanged(ref m_msAppSecret, value); }
        }

        private string m_smtpMail;
        public string SmtpMail
        {
            get { return m_smtpMail; }
            set { SetPropChanged(ref m_smtpMail, value); }
        }

        private string? m_smtpPwd;
        public string? SmtpPwd
        {
            get { return m_smtpPwd; }
            set { SetPropChanged(ref m_smtpPwd, value); }
        }

        private SysUsrData? editObj = null;

        public SysUsrData? EditObj
        {
            get { return editObj; }
            set { SetPropChanged(ref editObj, value); }
        }

        #endregion

        #region Dialog Button Commands

        public VMCommand BrowserConfirmCmd
        {
            get;
            private set;
        }

        private void ExeBrowserConfirmCmd(Object? param)
        {
            if (IsMS365)
            {
                // Only the fields of the chosen mode go into the config string, and the other
                // mode's secret field is set to null.
                EditObj!.fldSMTPCFG = new SmtpSettings { IsMS365 = true, MsTenant = MsTenant, MsAppId = MsAppId, SmtpMail = SmtpMail }.ToString();
                EditObj!.fldSMTPPWD = null;
                // The secret is turned into UTF-8 bytes and encrypted with TEAEncryption.
                // CanBrowserConfirmCmd has already required MsAppSecret.IsUsed() before this
                // command can run.
                EditObj!.fldMSAPPSECRET = TEAEncryption.Encrypt(MsAppSecret!.ToUTF8());
            }
            else
            {
                // SmtpSettings writes the five entries in the order its Parse reads them.
                EditObj!.fldSMTPCFG = new SmtpSettings { SmtpHost = SmtpHost, SmtpPort = SmtpPort, UseSSL = UseSSL, StartTLS = StartTLS, SmtpMail = SmtpMail }.ToString();
                EditObj!.fldSMTPPWD = TEAEncryption.Encrypt(SmtpPwd!.ToUTF8());
                EditObj!.fldMSAPPSECRET = null;
            }

            // IsDialogResult marks the dialog as confirmed. The cancel command calls CloseCancel
            // instead, so none of this method's writes to EditObj happen.
            this.IsDialogResult = true;
            CloseAction();
        }

        public bool CanBrowserConfirmCmd(Object? param)
        {
            // Both modes need an edited user and a mail address. MS365 also needs a tenant, an app
            // id and a secret. SMTP needs a host, a password and a port above zero, so a port of
            // 587 passes and 0 disables the button. UseSSL and StartTLS are not checked, so any
            // combination of the two is accepted.
            bool ok = EditObj != null;
            ok = ok && SmtpMail.IsUsed();

            if (IsMS365)
            {
                ok = ok && MsTenant.IsUsed();
                ok = ok && MsAppId.IsUsed();
                ok = ok && MsAppSecret.IsUsed();
            }
            else
            {
                ok = ok && SmtpHost.IsUsed();
                ok = ok && SmtpPort > 0;
                ok = ok && SmtpPwd.IsUsed();
            }

            return ok;
        }

        public VMCommand BrowserCancelCmd
        {
            get;
            private set;
        }

        #endregion
    }
}
