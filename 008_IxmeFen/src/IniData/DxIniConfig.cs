/*
 * Loads an INI file into Data after setting up its store, then answers section and parameter
 * lookups from it. GetValue needs Init called first, since Data is null until then.
 */
#region ========== Using directives ==========

#endregion

namespace IxmeFen.IniData;

public class DxIniConfig : DxIniFile
{
    public IDxIniData? Data { get; private set; }

    public virtual void Init(string iniFile)
    {
        // InitStore() muss immer vor GetIniData() stehen!
        InitStore(iniFile);

        this.Data = DxIniFile.GetIniData(iniFile);
    }

    public string? GetValue(string section, string param)
    {
        return Data!.GetIniValue(section, param);
    }
}
