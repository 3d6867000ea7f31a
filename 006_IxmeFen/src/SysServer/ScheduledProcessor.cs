/*
 * Runs Process on a timer. The first run, with isStartup true, is due StartupDelay after
 * construction; each later run is due RestartDelay after the previous run finished. The due time
 * is checked every CancelDelay milliseconds.
 */
using System;
using System.Threading;
using System.Threading.Tasks;

using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Options;

namespace IxmeFen.SysServer {
   public abstract class ScheduledProcessor : ScopedProcessor {
      private ScheduleConfig m_config;
      private DateTime m_nextRun;
      private bool m_isStartup;

      public ScheduledProcessor(IServiceScopeFactory serviceScopeFactory, IOptions<ScheduleConfig> settings)
      : base(serviceScopeFactory) {
         m_config = settings.Value;
         m_nextRun = DateTime.Now.AddTicks(m_config.StartupDelay);
         m_isStartup = true;
      }

      protected override async Task ExecuteAsync(CancellationToken stoppingToken) {
         do {
            if(DateTime.Now > m_nextRun) {
               await Process(m_isStartup);
               m_nextRun = DateTime.Now.AddTicks(m_config.RestartDelay);
               m_isStartup = false;
            }

            // Once stoppingToken is cancelled, Task.Delay throws TaskCanceledException, which
            // usually ends the loop before the while test runs.
            await Task.Delay(m_config.CancelDelay, stoppingToken);
         } while(!stoppingToken.IsCancellationRequested);
      }
   }
}
