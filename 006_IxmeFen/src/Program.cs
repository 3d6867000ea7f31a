/*
 * Builds and runs the system service as a Windows service with a web host bound to loopback only.
 * It loads the app server settings first, because the listening port comes from them, then takes
 * optional setting overrides for the update site and the licence API. It registers three scheduled
 * processors, the system hours, and a SysManager created per request, then maps four POST routes
 * to SysManager calls that ignore the configured hours.
 */
using System;
using System.IO;
using System.Net;
using System.Threading.Tasks;

using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting;

using IxmeFen.Config;
using IxmeFen.Defines;
using IxmeFen.Func;
using IxmeFen.Messaging;
using IxmeFen.SysServer;

namespace IxmeFen {
   /// <summary>
   /// The system service: its three scheduled processors and its API on 127.0.0.1:PortSysApi
   /// (CfgAppServer). The request body's first byte is the ESysCommand.
   /// </summary>
   public static class Program {
      public static void Main(string[] args) => Build(args).Run();

      public static WebApplication Build(string[] args) {
         // Setting the content root to the program folder makes the settings files resolve there,
         // not in the current directory of the process.
         var builder = WebApplication.CreateSlimBuilder(new WebApplicationOptions { Args = args, ContentRootPath = AppContext.BaseDirectory });
         var settings = builder.Configuration;
         // Must run before ConfigureKestrel below, which reads PortSysApi from this configuration.
         CfgAppServer.Current.InitConfig(false);
         // Without the setting, the ?? keeps the update URL that PrdUpdate already holds.
         PrdUpdate.UpdWebUrl = settings["UpdWebUrl"] ?? PrdUpdate.UpdWebUrl;
         ApiPwdClient.ApiUrls["cfg"] = settings["LicApiUrl"];

         builder.Services.AddWindowsService(x => x.ServiceName = $"{ESysPrdName.DordeDor} SysServer");
         builder.WebHost.ConfigureKestrel(x => x.Listen(IPAddress.Loopback, CfgAppServer.Current.PortSysApi));
         builder.Services.Configure<TaskBackupConfig>(settings.GetSection("TaskBackup"));
         builder.Services.Configure<TaskRemoteConfig>(settings.GetSection("TaskRemote"));
         builder.Services.Configure<TaskUpdateConfig>(settings.GetSection("TaskUpdate"));
         // Without these settings, the hours run from 0 to 23, so scheduled tasks may run at any
         // hour.
         builder.Services.AddSingleton(new SysHrsInfo(settings.GetValue("SysHours:FromHour", 0), settings.GetValue("SysHours:UntilHour", 23)));
         builder.Services.AddScoped<SysManager>();
         builder.Services.AddHostedService<TaskBackupProcessor>();
         builder.Services.AddHostedService<TaskRemoteProcessor>();
         builder.Services.AddHostedService<TaskUpdateProcessor>();

         var app = builder.Build();
         // The report string is returned as UTF-8 bytes.
         app.MapPost("/api/system/CheckHealth", async (HttpRequest req, SysManager sysMgr) => Results.Bytes((await sysMgr.CheckHealth(await ReadCommand(req))).ToUTF8()));
         app.MapPost("/api/remote/CheckAppService", async (HttpRequest req, SysManager sysMgr) => Results.Bytes(await sysMgr.CheckService(ESysHours.ANY, await ReadCommand(req))));
         // The two update routes run the same call and never read the body.
         app.MapPost("/api/update/CheckUpdate", async (SysManager sysMgr) => Results.Bytes(await sysMgr.CheckUpdate(ESysHours.ANY)));
         app.MapPost("/api/update/CheckAppUpdate", async (SysManager sysMgr) => Results.Bytes(await sysMgr.CheckUpdate(ESysHours.ANY)));
         return app;
      }

      /// <summary>
      /// The first byte of the body becomes the command, and an empty body gives None. A body
      /// starting with byte 3 yields (ESysCommand)3 even if no member has that value. GetBuffer may
      /// be longer than Length, so the Length check guards index 0.
      /// </summary>
      private static async Task<ESysCommand> ReadCommand(HttpRequest req) {
         var body = new MemoryStream();
         await req.Body.CopyToAsync(body);
         return body.Length > 0 ? (ESysCommand)body.GetBuffer()[0] : ESysCommand.None;
      }
   }
}
