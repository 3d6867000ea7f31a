using System;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.ServiceProcess;
using System.Threading.Tasks;

using IxmeFen.Backup;
using IxmeFen.Config;
using IxmeFen.Defines;
using IxmeFen.Func;
using IxmeFen.TaskScheduler;

#pragma warning disable CA1416

namespace IxmeFen.SysServer {
   /// <summary>
   /// The work of the system service: backups of the data stores, the watch over the app server
   /// and the updates. One instance per scheduled run or API call; its lines go to the console.
   /// </summary>
   public class SysManager {
      private static readonly EUpdPackage[] s_updPackages = { EUpdPackage.AppAll, EUpdPackage.DatAll, EUpdPackage.DatUpd, EUpdPackage.PrdCfg };
      private static ESysState s_sysState = ESysState.Available;

      private readonly SysHrsInfo m_sysHrsInfo;
      private readonly FuncLogger m_logger = new(true, true, WinFolder.GetFolder(ESysPrdName.DordeDor, ECfgLocation.ProgData, EAppFolder.Log), "SysServer", "SysServer");

      public SysManager(SysHrsInfo sysHrsInfo) => m_sysHrsInfo = sysHrsInfo;

      private static string AppServiceName => $"{ESysPrdName.DordeDor} AppServer";

      /// <summary>
      /// Reports the settings and states the service works with, and lets the task scheduler
      /// start the updater's own health check. The report is the lines logged here.
      /// </summary>
      public Task<string> CheckHealth(ESysCommand sysCommand) {
         var cfg = CfgAppServer.Current;
         m_logger.WriteLine($"CheckHealth {sysCommand} on {Environment.MachineName}, SysState {s_sysState}");
         m_logger.WriteLine($"PortSysApi {cfg.PortSysApi}, PortWsData {cfg.PortWsData}, update server {PrdUpdate.UpdWebUrl}");
         foreach(var prdName in new[] { ESysPrdName.DordeDor, ESysPrdName.Drarafen })
            m_logger.WriteLine($"{prdName}: AppVersion {new DxAppVerInfo(prdName).GetString() ?? "-"}, AppState {new DxAppStateInfo(prdName).GetState()}");
         foreach(var storeFolders in cfg.DataStoreFolders) {
            var fld = storeFolders.Split(CfgApiLib.cSepChr);
            m_logger.WriteLine($"DataStore {fld[0]}: {(fld.Length > 1 && Directory.Exists(fld[1]) ? "found" : "missing")}");
         }
         string cmdUpdate = WinFolder.GetFolder(ESysPrdName.Drarafen, ECfgLocation.ProgFile, EAppFolder.App) + "\\Drarafen.Win.CmdUpdate.exe";
         Scheduler.RunOnceSystem($"{ESysPrdName.Drarafen} CheckHealth", cmdUpdate, "CheckHealth.log", 10, m_logger);
         return Task.FromResult(m_logger.ToString());
      }

      /// <summary>
      /// Zips each data store that has a backup folder into it, once a day, within the hours.
      /// Returns the number of backups written.
      /// </summary>
      public Task<int> CheckBackup(ESysHours sysHours) {
         int count = 0;
         if(!m_sysHrsInfo.IsValid(sysHours)) {
            m_logger.WriteLine($"CheckBackup outside of {m_sysHrsInfo.FromHour}..{m_sysHrsInfo.UntilHour}h");
            return Task.FromResult(count);
         }
         // FolderGuid;StoreFolder;MirrorFolder;CheckAccess;BackupFolder;BackupUsrKey
         foreach(var fld in CfgAppServer.Current.DataStoreFolders.Select(x => x.Split(CfgApiLib.cSepChr)).Where(x => x.Length > 4 && x[4].IsUsed())) {
            var backupTask = new BackupTask(EBackupMethod.ZipFile, fld[1], fld[4], null, null, m_logger);
            string zipFile = Path.Combine(backupTask.DstDirectory, $"{fld[0]}.{DateTime.Now:yyyyMMdd}.zip");
            if(File.Exists(zipFile)) continue;

            var appState = new DxAppStateInfo(ESysPrdName.DordeDor, true);
            bool wasRunning = appState.GetState() == ESvcState.Running;
            s_sysState = ESysState.Working;
            if(wasRunning) appState.SetBackup();
            try {
               ZipFile.CreateFromDirectory(backupTask.SrcDirectory, zipFile);
               m_logger.WriteLine($"CheckBackup {backupTask.SrcDirectory} > {zipFile}");
               count++;
            } catch(Exception exp1) {
               m_logger.WriteLine($"CheckBackup {backupTask.SrcDirectory} failed " + exp1.GetDescription());
            } finally {
               if(wasRunning) appState.SetRunning();
               s_sysState = ESysState.Available;
            }
         }
         return Task.FromResult(count);
      }

