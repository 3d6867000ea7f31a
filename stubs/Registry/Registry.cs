// Stand-in for the Windows registry, which this machine lacks. It is compiled off Windows into the
// assemblies that read or write the registry and shadows Microsoft.Win32.Registry there.
// Each key is a folder under $IXMEFEN_REGISTRY (default: <LocalApplicationData>/IxmeFen.Registry),
// below a folder per hive; each string value is a file "<name>.sz" holding its text. Key names
// are without case, as in the registry.
using System;
using System.IO;
using System.Linq;

namespace Microsoft.Win32
{
  internal static class Registry
  {
    public static readonly RegistryKey LocalMachine = new RegistryKey("HKEY_LOCAL_MACHINE");
    public static readonly RegistryKey CurrentUser = new RegistryKey("HKEY_CURRENT_USER");
    public static readonly RegistryKey Users = new RegistryKey("HKEY_USERS");

    internal static string Root => Environment.GetEnvironmentVariable("IXMEFEN_REGISTRY")
      ?? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "IxmeFen.Registry");
  }

  internal enum RegistryHive { Users }

  internal enum RegistryView { Default }

  internal sealed class RegistryKey : IDisposable
  {
    private readonly string m_name;
    private readonly bool m_writable;

    internal RegistryKey(string name, bool writable = false)
    {
      m_name = name;
      m_writable = writable;
    }

    public string Name => m_name;

    /// <summary>Each part of the key's path is the folder that exists under any case, else the name as given.</summary>
    private string Folder => m_name.Split('\\').Aggregate(Registry.Root, (folder, part) => (Directory.Exists(folder)
      ? Directory.EnumerateDirectories(folder).FirstOrDefault(x => string.Equals(Path.GetFileName(x), part, StringComparison.OrdinalIgnoreCase)) : null) ?? Path.Combine(folder, part));

    /// <summary>Returns null where the key does not exist, as the registry does.</summary>
    public RegistryKey OpenSubKey(string name, bool writable = false)
    {
      var subKey = new RegistryKey($"{m_name}\\{name.Trim('\\')}", writable);
      return Directory.Exists(subKey.Folder) ? subKey : null;
    }

    public RegistryKey CreateSubKey(string name, bool writable)
    {
      var subKey = new RegistryKey($"{m_name}\\{name.Trim('\\')}", writable);
      Directory.CreateDirectory(subKey.Folder);
      return subKey;
    }

    public static RegistryKey OpenBaseKey(RegistryHive hKey, RegistryView view) => new RegistryKey("HKEY_" + hKey.ToString().ToUpperInvariant());

    /// <summary>Empty where the key does not exist.</summary>
    public string[] GetSubKeyNames() => Directory.Exists(Folder) ? Directory.GetDirectories(Folder).Select(Path.GetFileName).ToArray() : Array.Empty<string>();

    public string[] GetValueNames() => Directory.Exists(Folder) ? Directory.GetFiles(Folder, "*.sz").Select(Path.GetFileNameWithoutExtension).ToArray() : Array.Empty<string>();

    public object GetValue(string name, object defaultValue = null)
    {
      string file = Path.Combine(Folder, name + ".sz");
      return File.Exists(file) ? File.ReadAllText(file) : defaultValue;
    }

    public void SetValue(string name, object value)
    {
      if (!m_writable) throw new UnauthorizedAccessException($"Cannot write to the registry key {m_name}.");
      File.WriteAllText(Path.Combine(Folder, name + ".sz"), value?.ToString() ?? string.Empty);
    }

    public void Dispose() { }
  }
}
