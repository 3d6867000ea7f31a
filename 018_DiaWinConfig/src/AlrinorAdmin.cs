/*
 * Backs a WPF settings window that loads machine- and user-level registry values into bindable
 * properties, writes them back and talks to a local system service over HTTP. The constructor
 * builds the tray icon and commands, then calls InitVMDataSync, which loads the registry while
 * IsInitialized is still false. That way, setters fired during loading skip the write-back. After
 * that, each bound property change passes UpdateData to PropChangedAction; UpdateData reconciles
 * the temp path and rewrites the registry. Closing the main window runs ShutVMDataSync for a final
 * write and a service restart if the API port changed. Commands pick folders, copy sample data,
 * query the service and collect proxy credentials.
 */
using IxmeFen.Defines;
using IxmeFen.Encryption;
using IxmeFen.Func;
using IxmeFen.Mvvm;
using IxmeFen.WinService;
using IxmeFen.WpfControls;
using IxmeFen.Logging;
using IxmeFen.WpfConverter;
using Microsoft.Win32;
using System;
using System.IO;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using System.Windows;
using IxmeFen.WpfLocalizer;
using IxmeFen.XamlControls;

namespace Dia.WinConfig
{
    /// <summary>
    /// Main class for VM handling
    /// </summary>
    public class AlrinorAdmin : VMBase
    {
        #region Const const

        /// <summary>
        /// Only used in the restart message built in ShutVMDataSync, where it replaces the
        /// {svcName} placeholder of the localized text.
        /// </summary>
        private const string cSysServiceName = "Drarafen SysServer";

        /// <summary>
        /// Key paths below are combined as Software\{ESysPrdName.ALRINOR}\Lohn\...; the Location
        /// key is used under both HKLM and HKCU, the Install key only under HKLM.
        /// </summary>
        private const string cRegKeyRoot = "Lohn";
        private const string cRegKeyInstall = cRegKeyRoot + "\\Install";
        private const string cRegItmAutoUpdate = "AutoUpdate";
        private const string cRegItmPortSysApi = "PortSysApi";
        /// <summary>
        /// Holds one string of four semicolon-separated fields: enabled flag, proxy path, user,
        /// password; the default "0;;;" is the disabled form with three empty fields.
        /// </summary>
        private const string cRegItmWebProxy = "WebProxy";

        private const string cRegKeyLocation = cRegKeyRoot + "\\Location";
        private const string cRegItmData = "Data";
        private const string cRegItmLimit = "Limit";
        private const string cRegItmTempCustom = "TempCustom";
        private const string cRegItmTempPath = "TempPath";

        /// <summary>
        /// PDF export options of the report engine, opened directly under Software without the
        /// product prefix.
        /// </summary>
        private const string cRegKeyCrwPdf = "Business Objects\\Suite 11.5\\Crystal Reports\\Export\\PDF";
        private const string cRegItmLarger = "ForceLargerFonts";
        private const string cRegItmAdjust = "TruncationAdjustment";
        private const string cRegItmPrecise = "UsePrecisePositioningForText";

        // PDF adjustment
        private const int cPdfTruncAdjustment = 3;

        // WebProxy
        private const string cDefaultWebProxy = "0;;;";

        #endregion

        #region Instances

        /// <summary>
        /// Of the three folder commands only the temp one is gated, by IsCustomTemp.
        /// </summary>
        public VMCommand SetAppFolderCmd { get; private set; }
        public VMCommand SetUsrFolderCmd { get; private set; }
        public VMCommand SetTmpFolderCmd { get; private set; }

        public VMCommand CopySampleCmd { get; private set; }
        public VMCommand CheckConfigCmd { get; private set; }
        public VMCommand CheckUpdateCmd { get; private set; }
        /// <summary>
        /// Created without a can-execute predicate.
        /// </summary>
        public VMCommand SetWebProxyUserCmd { get; private set; }

        /// <summary>
        /// Created in the constructor before InitVMDataSync, which calls its Init; ShutVMDataSync
        /// calls Shut.
        /// </summary>
        SvcTrayIcon SvcTrayIcon { get; init; }

