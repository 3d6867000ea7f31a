/*
 * Command-line updater for the product, run in one of three modes chosen by its arguments. With no
 * arguments it runs interactively. With the health-check argument it only writes a marker file and
 * exits. With "local" plus a path it reads update packages from that path instead of FTP. After a
 * confirming key press it fetches the application package and then the data package, reports the
 * outcome, deletes the downloaded archives, marks the application state as running and writes the
 * log file.
 */
using System;
using System.IO;
using System.Threading.Tasks;
using IxmeFen.Defines;
using IxmeFen.Func;

namespace Drarafen.Win.CmdUpdate
{
    internal class Program
    {
        static async Task Main(string[] args)
        {
            // Interactive mode means no arguments were passed; key prompts are only shown when
            // this is true.
            bool hasConsole = args?.Length == 0;
            ESysPrdCode prdCode = ESysPrdCode.Dia;
            ESysPrdName prdName = ESysPrdName.Drarafen;

            string cCheckSign = "CheckHealth.log";
            string cLocParam = "local";

            string locPath = null;
            bool isLocUpdate = false;

            if (!hasConsole)
            {
                // The health check writes a file named after the argument into the log folder,
                // then exits without updating; write errors are ignored.
                if (args[0] == cCheckSign)
                {
                    try { File.WriteAllText(Path.Combine(WinFolder.GetFolder(prdName, ECfgLocation.ProgData, EAppFolder.Log), cCheckSign), string.Format("{0}-{1}", prdName, cCheckSign)); }
                    catch { }
                    return;
                }
                // The first argument is compared case-insensitively and exactly two arguments are
                // required, so "Local C:\Upd" sets locPath to "C:\Upd", while "local" alone falls
                // through as a non-interactive online update.
                isLocUpdate = args[0].ToLower() == cLocParam && args.Length == 2;
                if (isLocUpdate)
                {
                    // Local mode also switches on the start and end key prompts.
                    hasConsole = true;
                    locPath = args[1];
                }
            }

            // GetYear returns 0 when no version is stored, so the year test below also stands in
            // for "is installed".
            int prdYear = DxAppVerInfo.GetYear(prdName);
            string appServer = null;
            string appClients = $"{prdName} Lohn/Admin";
            string ftpUser = "<ftp-user>";
            string ftpPass = "<ftp-password>";

            string zipAppAll = null, zipDatAll = null;
            DxAppStateInfo stateInfo;
            FuncLogger logger;

            if (prdYear > 2020)
            {
                PrdUpdate.DisplayInfo(prdName, appServer, appClients);
                if (hasConsole)
                {
                    // Any key other than Enter aborts before a logger exists or anything is
                    // fetched.
                    if (Console.ReadKey().Key != ConsoleKey.Enter) return;
                }

                Console.WriteLine("Vorbereitung");
                Console.WriteLine(string.Empty);
                string logDir = WinFolder.GetFolder(prdName, ECfgLocation.ProgData, EAppFolder.Log);
                // The logger always echoes to the console, whatever the mode.
                logger = new FuncLogger(hasConsole: true, hasTimeStamp: true, logDir, "SysInstallCmd");

                if (isLocUpdate)
                {
                    zipAppAll = await PrdUpdate.FetchLocal(prdCode, prdYear, EUpdPackage.AppAll, locPath, logger);
                    // The data package is only requested after the application package fetch
                    // yields a value IsUsed accepts.
                    if (zipAppAll.IsUsed())
                    {
                        zipDatAll = await PrdUpdate.FetchLocal(prdCode, prdYear, EUpdPackage.DatAll, locPath, logger);
                    }
                }
                else
                {
                    zipAppAll = await PrdUpdate.FetchUpdate(prdCode, prdYear, EUpdPackage.AppAll, true, ftpUser, ftpPass, logger);
                    if (zipAppAll.IsUsed())
                    {
                        zipDatAll = await PrdUpdate.FetchUpdate(prdCode, prdYear, EUpdPackage.DatAll, true, ftpUser, ftpPass, logger);
                    }
                }

                // Success needs both packages; otherwise a message window is also opened through
                // DxMsgInfo.
                if (zipAppAll.IsUsed() && zipDatAll.IsUsed())
                {
                    Console.WriteLine(string.Empty);
                    Console.WriteLine("(ok) Update erfolgreich");
                    Console.WriteLine(string.Empty);
                }
                else
                {
                    Console.WriteLine(string.Empty);
                    Console.WriteLine("(##) Update nicht erfolgreich");
                    Console.WriteLine(string.Empty);
                    DxMsgInfo.Show(prdName, $"{prdName}\nUpdate unvollständig!\nApplikation möglicherweise nicht mehr verwendbar.\nBitte Update nochmals starten.");
                }

                try
                {
                    // File.Exists returns false for null, so a package that was never fetched is
                    // simply skipped here.
                    if (File.Exists(zipAppAll)) File.Delete(zipAppAll);
                    if (File.Exists(zipDatAll)) File.Delete(zipDatAll);
                }
                catch (Exception ex)
                {
                    logger.WriteLine(ex.GetDescription());
                }

                // The state entry is opened writable and set to running after either outcome,
                // before the log is written.
                stateInfo = new DxAppStateInfo(ESysPrdName.Drarafen, true);
                stateInfo.SetRunning();
                logger.Persist();
            }
            else
            {
                Console.WriteLine("Keine Installation gefunden");
            }

            if (hasConsole)
            {
                Console.WriteLine("Beliebige Taste für Ende");
                Console.ReadKey();
            }
        }
    }
}
