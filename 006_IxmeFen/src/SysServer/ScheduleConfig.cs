/*
 * Delays are in ticks, one hour by default; CancelDelay is the polling wait in milliseconds.
 */
using System;

namespace IxmeFen.SysServer {
   public class ScheduleConfig {
      public long StartupDelay { get; set; } = new TimeSpan(1, 0, 0).Ticks;
      public long RestartDelay { get; set; } = new TimeSpan(1, 0, 0).Ticks;
      public int CancelDelay { get; set; } = 10 * 1000;
   }
}