        /// <summary>
        /// The automatic temp folder, LocalApplicationData\LohnXT, set in InitVMDataSync before
        /// ReadSettings so UpdateData can compare TmpDataPath against it.
        /// </summary>
        string AlrinorTmpPath { get; set; }
        /// <summary>
        /// False while the constructor loads the registry; UpdateData only calls WriteSettings once
        /// it is true.
        /// </summary>
        bool IsInitialized { get; set; }
        /// <summary>
        /// Port as loaded at startup; ShutVMDataSync restarts the service only when PortSysApi
        /// differs from it.
        /// </summary>
        int InitSysApi { get; set; }
        /// <summary>
        /// Year taken from the installed AppVersion; stays 0 when that cannot be read, which keeps
        /// CopySampleCmd disabled.
        /// </summary>
        int SysPrdYear { get; set; }
        /// <summary>
        /// Encrypted form of the proxy password, never shown; WebProxyUser holds the Base64 of the
        /// UTF-8 user name.
        /// </summary>
        string WebProxyPass { get; set; }
        string WebProxyUser { get; set; }

        #endregion

        /// <summary>
        /// App monitor
        /// </summary>
        public SvcMonitor SvcSysMonitor => SvcTrayIcon.SvcSysMonitor;

        #region Properties VM - base

        /// <summary>
        /// Kept when the registry holds no positive port value.
        /// </summary>
        int m_portSysApi = 9101;
        bool m_isAutoUpdate = true;

        string m_appDataPath;
        string m_usrDataPath;
        string m_tmpDataPath;
        bool m_isAppLimitData;
        bool m_isLimitUsrData;
        /// <summary>
        /// Shared by IsCustomTemp and IsAutoTemp, which expose it and its inverse, so the two
        /// options can never both be true.
        /// </summary>
        bool m_isUsrTemp;
        bool m_isWebProxy;
        string m_webProxyPath;
        string m_webProxyText;

        /// <summary>
        /// Shared the same inverted way by IsPdfFont and IsPdfPrec.
        /// </summary>
        bool m_isPdfCfg = true;

        /// <summary>
        /// Listened port for SysServer API
        /// </summary>
        public int PortSysApi
        {
            get => m_portSysApi;
            set 
            {
                SetPropChanged(ref m_portSysApi, value);
                // The key here is the constant whose value equals nameof(PortSysApi), so it names
                // the property just as the other setters' nameof keys do.
                PropChangedAction(() => UpdateData(), cRegItmPortSysApi);
            }
        }

        /// <summary>
        /// Do the updates automatically
        /// </summary>
        public bool IsAutoUpdate
        {
            get => m_isAutoUpdate;
            set
            {
                SetPropChanged(ref m_isAutoUpdate, value);
                PropChangedAction(() => UpdateData(), nameof(IsAutoUpdate));
            }
        }

        #region Locations

        /// <summary>
        /// Local data path
        /// </summary>
        public string AppDataPath
        {
            get => m_appDataPath;
            set
            {
                SetPropChanged(ref m_appDataPath, value);
                PropChangedAction(() => UpdateData(), nameof(AppDataPath));
            }
        }

        /// <summary>
        /// Roaming data path
        /// </summary>
        public string UsrDataPath
        {
            get => m_usrDataPath;
            set
            {
                SetPropChanged(ref m_usrDataPath, value);
                PropChangedAction(() => UpdateData(), nameof(UsrDataPath));
            }
        }

        /// <summary>
        /// Temp data path
        /// </summary>
        public string TmpDataPath
        {
            get => m_tmpDataPath;
            set
            {
                SetPropChanged(ref m_tmpDataPath, value);
                PropChangedAction(() => UpdateData(), nameof(TmpDataPath));
            }
        }

        /// <summary>
        /// Limit AppDataPath as readonly
        /// </summary>
        public bool IsLimitAppData
        {
            get => m_isAppLimitData;
            set
            {
                SetPropChanged(ref m_isAppLimitData, value);
                PropChangedAction(() => UpdateData(), nameof(IsLimitAppData));
            }
        }

