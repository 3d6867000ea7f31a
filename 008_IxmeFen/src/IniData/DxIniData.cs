using System;
using System.Linq;
using System.Text;
using IxmeFen.List;

namespace IxmeFen.IniData;

/// <summary>
/// INI text as BaseConfig writes it: "[Section]" lines, each followed by "Key=Value" lines.
/// GetIniValue compares names without regard to case; lines starting with ';' are comments.
/// </summary>
public class DxIniData : IDxIniData
{
    public DictTxtOf<IDxIniSection> IniSections { get; } = new();

    public DxIniData() { }

    /// <summary>With splitValues each entry also holds its value split at ';'.</summary>
    public DxIniData(string iniText, bool splitValues = false)
    {
        IDxIniSection? section = null;

        foreach (var rawLine in (iniText ?? string.Empty).Split('\n'))
        {
            var line = rawLine.Trim();
            if (line.Length == 0 || line[0] == ';')
                continue;

            if (line[0] == '[' && line[^1] == ']')
            {
                section = AddSection(line[1..^1].Trim());
            }
            else if (section != null && line.IndexOf('=') is int i && i > 0)
            {
                // Only the first '=' divides; the value may hold more of them.
                ((DxIniSection)section).SetValue(line[..i].Trim(), line[(i + 1)..].Trim(), splitValues);
            }
        }
    }

    public string? GetIniValue(string section, string param)
    {
        var iniSection = IniSections.Values.FirstOrDefault(x => x.Name.Equals(section, StringComparison.OrdinalIgnoreCase));
        return iniSection?.IniEntries.Values.FirstOrDefault(x => x.Name.Equals(param, StringComparison.OrdinalIgnoreCase))?.IniValue.TxtValue;
    }

    public IDxIniSection AddSection(string name) => IniSections.GetValue(name, () => new DxIniSection(name));

    public string GetString()
    {
        var iniText = new StringBuilder();
        foreach (var section in IniSections.Values)
        {
            iniText.Append('[').Append(section.Name).AppendLine("]");
            foreach (var entry in section.IniEntries.Values)
                iniText.Append(entry.Name).Append('=').AppendLine(entry.IniValue.TxtValue);
        }
        return iniText.ToString();
    }
}

public class DxIniSection(string name) : IDxIniSection
{
    public string Name { get; } = name;
    public DictTxtOf<IDxIniEntry> IniEntries { get; } = new();

    public string? GetValue(string name) => IniEntries.GetValue(name)?.IniValue.TxtValue;

    /// <summary>A null value is written as empty text.</summary>
    public void AddValue(string name, string? value) => SetValue(name, value ?? string.Empty, false);

    internal void SetValue(string name, string value, bool splitValues)
        => IniEntries.MapValue(name, new DxIniEntry(name, (value, splitValues ? value.Split(';') : null)));
}

public record DxIniEntry(string Name, (string TxtValue, string[]? SubValues) IniValue) : IDxIniEntry;
