using System;
using System.Collections.Concurrent;
using System.IO;
using System.Text;

namespace IxmeFen.IniData;

/// <summary>
/// Keeps the data of each INI file read through InitStore, by file name. As a config's store it
/// reads and writes that file, or a buffer in memory when it was set up from one.
/// </summary>
public class DxIniFile : IDxIniStore
{
    private static readonly ConcurrentDictionary<string, IDxIniData> s_iniStore = new(StringComparer.OrdinalIgnoreCase);

    private string? m_iniFile;
    private string? m_iniBuffer;
    private bool m_splitValues;

    /// <summary>
    /// Reads the file into the store; a missing file gives data without sections.
    /// </summary>
    public void InitStore(string iniFile, bool splitValues = false)
    {
        m_iniFile = iniFile;
        m_iniBuffer = null;
        m_splitValues = splitValues;
        s_iniStore[iniFile] = new DxIniData(File.Exists(iniFile) ? File.ReadAllText(iniFile) : string.Empty, splitValues);
    }

    public void InitStore(byte[] fileBuffer, bool splitValues)
    {
        m_iniFile = null;
        m_iniBuffer = Encoding.UTF8.GetString(fileBuffer ?? []);
        m_splitValues = splitValues;
    }

    /// <summary>The data of a file read by InitStore, else null.</summary>
    public static IDxIniData? GetIniData(string iniFile)
    {
        return s_iniStore.TryGetValue(iniFile, out var iniData) ? iniData : null;
    }

    /// <summary>The data of an INI text, its values split as the store was set up.</summary>
    IDxIniData IDxIniStore.GetIniData(string iniText) => new DxIniData(iniText, m_splitValues);

    public bool ExistsIniData() => m_iniFile != null ? File.Exists(m_iniFile) : m_iniBuffer != null;

    public string RetrieveIniData() => m_iniFile != null ? File.ReadAllText(m_iniFile) : m_iniBuffer ?? string.Empty;

    public void PersistIniData(string iniText)
    {
        if (m_iniFile == null)
        {
            m_iniBuffer = iniText;
            return;
        }
        Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(m_iniFile))!);
        File.WriteAllText(m_iniFile, iniText);
        s_iniStore[m_iniFile] = new DxIniData(iniText, m_splitValues);
    }

    public void RemoveIniData()
    {
        if (m_iniFile == null)
            m_iniBuffer = null;
        else
        {
            File.Delete(m_iniFile);
            s_iniStore.TryRemove(m_iniFile, out _);
        }
    }
}
