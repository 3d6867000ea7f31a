/*
 * Starts the application: exits the process before any window opens when the configuration is
 * reported locked, otherwise runs normal startup and sets the UI accent color.
 */
using IxmeFen;
using IxmeFen.Defines;
using IxmeFen.Func;
using IxmeFen.WpfLocalizer;
using IxmeFen.XamlControls;
using System;
using System.Net.Http;
using System.Windows;

namespace Dia.WinConfig
{
    public partial class App : System.Windows.Application
    {
        protected override void OnStartup(StartupEventArgs e)
        {
            if (DxAppStateInfo.IsCfgLocked(ESysPrdName.ALRINOR, LocRes.Current.ResolveSimple("err_IsAppLocked")))
                Environment.Exit(0);

            base.OnStartup(e);
            DxUIColor.Current.AppColor = "#FFBFB5C0".ToColor();
        }
    }
}
