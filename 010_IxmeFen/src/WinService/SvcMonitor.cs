using System;
using System.ComponentModel;
using System.Linq;
using System.ServiceProcess;
using System.Timers;
using System.Windows;
using IxmeFen.Mvvm;

namespace IxmeFen.WinService;

/// <summary>
/// Polls one Windows service every 2.5 seconds and raises PropertyChanged so bound commands and the
/// tray icon follow its state.
/// </summary>
public class SvcMonitor : INotifyPropertyChanged
{
    public enum SvcState
    {
        None      = 0,
        Changing  = 1,
        Running   = 2,
        Stopped   = 3,
    }
	#region Public Events								-----------------------------
	// PropertyChanged

    public event PropertyChangedEventHandler? PropertyChanged;
    public VMCommand StartCmd { get; private set; }
    public VMCommand StopCmd { get; private set; }
    #endregion Public Events								-----------------------------
    #region Properties
    private string SvcName { get; set; }
    private ServiceController? SvcService { get; set; }
    private System.Timers.Timer? SvcTimer { get; set; }
    private SvcState m_serviceState = SvcState.None;
    /// <summary>
    /// Gets whether the service is installed.
    /// </summary>
    public bool SvcInstalled { get; private set; }
    /// <summary>
    /// Gets or sets the service state.
    /// </summary>
    public SvcState ServiceState
    {
        get { return m_serviceState; }
        set
        {
            m_serviceState = value;
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(ServiceState)));
            // An empty property name tells listeners that every property changed, so bindings to
            // IsRunning and IsStopped refresh as well.
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(string.Empty));
        }

    }

    /// <summary>
    /// Property returns true, if service is already Running
    /// </summary>
	public bool IsRunning { get { return ServiceState == SvcState.Running; } }

    /// <summary>
    /// Property returns true, if service is Stopped
    /// </summary>
    public bool IsStopped { get { return ServiceState == SvcState.Stopped; } }
    #endregion Properties
    #region Public Methods
    /// <summary>
    /// Initializes a new instance of the SvcMonitor class.
    /// </summary>
    /// <param name="svcName">Is the name of the service.</param>
    public SvcMonitor(string svcName)
    {
        SvcName = svcName;
        // Installation is checked once here; a service installed or removed later is not noticed
        // by this instance.
        SvcInstalled = (from s in ServiceController.GetServices()
						 where s.ServiceName.Equals(SvcName)
						 select s).FirstOrDefault() != null;
    }
    public void BeginListen()
    {
        // Commands stay null when the service is not installed, so callers must not bind to them
        // in that case.
        if (SvcInstalled)
        {
            StartCmd = new VMCommand(ExeStartCmd, CanStartCmd);
            StopCmd  = new VMCommand(ExeStopCmd,  CanStopCmd);
            UpdateStatus();
            // Listening again after EndListen resumes the polling.
            SvcTimer.Start();
        }
    }
    public void EndListen()
    {
        if (SvcInstalled)
        {
            SvcTimer?.Stop();

            SvcService?.Close();
        }
    }
    private void UpdateStatus()
    {
        // The first call only creates and starts the timer; the state is fetched on the first
        // tick, 2.5 seconds later, so ServiceState stays None until then.
        if(SvcTimer == null)
        {
            SvcTimer = new()
            { 
                Interval = (2.5*1000.0),
                AutoReset = true,
            };
            // Elapsed runs on a thread-pool thread, so PropertyChanged is raised off the UI thread;
            // the command notifications go to the UI dispatcher (VMCommand).
            SvcTimer.Elapsed += delegate { UpdateStatus(); };
            SvcTimer.Start();
        }
        else
        {
            this.FetchState();
            this.StartCmd.FireCanExecuteChanged();
            this.StopCmd.FireCanExecuteChanged();
        }
    }
    /// <summary>
    /// Sets the current state of the service this.serviceState.
    /// </summary>
    public void FetchState()
    {
        try 
        {
            // The controller is created lazily and kept; after EndListen closes it, the field is
            // not reset.
            if( SvcService == null && SvcInstalled)
            {
                foreach(ServiceController ts in ServiceController.GetServices())
			    {
				    if (ts.ServiceName == SvcName)
				    {
                        // Remember Service as last
                        SvcService = new(SvcName);
				    }
			    }
            }

            if( SvcService != null )
            {
                SvcService.Refresh();
                switch( SvcService.Status )
                {
                    case ServiceControllerStatus.Stopped:
				        { ServiceState = SvcState.Stopped; } break;
                    case ServiceControllerStatus.Running:
				        { ServiceState = SvcState.Running; } break;
				    // StartPending, StopPending, Paused and the other states all map to None, so
				    // both commands are disabled while the service is in transition.
				    default:
				        { ServiceState = SvcState.None;    } break;
			    }
            }
        } 
        catch (System.InvalidOperationException) { }
    }
    /// <summary>
    /// Restart the service.
    /// </summary>
    public void Restart()
    {
        try 
        {
            if( SvcService == null && SvcInstalled)
            {
                foreach(ServiceController ts in ServiceController.GetServices())
			    {
				    if (ts.ServiceName == SvcName)
				    {
                        // Remember Service as last
                        SvcService = new(SvcName);
				    }
			    }
            }

            if( SvcService != null )
            {
                SvcService.Stop();
                // Waits at most 5 seconds; on timeout WaitForStatus throws and the start is
                // skipped.
                SvcService.WaitForStatus(ServiceControllerStatus.Stopped, TimeSpan.FromSeconds(5));
                SvcService.Refresh();

                if(SvcService.Status == ServiceControllerStatus.Stopped)
	            {                   
				    SvcService.Start();
	            }
            }
        } 
        catch (System.InvalidOperationException) { }
        catch (System.ServiceProcess.TimeoutException) { }
    }

    /// <summary>
    /// Start Service
    /// </summary>
	public void ExeStartCmd(object param)
    {
        // Set before the call so both commands disable at once; the next poll replaces it with the
        // real state.
        ServiceState = SvcState.Changing;
        try
        {
            SvcService?.Start();
        }
        catch
        {
        }
    }
    internal bool CanStartCmd(object param)
    {
        // IsStopped alone decides; the other checks cannot change the result once the state is
        // Stopped.
        return SvcInstalled && !IsRunning && IsStopped;
    }
    /// <summary>
    /// Stop service
    /// </summary>
	internal void ExeStopCmd(object param)
    {
        ServiceState = SvcState.Changing;
        try
        {
            SvcService?.Stop();
        }
        catch
        {
        }
    }
    internal bool CanStopCmd(object param)
    {
        return SvcInstalled && IsRunning && !IsStopped;
    }
    #endregion Public Methods
}
