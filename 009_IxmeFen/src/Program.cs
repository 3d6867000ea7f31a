using System;
using System.Linq;
using System.Net;
using System.Threading;

using Microsoft.AspNetCore.Authentication.JwtBearer;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting;

using IxmeFen.Config;
using IxmeFen.Model;
using IxmeFen.Protected;
using IxmeFen.Service;
using IxmeFen.WebSockets;

namespace IxmeFen
{
    /// <summary>
    /// The app server: the WebSocket sessions of WsServer on 127.0.0.1 at the ports of
    /// CfgAppServer (PortWsData, PortWsDiag), with the bearer scheme that WsServer checks.
    /// </summary>
    public static class Program
    {
        public static void Main(string[] args) => Build(args).Run();

        public static WebApplication Build(string[] args)
        {
            // The product keys from the native helper, before the settings' vault or a store needs them;
            // without the helper (off Windows) none load and the server starts all the same.
            ProtectedKeys.Check(true);
            var builder = WebApplication.CreateSlimBuilder(new WebApplicationOptions { Args = args, ContentRootPath = AppContext.BaseDirectory });
            CfgAppServer.Current.InitConfig(false);
            ObjInfo.RegisterDataTypes(true);
            var appService = new AppService();
            var ctSource = new CancellationTokenSource();

            builder.WebHost.ConfigureKestrel(x => { foreach (int port in appService.WebSocketPorts.Where(p => p > 0).Distinct()) x.Listen(IPAddress.Loopback, port); });
            builder.Services.AddAuthentication(JwtBearerDefaults.AuthenticationScheme).AddJwtBearer();
            builder.Services.AddSingleton<IAppService>(appService);
            builder.Services.AddSingleton<IWsMsgService, ServerMsgService>();
            builder.Services.AddSingleton<IWsMgrService, WsMgrService>();

            var app = builder.Build();
            app.UseWebSockets();
            app.UseMiddleware<WsServer>();
            appService.Startup(false, false, true, ctSource).Wait();
            app.Lifetime.ApplicationStopping.Register(() => { ctSource.Cancel(); appService.Shutdown().Wait(); });
            return app;
        }
    }
}
