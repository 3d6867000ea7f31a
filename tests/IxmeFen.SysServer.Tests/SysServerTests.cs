using System.IO.Compression;
using System.Net;
using System.Net.Sockets;
using IxmeFen.Config;
using IxmeFen.Defines;
using IxmeFen.Stubs;
using Microsoft.AspNetCore.Builder;

namespace IxmeFen.SysServer.Tests;

/// <summary>
/// Runs the service's own host on free loopback ports, over a registry and a working folder of
/// its own (the program folder "\Drarafen" lies there); the installation is year 2024.
/// </summary>
public class SysServerTests : IDisposable
{
    private readonly string m_dir = Directory.CreateTempSubdirectory("sysserver").FullName;
    private readonly string m_oldDir = Environment.CurrentDirectory;
    private readonly HttpClient m_http = new();

    public SysServerTests()
    {
        // The variable and the current directory are process-wide and stay set for the host
        // started later.
        Environment.SetEnvironmentVariable("IXMEFEN_REGISTRY", Path.Combine(m_dir, "reg"));
        // "Drarafen\Lohn" is split into nested key folders: Software/Drarafen/Lohn.
        foreach (var (prd, version) in new[] { ("Drarafen\\Lohn", "10.24.1.0"), ("DordeDor", "10.24.1.0") })
        {
            string key = Directory.CreateDirectory(Path.Combine(m_dir, "reg", "HKEY_LOCAL_MACHINE", "Software", Path.Combine(prd.Split('\\')))).FullName;
            File.WriteAllText(Path.Combine(key, "AppVersion.sz"), version);
            File.WriteAllText(Path.Combine(key, "AppState.sz"), "§[Running]");
        }
        // Relative paths the service writes, such as "\Drarafen\Lohn.txt", land in the test
        // folder.
        Environment.CurrentDirectory = m_dir;
        CfgAppServer.Current.InitConfig(false);
        // A free port with no listener, so the app server checks find nothing answering.
        CfgAppServer.Current.PortWsData = FreePort();
    }

    public void Dispose()
    {
        Environment.CurrentDirectory = m_oldDir;
        Directory.Delete(m_dir, true);
    }

    private static int FreePort()
    {
        var listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        int port = ((IPEndPoint)listener.LocalEndpoint).Port;
        listener.Stop();
        return port;
    }

    private static async Task<WebApplication> StartService(params string[] args)
    {
        CfgAppServer.Current.PortSysApi = FreePort();
        var app = Program.Build(args);
        await app.StartAsync();
        return app;
    }

    /// <summary>
    /// Posts a one-byte body and throws on a non-success status. The raw answer bytes are returned.
    /// </summary>
    private async Task<byte[]> Call(string api, byte command)
    {
        var response = await m_http.PostAsync($"http://127.0.0.1:{CfgAppServer.Current.PortSysApi}/api/{api}", new ByteArrayContent([command]));
        response.EnsureSuccessStatusCode();
        return await response.Content.ReadAsByteArrayAsync();
    }

    [Fact]
    public async Task HealthReportsTheInstallationAndTheAppServerIsRefused()
    {
        await using var app = await StartService();

        string health = (await Call("system/CheckHealth", 1)).FromUTF8();
        Assert.Contains("Drarafen: AppVersion 10.24.1.0, AppState Running", health);
        Assert.Contains("Scheduler Register", health);

        // no app server listens: not active, service available, application running, the restart
        // through the service control manager fails here
        Assert.Equal(new byte[] { 0, 1, 1, 0 }, await Call("remote/CheckAppService", 1));
    }

    [Fact]
    public async Task CheckUpdateInstallsAChangedPackageOnce()
    {
        string deploy = Directory.CreateDirectory(Path.Combine(m_dir, "deploy", "DiaDeploy", "2024")).FullName;
        // The package sits under DiaDeploy/2024 because the installed version 10.24 belongs to
        // 2024.
        using (var zip = ZipFile.Open(Path.Combine(deploy, "DiaDeploy.2024.AppAll.zip"), ZipArchiveMode.Create))
        using (var writer = new StreamWriter(zip.CreateEntry("Lohn.txt").Open()))
            writer.Write("version 2");
        int updPort = FreePort();
        using var updServer = new UpdateServer(Path.Combine(m_dir, "deploy"), updPort);
        await using var app = await StartService($"--UpdWebUrl=http://127.0.0.1:{updPort}");

        // The first byte is 1 after CheckUpdate installed the package. The following
        // CheckAppUpdate reports all zeros.
        Assert.Equal(new byte[] { 1, 0, 0, 0 }, await Call("update/CheckUpdate", 3));
        Assert.Equal("version 2", File.ReadAllText("\\Drarafen\\Lohn.txt"));
        Assert.Equal(new byte[] { 0, 0, 0, 0 }, await Call("update/CheckAppUpdate", 3));
    }