      /// <summary>
      /// Checks that the app server answers on 127.0.0.1:PortWsData; restarts its service when it
      /// is asked to, or when it does not answer while it should be running. The answer is
      /// IsActive, SysState, SvcState (of the application) and Restarted, one byte each.
      /// </summary>
      public async Task<byte[]> CheckService(ESysHours sysHours, ESysCommand sysCommand = ESysCommand.TestConnection) {
         var svcState = new DxAppStateInfo(ESysPrdName.DordeDor).GetState();
         bool isActive = await IsAppServerActive();
         bool restarted = false;
         if(sysCommand == ESysCommand.StopAppServerAndTryRestartByMonitor || (!isActive && svcState == ESvcState.Running))
            restarted = RestartAppService(isActive);
         return new byte[] { (byte)(isActive ? 1 : 0), (byte)s_sysState, (byte)svcState, (byte)(restarted ? 1 : 0) };
      }

      private async Task<bool> IsAppServerActive() {
         int port = CfgAppServer.Current.PortWsData;
         try {
            using var tcpClient = new TcpClient();
            await tcpClient.ConnectAsync(IPAddress.Loopback, port).WaitAsync(TimeSpan.FromSeconds(5));
            return true;
         } catch(Exception exp1) {
            m_logger.WriteLine($"CheckService {AppServiceName} on 127.0.0.1:{port}: " + exp1.GetDescription());
            return false;
         }
      }

      private bool RestartAppService(bool stopFirst) {
         try {
            using var svcController = new ServiceController(AppServiceName);
            if(stopFirst) {
               svcController.Stop();
               svcController.WaitForStatus(ServiceControllerStatus.Stopped, TimeSpan.FromSeconds(30));
            }
            svcController.Start();
            svcController.WaitForStatus(ServiceControllerStatus.Running, TimeSpan.FromSeconds(30));
            m_logger.WriteLine($"CheckService {AppServiceName} restarted");
            return true;
         } catch(Exception exp1) {
            m_logger.WriteLine($"CheckService {AppServiceName} restart failed " + exp1.GetDescription());
            return false;
         }
      }

      /// <summary>
      /// Fetches the installed year's packages from the update server and puts each one that
      /// differs from the last one put in place into the program folder. The answer has one byte
      /// per package (AppAll, DatAll, DatUpd, PrdCfg): 0 current or not there, 1 updated. The
      /// licence info goes to the licence web API first (CfgClient, once a month).
      /// </summary>
      public async Task<byte[]> CheckUpdate(ESysHours sysHours) {
         var updResult = new byte[s_updPackages.Length];
         int prdYear = DxAppVerInfo.GetYear(ESysPrdName.Drarafen);
         if(prdYear == 0 || !m_sysHrsInfo.IsValid(sysHours)) {
            m_logger.WriteLine(prdYear == 0 ? "CheckUpdate no installation" : $"CheckUpdate outside of {m_sysHrsInfo.FromHour}..{m_sysHrsInfo.UntilHour}h");
            return updResult;
         }
         await new CfgClient().SendDiaLicInfo(m_logger);
         string rootDir = WinFolder.GetFolder(ESysPrdName.Drarafen, ECfgLocation.ProgFile, EAppFolder.None);
         string updDir = WinFolder.GetFolder(ESysPrdName.Drarafen, ECfgLocation.ProgFile, EAppFolder.Upd, true);
         using var httpClient = new HttpClient();
         httpClient.SetAgentHdr();

         for(int i = 0; i < s_updPackages.Length; i++) {
            string zipName = $"{ESysPrdCode.Dia}Deploy.{prdYear}.{s_updPackages[i]}.zip";
            string lastZip = $"{updDir}\\{zipName}", newZip = lastZip + ".new";
            m_logger.WriteLine($"CheckUpdate {zipName}");
            if(await httpClient.DownloadUrl($"{PrdUpdate.UpdWebUrl}/{ESysPrdCode.Dia}Deploy/{prdYear}/{zipName}", newZip, m_logger.WriteLine, m_logger.WriteLine)
               && !(File.Exists(lastZip) && File.ReadAllBytes(lastZip).SequenceEqual(File.ReadAllBytes(newZip)))) {
               var appState = new DxAppStateInfo(ESysPrdName.Drarafen, true);
               s_sysState = ESysState.Working;
               appState.SetInstall();
               if(await PrdUpdate.ReplacePackage(newZip, rootDir, m_logger)) {
                  File.Move(newZip, lastZip, true);
                  updResult[i] = 1;
               }
               appState.SetRunning();
               s_sysState = ESysState.Available;
            }
            File.Delete(newZip);
         }
         return updResult;
      }
   }
}
