/*
 * Starts the built updater as a child process under script, which gives it a terminal, feeds it
 * keystrokes and collects everything it prints. The registry folder, update URL and FTP host reach
 * it through environment variables. xUnit builds a new instance for each test, so each test gets a
 * fresh working folder. A test first lays out a registry tree and zipped packages there, then
 * calls RunUpdater, then checks the unpacked files, the registry values and the logs. Dispose
 * deletes the working folder and the product's log folder.
 */
using System.Diagnostics;
using System.IO.Compression;
using System.Net;
using System.Net.Sockets;
using IxmeFen.Defines;
using IxmeFen.Stubs;

namespace Drarafen.Win.CmdUpdate.Tests;

/// <summary>
/// Runs the updater from its start, as the README does. Its folders are the Windows ones as
/// WinFolder names them on this machine; its registry is the stand-in in stubs/Registry.
/// </summary>
public class UpdaterRunTests : IDisposable
{
    /// <summary>
    /// The log folder WinFolder resolves for ProgData. The health test creates it, and the update
    /// test reads SysInstallCmd.log from it.
    /// </summary>
    private readonly string m_logDir = WinFolder.GetFolder(ESysPrdName.Drarafen, ECfgLocation.ProgData, EAppFolder.Log);
    /// <summary>
    /// The updater's working directory, which also holds its registry tree, the deploy folder and
    /// the unpacked files.
    /// </summary>
    private readonly string m_workDir = Directory.CreateTempSubdirectory("cmdupdate").FullName;

    public void Dispose()
    {
        Directory.Delete(m_workDir, true);
        // The log folder exists only after some runs, so it is deleted only when present.
        if (Directory.Exists(m_logDir)) Directory.Delete(m_logDir, true);
    }

    /// <summary>
    /// Writes all of keys to standard input, then reads output until the process exits. The args
    /// are joined with single spaces into the one command text that script runs.
    /// </summary>
    private (int exitCode, string output) RunUpdater(string keys, string updWebUrl, params string[] args)
    {
        // The updater's dll is copied next to the test assembly, so it is taken from the test's
        // base directory.
        var updater = Path.Combine(AppContext.BaseDirectory, "Drarafen.Win.CmdUpdate.dll");
        // script gives the updater the terminal its key prompts read from
        var startInfo = new ProcessStartInfo("script", ["-qec", $"dotnet {updater} {string.Join(' ', args)}", "/dev/null"])
        {
            WorkingDirectory = m_workDir,
            RedirectStandardInput = true,
            RedirectStandardOutput = true,
        };
        // The registry lives as folders and .sz value files under the working folder, as the tests
        // write them.
        startInfo.Environment["IXMEFEN_REGISTRY"] = Path.Combine(m_workDir, "registry");
        // the settings that point the download at the update server stand-in
        startInfo.Environment["IXMEFEN_UPDWEBURL"] = updWebUrl;
        startInfo.Environment["IXMEFEN_UPDFTPHOST"] = "127.0.0.1";
        using var process = Process.Start(startInfo);
        process.StandardInput.Write(keys);
        process.StandardInput.Flush();
        // Output is read asynchronously while the test waits, so the child can keep writing.
        // Result is taken only after exit, when the stream has ended.
        var output = process.StandardOutput.ReadToEndAsync();
        // Fails the test after 60 seconds instead of hanging on an updater that waits for more
        // keys.
        Assert.True(process.WaitForExit(60_000), "the updater did not end");
        return (process.ExitCode, output.Result);
    }

    [Fact]
    public void CheckHealthWritesItsMarker()
    {
        Directory.CreateDirectory(m_logDir);

        // No keys and no update URL; the single argument names the log file whose content must be
        // the product name joined to it.
        RunUpdater(string.Empty, null, "CheckHealth.log");

        Assert.Equal("Drarafen-CheckHealth.log", File.ReadAllText(Path.Combine(m_logDir, "CheckHealth.log")));
    }

