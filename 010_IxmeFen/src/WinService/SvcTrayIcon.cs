/*
 * Shows a Windows tray icon whose image and tooltip follow the state of one or two services. Init
 * creates the notify icon, starts a SvcMonitor for the SysServer service and, for IsPrdIxmeFen
 * products, a second one for the AppServer. It subscribes OnSvcPropChanged to each monitor, then
 * calls the handler once so the icon is shown straight away. Monitors raise their events from
 * timer threads, so the handler and GetTrayIcon share m_trayLock. Shut unsubscribes, stops polling
 * and disposes the icon.
 */
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.ServiceProcess;
using System.Windows;
using System.Windows.Forms;
using IxmeFen.Defines;
using IxmeFen.Func;

namespace IxmeFen.WinService;

public class SvcTrayIcon
{
    #region Constants
    /// <summary>
    /// Combined with the product name to form the service names, e.g. "IxmeFen SysServer".
    /// </summary>
    private const string cSysServer = "SysServer";
    private const string cAppServer = "AppServer";
    #endregion Constants
    #region Fields
    private Assembly? m_resAssembly;
    private string? m_resPrefix;
    private NotifyIcon? m_notifyIcon;
    #endregion Fields
    #region Properties
    private ESysPrdName SysPrdName { get; init; }
    public ESysInstall SysInstallType { get; init; }
    private bool IsClient { get; init; }
    private string? InstallDisplay { get; init; }
    public SvcMonitor? SvcAppMonitor { get; protected set; }
    public SvcMonitor? SvcSysMonitor { get; protected set; }
    public bool IsPrdIxmeFen { get {return SysPrdName == ESysPrdName.DordeDor;} }
    public bool IsPrdDia { get {return SysPrdName == ESysPrdName.Drarafen;} }
    public string SysServiceName { get {return $"{SysPrdName} {cSysServer}";} }
    public string AppServiceName { get {return $"{SysPrdName} {cAppServer}";} }
    #endregion Properties
    #region Methods
    /// <summary>
    /// Serializes icon updates coming from both monitors' timer threads; the lock is reentrant, so
    /// GetTrayIcon taking it again inside OnSvcPropChanged does not block.
    /// </summary>
    private object m_trayLock = new();
    /// <summary>
    /// Only the IxmeFen product reads its install type; every other product is treated as a client
    /// with no install label.
    /// </summary>
    public SvcTrayIcon(ESysPrdName sysPrdName)
    {
        SysPrdName = sysPrdName;
        if(IsPrdIxmeFen)
        {
            SysInstallType = DxAppTypeInfo.GetType(sysPrdName);
	        IsClient = (SysInstallType == ESysInstall.Client);

		    InstallDisplay = SysInstallType switch
		    {   
			    ESysInstall.Desktop   => "Einplatz",
                ESysInstall.Client    => "Client",
                ESysInstall.Server    => "Server",                                       
                ESysInstall.TrmSrv    => "TrmSrv",                                       
                _ => null,
            };
        }
		else
        {
            SysInstallType = ESysInstall.Client;
            IsClient = true;
            InstallDisplay = null;
        }
    }
    public void Init()
    {
        m_resAssembly = System.Reflection.Assembly.Load("IxvaLin.net.res");
        m_resPrefix = "IxmeFen.NetRes.icoTray.Tray";

		m_notifyIcon = new();
	    SvcSysMonitor = new(SysServiceName);
        SvcSysMonitor.BeginListen();
	    SvcSysMonitor.PropertyChanged += OnSvcPropChanged;
        if(IsPrdIxmeFen)
        {
	        SvcAppMonitor = new(AppServiceName);
            SvcAppMonitor.BeginListen();
	        SvcAppMonitor.PropertyChanged += OnSvcPropChanged;
	    }
        // The monitors' first poll comes one timer interval later, so this call sees state None
        // and shows the TrayNone icon until then.
        OnSvcPropChanged(null, new(nameof(SvcMonitor.ServiceState)));
    }
    public void Shut()
    {
        if(SvcSysMonitor != null)
        {
	        SvcSysMonitor.PropertyChanged -= OnSvcPropChanged;
            SvcSysMonitor.EndListen();
        }
        if(SvcAppMonitor != null)
	    {
	        SvcAppMonitor.PropertyChanged -= OnSvcPropChanged;
            SvcAppMonitor.EndListen();
        }
        // Init must have run before Shut, and Shut can run only once, because the icon field is
        // null afterwards.
        m_notifyIcon!.Visible = false;
        m_notifyIcon!.Dispose();
        m_notifyIcon = null;
    }
    private void OnSvcPropChanged(object? sender, PropertyChangedEventArgs e)
    {
        // SvcMonitor raises PropertyChanged twice per state change, once with this name and once
        // with an empty name; this filter redraws only once.
        if( e.PropertyName == nameof(SvcMonitor.ServiceState))
	    {
		    lock(m_trayLock)
            {
			    SvcMonitor.SvcState state = SvcSysMonitor!.ServiceState;
                string trayIconName = state.ToString();
                bool isRunning    = state == SvcMonitor.SvcState.Running;

                // Worked cases: a client whose SysServer is Running shows "Client"; a stopped or
                // changing SysServer shows its own state; a running SysServer on an IxmeFen server
                // shows the AppServer state, e.g. "Stopped"; other products running show "None".
                if(IsClient & isRunning)
                {
                    trayIconName = "Client";
                }
                else if(!isRunning)
                {
                    trayIconName = state.ToString();
                }
                else if(IsPrdIxmeFen)
                {
                    // Not null here, because Init creates the app monitor under the same
                    // IsPrdIxmeFen condition.
                    trayIconName = SvcAppMonitor!.ServiceState.ToString();
				}
                else
                {
                    trayIconName = SvcMonitor.SvcState.None.ToString();
                }
		        m_notifyIcon!.Text = $"{SysPrdName} {InstallDisplay}\nSysServer: {SvcSysMonitor!.ServiceState}";
                // Clients have no AppServer line, since only the SysServer state is relevant to
                // them.
                if(IsPrdIxmeFen && !IsClient)
                {
		            m_notifyIcon.Text += $"\nAppServer: {SvcAppMonitor!.ServiceState}";
                }
		
		        // The old icon is disposed only after the new one is assigned, so the tray never
		        // holds a disposed icon.
		        Icon? oldIcon = m_notifyIcon.Icon;
		        m_notifyIcon.Icon = GetTrayIcon($"{trayIconName}");
		        oldIcon?.Dispose();
                m_notifyIcon.Visible = true;
		    }
		}
	}
    /// <summary>
    /// The icon resource name is prefix + state name + ".ico", e.g.
    /// "IxmeFen.NetRes.icoTray.TrayRunning.ico"; a missing resource gives a null stream and the
    /// Icon constructor throws.
    /// </summary>
    private Icon GetTrayIcon(string iconName)
    {
        lock(m_trayLock)
        {
            Icon? trayIcon = null;
            string path = m_resPrefix! + iconName + ".ico";
            using(Stream icoStream = m_resAssembly!.GetManifestResourceStream(path)!)
            {
                trayIcon = new(icoStream);  
            }
            return trayIcon;
        }
    }
    #endregion Methods
}
