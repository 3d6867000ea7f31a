using System;

using IxmeFen.Defines;

namespace IxmeFen.SysServer {
   public class SysHrsInfo {
      public int FromHour { get; private set; }
      public int UntilHour { get; private set; }

      public SysHrsInfo(int fromHour, int untilHour) {
         FromHour = fromHour;
         UntilHour = untilHour;
      }

      /// <summary>
      /// Any sysHours other than NONE is always valid. NONE passes only when the hour (the current
      /// one by default) is within FromHour..UntilHour inclusive; a window from a later to an
      /// earlier hour spans midnight (22..5 holds 23 and 3).
      /// </summary>
      internal bool IsValid(ESysHours sysHours, int? hour = null) {
         var valid = (sysHours != ESysHours.NONE);
         if(!valid) {
            var checkHour = hour ?? DateTime.Now.Hour;
            valid = FromHour <= UntilHour ? (checkHour >= FromHour && checkHour <= UntilHour) : (checkHour >= FromHour || checkHour <= UntilHour);
         }
         return valid;
      }
   }
}
