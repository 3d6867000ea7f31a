using IxmeFen.List;

namespace IxmeFen.IniData;

/// <summary>
/// The sections and entries of one INI text.
/// </summary>
public interface IDxIniData
{
    /// <summary>The entry's value, or null where the section or entry is missing.</summary>
    string? GetIniValue(string section, string param);

    DictTxtOf<IDxIniSection> IniSections { get; }

    /// <summary>The section of that name, made empty at the end of the text if it is new.</summary>
    IDxIniSection AddSection(string name);

    /// <summary>The INI text: each section's "[Name]" line followed by its "Key=Value" lines.</summary>
    string GetString();
}

public interface IDxIniSection
{
    string Name { get; }
    DictTxtOf<IDxIniEntry> IniEntries { get; }

    /// <summary>The entry's text, or null where it is missing.</summary>
    string? GetValue(string name);
    void AddValue(string name, string? value);
}

public interface IDxIniEntry
{
    string Name { get; }

    /// <summary>The text, and its parts split at ';' where the store splits values (else null).</summary>
    (string TxtValue, string[]? SubValues) IniValue { get; }
}

/// <summary>
/// Where the INI text of a config lives (a file or a buffer), and how its text becomes data.
/// </summary>
public interface IDxIniStore
{
    void InitStore(string iniFile, bool splitValues);
    void InitStore(byte[] fileBuffer, bool splitValues);
    bool ExistsIniData();
    string RetrieveIniData();
    void PersistIniData(string iniText);
    void RemoveIniData();
    IDxIniData GetIniData(string iniText);
}
