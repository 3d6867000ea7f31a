/*
 * Fetches a deployment zip for one product, year and package into the product's Upd folder and
 * unpacks it over the product folder. FetchLocal copies it from a given base path; FetchUpdate
 * downloads it from the web server with an FTP fallback. Both give the cached copy a random
 * 16-hex-digit suffix and pass it to ReplacePackage, FetchLocal every time and FetchUpdate only
 * when pushUpdate is set. They return the cached zip path, or null when fetching fails or
 * extraction reports failure, the latter also deleting the zip. DisplayInfo only prints a German
 * console prompt.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

using System.IO;
using System.Net;
using System.Net.Http;
using System.IO.Compression;

using IxmeFen.Defines;

#region PrdUpdate

namespace IxmeFen.Func
{
  public class PrdUpdate
  {
    private const string cDordeDorCH = "dordedor.example";

    /// <summary>The update server's web address; the setting IXMEFEN_UPDWEBURL (an environment variable) or the system service's may point it elsewhere.</summary>
    public static string UpdWebUrl { get; set; } = Environment.GetEnvironmentVariable("IXMEFEN_UPDWEBURL") ?? $"https://www.{ESysPrdName.Drarafen.ToString().ToLower()}file.example";

    /// <summary>The FTP host of the fallback download; the setting IXMEFEN_UPDFTPHOST may point it elsewhere.</summary>
    private static string UpdFtpHost => Environment.GetEnvironmentVariable("IXMEFEN_UPDFTPHOST") ?? cDordeDorCH;

    /// <summary>
    /// Prints that the product is updated without a version check and downloaded over the web
    /// server, the service to be stopped when appServer passes IsUsed, and that no appClients may
    /// be open; reading the Enter key is left to the caller.
    /// </summary>
    public static void DisplayInfo(ESysPrdName prdName, string appServer, string appClients)
    {
      Console.WriteLine(string.Format("Update von {0} ausführen.", prdName));
      Console.WriteLine("Es erfolgt keine Prüfung, ob bereits aktuellste Version installiert ist.");
      Console.WriteLine("Der Download erfolgt über den WebServer (geringere Sicherheit)");
      Console.WriteLine(String.Empty);

      if (appServer.IsUsed())
      {
        Console.WriteLine("Folgende Dienste werden gestoppt:");
        Console.WriteLine("- " + appServer);
        Console.WriteLine(String.Empty);
      }

      Console.WriteLine("> Es dürfen keine Clients (" + appClients + ") geöffnet sein!");
      Console.WriteLine(String.Empty);
      Console.WriteLine("[Enter] für Ausführung (beliebige Taste für Abbruch)");
    }

    public static async Task<string> FetchLocal(ESysPrdCode prdCode, int prdYear, EUpdPackage updPack, string locPath, IFuncLogger funcLogger)
    {
      string rootDir;
      // AppAll packages and every Dia package go under Program Files, the rest under ProgramData;
      // Dia casts to Drarafen, so WinFolder picks the x86 Program Files root for it.
      ECfgLocation cfgLoc = (updPack == EUpdPackage.AppAll || prdCode == ESysPrdCode.Dia) ? ECfgLocation.ProgFile : ECfgLocation.ProgData;
      bool doPush = true;
      rootDir = WinFolder.GetFolder(prdCode, cfgLoc, EAppFolder.None);

      // Example: prdCode Dia, prdYear N and MsgNum give
      // locPath\DiaDeploy\N\DiaDeploy.N.MsgNum.zip; FetchUpdate builds the same relative path
      // under its web and FTP roots.
      string sourcePath = Path.Combine(locPath, $"{prdCode}Deploy\\{prdYear}\\{prdCode}Deploy.{prdYear}.{updPack}.zip");
      // The first 16 of the GUID's 32 hex digits keep each call's cache file name distinct.
      string zipPath = string.Format("{0}\\Upd\\{1}{2}.{3}.zip", rootDir, prdCode, prdYear, Guid.NewGuid().ToString("N").Substring(0, 16));

      funcLogger.WriteLine("download from " + sourcePath + " .. ");

      try
      {
        // File.Copy without overwrite throws if the target exists, hence the delete first; a
        // missing source or Upd folder throws, is only logged, and the File.Exists check below
        // then yields null.
        File.Delete(zipPath);
        File.Copy(sourcePath, zipPath);
      }
      catch (Exception x0)
      {
        funcLogger.WriteLine(x0.GetDescription());
      }

      if (File.Exists(zipPath))
      {
        funcLogger.WriteLine("cached to " + zipPath);

        // doPush is fixed true, so a copied package is always extracted.
        if (doPush)
        {
          if (! await ReplacePackage(zipPath, rootDir, funcLogger))
          {
            funcLogger.WriteLine("error: replace package failed");

            File.Delete(zipPath);
            zipPath = null;
          }
        }
      }
      else
      {
        zipPath = null;
        funcLogger.WriteLine("error: download/cache failed");
      }

      return zipPath;
    }

    public static async Task<string> FetchUpdate(ESysPrdCode prdCode, int prdYear, EUpdPackage updPack, bool pushUpdate, string ftpUser, string ftpPass, IFuncLogger funcLogger)
    {
      bool isDownload = false;

      ECfgLocation cfgLoc = (updPack == EUpdPackage.AppAll || prdCode == ESysPrdCode.Dia) ? ECfgLocation.ProgFile : ECfgLocation.ProgData;
      string rootDir = WinFolder.GetFolder(prdCode, cfgLoc, EAppFolder.None);

      string sourceUrl = $"{UpdWebUrl}/{prdCode}Deploy/{prdYear}/{prdCode}Deploy.{prdYear}.{updPack}.zip";
      // The FTP host is resolved once before any attempt and its first address goes into the URL;
      // a resolution exception is not caught here and ends the whole call.
      IPHostEntry ixmefenHost = Dns.GetHostEntry(UpdFtpHost);
      string sourceFtp = $"ftp://{ixmefenHost.AddressList[0]}/{prdCode}Deploy/{prdYear}/{prdCode}Deploy.{prdYear}.{updPack}.zip";
      string zipPath = string.Format("{0}\\Upd\\{1}{2}.{3}.zip", rootDir, prdCode, prdYear, Guid.NewGuid().ToString("N").Substring(0, 16));

      var httpClient = new HttpClient();
      httpClient.SetAgentHdr();

      int iDown = 0;
      // Up to five rounds with waits of 0, 2.5, 5, 7.5 and 10 seconds; in each round HTTP goes
      // first and FTP only if HTTP failed, and the first success of either ends the loop.
      while (iDown < 5 && !isDownload)
      {
        await Task.Delay(iDown * 2500);

        if (!isDownload)
        {
          funcLogger.WriteLine($"download from {sourceUrl} .. ({iDown + 1})");
          isDownload = await httpClient.DownloadUrl(sourceUrl, zipPath, 
            onSuccess: x => { funcLogger.WriteLine(x); }, 
            onError: x => { funcLogger.WriteLine(x); });
        }
        if (!isDownload)
        {
          funcLogger.WriteLine($"download from {sourceFtp} .. ({iDown + 1})");
          isDownload = await FtpDownload(sourceFtp, zipPath, ftpUser, ftpPass, 
            onSuccess: x => { funcLogger.WriteLine(x); }, 
            onError: x => { funcLogger.WriteLine(x); });
        }
        iDown++;
      }

      if (isDownload)
      {
        funcLogger.WriteLine("cached to " + zipPath);

        // Without pushUpdate the package is only cached and its path returned.
        if (pushUpdate)
        {
          if (!await ReplacePackage(zipPath, rootDir, funcLogger))
          {
            funcLogger.WriteLine("error: replace package failed");

            File.Delete(zipPath);
            zipPath = null;
          }
        }
      }
      else
      {
        zipPath = null;
        funcLogger.WriteLine("error: download/cache failed");
      }

      return zipPath;
    }

    private static async Task<bool> FtpDownload(string sourceUrl, string filePath, string ftpUser, string ftpPass, Action<string> onSuccess, Action<string> onError)
    {
      bool fnResult = false;

      try
      {
        // The transfer runs on blocking FtpWebRequest calls, so the returned task is already
        // complete; fnResult turns true only after the whole stream was copied.
        FtpWebRequest request = (FtpWebRequest)WebRequest.Create(sourceUrl);
        request.Method = WebRequestMethods.Ftp.DownloadFile;
        request.Credentials = new NetworkCredential(ftpUser, ftpPass);

        using (Stream ftpStream = request.GetResponse().GetResponseStream())
        using (Stream fileStream = File.Create(filePath))
        {
          ftpStream.CopyTo(fileStream);
          fnResult = true;
        }
      }
      catch (Exception x0)
      {
        onError?.Invoke(x0.GetDescription());
      }

      await Task.CompletedTask;

      // After an exception onError fires twice, first with the exception's description, then with
      // the generic failure text.
      if (fnResult)
        onSuccess?.Invoke(string.Format("ftp download succesful"));
      else
        onError?.Invoke(string.Format("ftp download failed"));

      return fnResult;
    }

    public static async Task<bool> ReplacePackage(string zipPath, string rootDir, IFuncLogger funcLogger)
    {
      bool fnResult = false;
      bool isSuccess = false;
      ZipArchive zipArchive = null;

      int i = 0;
      // Opening gets three tries with waits of 0, 2.5 and 5 seconds; if all fail zipArchive stays
      // null and the method logs and returns false.
      while (i < 3 && !isSuccess)
      {
        await Task.Delay(i * 2500);
        try
        {
          zipArchive = ZipFile.OpenRead(zipPath);
          isSuccess = true;
        }
        catch { }
        i++;
      }

      if (zipArchive != null)
      {
        // GetFullPath normalises rootDir, and the trailing backslash makes the prefix test match
        // only real descendants: with root C:\App, C:\AppX\f fails while C:\App\sub\f passes.
        string baseDir = Path.GetFullPath(rootDir + "\\");

        foreach (var zipEntry in zipArchive.Entries)
        {
          funcLogger.WriteLine("replace " + zipEntry.FullName);
          var fileInfo = new FileInfo(rootDir + "\\" + zipEntry.FullName);

          // FileInfo resolves '..' segments, so an entry like ..\x.dll lands beside rootDir and
          // aborts the whole replacement; files from earlier entries stay in place.
          if (!fileInfo.FullName.StartsWith(baseDir, StringComparison.OrdinalIgnoreCase))
          {
            funcLogger.WriteLine("aborted: entry outside of " + baseDir + ": " + zipEntry.FullName);
            zipArchive.Dispose();
            return fnResult; // false
          }

          if (!fileInfo.Directory.Exists)
          {
            try
            {
              fileInfo.Directory.Create();
            }
            catch
            {
              funcLogger.WriteLine("aborted: failed to create " + fileInfo.Directory.FullName);
              zipArchive.Dispose();
              return fnResult; // false
            }
          }

          // directory entry: folder created above, nothing to extract
          if (string.IsNullOrEmpty(zipEntry.Name))
            continue;

          // i and isSuccess are reused from the open loop and must be reset per entry; each file
          // is overwritten with three tries, 0, 2.5 and 5 seconds apart.
          isSuccess = false;
          i = 0;
          while (i < 3 && !isSuccess)
          {
            await Task.Delay(i * 2500);
            try
            {
              zipEntry.ExtractToFile(fileInfo.FullName, true);
              isSuccess = true;
            }
            catch { }
            i++;
          }

          // One file that cannot be written aborts the rest; earlier entries stay replaced, and
          // both fetch methods then delete the cached zip.
          if (!isSuccess)
          {
            funcLogger.WriteLine("aborted: failed to replace " + fileInfo.FullName);
            zipArchive.Dispose();
            return fnResult; // false
          }
        }

        // Reached only when every entry passed the path check and was created or extracted.
        fnResult = true;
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
}
#endregion
