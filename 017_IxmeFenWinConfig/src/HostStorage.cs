/*
 * Backs a WPF storage-administration page. On construction the view model loads the first
 * configured data-store folder set. The user can then pick store, mirror and backup folders and
 * set backup credentials, and each folder change is written straight back to the app-server
 * configuration. The page also creates a new data store through RawStorage and an in-process app
 * service, and sends check, restart and update requests over HTTP to the system server API on
 * PortSysApi, showing each reply in a modeless dialog. InitVMDataSync must run before any command,
 * since it sets CfgValue, PortSysApi and the tray icon the service monitors come from;
 * ShutVMDataSync runs when the main window closes.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Security.Cryptography;
using System.Text;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using IxmeFen.WinService;

namespace IxmeFen.WinConfig
{
    #region HostStorageVM
    /// <summary>
    /// View model for the storage page; its role-based Allow flags decide which transports and
    /// certificate options the page offers, and every check command is gated on IsSysProcessing.
    /// </summary>
    public class HostStorageVM : HostWinServiceVM
    {
        private const string cDordeDor = "DordeDor";
        private const string cSysServer = "SysServer";
        private const string cAppServer = "AppServer";
        /// <summary>
        /// Used both as the name of the temporary test subfolder and as the text written into the
        /// test file by the backup-credential check.
        /// </summary>
        private const string cBackupCheck = "BackupCheck";

        #region CmdNames

        /// <summary>
        /// The data and mirror folder commands are disabled while the app service monitor reports
        /// it running; the backup folder and backup user commands have no CanExecute.
        /// </summary>
        public Mvvm.VMCommand SetDataFolderCmd { get; private set; }
        public Mvvm.VMCommand SetMirrorFolderCmd { get; private set; }
        public Mvvm.VMCommand SetBackupFolderCmd { get; private set; }
        public Mvvm.VMCommand SetBackupUserCmd { get; private set; }
        public Mvvm.VMCommand CheckBackupUserCmd { get; private set; }

        public Mvvm.VMCommand StoreCreateCmd { get; private set; }

        /// <summary>
        /// All three system checks share CanCheckSysCmd, so while one request has IsSysProcessing
        /// set the others stay disabled.
        /// </summary>
        public Mvvm.VMCommand CheckConfigCmd { get; private set; }
        public Mvvm.VMCommand CheckAppSvcCmd { get; private set; }
        public Mvvm.VMCommand CheckUpdateCmd { get; private set; }
        #endregion

        #region Members

        /// <summary>
        /// Root names of ready fixed drives, filled on the first fixed-only folder pick and then
        /// cached for the life of the view model, so a drive attached later is not accepted.
        /// </summary>
        string[] m_FixDrives;

        /// <summary>
        /// These fields hold the six semicolon-separated parts of the first DataStoreFolders entry:
        /// guid, store folder, mirror folder, access flag, backup folder and backup key.
        /// </summary>
        string m_curFolderGuid;
        string m_curStoreFolder;
        string m_curMirrorFolder;
        string m_curBackupFolder;
        Guid m_curBackupUsrKey;
        bool m_curCheckAccess;
        private bool m_isSysProcessing;
        SvcTrayIcon SvcTrayIcon { get; set; }
        Store.StoreList StoreList { get; set; }
        Store.RawStorage RawStorage { get; set; }
        Service.IAppService AppService { get; set; }
        #endregion

        /// <summary>
        /// Port captured at init; every HTTP check URL uses this captured value, and ShutVMDataSync
        /// compares it with the config value to detect a change that needs a SysServer restart.
        /// </summary>
        private int PortSysApi { get; set; }

        #region Properties

        public bool AllowSourcesTransport => CfgValue.ServerRole.IsAnyOf(
            Defines.EServerRole.Sources,
            Defines.EServerRole.Drarafen,
            Defines.EServerRole.SecondaryA);

        /// <summary>
        /// Clients transport is offered for exactly the same roles as socket transport.
        /// </summary>
        public bool AllowClientsTransport => AllowSocketTransport;
        public bool AllowSocketTransport => CfgValue.ServerRole.IsAnyOf(
            Defines.EServerRole.Primary,
            Defines.EServerRole.Sources,
            Defines.EServerRole.SecondaryA);

        /// <summary>
        /// Diag transport is allowed for every server role except None.
        /// </summary>
        public bool AllowDiagTransport => CfgValue.ServerRole != Defines.EServerRole.None;

        /// <summary>
        /// SMS transport is offered only on a database server.
        /// </summary>
        public bool AllowSmsTransport => IsDatabase;
        public string BackupUsrDisplay
        {
            // The key itself is never shown; Guid.Empty means no credentials are stored.
            get { return (Guid.Empty == CurBackupUsrKey) ? "(empty)" : "(encrypted)" ; }
        }

        #region properties SysService States
        /// <summary>
        /// Both monitors come from the tray icon, so reading these before InitVMDataSync has
        /// created it throws a NullReferenceException.
        /// </summary>
        public SvcMonitor SvcAppMonitor => SvcTrayIcon.SvcAppMonitor;
        public SvcMonitor SvcSysMonitor => SvcTrayIcon.SvcSysMonitor;
        public bool IsSvcAppActive => SvcAppMonitor.IsRunning;
        #endregion

        #endregion

        public HostStorageVM()
        {
            // The store list is built from the configured folder strings, and only the first
            // folder set is edited by this page.
            StoreList = new Store.StoreList(Guid.Empty, Config.CfgAppServer.Current.DataStoreFolders, false);
            RawStorage = new Store.RawStorage(true, StoreList, false);
            string[] itemArr = StoreList.ListStoreFolder.FirstOrDefault();
            if (itemArr.IsUsed())
            {
                // Optional parts are read only when present, so an entry split into just two
                // parts, guid and store folder, leaves mirror, access, backup folder and key
                // unset.
                int cnt = itemArr.Length;
                CurFolderGuid = itemArr[0];
                CurStoreFolder = itemArr[1];
                if (cnt > 2) CurMirrorFolder = itemArr[2];
                if (cnt > 3) CurCheckAccess = itemArr[3].ToBool();
                if (cnt > 4) CurBackupFolder = itemArr[4];
                if (cnt > 5) CurBackupUsrKey = itemArr[5].ToGuid();
            }

            #region commands
            // Setting the store or mirror folder is blocked while the app service is running.
            SetDataFolderCmd = new Mvvm.VMCommand(ExeSetDataFolderCmd, p => { return !SvcAppMonitor.IsRunning; });
            SetMirrorFolderCmd = new Mvvm.VMCommand(ExeSetMirrorFolderCmd, p => { return !SvcAppMonitor.IsRunning; });
            SetBackupFolderCmd = new Mvvm.VMCommand(ExeSetBackupFolderCmd);
            SetBackupUserCmd = new Mvvm.VMCommand(ExeSetBackupUserCmd);
            CheckBackupUserCmd = new Mvvm.VMCommand(ExeCheckBackupUserCmd, CanCheckBackupUserCmd);

            StoreCreateCmd = new Mvvm.VMCommand(ExeStoreCreateCmd, CanStoreCreateCmd);

            CheckConfigCmd = new Mvvm.VMCommand(ExeCheckConfigCmd, CanCheckSysCmd);
            CheckAppSvcCmd = new Mvvm.VMCommand(ExeCheckAppSvcCmd, CanCheckSysCmd);
            CheckUpdateCmd = new Mvvm.VMCommand(ExeCheckUpdateCmd, CanCheckSysCmd);
            #endregion

            // Sync setup happens here, and the Closing hook ties its shutdown to the main window,
            // which also releases the store list and tray icon.
            InitVMDataSync();
            Window mainWin = Application.Current.MainWindow;
            mainWin.Closing += (s, e) => { ShutVMDataSync(); };
        }

        public override bool InitVMDataSync()
        {
            // Setup runs only if the base reports success; CfgValue is replaced by the current
            // app-server config before anything reads the port.
            bool rc = base.InitVMDataSync();
            if (rc)
            {
                CfgValue = Config.CfgAppServer.Current;
                PortSysApi = CfgValue.PortSysApi;

                SvcTrayIcon = new SvcTrayIcon(Defines.ESysPrdName.DordeDor);
                SvcTrayIcon.Init();

                // Listening starts before the handler is attached; ShutVMDataSync detaches the
                // handler and ends listening in the reverse order.
                CfgValue.BeginListen(true);
                CfgValue.PropChanged.AddHandler(OnCfgValuePropertyChanged);
            }
            return rc;
        }

        public override bool ShutVMDataSync()
        {
            bool rc = base.ShutVMDataSync();
            if (rc)
            {
                StoreList.Shut();
                CfgValue.PropChanged.DelHandler(OnCfgValuePropertyChanged);
                CfgValue.EndListen();
                // A changed API port only takes effect once SysServer restarts, so the user is
                // informed through a localized template with {svcName} replaced, and the monitor
                // restarts it.
                if (PortSysApi != CfgValue.PortSysApi)
                {
                    XamlControls.DxDialog.ShowInformation(Localizer.ResText.Current.txtRestartSysSvc
                        .Replace("{svcName}", "DordeDor SysServer"),
                        default);
                    SvcSysMonitor.Restart();
                }
                SvcTrayIcon.Shut();
            }
            return rc;
        }

        /// <summary>
        /// A server certificate is needed if either WSS port is allowed, client certificates only
        /// for the internal one; the empty setters let two-way bindings write without changing
        /// state.
        /// </summary>
        public override bool AllowServerCert
        {
            get { return AllowPortWssInternal || AllowPortWssExternal; }
            set { } //Ignore fake setter
        }
        public override bool AllowClientCerts
        {
            get { return AllowPortWssInternal; }
            set { } //Ignore fake setter
        }
        /// <summary>
        /// Proxies are offered when either the Drarafen or the external proxy role applies.
        /// </summary>
        public override bool AllowProxies => AllowDrarafenProxies || AllowExternalProxies;
        public bool AllowDrarafenProxies
        {
            get { return CfgValue.ServerRole.IsAnyOf(Defines.EServerRole.Drarafen, Defines.EServerRole.Secondary); }
            set { } //Ignore fake setter
        }
        public bool AllowExternalProxies
        {
            get { return CfgValue.ServerRole.IsAnyOf(Defines.EServerRole.Primary, Defines.EServerRole.Secondary); }
            set { } //Ignore fake setter
        }

        public bool IsQueryEngine
        {
            get { return CfgValue.IsQueryEngine; }
            set { } //Ignore fake setter
        }
        public bool IsDatabase
        {
            get { return CfgValue.IsDatabase; }
            set { } //Ignore fake setter
        }
        /// <summary>
        /// Read from the tray icon, so valid only after InitVMDataSync.
        /// </summary>
        public Defines.ESysInstall SysInstallType
        {
            get { return SvcTrayIcon.SysInstallType; }
            set { } //Ignore fake setter
        }

        #region properties storage-admin helpers

        /// <summary>
        /// Unlike the folder properties below, changing the guid does not trigger OnFolderChanged.
        /// </summary>
        public string CurFolderGuid
        {
            get { return m_curFolderGuid; }
            set { SetPropChanged(ref m_curFolderGuid, value); }
        }
        public string CurStoreFolder
        {
            get { return m_curStoreFolder; }
            // Store, mirror, backup folder, backup key and access flag all pass OnFolderChanged as
            // their change callback, so each edit rewrites the saved entry.
            set { SetPropChanged(ref m_curStoreFolder, value, OnFolderChanged); }
        }
        public string CurMirrorFolder
        {
            get { return m_curMirrorFolder; }
            set { SetPropChanged(ref m_curMirrorFolder, value, OnFolderChanged); }
        }
        public string CurBackupFolder
        {
            get { return m_curBackupFolder; }
            set { SetPropChanged(ref m_curBackupFolder, value, OnFolderChanged); }
        }
        public Guid CurBackupUsrKey
        {
            get { return m_curBackupUsrKey; }
            set { SetPropChanged(ref m_curBackupUsrKey, value, OnFolderChanged); }
        }
        public bool CurCheckAccess
        {
            get { return m_curCheckAccess; }
            set { SetPropChanged(ref m_curCheckAccess, value, OnFolderChanged); }
        }

        public bool IsSysProcessing
        {
            get { return m_isSysProcessing; }
            // Changing it makes WPF requery every command's CanExecute, so CanCheckSysCmd sees the
            // new value at once.
            set { SetPropChanged(ref m_isSysProcessing, value, () => { CommandManager.InvalidateRequerySuggested(); }, nameof(IsSysProcessing)); }
        }
        #endregion

        #region methods
        /// <summary>
        /// Rebuilds the first folder-set entry from the current properties and persists it. Nothing
        /// is saved unless both store and mirror folders are set, and a folder that cannot be
        /// created is written as an empty part.
        /// </summary>
        private void OnFolderChanged()
        {
            // When no guid was loaded, ??= stores a new 32-digit hex guid in the property as well
            // as the local.
            string guid = CurFolderGuid ??= Guid.NewGuid().ToString("N");
            string dstFolder = CurStoreFolder;
            string mirFolder = CurMirrorFolder;
            string accView = CurCheckAccess.ToNumString();
            string bckFolder = CurBackupFolder;
            string bckUsrKey = null;
            // A backup key without a backup folder is cleared; that assignment re-enters this
            // method through the setter with Guid.Empty, the nested call does the saving, and this
            // call returns.
            if (Guid.Empty != CurBackupUsrKey)
            {
                if (bckFolder.IsBlank())
                {
                    CurBackupUsrKey = Guid.Empty;
                    return;
                }
                // N format gives 32 hex digits with no hyphens, the same format used for the
                // folder guid.
                bckUsrKey = CurBackupUsrKey.ToString("N");
            }

            string newFolders = null;
            if (dstFolder.IsUsed() && mirFolder.IsUsed())
            {
                // Missing folders are created here; if creation fails, the local is set to null
                // and interpolates as an empty part in the saved string.
                if (!Directory.Exists(dstFolder))
                {
                    try { Directory.CreateDirectory(dstFolder); }
                    catch { dstFolder = null; }
                }
                if(!Directory.Exists(mirFolder))
                {
                    try { Directory.CreateDirectory(mirFolder); }
                    catch { mirFolder = null; }
                }
                // With no store folders yet, this is the first entry and carries the current guid,
                // for example "{guid};D:\Data;E:\Mirror;{flag};;" when no backup folder or key is
                // set.
                if (StoreList.ListStoreFolder.Count == 0)
                {
                    //first folder-sets defines the guid value -> store it for next time Init
                    newFolders = $"{guid};{dstFolder};{mirFolder};{accView};{bckFolder};{bckUsrKey}";
                    Config.CfgAppServer.Current.DataStoreFolders = new string[] { newFolders };
                }
                else
                {
                    //all subsequents folder-sets do not define the guid value -> leave as is
                    var guidlst = Config.CfgAppServer.Current.DataStoreFolders[0].Split(';');
                    guid = guidlst[0];
                    newFolders = $"{guid};{dstFolder};{mirFolder};{accView};{bckFolder};{bckUsrKey}";
                    Config.CfgAppServer.Current.DataStoreFolders[0] = newFolders;
                }
                // The configuration is written out on every qualifying change, not only on
                // shutdown.
                Config.CfgAppServer.Current.PersistSettings();
            }
        }
        private void ExeSetDataFolderCmd(object param) { CurStoreFolder = ChooseFolder(CurStoreFolder, true); }
        private void ExeSetMirrorFolderCmd(object param) { CurMirrorFolder = ChooseFolder(CurMirrorFolder, true); }
        private void ExeSetBackupFolderCmd(object param) { CurBackupFolder = ChooseFolder(CurBackupFolder, false); }
        /// <summary>
        /// Returns the picked path only if the dialog is confirmed, the path lies on a fixed drive
        /// when fixOnly is set, and it is not already the store, mirror or backup folder. Otherwise
        /// the current value comes back unchanged.
        /// </summary>
        private string ChooseFolder(string curFolder, bool fixOnly)
        {
            string result = curFolder;
            if(fixOnly && m_FixDrives == null)
            {
                var di = DriveInfo.GetDrives();
                var lst = new List<string>();
                // With a null drive array, i < null is false, so the loop adds nothing and no path
                // can pass the fixed-drive test.
                for (int i = 0; i < di?.Length; i++)
                    if (di[i].IsReady && di[i].DriveType == DriveType.Fixed) lst.Add(di[i].Name);
                m_FixDrives = lst.ToArray();
            }
            var dlg = new XamlControls.DxBrowseFolder() { InitialDirectory = curFolder };
            if (dlg.ShowDialog(Application.Current.MainWindow) == true)
            {
                string filePath = dlg.FileName;
                // Drive names such as "C:\" are matched as case-insensitive path prefixes; with
                // fixOnly false the drive list is not consulted at all.
                if (!fixOnly || m_FixDrives.Where(x => filePath.StartsWith(x, StringComparison.OrdinalIgnoreCase)).FirstOrDefault() != null)
                {
                    if (CurStoreFolder != filePath && CurMirrorFolder != filePath && CurBackupFolder != filePath) result = filePath;
                }
            }
            return result;
        }
        /// <summary>
        /// Asks for a UNC username and password and stores them encrypted in the vault under
        /// CurBackupUsrKey. The returned key reaches the saved folder entry through the key setter
        /// and OnFolderChanged.
        /// </summary>
        private void ExeSetBackupUserCmd(object param)
        {
            var userVM = new WpfControls.MsgBoxInput_VM.Params()
            { WindowTitle = "UNC Credentials", InputCaption = "Username", ShowInput = true, ShowPassword = true, HashPassword = false, MinLenInput = 3 };
            var res = new WpfControls.MsgBoxInput().ShowModal(userVM);
            if (res.Item1)
            {
                // The "" + prefix turns a null username into an empty string;
                // ExeCheckBackupUserCmd splits on this same separator.
                var userValue = ("" + res.Item2) + "¦§_@_§¦" + (res.Item3.FromUTF8());
                CurBackupUsrKey = IniData.CfgVault.Current.SetCypherValue(CurBackupUsrKey, userValue.ToUTF8());
            }
            // The vault is persisted even when the dialog was cancelled.
            IniData.CfgVault.Current.PersistSettings();
            // BackupUsrDisplay is computed from the key, so its change is raised explicitly.
            RaisePropChanged(nameof(BackupUsrDisplay));
        }
        /// <summary>
        /// Validates the stored credentials by connecting with them, then creating a BackupCheck
        /// subfolder in the backup folder, writing and deleting a test file, and removing the
        /// subfolder. Any failure shows the exception and skips the success message.
        /// </summary>
        private void ExeCheckBackupUserCmd(object param)
        {
            try
            {
                var unc = IniData.CfgVault.Current.GetCypherValue(CurBackupUsrKey).FromUTF8().Split("¦§_@_§¦");
                string currFolder = Path.Combine(CurBackupFolder, cBackupCheck);
                string testFile = Path.Combine(currFolder, "BackupCheck.inf");
                // UncHelper receives the folder only when it is a UNC path, otherwise null, and
                // the using block disposes it after the test.
                using (var uNet = new Backup.UncHelper(Backup.UncHelper.IsUncPath(CurBackupFolder) ? CurBackupFolder : null))
                {
                    uNet.Connect(unc);
                    if (!Directory.Exists(currFolder)) Directory.CreateDirectory(currFolder);
                    File.WriteAllText(testFile, cBackupCheck);
                    File.Delete(testFile);
                    if (Directory.Exists(currFolder)) Directory.Delete(currFolder);
                }
            }
            catch (Exception ex)
            {
                XamlControls.DxDialog.ShowException("Backup NetUse", ex, default);
                return;
            }
            XamlControls.DxDialog.ShowInformation("Backup Credentials are valid", default);
        }
        private bool CanCheckBackupUserCmd(object param)
        {
            return CurBackupFolder.IsUsed() && CurBackupUsrKey.IsUsed();
        }
        /// <summary>
        /// Asks for a store name (letters and digits only, at least 3) and an admin password (at
        /// least 4, hashed by the dialog). It creates the storage in the store and mirror folders,
        /// then adds default system and contact data through the app service.
        /// </summary>
        private async Task ExeStoreCreateCmd(object param)
        {
            var edtParams = new WpfControls.MsgBoxInput_VM.Params()
            {
                WindowTitle = "Store",
                InputCaption = "DataStore Name",
                ShowInput = true,
                ShowPassword = true,
                HashPassword = true,
                MinLenInput = 3,
                MinLenPassword = 4,
                RegExInput = "^[a-zA-Z0-9]*$",
            };
            var res = new WpfControls.MsgBoxInput().ShowModal(edtParams);
            if (res.Item1)
            {
                IsSysProcessing = true;
                bool storeCreated = false;
                try
                {
                    string storeName = ("" + res.Item2).Replace(" ", "");
                    byte[] adminPwd = res.Item3;
                    Guid storeGuid = RawStorage.CreateStorage(CurStoreFolder, CurMirrorFolder, storeName);
                    // The error is shown and nothing more is done with an empty store guid.
                    if (storeGuid == Guid.Empty) { XamlControls.DxDialog.ShowError("error CreateStorage"); IsSysProcessing = false; return; }
                    // The app service is created once, switched to config mode, and reused by
                    // later store creations.
                    if (AppService == null)
                    {
                        AppService = new Service.AppService();
                        AppService.SetConfigMode();
                    }
                    var dsMgr = AppService.DataStoreMgr;
                    // A fixed five-second pause comes before the data-store manager is used on the
                    // new store.
                    await Task.Delay(5000);
                    int cdsErr = dsMgr.CreateDefaultsSystem(Guid.Empty, storeGuid, adminPwd);
                    // A non-zero error from the system defaults is shown, but the contact
                    // defaults, list refresh and storeCreated flag still follow.
                    if (cdsErr != 0) XamlControls.DxDialog.ShowError($"error CreateDefaultsSystem {cdsErr}");
                    dsMgr.CreateDefaultsContact(Guid.Empty, storeGuid);
                    StoreList.RefreshStoreInfos(true);
                    storeCreated = true;
                }
                catch (Exception ex) { XamlControls.DxDialog.ShowException("ExeStoreCreateCmd", ex, default); }
                // Processing is cleared before the follow-up so the check commands are available
                // again; after a successful create with the app service stopped, argument "2"
                // restarts it on localhost without a host prompt.
                IsSysProcessing = false;
                if (storeCreated && !IsSvcAppActive) await ExeCheckAppSvcCmd("2");
            }
        }
        private bool CanStoreCreateCmd(object param)
        {
            return CurStoreFolder.IsUsed() && CurMirrorFolder.IsUsed();
        }
        /// <summary>
        /// Asks for a host, shows a modeless progress dialog, posts a one-byte TestConnection
        /// command to the SysServer CheckHealth endpoint, and shows the UTF-8 reply or the error
        /// text.
        /// </summary>
        private async Task ExeCheckConfigCmd(object param)
        {
            var httpClient = new HttpClient();
            string host = GetCheckHost();
            if (host == null) return;
            var dlgVM = new XamlControls.DxDialogVM();
            dlgVM.SetTitle("validate config");
            dlgVM.SetBody("wait for Result (SysServer on " + host + ")");
            dlgVM.BtnLeftLabel = "OK";
            dlgVM.IsProgressActive = true;
            XamlControls.DxDialog.ShowDlgModeless(dlgVM, new Size(540, 600));
            string url = $@"http://{host}:{PortSysApi}/api/system/CheckHealth";
            byte[] body = new byte[] { (byte)Defines.ESysCommand.TestConnection };

            IsSysProcessing = true;
            try
            {
                await httpClient.CallApiAsync(url, body, (result) => {
                    dlgVM.SetBody(result.FromUTF8());
                }, (error) => {
                    dlgVM.SetBody(error);
                });
                httpClient.Dispose();
            }
            catch (Exception x) { dlgVM.SetBody(x.GetDescription()); }
            finally { dlgVM.IsProgressActive = false; }
            IsSysProcessing = false;
            // The command completes only after the user closes the result dialog.
            await dlgVM.WaitForClosed();
        }
        /// <summary>
        /// A null or "0" argument checks the app service, any other value restarts it, and "2" also
        /// skips the host prompt and targets localhost, as used after store creation.
        /// </summary>
        private async Task ExeCheckAppSvcCmd(object param)
        {
            string arg = param?.ToString() ?? "0";
            bool isRestart = arg != "0";
            bool isBeforeConfig = arg == "2";
            if (isRestart)
            {
                // The local app monitor stops listening for a restart and resumes either when the
                // host prompt is cancelled or after the result dialog closes.
                SvcAppMonitor.EndListen();
            }
            var httpClient = new HttpClient();
            string host = isBeforeConfig ? "localhost" : GetCheckHost();
            // A cancelled host prompt returns here. For a restart the monitor has already stopped
            // listening and is started again.
            if (host == null) { if (isRestart) SvcAppMonitor.BeginListen(); return; }
            var dlgVM = new XamlControls.DxDialogVM();
            dlgVM.SetTitle((isRestart ? "restart" : "check") + " AppServer");
            dlgVM.SetBody("wait for Result (SysServer on " + host + ")");
            dlgVM.BtnLeftLabel = "OK";
            dlgVM.IsProgressActive = true;
            XamlControls.DxDialog.ShowDlgModeless(dlgVM, default);
            string url = $@"http://{host}:{PortSysApi}/api/remote/CheckAppService";
            // A restart sends StopAppServerAndTryRestartByMonitor, while a plain check sends
            // TestConnection.
            byte[] body = new byte[] { isRestart ? (byte)Defines.ESysCommand.StopAppServerAndTryRestartByMonitor : (byte)Defines.ESysCommand.TestConnection };

            IsSysProcessing = true;
            try
            {
                await httpClient.CallApiAsync(url, body, (result) => {
                    // The reply is decoded by ToAppSvcState, so a reply that is not exactly 4
                    // bytes shows an empty body.
                    dlgVM.SetBody(ToAppSvcState(result));
                }, (error) => {
                    dlgVM.SetBody(error);
                });
                httpClient.Dispose();
            }
            catch (Exception x) { dlgVM.SetBody(x.GetDescription()); }
            finally { dlgVM.IsProgressActive = false; }
            IsSysProcessing = false;
            await dlgVM.WaitForClosed();
            if (isRestart)
            {
                SvcAppMonitor.BeginListen();
                // After a restart, the command waits another 2.5 seconds before completing.
                await Task.Delay(2500);
            }
        }
        /// <summary>
        /// Same flow as the config check, but it sends CheckUpdateSources to the update endpoint
        /// and decodes the reply with ToUpdateState.
        /// </summary>
        private async Task ExeCheckUpdateCmd(object param)
        {
            var httpClient = new HttpClient();
            string host = GetCheckHost();
            if (host == null) return;
            var dlgVM = new XamlControls.DxDialogVM();
            dlgVM.SetTitle("check update");
            dlgVM.SetBody("wait for Result (SysServer on " + host + ")");
            dlgVM.BtnLeftLabel = "OK";
            dlgVM.IsProgressActive = true;
            XamlControls.DxDialog.ShowDlgModeless(dlgVM, new Size(320, 270));
            string url = $@"http://{host}:{PortSysApi}/api/update/CheckUpdate";
            byte[] body = new byte[] { (byte)Defines.ESysCommand.CheckUpdateSources };

            IsSysProcessing = true;
            try
            {
                await httpClient.CallApiAsync(url, body, (result) => {
                    dlgVM.SetBody(ToUpdateState(result));
                }, (error) => {
                    dlgVM.SetBody(error);
                });
                httpClient.Dispose();
            }
            catch (Exception x) { dlgVM.SetBody(x.GetDescription()); }
            finally { dlgVM.IsProgressActive = false; }
            IsSysProcessing = false;
            await dlgVM.WaitForClosed();
        }
        /// <summary>
        /// Because this runs on every requery, it also raises IsSvcAppActive, so bindings pick up
        /// the monitor's running state.
        /// </summary>
        private bool CanCheckSysCmd(object param)
        {
            RaisePropChanged(nameof(IsSvcAppActive));
            return !(IsSysProcessing);
        }
        /// <summary>
        /// Returns null when the prompt is cancelled, which every caller treats as abort; the input
        /// defaults to localhost.
        /// </summary>
        private string GetCheckHost()
        {
            string host = null;
            var paramVM = new WpfControls.MsgBoxInput_VM.Params()
            { WindowTitle = "Check Server", InputCaption = "Servername/IP", InputValue = "localhost", ShowInput = true };
            var (rc_ok, val, _) = new WpfControls.MsgBoxInput().ShowModal(paramVM);
            if (rc_ok) host = val?.ToString();
            return host;
        }

        #endregion
        /// <summary>
        /// Expects exactly 4 bytes: active flag, system state, service state and restarted flag. A
        /// flag is true only when its byte is 1, so {1,x,y,2} shows IsActive true and Restarted
        /// false; any other length gives an empty string.
        /// </summary>
        internal static string ToAppSvcState(byte[] rawData)
        {
            var sb = new StringBuilder();
            if (rawData != null && rawData.Length == 4)
            {
                sb.AppendLine($"IsActive:\t\t{ (rawData[0] == 1 ? "true" : "false")}");
                sb.AppendLine($"SysState:\t\t{ (rawData[1].ToEnum<Defines.ESysState>())}");
                sb.AppendLine($"SvcState:\t\t{ (rawData[2].ToEnum<Defines.ESvcState>())}");
                sb.AppendLine($"Restarted: \t{ (rawData[3] == 1 ? "true" : "false")}");
            }
            return sb.ToString();
        }
        /// <summary>
        /// Any non-zero byte counts as updated, so {0,1,0,0} shows Applications updated and the
        /// other three packages current; any length other than 4 gives an empty string.
        /// </summary>
        internal static string ToUpdateState(byte[] rawData)
        {
            var sb = new StringBuilder();
            if (rawData != null && rawData.Length == 4)
            {
                sb.AppendLine($"current/updated{Environment.NewLine}");
                sb.AppendLine($"{Defines.EUpdPackage.Services}:\t\t{(rawData[0] == 0 ? "current" : "updated")}");
                sb.AppendLine($"{Defines.EUpdPackage.Applications}:\t\t{(rawData[1] == 0 ? "current" : "updated")}");
                sb.AppendLine($"{Defines.EUpdPackage.Cloud}:\t\t{(rawData[2] == 0 ? "current" : "updated")}");
                sb.AppendLine($"{Defines.EUpdPackage.Web}:  \t{(rawData[3] == 0 ? "current" : "updated")}");
            }
            return sb.ToString();
        }

        enum ESvcStartType
        {
            Automatic = 2,
            Manual = 3
        }
    }
    #endregion

    #region HostStorage
    /// <summary>
    /// Interaction logic for HostStorage.xaml
    /// </summary>
    public partial class HostStorage : UserControl
    {
        public HostStorage()
        {
            InitializeComponent();
        }
    }
    #endregion

    /// <summary>
    /// Holds a single bindable license company string, initialised to a fixed default value.
    /// </summary>
    public class FirewallViewModel : IxmeFen.Mvvm.ViewModelPage
    {
        public string LicenseCompany
        {
            get { return m_licenseCompany; }
            set { SetPropChanged(ref m_licenseCompany, value); }
        }
        string m_licenseCompany = "DordeDor";
    }
}
