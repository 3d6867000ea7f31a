using System.Diagnostics;
using System.IO.Compression;
using IxmeFen.Defines;

namespace Drarafen.Win.CmdUpdate.Tests;

/// <summary>
/// Runs the updater from its start, as the README does. Its folders are the Windows ones as
/// WinFolder names them on this machine; its registry is the stand-in in stubs/Registry.
/// </summary>
public class UpdaterRunTests : IDisposable
{
    private readonly string m_logDir = WinFolder.GetFolder(ESysPrdName.Drarafen, ECfgLocation.ProgData, EAppFolder.Log);
    private readonly string m_workDir = Directory.CreateTempSubdirectory("cmdupdate").FullName;

    public void Dispose()
    {
        Directory.Delete(m_workDir, true);
        if (Directory.Exists(m_logDir)) Directory.Delete(m_logDir, true);
    }

    private (int exitCode, string output) RunUpdater(string keys, params string[] args)
    {
        var updater = Path.Combine(AppContext.BaseDirectory, "Drarafen.Win.CmdUpdate.dll");
        // script gives the updater the terminal its key prompts read from
        var startInfo = new ProcessStartInfo("script", ["-qec", $"dotnet {updater} {string.Join(' ', args)}", "/dev/null"])
        {
            WorkingDirectory = m_workDir,
            RedirectStandardInput = true,
            RedirectStandardOutput = true,
        };
        startInfo.Environment["IXMEFEN_REGISTRY"] = Path.Combine(m_workDir, "registry");
        using var process = Process.Start(startInfo);
        process.StandardInput.Write(keys);
        process.StandardInput.Flush();
        var output = process.StandardOutput.ReadToEndAsync();
        Assert.True(process.WaitForExit(60_000), "the updater did not end");
        return (process.ExitCode, output.Result);
    }

    [Fact]
    public void CheckHealthWritesItsMarker()
    {
        Directory.CreateDirectory(m_logDir);

        RunUpdater(string.Empty, "CheckHealth.log");

        Assert.Equal("Drarafen-CheckHealth.log", File.ReadAllText(Path.Combine(m_logDir, "CheckHealth.log")));
    }

    [Fact]
    public void LocalUpdateCopiesThePackagesFromTheFolder()
    {
        // the installation as the registry holds it: version 10.24.x.x is the year 2024
        var lohnKey = Path.Combine(m_workDir, "registry", "HKEY_LOCAL_MACHINE", "Software", "Drarafen", "Lohn");
        Directory.CreateDirectory(lohnKey);
        File.WriteAllText(Path.Combine(lohnKey, "AppVersion.sz"), "10.24.1.0");
        File.WriteAllText(Path.Combine(lohnKey, "AppState.sz"), "#[Stopped]");

        // the packages under the names the updater asks for in the folder given
        var deployDir = Directory.CreateDirectory(Path.Combine(m_workDir, "deploy")).FullName;
        foreach (var (package, entry) in new[] { ("AppAll", "Lohn.exe"), ("DatAll", "Lohn.dat") })
        {
            using var zip = ZipFile.Open(Path.Combine(deployDir, $"DiaDeploy\\2024\\DiaDeploy.2024.{package}.zip"), ZipArchiveMode.Create);
            using var writer = new StreamWriter(zip.CreateEntry(entry).Open());
            writer.Write(package);
        }

        var (_, output) = RunUpdater("\r\r", "local", deployDir);

        Assert.Contains("(ok) Update erfolgreich", output);
        var rootDir = WinFolder.GetFolder(ESysPrdName.Drarafen, ECfgLocation.ProgFile, EAppFolder.None);
        Assert.Equal("AppAll", File.ReadAllText(Path.Combine(m_workDir, rootDir + "\\Lohn.exe")));
        Assert.Equal("DatAll", File.ReadAllText(Path.Combine(m_workDir, rootDir + "\\Lohn.dat")));
        Assert.StartsWith("§", File.ReadAllText(Path.Combine(lohnKey, "AppState.sz")));
        Assert.Contains("replace success", File.ReadAllText(Path.Combine(m_logDir, "SysInstallCmd.log")));
    }
}
