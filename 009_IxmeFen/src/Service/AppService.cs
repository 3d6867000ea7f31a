/*
 * Holds the application's shared services and builds them from the current server configuration,
 * which the constructor reads. After that, either SetConfigMode builds the storage objects without
 * the SMS server or login list, or Startup, when running as the app service, builds them with data
 * updates enabled, adds SMS and logins, and writes a startup log. Shutdown acts only in that
 * app-service case: it shuts down object storage and persists a log that records any exception
 * instead of rethrowing it.
 */
using System;
using System.Threading;
using System.Threading.Tasks;

using IxmeFen.Config;
using IxmeFen.Defines;
using IxmeFen.Func;
using IxmeFen.Messaging;
using IxmeFen.Objects;
using IxmeFen.Store;
using IxmeFen.WebSockets;
using IxmeFen.Data;

namespace IxmeFen.Service
{
    public class AppService : IAppService
    {
        #region Property Variables
        private bool IsService { get; set; }
        private bool IsIIS { get; set; }
        private bool IsAppSvc { get; set; }
        private CancellationTokenSource
            SvcCtSource { get; set; }
        #endregion


        #region Public Properties
        public CfgAppServer
            CfgAppServer { get; private set; }
        public SmsMsgServer
            SmsMsgServer { get; private set; }
        public ObjStorage
            ObjStorage { get; private set; }
        public RawStorage
            RawStorage { get; private set; }
        public StoreList
            StoreList { get; private set; }
        public LoginList
            LoginList { get; private set; }
        public DataStoreMgr
            DataStoreMgr { get; private set; }
        #endregion


        #region IAppService - Public Interface Members
        public bool StsActive => CfgAppServer.StsActive;
        public bool AllowTwoFactor => CfgAppServer.EnableSms;
        /// <summary>
        /// Builds a new two-element array on each read, with the data port first and the diagnostic
        /// port second.
        /// </summary>
        public int[] WebSocketPorts =>
            new int[] { CfgAppServer.PortWsData, CfgAppServer.PortWsDiag };
        #endregion

        #region IAppService - Implementation
        /// <summary>
        /// Resolved on each read, so it follows IsIIS as set by Startup; before Startup runs, IsIIS
        /// is still false.
        /// </summary>
        private string RootLogData
        {
            get
            {
                // Under IIS logs go to a fixed folder instead of the product's Log folder.
                if (IsIIS)
                    return "C:\\ixmefenCloud\\WebLog";
                return WinFolder.GetFolder(ESysPrdName.DordeDor, ECfgLocation.ProgData, EAppFolder.Log);
            }
        }
        #endregion


        #region Creation
        public AppService()
        {
            CfgAppServer = CfgAppServer.Current;
        }

        public void SetConfigMode()
        {
            ObjStorage = ObjStorage.Current;
            // Built without the trailing true argument that Startup passes to enable data updates.
            StoreList = new StoreList(CfgAppServer.ServerId, CfgAppServer.DataStoreFolders);
            RawStorage = new RawStorage(CfgAppServer.IsDataStore, StoreList);
            // Created after the storage objects are set, and given this service itself.
            DataStoreMgr = new DataStoreMgr(this);
        }

        public async Task
            Startup(bool isService, bool isIIS, bool isAppSvc, CancellationTokenSource ctSource)
        {
            //
            // Read Service Configuration
            //
            IsService = isService;
            IsIIS = isIIS;
            IsAppSvc = isAppSvc;
            SvcCtSource = ctSource;

            // Start App Service
            if (IsAppSvc)
            {
                SmsMsgServer = new SmsMsgServer(
                    CfgAppServer.SmsEndpoint,
                    CfgAppServer.SmsApiUsrVal,
                    CfgAppServer.SmsApiPwdVal);

                ObjStorage = ObjStorage.Current;

                // WebApi - Enable DataUpdates
                StoreList = new StoreList(CfgAppServer.ServerId, CfgAppServer.DataStoreFolders, true);
                LoginList = new LoginList(CfgAppServer.ServerId);
                RawStorage = new RawStorage(CfgAppServer.IsDataStore, StoreList, true);
                DataStoreMgr = new DataStoreMgr(this);

                var fLog = new FuncLogger(true, true, RootLogData, "AppStartup");
                fLog.WriteLine($"IsService: {IsService}");
                fLog.Persist();
            }

            // Startup does no asynchronous work, and awaiting a completed task only keeps the
            // async signature.
            await Task.CompletedTask; return;
        }
        #endregion


        #region Closure
        public async Task
            Shutdown()
        {
            // Stays false unless Startup ran with isAppSvc true, which is also the only path here
            // that sets ObjStorage through Startup.
            if (IsAppSvc)
            {
                var fLog = new FuncLogger(true, true, RootLogData, "AppShutdown");
                fLog.WriteLine($"IsService: {IsService}");

                // A failure in the storage shutdown is written to the log and swallowed, and the
                // finally block persists the log whether or not the shutdown failed.
                try
                {
                    await ObjStorage.ShutDown(fLog);
                }
                catch (Exception e)
                {
                    fLog.WriteLine(e.GetDescription());
                }
                finally
                {
                    fLog.Persist();
                }
            }
        }
        #endregion
    }
}
