/*
 * Builds Windows folder paths for the products from a root location, a product name and an
 * application subfolder, and can create the folder on demand. Each root comes from
 * Environment.GetFolderPath once and is then served from its static field. The ESysPrdCode
 * overload casts by numeric value, so IxmeFen (1) becomes DordeDor and Dia (2) becomes Drarafen,
 * and leaves all work to the ESysPrdName overload.
 */
using System;
using System.Security.Principal;

namespace IxmeFen.Defines
{
  public static class WinFolder
  {
    private static string sProgFileDir;
    private static string sProgDataDir;
    private static string sUserDataDir;
    private static string sUserRoamDir;
    private static string sProgFileX86;

    public static string ProgFileDir => sProgFileDir ?? (sProgFileDir = Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles));
    private static string ProgDataDir => sProgDataDir ?? (sProgDataDir = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData));
    private static string UserDataDir => sUserDataDir ?? (sUserDataDir = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData));
    private static string UserRoamDir => sUserRoamDir ?? (sUserRoamDir = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData));
    public static string ProgFileX86 => sProgFileX86 ?? (sProgFileX86 = Environment.GetFolderPath(Environment.SpecialFolder.ProgramFilesX86));

    public static string GetFolder(ESysPrdCode prdCode, ECfgLocation cfgLocation, EAppFolder appFolder, bool checkExist = false)
    {
      return GetFolder((ESysPrdName)prdCode, cfgLocation, appFolder, checkExist);
    }

    public static string GetFolder(ESysPrdName prdName, ECfgLocation cfgLocation, EAppFolder appFolder, bool checkExist = false)
    {
      string fnResult = null;
      // Drarafen alone takes the 32-bit Program Files root and a fixed folder name in place of
      // App.
      bool isProdArch = prdName == ESysPrdName.Drarafen;

      // Any other cfgLocation, None included, leaves rootDir null, which the formats below render
      // as empty, so the path then starts with a backslash.
      string rootDir =
        cfgLocation == ECfgLocation.ProgFile ? (isProdArch ? ProgFileX86 : ProgFileDir) :
        cfgLocation == ECfgLocation.ProgData ? ProgDataDir : cfgLocation == ECfgLocation.UserData ? UserDataDir :
        cfgLocation == ECfgLocation.UserRoam ? UserRoamDir : null;

      // A None product returns the bare root whatever appFolder is, and a None appFolder stops at
      // the product folder before the Drarafen App case is reached.
      if (prdName == ESysPrdName.None)
      {
        fnResult = rootDir;
      }
      else if (appFolder == EAppFolder.None)
      {
        fnResult = string.Format("{0}\\{1}", rootDir, prdName);
      }
      else if (isProdArch && appFolder == EAppFolder.App)
      {
        fnResult = $"{rootDir}\\{prdName}\\Lohn.Prog.V10";
      }
      else
      {
        fnResult = $"{rootDir}\\{prdName}\\{appFolder}";
      }

      // Creation errors are swallowed, so the path comes back even when the folder could not be
      // made.
      if (checkExist)
      {
        try
        {
          if (!System.IO.Directory.Exists(fnResult))
          {
            System.IO.Directory.CreateDirectory(fnResult);
          }
        }
        catch { }
      }
      return fnResult;
    }
  }
}