    [Fact]
    public async Task LicenceInfoIsRefusedAndTheMonthCountsAsSent()
    {
        // A mandant value under a user hive; its name must show up in the licence data the service
        // sends.
        string mandant = Directory.CreateDirectory(Path.Combine(m_dir, "reg", "HKEY_USERS", "S-1-5-21-1004", "SOFTWARE", "Drarafen", "Lohn", "Mandant")).FullName;
        File.WriteAllText(Path.Combine(mandant, "M1.sz"), "Muster AG");
        int licPort = FreePort();
        using var licApi = new LicenceApi(licPort);
        await using var app = await StartService($"--LicApiUrl=http://127.0.0.1:{licPort}");
        var output = new StringWriter();
        var oldOut = Console.Out;
        // Console output is captured to find the failure message, then restored in finally even if
        // a call throws.
        Console.SetOut(output);
        try
        {
            await Call("update/CheckUpdate", 3);
            await Call("update/CheckUpdate", 3);
        }
        finally { Console.SetOut(oldOut); }

        // Two checks produce exactly one refused send.
        var (path, body) = Assert.Single(licApi.Refused);
        Assert.Equal("/api/License/SetLicInfoAsync", path);
        Assert.Contains("M1|Muster AG", body.FromUTF8());
        Assert.Contains("SetLicInfo failed", output.ToString());
        // the month is recorded before sending: the refused send is not repeated this month; its
        // key SOFTWARE\Drarafen\Lohn\License is below the installation's Software\Drarafen\Lohn
        Assert.Equal($"{DateTime.Now.Year}.{DateTime.Now.Month}", File.ReadAllText(Path.Combine(m_dir, "reg", "HKEY_LOCAL_MACHINE", "Software", "Drarafen", "Lohn", "License", "LicInfoSync.sz")));
    }

    [Fact]
    public async Task EachProcessorRunsItsScheduledPass()
    {
        string store = Directory.CreateDirectory(Path.Combine(m_dir, "store")).FullName;
        string backup = Directory.CreateDirectory(Path.Combine(m_dir, "backup")).FullName;
        File.WriteAllText(Path.Combine(store, "data.bin"), "data");
        // The entry holds an id, the data folder, an empty mirror, "0" and the backup folder; the
        // backup zip is named from the id and the day.
        CfgAppServer.Current.DataStoreFolders = [$"a1;{store};;0;{backup};"];
        var output = new StringWriter();
        var oldOut = Console.Out;
        Console.SetOut(output);
        try
        {
            // Hours 0 to 23 allow the passes at any hour. For each of the three tasks,
            // StartupDelay 0 and CancelDelay 50 are added.
            string[] args = ["SysHours:FromHour=0", "SysHours:UntilHour=23"];
            foreach (var task in new[] { "TaskBackup", "TaskRemote", "TaskUpdate" })
                args = [.. args, $"{task}:StartupDelay=0", $"{task}:CancelDelay=50"];
            await using var app = await StartService(args);
            // Polls up to 100 times, 100 ms apart, until all three passes have written their
            // markers.
            for (int i = 0; i < 100 && !(output.ToString().Contains("CheckService") && output.ToString().Contains("CheckUpdate DiaDeploy") && output.ToString().Contains("CheckBackup")); i++)
                await Task.Delay(100);
            // Stops inside try so output from the shutdown is still captured.
            await app.StopAsync();
        }
        finally { Console.SetOut(oldOut); }

        Assert.Contains("CheckService DordeDor AppServer on 127.0.0.1", output.ToString());
        Assert.Contains("CheckUpdate DiaDeploy.2024.AppAll.zip", output.ToString());
        using var zip = ZipFile.OpenRead(Path.Combine(backup, $"a1.{DateTime.Now:yyyyMMdd}.zip"));
        Assert.Equal("data.bin", Assert.Single(zip.Entries).FullName);
    }
}

public class SysHrsInfoTests
{
    [Fact]
    public void AWindowAcrossMidnightHoldsTheLateAndTheEarlyHours()
    {
        // The window from 22 to 5 wraps past midnight, so 23 and 3 fall inside it and 12 does not.
        // The window from 0 to 5 also excludes 12.
        var sysHours = new SysHrsInfo(22, 5);

        Assert.True(sysHours.IsValid(ESysHours.NONE, 23));
        Assert.True(sysHours.IsValid(ESysHours.NONE, 3));
        Assert.False(sysHours.IsValid(ESysHours.NONE, 12));
        Assert.False(new SysHrsInfo(0, 5).IsValid(ESysHours.NONE, 12));
    }
}
