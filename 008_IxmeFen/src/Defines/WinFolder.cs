/*
 * Builds product-specific folder paths under the standard Windows special folders, optionally
 * creating the folder on disk. Each special-folder path is looked up once and cached in a static
 * field, so later calls reuse it. GetFolder picks the base location from the config location, then
 * appends the product name and subfolder by a few product-specific rules.
 */
using System.IO;

namespace IxmeFen.Defines;

public static class WinFolder
{
    /// <summary>
    /// Caches filled on first access by the properties below; null means not yet looked up.
    /// </summary>
    private static string? sProgFileDir = null;
    private static string? sProgDataDir = null;
    private static string? sUserDataDir = null;
    private static string? sUserRoamDir = null;

    private static string? sProgFileX86 = null;

    /// <summary>
    /// The ?? with assignment stores the lookup result, so GetFolderPath runs only once per folder
    /// for the life of the process.
    /// </summary>
    public static string ProgFileDir => sProgFileDir ?? (sProgFileDir = System.Environment.GetFolderPath(System.Environment.SpecialFolder.ProgramFiles));
    private static string ProgDataDir => sProgDataDir ?? (sProgDataDir = System.Environment.GetFolderPath(System.Environment.SpecialFolder.CommonApplicationData));
    private static string UserDataDir => sUserDataDir ?? (sUserDataDir = System.Environment.GetFolderPath(System.Environment.SpecialFolder.LocalApplicationData));
    private static string UserRoamDir => sUserRoamDir ?? (sUserRoamDir = System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData));

    public static string ProgFileX86 => sProgFileX86 ?? (sProgFileX86 = System.Environment.GetFolderPath(System.Environment.SpecialFolder.ProgramFilesX86));

    /// <summary>
    /// Casts the product code straight to the product name enum, so both enums must share numeric
    /// values for the same product.
    /// </summary>
    public static string? GetFolder(ESysPrdCode prdCode, ECfgLocation cfgLocation, EAppFolder appFolder, bool checkExist = false)
        => GetFolder((ESysPrdName)prdCode, cfgLocation, appFolder, checkExist);

    public static string? GetFolder(ESysPrdName prdName, ECfgLocation cfgLocation, EAppFolder appFolder, bool checkExist = false)
    {
        string? sFolder = null;

        // JobAcc alone uses the 32-bit Program Files folder; any unlisted location gives null.
        string? sLocation = cfgLocation switch
        {
            ECfgLocation.ProgFileDir=> (prdName==ESysPrdName.JobAcc)?ProgFileX86:ProgFileDir,
            ECfgLocation.ProgDataDir=> ProgDataDir,
            ECfgLocation.UserDataDir=> UserDataDir,
            ECfgLocation.UserRoamDir=> UserRoamDir,
            _=> null,
        };

        // NetSrv returns the base folder itself; for product X, Root gives "<base>\X" and Bin
        // gives "<base>\X\Bin", while JobAcc's Prog maps to the fixed subfolder Lohn.Prog.V10.
        if (prdName == ESysPrdName.NetSrv)
            sFolder = sLocation;
        else if (appFolder == EAppFolder.Root)
            sFolder = $"{sLocation}\\{prdName}";
        else if (prdName == ESysPrdName.JobAcc && appFolder == EAppFolder.Prog)
            sFolder = $"{sLocation}\\{prdName}\\Lohn.Prog.V10";
        else
            sFolder = $"{sLocation}\\{prdName}\\{appFolder}";

        // Creation errors are swallowed, so the path is returned even when the folder could not be
        // made; callers must not assume it exists.
        if (checkExist)
        {
            try
            {
                if (!Directory.Exists(sFolder))
                    Directory.CreateDirectory(sFolder);
            }
            catch { }
        }

        return sFolder;
    }
}
