using System.Threading;
using System.Threading.Tasks;

using IxmeFen.Config;
using IxmeFen.Data;
using IxmeFen.Messaging;
using IxmeFen.Objects;
using IxmeFen.Store;

namespace IxmeFen.Service
{
    /// <summary>
    /// The server-wide objects (AppService) that the middleware, the session manager and the
    /// server commands read; the host starts and stops it.
    /// </summary>
    public interface IAppService
    {
        CfgAppServer CfgAppServer { get; }
        SmsMsgServer SmsMsgServer { get; }
        ObjStorage ObjStorage { get; }
        StoreList StoreList { get; }
        RawStorage RawStorage { get; }
        LoginList LoginList { get; }
        DataStoreMgr DataStoreMgr { get; }

        bool StsActive { get; }
        bool AllowTwoFactor { get; }
        int[] WebSocketPorts { get; }

        Task Startup(bool isService, bool isIIS, bool isAppSvc, CancellationTokenSource ctSource);
        Task Shutdown();
        void SetConfigMode();
    }
}
