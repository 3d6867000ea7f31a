using System;
using System.Windows;
using System.Windows.Threading;
using IxmeFen;
using IxmeFen.Config;
using IxmeFen.Func;
using IxmeFen.Localizer;
using IxmeFen.Protected;
using IxmeFen.XamlControls;

namespace IxmeFen.WinConfig;

/// <summary>
/// Interaction logic for App.xaml
/// </summary>
public partial class App : Application
{
    /// <summary>
    /// Startup stops at the first settings group that fails to load, so later groups and the
    /// language and colour are never applied.
    /// </summary>
    protected override void OnStartup(StartupEventArgs e)
    {
        try
        {
            if (DxAppStateInfo.IsCfgLocked(Defines.ESysPrdName.WinConfig, ResText.Current.errIsAppLocked))
            {
                // A locked configuration ends the process at once with exit code 0, before any
                // settings are read.
                Environment.Exit(0);
            }

            // The product keys (the new store's admin password hash, the vault) before anything needs them.
            ProtectedKeys.Check(true);
            // The record types, before a data store is created (HostStorage: RawStorage.CreateStorage).
            Model.ObjInfo.RegisterDataTypes(true);

            if (!CfgAppServer.Current.InitConfig(false))
            {
                DxDialog.ShowError("CfgAppServer init");
                // Application opens the StartupUri main window after OnStartup, with or without the
                // base call, so the process is ended here.
                Environment.Exit(0);
                return;
            }

            if (!CfgWinConfig.Current.InitConfig())
            {
                DxDialog.ShowError("CfgConfig init");
                Environment.Exit(0);
                return;
            }

            if (!CfgWpfUI.Current.InitConfig(false))
            {
                DxDialog.ShowError("CfgWpfUI init");
                Environment.Exit(0);
                return;
            }

            // 关闭主窗口时退出应用程序
            ShutdownMode = ShutdownMode.OnMainWindowClose;

            // Shutdown mode is set before Application opens the StartupUri main window.
            base.OnStartup(e);

            ResText.Current.SetResLng(CfgAppCustom.Current.IetfLanguageTag);
            DxUIColor.Current.AppColor = CfgAppCustom.Current.AppColor.ToColor();
        }
        catch (Exception ex)
        {
            MessageBox.Show(ex.GetDescription());
        }
    }

    protected override void OnExit(ExitEventArgs e)
    {
        CfgWpfUI.Current.ShutConfig(false);
        base.OnExit(e);
        // Forces the process to end even if other windows or threads remain.
        Environment.Exit(0);
    }
}