        /// <summary>
        /// Limit UsrDataPath as readonly
        /// </summary>
        public bool IsLimitUsrData
        {
            get => m_isLimitUsrData;
            set
            {
                SetPropChanged(ref m_isLimitUsrData, value);
                PropChangedAction(() => UpdateData(), nameof(IsLimitUsrData));
            }
        }

        /// <summary>
        /// Determine Temp Folder manually
        /// </summary>
        public bool IsCustomTemp
        {
            get => m_isUsrTemp;
            set
            {
                SetPropChanged(ref m_isUsrTemp, value);
                PropChangedAction(() => UpdateData(), nameof(IsCustomTemp));
            }
        }

        /// <summary>
        /// Let LohnXT manage Temp Folder
        /// </summary>
        public bool IsAutoTemp
        {
            // Setting this false selects a custom temp folder; both temp properties change
            // together.
            get => !m_isUsrTemp;
            set
            {
                SetPropChanged(ref m_isUsrTemp, !value);
                PropChangedAction(() => UpdateData(), nameof(IsAutoTemp));
            }
        }

        #endregion

        #region PDF settings

        /// <summary>
        /// Normal font size
        /// </summary>
        public bool IsPdfFont
        {
            get => m_isPdfCfg;
            set
            {
                SetPropChanged(ref m_isPdfCfg, value);
                PropChangedAction(() => UpdateData(), nameof(IsPdfFont));
            } 
        }

        /// <summary>
        /// Precise
        /// </summary>
        public bool IsPdfPrec
        {
            // Written to the registry as the precise-positioning flag, always the inverse of
            // ForceLargerFonts.
            get => !m_isPdfCfg;
            set
            {
                SetPropChanged(ref m_isPdfCfg, !value);
                PropChangedAction(() => UpdateData(), nameof(IsPdfPrec));
            }
        }

        #endregion

        /// <summary>
        /// Web Proxy
        /// </summary>
        public bool IsWebProxy
        {
            // With IsWebProxy true, path p:8080, user U and password P, WebProxyValue serialises
            // to "1;p:8080;U;P"; when false the default "0;;;" is written and path and credentials
            // are dropped from the registry.
            get => m_isWebProxy;
            set
            {
                SetPropChanged(ref m_isWebProxy, value);
                PropChangedAction(() => UpdateData(), nameof(IsWebProxy));
            } 
        }

        /// <summary>
        /// A ';' inside the path would yield more than four fields, and ReadSettings would then
        /// ignore the whole stored value.
        /// </summary>
        public string WebProxyPath
        {
            get => m_webProxyPath;
            set
            {
                SetPropChanged(ref m_webProxyPath, value);
                PropChangedAction(() => UpdateData(), nameof(WebProxyPath));
            }
        }

        /// <summary>
        /// Display value
        /// </summary>
        public string WebProxyText
        {
            get => m_webProxyText;
            // Display-only: unlike the other setters it triggers no UpdateData and is never
            // written to the registry.
            set => SetPropChanged(ref m_webProxyText, value);
        }

        // aggregrated

        /// <summary>
        /// The WebProxy registry-string 
        /// </summary>
        string WebProxyValue => !IsWebProxy ? cDefaultWebProxy : "1;" + WebProxyPath + ";" + WebProxyUser + ";" + WebProxyPass;

        #endregion

        #region .ctor/InitVM...

        /// <summary>
        /// .ctor
        /// </summary>
        public AlrinorAdmin()
            : base()
        {
            // Init
            SvcTrayIcon = new SvcTrayIcon(ESysPrdName.ALRINOR);

            // set up commands
            SetAppFolderCmd = new VMCommand(ExeSetAppFolderCmd, CanSetAppFolderCmd);
            SetUsrFolderCmd = new VMCommand(ExeSetUsrFolderCmd, CanSetUsrFolderCmd);
            SetTmpFolderCmd = new VMCommand(ExeSetTmpFolderCmd, CanSetTmpFolderCmd);
            CopySampleCmd = new VMCommand(ExeCopySampleCmd, CanCopySampleCmd);
            // Both service checks share CanCheckSysCmd, so they are only enabled while the
            // monitored service runs.
            CheckConfigCmd = new VMCommand(ExeCheckConfigCmd, CanCheckSysCmd);
            CheckUpdateCmd = new VMCommand(ExeCheckUpdateCmd, CanCheckSysCmd);
            SetWebProxyUserCmd = new VMCommand(ExeSetWebProxyUserCmd);

            // Loads the registry while IsInitialized is false, so setters fired by ReadSettings
            // reconcile state but skip WriteSettings.
            InitVMDataSync();
            IsInitialized = true;

            // Captured after loading, so it holds the stored port rather than the 9101 field
            // default.
            InitSysApi = PortSysApi;

            // on window Close -> write settings
            App.Current.MainWindow.Closing +=
                (s, e) => { ShutVMDataSync(); return; };
        }

