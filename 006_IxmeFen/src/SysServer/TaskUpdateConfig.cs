/*
 * The first run comes after one hour plus a random 0 to 59 minutes, then runs follow hourly.
 */
using System;

namespace IxmeFen.SysServer {
   public class TaskUpdateConfig : ScheduleConfig {
      public TaskUpdateConfig() {
         var minRand = new Random().Next(0, 60);
         StartupDelay = new TimeSpan(1, minRand, 0).Ticks;
         RestartDelay = new TimeSpan(1, 0, 0).Ticks;
      }
   }
}
