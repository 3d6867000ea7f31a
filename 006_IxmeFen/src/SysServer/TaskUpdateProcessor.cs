/*
 * On each scheduled run, resolves SysManager from the run's scope and calls CheckUpdate with
 * ESysHours.NONE. isStartup is unused, and any exception is swallowed so the timer loop keeps
 * going.
 */
using System;
using System.Threading.Tasks;

using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Options;

using IxmeFen.Defines;

namespace IxmeFen.SysServer {
   public class TaskUpdateProcessor : ScheduledProcessor {
      public TaskUpdateProcessor(IServiceScopeFactory svcScopeFactory, IOptions<TaskUpdateConfig> settings)
         : base(svcScopeFactory, settings) {
      }

      public override async Task ProcessInScope(IServiceProvider svcProvider, bool isStartup) {
         var sysMgr = svcProvider.GetRequiredService<SysManager>();
         try {
            await sysMgr.CheckUpdate(ESysHours.NONE);
         } catch { }
      }
   }
}
