namespace IxmeFen.IniData;

/// <summary>
/// The sections and entries of one INI text.
/// </summary>
public interface IDxIniData
{
    /// <summary>The entry's value, or null where the section or entry is missing.</summary>
    string? GetIniValue(string section, string param);
}