        /// <summary>
        /// Call this in module ctor
        /// </summary>
        /// <returns></returns>
        public override bool InitVMDataSync()
        {
            // The base sync must succeed first; on failure nothing is loaded and the failure is
            // returned unchanged.
            bool tmpIsInitSuccess = base.InitVMDataSync();
            if (tmpIsInitSuccess is true)
            {
                AlrinorTmpPath = Path.Combine(
                    Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "LohnXT");

                SvcTrayIcon.Init();

                // Must follow the AlrinorTmpPath assignment, because its setters run UpdateData,
                // which compares TmpDataPath with that path.
                ReadSettings();
            }

            return tmpIsInitSuccess;
        }

        /// <summary>
        /// Call this in module dtor
        /// </summary>
        /// <returns></returns>
        public override bool ShutVMDataSync()
        {
            bool tmpIsShutSuccess = base.ShutVMDataSync();
            if (tmpIsShutSuccess is true)
            {
                // Writes every setting once more, whether or not anything changed.
                WriteSettings();

                // Example: started with 9101, changed to 9102, so the user is informed and the
                // service is restarted.
                if (PortSysApi != InitSysApi)
                {
                    DxDialog.ShowInformation(
                        LocRes.Current.ResolveSimple("txt_RestartSysSvc").Replace("{svcName}", cSysServiceName));
                    SvcSysMonitor.Restart();
                }

                SvcTrayIcon.Shut();
            }

            return tmpIsShutSuccess;
        }

        // IO

