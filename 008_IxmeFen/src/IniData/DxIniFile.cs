using System;
using System.Collections.Concurrent;
using System.IO;

namespace IxmeFen.IniData;

/// <summary>
/// Keeps the data of each INI file read through InitStore, by file name.
/// </summary>
public class DxIniFile
{
    private static readonly ConcurrentDictionary<string, IDxIniData> s_iniStore = new(StringComparer.OrdinalIgnoreCase);

    /// <summary>
    /// Reads the file into the store; a missing file gives data without sections.
    /// </summary>
    public void InitStore(string iniFile)
    {
        s_iniStore[iniFile] = new DxIniData(File.Exists(iniFile) ? File.ReadAllText(iniFile) : string.Empty);
    }

    /// <summary>The data of a file read by InitStore, else null.</summary>
    public static IDxIniData? GetIniData(string iniFile)
    {
        return s_iniStore.TryGetValue(iniFile, out var iniData) ? iniData : null;
    }
}