    /// <summary>
    /// Runs once reading the packages from the deploy folder named on the command line, and once
    /// fetching them over HTTP from UpdateServer, which serves the same folder.
    /// </summary>
    [Theory]
    [InlineData("local")]
    [InlineData("download")]
    public void UpdateUnpacksBothPackagesFromTheFolderOrTheUpdateServer(string source)
    {
        // the installation as the registry holds it: version 10.24.x.x is the year 2024
        var lohnKey = Path.Combine(m_workDir, "registry", "HKEY_LOCAL_MACHINE", "Software", "Drarafen", "Lohn");
        Directory.CreateDirectory(lohnKey);
        File.WriteAllText(Path.Combine(lohnKey, "AppVersion.sz"), "10.24.1.0");
        File.WriteAllText(Path.Combine(lohnKey, "AppState.sz"), "#[Stopped]");

        // the packages under the names the updater asks for in the folder given, or the paths it asks the server for
        var deployDir = Directory.CreateDirectory(Path.Combine(m_workDir, "deploy")).FullName;
        // For local, the relative name contains backslashes, so on a host where \ is not a
        // separator the zip is one file in deployDir named like
        // DiaDeploy\2024\DiaDeploy.2024.AppAll.zip. For download, it is a real nested folder
        // ending in "/".
        var packageDir = source == "local" ? "DiaDeploy\\2024\\" : Directory.CreateDirectory(Path.Combine(deployDir, "DiaDeploy", "2024")).FullName + "/";
        // Each zip holds one entry whose content is the package's name, so the asserts can tell
        // which package each unpacked file came from.
        foreach (var (package, entry) in new[] { ("AppAll", "Lohn.exe"), ("DatAll", "Lohn.dat") })
        {
            using var zip = ZipFile.Open(Path.Combine(deployDir, $"{packageDir}DiaDeploy.2024.{package}.zip"), ZipArchiveMode.Create);
            using var writer = new StreamWriter(zip.CreateEntry(entry).Open());
            writer.Write(package);
        }

        // Binding to port 0 lets the system pick a free port, which is read back and released for
        // UpdateServer. The server is started in both cases, but only the download run is given
        // its URL.
        var listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        int port = ((IPEndPoint)listener.LocalEndpoint).Port;
        listener.Stop();
        using var updServer = new UpdateServer(deployDir, port);

        // Each "\r" answers one key prompt. The local run passes "local" and the folder as
        // arguments; the download run passes none and relies on the URL variable.
        var (_, output) = source == "local" ? RunUpdater("\r\r", null, "local", deployDir) : RunUpdater("\r\r", $"http://127.0.0.1:{port}");

        Assert.Contains("(ok) Update erfolgreich", output);
        var rootDir = WinFolder.GetFolder(ESysPrdName.Drarafen, ECfgLocation.ProgFile, EAppFolder.None);
        Assert.Equal("AppAll", File.ReadAllText(Path.Combine(m_workDir, rootDir + "\\Lohn.exe")));
        Assert.Equal("DatAll", File.ReadAllText(Path.Combine(m_workDir, rootDir + "\\Lohn.dat")));
        // The state written as "#[Stopped]" must begin with § after a successful run.
        Assert.StartsWith("§", File.ReadAllText(Path.Combine(lohnKey, "AppState.sz")));
        Assert.Contains("replace success", File.ReadAllText(Path.Combine(m_logDir, "SysInstallCmd.log")));
    }

    [Fact]
    public void UpdateUnpacksAPackageThatListsItsFolders()
    {
        var lohnKey = Directory.CreateDirectory(Path.Combine(m_workDir, "registry", "HKEY_LOCAL_MACHINE", "Software", "Drarafen", "Lohn")).FullName;
        File.WriteAllText(Path.Combine(lohnKey, "AppVersion.sz"), "10.24.1.0");
        File.WriteAllText(Path.Combine(lohnKey, "AppState.sz"), "#[Stopped]");
        var deployDir = Directory.CreateDirectory(Path.Combine(m_workDir, "deploy")).FullName;
        foreach (var package in new[] { "AppAll", "DatAll" })
        {
            using var zip = ZipFile.Open(Path.Combine(deployDir, $"DiaDeploy\\2024\\DiaDeploy.2024.{package}.zip"), ZipArchiveMode.Create);
            // A folder entry without data sits before the file inside it; the file must still be
            // unpacked below that folder.
            zip.CreateEntry("Hilfe/");   // a folder's own entry, as zip tools write it
            using var writer = new StreamWriter(zip.CreateEntry($"Hilfe/{package}.txt").Open());
            writer.Write(package);
        }

        var (_, output) = RunUpdater("\r\r", null, "local", deployDir);

        Assert.Contains("(ok) Update erfolgreich", output);
        var rootDir = WinFolder.GetFolder(ESysPrdName.Drarafen, ECfgLocation.ProgFile, EAppFolder.None);
        // The path keeps the entry's own "/" after the backslash that joins it to the program
        // folder.
        Assert.Equal("AppAll", File.ReadAllText(Path.Combine(m_workDir, rootDir + "\\Hilfe/AppAll.txt")));
    }
}