        /// <summary>
        /// Read settings from Registry
        /// </summary>
        private void ReadSettings()
        {
            // Version

            var tmpKeyRoot = Registry.LocalMachine.OpenSubKey($"Software\\{ESysPrdName.ALRINOR}\\{cRegKeyRoot}", false);
            // A missing key leaves SysPrdYear at 0.
            if (tmpKeyRoot is not null)
            {
                string[] tmpVer = (tmpKeyRoot.GetValue("AppVersion") as string)?.Split('.');
                if (tmpVer is not null && tmpVer.Length == 4)
                {
                    SysPrdYear = tmpVer[1].ToInteger() + 2000;
                }
            }

            // PDF options

            var tmpKeyCrw = Registry.LocalMachine.OpenSubKey("Software\\" + cRegKeyCrwPdf, false);
            // Only ForceLargerFonts is read; truncation adjustment and precise positioning are
            // derived when writing. If the key is missing IsPdfFont keeps true, if only the value
            // is missing the default 0 makes it false.
            if (tmpKeyCrw is not null)
            {
                object tmpData = tmpKeyCrw.GetValue(cRegItmLarger, 0);
                if (tmpData is int tmpInt)
                    IsPdfFont = (tmpInt != 0);
            }

            // HKLM

            var tmpKeyInstall = Registry.LocalMachine.OpenSubKey($"Software\\{ESysPrdName.ALRINOR}\\{cRegKeyInstall}", false);
            if (tmpKeyInstall is not null)
            {
                // A missing value yields 9101; zero, negative or non-DWORD values are ignored and
                // the current port is kept.
                object tmpData = tmpKeyInstall.GetValue(cRegItmPortSysApi, 9101);
                if (tmpData is int tmpInt)
                {
                    if (tmpInt > 0)
                        PortSysApi = tmpInt;
                }

                tmpData = tmpKeyInstall.GetValue(cRegItmAutoUpdate, 1);
                if (tmpData is int tmpAuto)
                    IsAutoUpdate = (tmpAuto != 0);

                // Entries are trimmed, so "1; p:8080 ;U;P" still gives four fields; any other
                // field count leaves the proxy settings untouched.
                if (tmpKeyInstall.GetValue(cRegItmWebProxy, cDefaultWebProxy) is string tmpWebProx)
                {
                    string[] tmpWebProxy = tmpWebProx.Split(";", StringSplitOptions.TrimEntries);
                    if (tmpWebProxy is not null && tmpWebProxy.Length == 4)
                    {
                        IsWebProxy = tmpWebProxy[0].ToBool();
                        WebProxyPath = tmpWebProxy[1];
                        WebProxyUser = tmpWebProxy[2];
                        WebProxyPass = tmpWebProxy[3];

                        // Only signals which credentials exist, e.g. "[User] + [Password]".
                        WebProxyText =
                            (WebProxyUser.IsUsed() ? "[User] " : "") +
                            (WebProxyPass.IsUsed() ? "+ [Password]" : "");
                    }
                }
            }

            // HKLM

            var tmpKeyData = Registry.LocalMachine.OpenSubKey($"Software\\{ESysPrdName.ALRINOR}\\{cRegKeyLocation}", false);
            if (tmpKeyData is not null)
            {
                // The string.Empty default means a key without a Data value sets AppDataPath to
                // empty.
                if (tmpKeyData.GetValue(cRegItmData, string.Empty) is string tmpAppData)
                {
                    AppDataPath = tmpAppData;
                }

                object tmpData = tmpKeyData.GetValue(cRegItmLimit, 0);
                if (tmpData is int tmpAppLimit)
                    IsLimitAppData = (tmpAppLimit != 0);
            }

            // HKCU

            var tmpKeyUser = Registry.CurrentUser.OpenSubKey($"Software\\{ESysPrdName.ALRINOR}\\{cRegKeyLocation}", false);
            // The HKCU key may be absent; the ?. then makes every read null, no pattern matches
            // and the defaults stay.
            if (tmpKeyUser?.GetValue(cRegItmData, string.Empty) is string tmpUsrData)
            {
                UsrDataPath = tmpUsrData;
            }

            var tmpLimit = tmpKeyUser?.GetValue(cRegItmLimit, 0);
            if (tmpLimit is int tmpUsr)
                IsLimitUsrData = (tmpUsr != 0);

            // TempCustom must be read before TempPath, since the stored path is only applied when
            // IsCustomTemp is already true.
            var tmpCustTemp = tmpKeyUser?.GetValue(cRegItmTempCustom, 0);
            if (tmpCustTemp is int tmpTmp)
                IsCustomTemp = (tmpTmp != 0);

            if (tmpKeyUser?.GetValue(cRegItmTempPath, string.Empty) is string tmpTmpData)
            {
                if (IsCustomTemp)
                    TmpDataPath = tmpTmpData;
            }
        }

