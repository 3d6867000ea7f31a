/*
 * Edit view model for a SysUsrData record that adds three commands: setting the admin password,
 * opening the mail configuration dialog and entering the ZH service login. The password command is
 * enabled only for admin users. The other two are enabled only for editable non-admin users. All
 * three require an admin login, so for any given user either the password command or the other two
 * can be active, never both.
 */
using System;
using IxmeFen.Defines;
using IxmeFen.Model;
using IxmeFen.Mvvm;
using IxmeFen.WpfControls;
using IxmeFen.XamlControls;
using IxmeFen.XamlMvvm;

namespace IxmeFen.WuiSystem
{
    public class SysUsrEditVM : ViewModelObjEdit<SysUsrData>
    {
        #region Construction

        // SysUsrEditVM
        public SysUsrEditVM()
            : base()
        {
            CmdSetPassword = new VMCommand(ExeSetPassword, CanSetPassword);
            CmdSetSmtpCfg = new VMCommand(ExeSetSmtpCfg, CanSetSmtpCfg);
            CmdSetZHService = new VMCommand(ExeSetZHService, CanSetZHService);

            // InitVMDataSync runs at the end of construction, after all three commands exist.
            InitVMDataSync();
        }

        #endregion

        #region Commands

        public VMCommand CmdSetPassword
        {
            get;
            private set;
        }

        private void ExeSetPassword(Object param)
        {
            MsgBoxInput_VM.Params pwdInput = new()
            {
                WindowTitle = "DataStore",
                InputCaption = "Admin Login",
                ShowPassword = true,
                HashPassword = true,
                MinLenPassword = 4,
            };

            (bool, object?, byte[]?) btnOk = new MsgBoxInput().ShowModal(pwdInput);

            // When the user clicks OK, the hashed password bytes from the dialog's third value are
            // stored. Cancelling writes null to fldPASS.
            this.EditObj!.fldPASS = btnOk.Item1 ? btnOk.Item3 : null;
        }

        private bool CanSetPassword(Object param)
        {
            return IsAdmLogin ? (EditObj?.IsUsrAdmin ?? false) : false;
        }

        public VMCommand CmdSetSmtpCfg
        {
            get;
            private set;
        }

        private void ExeSetSmtpCfg(Object param)
        {
            SmtpConfigBrowser browser = new();
            // The user object itself is handed to the dialog, which writes its mail settings into
            // it on confirm. The dialog result is not checked here.
            browser.ShowModal(EditObj!);
        }

        private bool CanSetSmtpCfg(Object param)
        {
            return IsAdmLogin && EditObj != null && !EditObj.IsUsrAdmin && EditObj.IsEditable;
        }

        public VMCommand CmdSetZHService
        {
            get;
            private set;
        }

        private void ExeSetZHService(Object param)
        {
            MsgBoxInput_VM.Params zhsInput = new()
            {
                WindowTitle = "ZH Services",
                InputCaption = "Benutzer",
                InputValue = EditObj!.fldZHSUSR,
                ShowInput = true,
                ShowPassword = true,
                HashPassword = false,
                MinLenPassword = 4,
            };

            (bool, object?, byte[]?) btnOk = new MsgBoxInput().ShowModal(zhsInput);

            // HashPassword is false here, so the third value is passed to TEAEncryption.Encrypt
            // rather than stored directly. Cancelling clears both the user name and the password
            // field.
            EditObj!.fldZHSUSR = btnOk.Item1 ? btnOk.Item2?.ToString() : null;
            EditObj!.fldZHSPWD = btnOk.Item1 ? Encryption.TEAEncryption.Encrypt(btnOk.Item3) : null;
        }

        private bool CanSetZHService(Object param)
        {
            return IsAdmLogin && EditObj != null && !EditObj.IsUsrAdmin && EditObj.IsEditable;
        }

        #endregion
    }
}
