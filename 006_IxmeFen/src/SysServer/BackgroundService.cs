using System;
using System.Threading;
using System.Threading.Tasks;

using Microsoft.Extensions.Hosting;

namespace IxmeFen.SysServer {
   // Base-class to be added to a Core Project
   public abstract class BackgroundService : IHostedService {
      private Task m_executingTask;
      private readonly CancellationTokenSource m_stoppingCts = new();

      protected abstract Task ExecuteAsync(CancellationToken stoppingToken);
      protected abstract Task Process(bool isStartup);

      /// <summary>
      /// ExecuteAsync is only awaited by StopAsync. A task that has already completed or faulted is
      /// returned so the host sees its result.
      /// </summary>
      public virtual Task StartAsync(CancellationToken cancellationToken) {
         // Wird aufgerufen, wenn der Task startet
         m_executingTask = ExecuteAsync(m_stoppingCts.Token);

         // Wenn der Task bereits abgeschlossen ist, wird er zurückgegeben
         return m_executingTask.IsCompleted ? m_executingTask : Task.CompletedTask;
      }

      /// <summary>
      /// Cancels the loop, then waits until it ends or the host's stop token expires, whichever
      /// comes first.
      /// </summary>
      public virtual async Task StopAsync(CancellationToken cancellationToken) {
         // Wenn die Aufgabe nicht ausgeführt wird
         if(m_executingTask == null) { return; }

         try {
            // Signal, dass der Task angehalten werden soll
            m_stoppingCts.Cancel();
         } finally {
            // Noch laufende Aufgabe aufgeben  
            await Task.WhenAny(m_executingTask, Task.Delay(Timeout.Infinite, cancellationToken));
         }
      }
   }
}