        /// <summary>
        /// Write afore loaded settings to Registry
        /// </summary>
        private void WriteSettings()
        {
            // PDF options

            var tmpKeyCrw = Registry.LocalMachine.CreateSubKey("Software\\" + cRegKeyCrwPdf, true);
            // CreateSubKey opens or creates the key, writable.
            if (tmpKeyCrw is not null)
            {
                tmpKeyCrw.SetValue(cRegItmLarger, IsPdfFont.ToInteger(), RegistryValueKind.DWord);
                // The truncation adjustment is always the fixed value 3.
                tmpKeyCrw.SetValue(cRegItmAdjust, cPdfTruncAdjustment, RegistryValueKind.DWord);
                tmpKeyCrw.SetValue(cRegItmPrecise, IsPdfPrec.ToInteger(), RegistryValueKind.DWord);
            }

            // HKLM

            var tmpKeyInstall = Registry.LocalMachine.CreateSubKey($"Software\\{ESysPrdName.ALRINOR}\\{cRegKeyInstall}", true);
            if (tmpKeyInstall is not null)
            {
                tmpKeyInstall.SetValue(cRegItmPortSysApi, PortSysApi, RegistryValueKind.DWord);
                tmpKeyInstall.SetValue(cRegItmAutoUpdate, IsAutoUpdate.ToInteger(), RegistryValueKind.DWord);
                // The WebProxyValue string, in its disabled form when IsWebProxy is false.
                tmpKeyInstall.SetValue(cRegItmWebProxy, WebProxyValue, RegistryValueKind.String);
            }

            // HKLM

            var tmpKeyData = Registry.LocalMachine.CreateSubKey($"Software\\{ESysPrdName.ALRINOR}\\{cRegKeyLocation}", true);
            if (tmpKeyData is not null)
            {
                tmpKeyData.SetValue(cRegItmData, AppDataPath.ToStringOrEmpty(), RegistryValueKind.String);
                tmpKeyData.SetValue(cRegItmLimit, IsLimitAppData.ToInteger(), RegistryValueKind.DWord);
            }

            // HKCU

            var tmpKeyUser = Registry.CurrentUser.CreateSubKey($"Software\\{ESysPrdName.ALRINOR}\\{cRegKeyLocation}", true);
            if (tmpKeyUser is not null)
            {
                tmpKeyUser.SetValue(cRegItmData, UsrDataPath.ToStringOrEmpty(), RegistryValueKind.String);
                tmpKeyUser.SetValue(cRegItmLimit, IsLimitUsrData.ToInteger(), RegistryValueKind.DWord);
                tmpKeyUser.SetValue(cRegItmTempCustom, IsCustomTemp.ToInteger(), RegistryValueKind.DWord);

                // The path is kept only in custom mode for a non-empty existing folder; otherwise
                // an empty string is stored.
                if (IsCustomTemp && TmpDataPath.IsUsed() && Directory.Exists(TmpDataPath))
                    tmpKeyUser.SetValue(cRegItmTempPath, TmpDataPath.ToStringOrEmpty(), RegistryValueKind.String);
                else
                    tmpKeyUser.SetValue(cRegItmTempPath, string.Empty, RegistryValueKind.String);
            }
        }

        // V   MVVM methods and commands

        #region Method commands Property changes

        /// <summary>
        /// Set AppDataPath from choose dialog
        /// </summary>
        /// <param name="param"></param>
        private void ExeSetAppFolderCmd(object param)
        {
            // ChooseFolder returns the current value on cancel, so cancelling reassigns the same
            // path.
            AppDataPath = ChooseFolder(AppDataPath);
        }

        private void ExeSetUsrFolderCmd(object param)
        {
            UsrDataPath = ChooseFolder(UsrDataPath);
        }

        private void ExeSetTmpFolderCmd(object param)
        {
            TmpDataPath = ChooseFolder(TmpDataPath);
        }

        private bool CanSetAppFolderCmd(object param) => true;

        private bool CanSetUsrFolderCmd(object param) => true;
        /// <summary>
        /// The temp folder can only be picked in custom temp mode.
        /// </summary>
        private bool CanSetTmpFolderCmd(object param) => IsCustomTemp;

        // subs

        private string ChooseFolder(string curFolder)
        {
            string tmpFolder = curFolder;

            DxBrowseFolder tmpDlg = new DxBrowseFolder() { InitialDirectory = curFolder };
            // The dialog is owned by the main window; only a true result replaces the folder.
            if (tmpDlg.ShowDialog(App.Current.MainWindow) is true)
                tmpFolder = tmpDlg.FileName;

            return tmpFolder;
        }

