using System;
using System.Windows;
using IxmeFen.Config;
using IxmeFen.Constants;
using IxmeFen.Defines;
using IxmeFen.IniData;
using IxmeFen.Localizer;
using IxmeFen.Protected;
using IxmeFen.XamlControls;

namespace IxmeFen.AppClient;

/// <summary>
/// The desktop client: reads the client's settings, opens the main window, logs in to the app
/// server and opens the modules.
/// </summary>
public partial class App : Application
{
    protected override async void OnStartup(StartupEventArgs e)
    {
        try
        {
            // This process is the desktop client: the model's client rules apply to every record loaded.
            CfgGlobal.Current.IsAppClient = true;
            // The product keys (the login's password hash, the vault, images) before anything needs them.
            ProtectedKeys.Check(true);
            CfgAppClient.Current ??= new CfgAppClient(new DxIniFile());
            if (!CfgAppClient.Current.InitFileConfig(ConfigConstants.cAppClientIni, ECfgLocation.UserData, false))
            {
                DxDialog.ShowError("CfgAppClient init");
                Shutdown();
                return;
            }

            if (!CfgWpfUI.Current.InitConfig(false))
            {
                DxDialog.ShowError("CfgWpfUI init");
                Shutdown();
                return;
            }

            CfgTaxCustom.Current ??= new CfgTaxCustom(new DxIniFile());
            if (!CfgTaxCustom.Current.InitFileConfig(ConfigConstants.cTaxCustomIni, ECfgLocation.UserData, false))
            {
                DxDialog.ShowError("CfgTaxCustom init");
                Shutdown();
                return;
            }

            ShutdownMode = ShutdownMode.OnMainWindowClose;
            base.OnStartup(e);

            ResText.Current.SetResLng(CfgAppCustom.Current.IetfLanguageTag);
            DxUIColor.Current.AppColor = CfgAppCustom.Current.AppColor.ToColor();
            Model.ObjInfo.RegisterDataTypes(true);

            var mainWindow = new MainWindow();
            MainWindow = mainWindow;
            mainWindow.Show();

            if (!await AppLogin.LoginAsync())
            {
                Shutdown();
                return;
            }
            await mainWindow.OpenModules();
        }
        catch (Exception ex)
        {
            MessageBox.Show(ex.GetDescription());
            Shutdown();
        }
    }

    protected override void OnExit(ExitEventArgs e)
    {
        Client.AppClient.Current.ClientLogout();
        CfgWpfUI.Current.ShutConfig(false);
        base.OnExit(e);
    }
}
