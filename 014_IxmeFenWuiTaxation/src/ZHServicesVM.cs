using IxmeFen.Client;
using IxmeFen.Defines;
using IxmeFen.Encryption;
using IxmeFen.Model;
using IxmeFen.Mvvm;
using IxmeFen.NetZhs30;
using IxmeFen.XamlControls;
using System;
using System.Threading.Tasks;

namespace IxmeFen.WuiTaxation {

    /// <summary>
    /// Base of the views that use the canton's trustee tax service (ZHSendStaVM, ZHDueDateVM): the
    /// proxy and its session. The login takes the signed-in user's ZH services account (user name
    /// and password as the user settings store them), the terms of use are shown until they are
    /// confirmed, and the logout ends the session. The session itself is kept by ZHServiceProxy.
    /// </summary>
    public abstract class ZHServicesVM : PropNotify {
        protected const string cSourceSoftware = "DordeDor Steuern";

        public VMCommand CmdLogin { get; private set; }
        public VMCommand CmdApprove { get; private set; }
        public VMCommand CmdLogout { get; private set; }

        protected ZHServicesVM() {
            CmdLogin = new VMCommand(ExeLogin, param => NeedLogin);
            CmdApprove = new VMCommand(ExeApprove, param => NeedApproval);
            CmdLogout = new VMCommand(ExeLogout, param => HasSession || NeedApproval);
        }

        public ZHServiceProxy Proxy { get; private set; }

        /// <summary>
        /// "#" (set when the service reports an expired session) asks for a new login.
        /// </summary>
        public string ZHSessionId {
            get { return Proxy?.SessionId; }
            set {
                Proxy.SessionId = value;
                SessionChanged();
            }
        }

        public string TxtTermsOfUse => Proxy?.TermsOfUse;
        public virtual bool NeedLogin => Proxy?.NeedLogin ?? false;
        public virtual bool NeedApproval => Proxy?.NeedApproval ?? false;
        public virtual bool HasSession => Proxy?.HasSession ?? false;
        public bool IsShowTerms => NeedApproval;

        /// <summary>
        /// The proxy is built once, with the service address of the settings.
        /// </summary>
        public void EnsureProxy() {
            Proxy ??= new ZHServiceProxy(ZHServiceProxy.ServiceAddress);
            SessionChanged();
        }

        protected abstract void UpdateDisplay();

        private void SessionChanged() {
            RaisePropChanged(String.Empty);
            UpdateDisplay();
        }

        private Task ExeLogin(Object param) {
            return CallService("Anmeldung treuhand.services.zh.ch", () => {
                var sysUsr = AppClient.Current.GetCachedObjList(EObjEnum.SysUsrData).GetObjDataByKey<SysUsrData>(AppClient.Current.WsClient.KeyUser);
                return Proxy.Login(sysUsr?.fldZHSUSR, TEAEncryption.Decrypt(sysUsr?.fldZHSPWD)?.FromUTF8());
            });
        }

        private Task ExeApprove(Object param) {
            return CallService("Nutzungsbedingungen treuhand.services.zh.ch", () => Proxy.ConfirmTerms());
        }

        private Task ExeLogout(Object param) {
            return CallService("Abmeldung treuhand.services.zh.ch", () => Proxy.Logout());
        }

        /// <summary>
        /// Runs a call of the service; an error is shown under the caption, and the session state is shown again either way.
        /// </summary>
        private async Task CallService(string caption, Func<Task> serviceCall) {
            try {
                await serviceCall();
            } catch (Exception ex) {
                DxDialog.ShowException(caption, ex);
            } finally {
                SessionChanged();
            }
        }
    }
}
