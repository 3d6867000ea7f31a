extern alias SysServer;
using System.Net;
using System.Net.Sockets;
using IxmeFen.Config;
using IxmeFen.Defines;

namespace IxmeFen.WinConfig.Tests;

/// <summary>
/// What the config tools do beyond their windows: the checks both tools ask of the system service
/// (on localhost), here against the started service with the app server running, over the folder
/// entry 017's storage page writes; over a registry and folder of their own. (017's StoreCreateCmd
/// runs in tests/IxmeFen.AppServer.Tests, whose store is created as the tool creates it.)
/// </summary>
public class WinConfigTests : IDisposable
{
    private readonly string m_dir = Directory.CreateTempSubdirectory("winconfig").FullName;
    private readonly string m_folderGuid = Guid.NewGuid().ToString("N");

    public WinConfigTests()
    {
        Environment.SetEnvironmentVariable("IXMEFEN_REGISTRY", Path.Combine(m_dir, "reg"));
        string key = Directory.CreateDirectory(Path.Combine(m_dir, "reg", "HKEY_LOCAL_MACHINE", "Software", "DordeDor")).FullName;
        File.WriteAllText(Path.Combine(key, "AppState.sz"), "§[Running]");
        CfgAppServer.Current.InitConfig(false);
        // the first entry as HostStorageVM.OnFolderChanged writes it (no backup folder, no key)
        CfgAppServer.Current.DataStoreFolders = [$"{m_folderGuid};{m_dir}/data;{m_dir}/mirror;0;;"];
    }

    public void Dispose() => Directory.Delete(m_dir, true);

    private static int FreePort()
    {
        var listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        int port = ((IPEndPoint)listener.LocalEndpoint).Port;
        listener.Stop();
        return port;
    }

    [Fact]
    public async Task ChecksOfTheConfigToolsAnswerFromTheStartedService()
    {
        Directory.CreateDirectory($"{m_dir}/data");
        CfgAppServer.Current.PortWsData = FreePort();
        CfgAppServer.Current.PortSysApi = FreePort();
        await using var appServer = Program.Build([]);
        await appServer.StartAsync();
        await using var sysServer = SysServer::IxmeFen.Program.Build([$"--UpdWebUrl=http://127.0.0.1:{FreePort()}"]);
        await sysServer.StartAsync();
        using var httpClient = new HttpClient();
        string sysApi = $"http://localhost:{CfgAppServer.Current.PortSysApi}/api";
        async Task<byte[]> Call(string api, ESysCommand command)
        {
            byte[] answer = null;
            await httpClient.CallApiAsync($"{sysApi}/{api}", [(byte)command], result => answer = result, error => Assert.Fail(error));
            return answer;
        }

        // CheckConfigCmd (017, 018)
        string health = (await Call("system/CheckHealth", ESysCommand.TestConnection)).FromUTF8();
        Assert.Contains($"PortWsData {CfgAppServer.Current.PortWsData}", health);
        Assert.Contains("DordeDor: AppVersion -, AppState Running", health);
        Assert.Contains($"DataStore {m_folderGuid}: found", health);
        // CheckAppSvcCmd (017): the app server answers; the restart ("1", "2") goes through the
        // service control manager, which this machine lacks: Restarted stays 0
        Assert.Equal(new byte[] { 1, 1, 1, 0 }, await Call("remote/CheckAppService", ESysCommand.TestConnection));
        Assert.Equal(new byte[] { 1, 1, 1, 0 }, await Call("remote/CheckAppService", ESysCommand.StopAppServerAndTryRestartByMonitor));
        // CheckUpdateCmd (017: CheckUpdate, 018: CheckAppUpdate): no installation, nothing updated
        Assert.Equal(new byte[4], await Call("update/CheckUpdate", ESysCommand.CheckUpdateSources));
        Assert.Equal(new byte[4], await Call("update/CheckAppUpdate", ESysCommand.CheckUpdateSources));
    }
}