        private async Task ExeCopySampleCmd(object param)
        {
            try
            {
                // Parameter "HKLM" targets the machine data path; anything else, null included,
                // targets the user path.
                var tmpCommon = param?.ToString() == "HKLM" ? AppDataPath : UsrDataPath;

                // The folder name carries the product year, e.g. Beispiel.2024; an existing one is
                // deleted with its contents so the copy starts empty.
                var tmpSample = Path.Combine(tmpCommon, $"Beispiel.{SysPrdYear}");
                if (Directory.Exists(tmpSample)) Directory.Delete(tmpSample, true);
                Directory.CreateDirectory(tmpSample);

                DirectoryInfo tmpDirInfo = new DirectoryInfo(Path.Combine(
                    WinFolder.GetFolder(ESysPrdName.ALRINOR, ECfgLocation.INSTALL_DIR, EAppFolder.COMMON), "Stamm\\Beispiel"));
                // Only files directly in Stamm\Beispiel under the install folder are copied, not
                // subfolders; no-overwrite copying cannot collide in the freshly created folder.
                foreach (var tmpSource in tmpDirInfo.GetFiles())
                {
                    File.Copy(tmpSource.FullName, Path.Combine(tmpSample, tmpSource.Name), false);
                }

                DxDialog.ShowInformation("Beispiel Mandant kopiert.");
            }
            catch (Exception e)
            {
                // Any failure, such as a missing source folder, ends in an exception dialog; files
                // copied so far remain.
                DxDialog.ShowException("Beispiel Mandant", e);
            }
            // The body runs synchronously; this await completes at once and only fits the async
            // Task signature.
            await Task.CompletedTask;
        }

        private bool CanCopySampleCmd(object param)
        {
            // Needs a year above 2020, i.e. a readable AppVersion whose second part exceeds 20,
            // and an existing target folder.
            if (SysPrdYear > 2020)
            {
                if (param?.ToString() == "HKLM")
                    return AppDataPath.IsUsed() && Directory.Exists(AppDataPath);
                else
                    return UsrDataPath.IsUsed() && Directory.Exists(UsrDataPath);
            }

            return false;
        }

        /// <summary>
        /// Check health with SvcSys
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        private async Task ExeCheckConfigCmd(object param)
        {
            HttpClient clnSysServertApi = new HttpClient();
            string apiHost = "localhost";

            DxDialogVM dlgVM = new DxDialogVM();
            dlgVM.SetTitle("validate config", false);
            dlgVM.SetBody("wait for Result (SysServer on " + apiHost + ")", false);
            dlgVM.BtnLeftLabel = "OK";
            dlgVM.IsProgressActive = true;
            // Modeless with progress active, so the dialog stays up while the call runs and the
            // callbacks replace its body.
            DxDialog.ShowDlgModeless(dlgVM, new Size(540, 600));

            // Uses the current PortSysApi, including an edited value, while the service restart
            // for a changed port happens only in ShutVMDataSync.
            string apiUrl = $"http://{apiHost}:{PortSysApi}/api/system/CheckHealth";

            // The payload is a single byte holding the command code.
            byte[] dataToSend = new byte[] { (byte)ESysCommand.TestConnection };

            try
            {
                // A success result is decoded from UTF-8 as text; the error callback shows the
                // error string.
                await clnSysServertApi.CallApiAsync(apiUrl, dataToSend,
                    result => { dlgVM.SetBody(result.FromUTF8(), false); },
                    error => { dlgVM.SetBody(error, false); });

                clnSysServertApi.Dispose();
            }
            catch (Exception e)
            {
                dlgVM.SetBody(e.GetDescription(), false);
            }
            finally
            {
                // Progress is cleared on every path, success or failure.
                dlgVM.IsProgressActive = false;
            }

            // The command completes only once the user closes the dialog.
            await dlgVM.WaitForClosed();
        }

        /// <summary>
        /// Check application updates with SvcSys
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        private async Task ExeCheckUpdateCmd(object param)
        {
            HttpClient clnSysServertApi = new HttpClient();
            string apiHost = "localhost";

            DxDialogVM dlgVM = new DxDialogVM();
            dlgVM.SetTitle("check update", false);
            dlgVM.SetBody("wait for Result (SysServer on " + apiHost + ")", false);
            dlgVM.BtnLeftLabel = "OK";
            dlgVM.IsProgressActive = true;
            DxDialog.ShowDlgModeless(dlgVM, new Size(320, 270));

            string apiUrl = $"http://{apiHost}:{PortSysApi}/api/update/CheckAppUpdate";

            byte[] dataToSend = new byte[] { (byte)ESysCommand.CheckUpdateSources };

            try
            {
                // Raw result bytes are turned into text by UpdResultToText.
                await clnSysServertApi.CallApiAsync(apiUrl, dataToSend,
                    result => { dlgVM.SetBody(UpdResultToText(result), false); },
                    error => { dlgVM.SetBody(error, false); });

                clnSysServertApi.Dispose();
            }
            catch (Exception e)
            {
                dlgVM.SetBody(e.GetDescription(), false);
            }
            finally
            {
                dlgVM.IsProgressActive = false;
            }

            await dlgVM.WaitForClosed();
        }

