/*
 * On each scheduled run, resolves SysManager from the run's scope and calls CheckService with
 * ESysHours.NONE. isStartup is unused, and any exception is swallowed so the timer loop keeps
 * going.
 */
using System;
using System.Threading.Tasks;

using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Options;

using IxmeFen.Defines;

namespace IxmeFen.SysServer {
   public class TaskRemoteProcessor : ScheduledProcessor {
      public TaskRemoteProcessor(IServiceScopeFactory svcScopeFactory, IOptions<TaskRemoteConfig> settings)
         : base(svcScopeFactory, settings) {
      }

      public override async Task ProcessInScope(IServiceProvider svcProvider, bool isStartup) {
         var sysMgr = svcProvider.GetRequiredService<SysManager>();
         try {
            await sysMgr.CheckService(ESysHours.NONE);
         } catch { }
      }
   }
}
