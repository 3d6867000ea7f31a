using System.IO;

namespace IxmeFen.Defines;

/// <summary>
/// Folders of this product (product code IxmeFen), laid out as WinFolder lays them out.
/// </summary>
public static class IxmeFenFolder
{
    public static string GetFolder(ECfgLocation cfgLocation, EAppFolder appFolder)
        => WinFolder.GetFolder(ESysPrdCode.IxmeFen, cfgLocation, appFolder);

    /// <summary>
    /// The path of a data file below the location's data folder, or empty text where the file is
    /// not there.
    /// </summary>
    public static string EnsureDatFile(ECfgLocation cfgLocation, string subFolder, string fileName)
    {
        string datFile = $"{GetFolder(cfgLocation, EAppFolder.Dat)}\\{subFolder}\\{fileName}";
        return File.Exists(datFile) ? datFile : string.Empty;
    }
}