        /// <summary>
        /// CheckHealth executable if SvcSys is running
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        private bool CanCheckSysCmd(object param) => SvcSysMonitor.IsRunning;

        private void ExeSetWebProxyUserCmd(object param)
        {
            // Username needs at least 3 characters; the password comes back unhashed so it can be
            // encrypted here.
            MsgBoxInput_VM.Params tmpParams = new MsgBoxInput_VM.Params()
            {
                WindowTitle = "WebProxy Credentials",
                InputCaption = "Username", ShowInput = true, ShowPassword = true,
                HashPassword = false, MinLenInput = 3
            };

            MsgBoxInput tmpDlg = new MsgBoxInput();
            var tmpResult = tmpDlg.ShowModal(tmpParams);
            // Item1 is the confirm flag; on cancel credentials stay unchanged but UpdateData still
            // runs.
            if (tmpResult.Item1)
            {
                string userName = tmpResult.Item2.ToString();
                string password = tmpResult.Item3?.FromUTF8();

                // The password is encrypted with the plain user name as second argument, while
                // only the Base64 form of the name is stored.
                WebProxyUser = Convert.ToBase64String(userName.ToUTF8());
                WebProxyPass = TEAEncryption.EncryptToString(password, userName);

                WebProxyText =
                        (WebProxyUser.IsUsed() ? "[User] " : "") +
                        (WebProxyPass.IsUsed() ? "+ [Password]" : "");
            }

            // Needed to persist the credentials, since the WebProxyUser and WebProxyPass setters
            // trigger nothing.
            UpdateData();
        }

        #endregion

        /// <summary>
        /// Sync the temp path, write settings once initialized and refresh all bindings
        /// </summary>
        private void UpdateData()
        {
            // Auto mode forces the temp path to AlrinorTmpPath; in custom mode it is cleared only
            // if it still holds that automatic path, so a user-chosen folder is kept.
            if(IsAutoTemp)
            {
                TmpDataPath = AlrinorTmpPath;
            }
            else
            {
                if (TmpDataPath == AlrinorTmpPath)
                    TmpDataPath = null;
            }

            // Skipped while the constructor is loading.
            if (IsInitialized)
                WriteSettings();

            // An empty property name signals that every property changed, so paired views like
            // IsAutoTemp and IsCustomTemp refresh together.
            RaisePropChanged(string.Empty);
        }

        /// <summary>
        /// Decode update result
        /// </summary>
        /// <param name="rawData"></param>
        /// <returns></returns>
        internal static string UpdResultToText(byte[] rawData)
        {
            StringBuilder tmpBuild = new();

            // Exactly four status bytes, one each for CORE, UTIL, UPDT, APPL; 0 means current,
            // anything else updated, e.g. {0,1,0,0} reports only UTIL updated. Null or another
            // length gives an empty string.
            if (rawData is not null && rawData.Length == 4)
            {
                // The extra NewLine leaves a blank line under the header.
                tmpBuild.AppendLine("current/updated" + Environment.NewLine);
                tmpBuild.AppendLine(EUpdPackage.CORE.ToString() + ":\t\t" + (rawData[0] == 0 ? "current" : "updated"));
                tmpBuild.AppendLine(EUpdPackage.UTIL.ToString() + ":\t\t" + (rawData[1] == 0 ? "current" : "updated"));
                tmpBuild.AppendLine(EUpdPackage.UPDT.ToString() + ":\t\t" + (rawData[2] == 0 ? "current" : "updated"));
                tmpBuild.AppendLine(EUpdPackage.APPL.ToString() + ":  \t" + (rawData[3] == 0 ? "current" : "updated"));
            }

            return tmpBuild.ToString();
        }
        #endregion
    }
}
