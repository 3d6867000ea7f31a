/*
 * The first run comes three minutes after start, then every three minutes.
 */
using System;

namespace IxmeFen.SysServer {
   public class TaskRemoteConfig : ScheduleConfig {
      public TaskRemoteConfig() {
         StartupDelay = new TimeSpan(0, 3, 0).Ticks;
         RestartDelay = new TimeSpan(0, 3, 0).Ticks;
      }
   }
}
