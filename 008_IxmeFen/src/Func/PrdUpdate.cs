/*
 * Fetches a deploy zip for a product and year into an Upd subfolder of the product's local folder,
 * and can unpack it over that folder. FetchLocal copies the zip from a given path, and FetchUpdate
 * downloads it over HTTP with an FTP fallback. ReplacePackage extracts the zip's entries with
 * retries: FetchLocal always calls it, and FetchUpdate calls it only when pushUpdate is set. Each
 * fetch returns the cached zip path, or null when the fetch or the extraction fails; a failed
 * extraction also deletes the zip. DisplayInfo only prints the prompt shown before an update; it
 * reads no key itself.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;
using IxmeFen.Defines;
using FluentFTP;

namespace IxmeFen.Func;

public class PrdUpdate
{
    private const string cDordeDorCH = "downloads.example";

    /// <summary>
    /// The block listing the service to stop is printed only when IsUsed holds for appServer.
    /// </summary>
    public static void DisplayInfo(ESysPrdName prdName, string appServer, string appClients)
    {
        Console.WriteLine($"Update von {prdName} ausführen.");
        Console.WriteLine("Es erfolgt keine Prüfung, ob bereits aktuellste Version installiert ist.");
        Console.WriteLine("Der Download erfolgt über den WebServer (geringere Sicherheit)");
        Console.WriteLine(string.Empty);
        if(appServer.IsUsed())
        {
            Console.WriteLine("Folgende Dienste werden gestoppt:");
            Console.WriteLine("- " + appServer);
            Console.WriteLine(string.Empty);
        }
        Console.WriteLine("> Es dürfen keine Clients (" + appClients + ") geöffnet sein!");
        Console.WriteLine(string.Empty);
        Console.WriteLine("[Enter] für Ausführung (beliebige Taste für Abbruch)");
    }

    // local upd
    public static async Task<string> FetchLocal(ESysPrdCode prdCode, int prdYear, EUpdPackage updPack, string locPath, IFuncLogger funcLogger)
    {
        string fnResult = null;

        // CH always counts as a package, so CH and any File package use the Local config location,
        // and all other cases use Public. That choice selects the folder that receives both the
        // zip and the extracted files.
        bool isSmall = (prdCode == ESysPrdCode.CH);
        bool isPkg = (updPack == EUpdPackage.File) || isSmall;
        // For example, CH, 2024 and File read locPath\CHDeploy\2024\CHDeploy.2024.File.zip and
        // cache it as <prdDir>\Upd\CH2024.<16 hex digits of a new GUID>.zip.
        ECfgLocation cfgLoc = isPkg ? ECfgLocation.Local : ECfgLocation.Public;

        // local dir
        string prdDir = WinFolder.GetFolder((ESysPrdName)(byte)prdCode, cfgLoc, EAppFolder.Local);

        // remote file
        string prdFile = Path.Combine(locPath, $"{prdCode}Deploy\\{prdYear}\\{prdCode}Deploy.{prdYear}.{updPack}.zip");

        // loc file
        string locFile = $"{prdDir}\\Upd\\{prdCode}{prdYear}.{Guid.NewGuid().ToString("N")[..16]}.zip";

        // need local copy?
        funcLogger.WriteLine("download from " + prdFile + " .. ");
        // A leftover file with the same name is cleared first, with attributes reset so a
        // read-only copy can be deleted. File.Copy does not overwrite. Any exception is only
        // logged, and the existence check below decides the outcome.
        try
        {
            if(File.Exists(locFile))
            {
                File.SetAttributes(locFile, FileAttributes.Normal);
                File.Delete(locFile);
            }
            File.Copy(prdFile, locFile);
        }
        catch(Exception exc)
        {
            funcLogger.WriteLine(exc.GetDescription());
        }

        // continue
        if(File.Exists(locFile))
        {
            funcLogger.WriteLine("cached to " + locFile);

            // replace package
            if(!await ReplacePackage(locFile, prdDir, funcLogger))
            {
                // error
                funcLogger.WriteLine("error: replace package failed");
                // After a failed extraction the cached zip is removed and null is returned, the
                // same result as a failed copy. On success the zip is kept and its path is
                // returned.
                File.SetAttributes(locFile, FileAttributes.Normal);
                File.Delete(locFile);
                locFile = null;
            }
        }
        else
        {
            // error
            locFile = null;
            funcLogger.WriteLine("error: download/cache failed");
        }

        fnResult = locFile;
        return fnResult;
    }

    // fetch http or ftp
    public static async Task<string> FetchUpdate(ESysPrdCode prdCode, int prdYear, EUpdPackage updPack, bool pushUpdate, string ftpUser, string ftpPass, IFuncLogger funcLogger)
    {
        string fnResult = null;
        bool isSuccess = false;

        // Package and folder selection follows the same rule as FetchLocal.
        bool isSmall = (prdCode == ESysPrdCode.CH);
        bool isPkg = (updPack == EUpdPackage.File) || isSmall;
        string cdnUrl;

        ECfgLocation cfgLoc = isPkg ? ECfgLocation.Local : ECfgLocation.Public;

        // local dir
        string prdDir = WinFolder.GetFolder((ESysPrdName)(byte)prdCode, cfgLoc, EAppFolder.Local);

        // http url
        string httpUrl = "hrps$xyz".Replace("r", "tt").Replace("$", "://").Replace("x", "w").Replace("y", "w").Replace("z", "w");
        // The scheme prefix comes from a Replace chain. The host label is the lower-cased
        // ESysPrdName of CH followed by file, and the URL path mirrors FetchLocal's remote layout
        // with forward slashes.
        string httpServerName = "_D_file".Replace("_D_", ((ESysPrdName)(byte)ESysPrdCode.CH).ToString().ToLower());
        string httpServerUrl = $"{httpUrl}.{httpServerName}.example/";
        string httpFilePath = $"{httpServerUrl}{prdCode}Deploy/{prdYear}/{prdCode}Deploy.{prdYear}.{updPack}.zip";

        // ftp url
        cdnUrl = $"{Dns.GetHostEntry(cDordeDorCH).AddressList[0]}";
        // The FTP server is the first address DNS returns for the downloads host, written as text.
        // The lookup runs once, outside any try, so a failed lookup ends FetchUpdate with an
        // exception.
        string ftpServerUrl = $"{cdnUrl}";
        string ftpFilePath = $"/{prdCode}Deploy/{prdYear}/{prdCode}Deploy.{prdYear}.{updPack}.zip";

        // local file
        string locFile = $"{prdDir}\\Upd\\{prdCode}{prdYear}.{Guid.NewGuid().ToString("N")[..16]}.zip";

        // try http download, then ftp
        HttpClient httpClientLocal = new HttpClient();
        httpClientLocal.SetAgentHdr();
        // There are up to five rounds, waiting ii*2500 ms before each (0, 2.5, 5, 7.5 and 10 s, so
        // 25 s in total before the last round). Each round tries HTTP, tries FTP only if HTTP
        // fails, and the loop stops at the first success.
        for(int ii = 0; ii < 5 && !isSuccess; ii++)
        {
            await Task.Delay(ii * 2500);
            funcLogger.WriteLine("download from " + httpFilePath + $" .. ({ii + 1})");
            isSuccess = await httpClientLocal.DownloadUrl(httpFilePath, locFile, onSuccess: (x) => funcLogger.WriteLine(x), onError: (x) => funcLogger.WriteLine(x));

            // http failed --> ftp
            if(!isSuccess)
            {
                funcLogger.WriteLine("download from " + ftpFilePath + $" .. ({ii + 1})");
                isSuccess = await FtpDownload(ftpServerUrl, ftpFilePath, locFile, ftpUser, ftpPass, onSuccess: (x) => funcLogger.WriteLine(x), onError: (x) => funcLogger.WriteLine(x));
            }
        }

        // continue
        if(isSuccess)
        {
            funcLogger.WriteLine("cached to " + locFile);

            // Without pushUpdate the download is only cached and its path returned, without
            // extraction.
            if(pushUpdate)
            {
                // replace package
                if(!await ReplacePackage(locFile, prdDir, funcLogger))
                {
                    // error
                    funcLogger.WriteLine("error: replace package failed");
                    // This cleanup matches FetchLocal: the zip is deleted and null is returned.
                    File.SetAttributes(locFile, FileAttributes.Normal);
                    File.Delete(locFile);
                    locFile = null;
                }
            }
        }
        else
        {
            // error
            locFile = null;
            funcLogger.WriteLine("error: download/cache failed");
        }

        fnResult = locFile;
        return fnResult;
    }

    /// <summary>
    /// Connects with the given credentials and downloads the remote sourceUrl into the local
    /// filePath. It resumes a partial local file and retries when verification fails, and only
    /// FtpStatus.Success counts. An exception is reported through onError, followed by the final
    /// failure message, so one failure can raise onError twice. The work is synchronous; the
    /// awaited completed task only satisfies the async signature.
    /// </summary>
    static async Task<bool> FtpDownload(string serverUrl, string sourceUrl, string filePath, string ftpUser, string ftpPass, Action<string> onSuccess, Action<string> onError)
    {
        bool fnResult = false;

        try
        {
            using FtpClient client = new(serverUrl, ftpUser, ftpPass);
            client.Connect();
            fnResult = client.DownloadFile(filePath, sourceUrl, FtpLocalExists.Resume, FtpVerify.Retry) == FtpStatus.Success;
        }
        catch(Exception exc)
        {
            onError?.Invoke(exc.GetDescription());
        }

        await Task.CompletedTask;

        if(fnResult) 
            onSuccess?.Invoke("ftp download succesful");
        else 
            onError?.Invoke("ftp download failed");

        return fnResult;
    }

    /// <summary>
    /// Opens the zip with up to three attempts, spaced 0, 2.5 and 5 s apart. It then writes every
    /// entry under rootDir in archive order and returns true only if all entries succeed. An
    /// invalid entry, a failed folder creation or a failed extraction stops at once and returns
    /// false, and files already extracted stay in place.
    /// </summary>
    public static async Task<bool> ReplacePackage(string zipPath, string rootDir, IFuncLogger funcLogger)
    {
        bool fnResult = false;

        bool isSuccess = false;
        ZipArchive zipArchive = null;
        for(int ii = 0; ii < 3 && !isSuccess; ii++)
        {
            await Task.Delay(ii * 2500);
            try
            {
                zipArchive = ZipFile.OpenRead(zipPath);
                isSuccess = true;
            }
            catch
            {
                // retry
            }
        }

        // continue
        if(zipArchive != null)
        {
            // rootFull ends in a separator, so a sibling folder such as C:\P2 does not pass the
            // prefix check for C:\P. An entry ..\a.dll resolves to C:\a.dll and aborts the whole
            // package.
            string rootFull = Path.GetFullPath(rootDir + "\\");
            foreach(ZipArchiveEntry zipEntry in zipArchive.Entries)
            {
                funcLogger.WriteLine("replace " + zipEntry.FullName);

                var dstFile = new FileInfo(rootDir + "\\" + zipEntry.FullName);

                // entry must stay inside the root folder
                if(!dstFile.FullName.StartsWith(rootFull, StringComparison.OrdinalIgnoreCase))
                {
                    funcLogger.WriteLine("aborted: invalid entry " + zipEntry.FullName);
                    zipArchive.Dispose();
                    return fnResult;
                }

                // Ensure parent directory exists 
                if(dstFile.Directory!.Exists == false)
                {
                    try
                    {
                        dstFile.Directory.Create();
                    }
                    catch
                    {
                        funcLogger.WriteLine("aborted: failed to create " + dstFile.Directory.FullName);
                        zipArchive.Dispose();
                        return fnResult;
                    }
                }

                // directory entry: folder created above, nothing to extract
                if(string.IsNullOrEmpty(zipEntry.Name))
                    continue;

                isSuccess = false;
                // Each file gets three extraction attempts, spaced like the open retries and
                // overwriting any existing file. A destination file that stays in use fails every
                // attempt and aborts the package.
                for(int ii = 0; ii < 3 && !isSuccess; ii++)
                {
                    await Task.Delay(ii * 2500);
                    try
                    {
                        zipEntry.ExtractToFile(dstFile.FullName, overwrite: true);
                        isSuccess = true;
                    }
                    catch
                    {
                        // retry
                    }
                }

                if(!isSuccess)
                {
                    funcLogger.WriteLine("aborted: failed to replace " + dstFile.FullName);
                    zipArchive.Dispose();
                    return fnResult;
                }
            }

            fnResult = true;
            // Every exit taken after the archive opened disposes it, which releases the zip so a
            // caller can delete it.
            zipArchive.Dispose();
            funcLogger.WriteLine("replace success");
        }
        else
        {
            funcLogger.WriteLine("aborted: cannot open " + zipPath);
        }

        return fnResult;
    }
}
