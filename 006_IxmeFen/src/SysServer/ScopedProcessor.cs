/*
 * Gives each Process call its own dependency-injection scope. ProcessInScope receives that scope's
 * provider, and the scope, with the scoped services it created, is disposed once the returned task
 * completes.
 */
using System;
using System.Threading.Tasks;

using Microsoft.Extensions.DependencyInjection;

namespace IxmeFen.SysServer {
   public abstract class ScopedProcessor : BackgroundService {
      private readonly IServiceScopeFactory m_serviceScopeFactory;

      public abstract Task ProcessInScope(IServiceProvider serviceProvider, bool isStartup);

      public ScopedProcessor(IServiceScopeFactory serviceScopeFactory)
         => m_serviceScopeFactory = serviceScopeFactory;

      protected override async Task Process(bool isStartup) {
         using(var scope = m_serviceScopeFactory.CreateScope()) {
            await ProcessInScope(scope.ServiceProvider, isStartup);
         }
      }
   }
}
