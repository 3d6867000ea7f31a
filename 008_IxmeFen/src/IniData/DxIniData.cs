using System;
using System.Collections.Generic;

namespace IxmeFen.IniData;

/// <summary>
/// INI text as BaseConfig writes it: "[Section]" lines, each followed by "Key=Value" lines.
/// Names are compared without regard to case; lines starting with ';' are comments.
/// </summary>
public class DxIniData : IDxIniData
{
    private readonly Dictionary<string, Dictionary<string, string>> m_sections = new(StringComparer.OrdinalIgnoreCase);

    public DxIniData(string iniText)
    {
        Dictionary<string, string>? entries = null;

        foreach (var rawLine in (iniText ?? string.Empty).Split('\n'))
        {
            var line = rawLine.Trim();
            if (line.Length == 0 || line[0] == ';')
                continue;

            if (line[0] == '[' && line[^1] == ']')
            {
                var name = line[1..^1].Trim();
                if (!m_sections.TryGetValue(name, out entries))
                    m_sections[name] = entries = new(StringComparer.OrdinalIgnoreCase);
            }
            else if (entries != null && line.IndexOf('=') is int i && i > 0)
            {
                // Only the first '=' divides; the value may hold more of them.
                entries[line[..i].Trim()] = line[(i + 1)..].Trim();
            }
        }
    }

    public string? GetIniValue(string section, string param)
    {
        return m_sections.TryGetValue(section, out var entries) && entries.TryGetValue(param, out var value) ? value : null;
    }
}
