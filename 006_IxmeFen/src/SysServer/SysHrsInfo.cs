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
      /// Any sysHours other than NONE is always valid. NONE passes only when the current hour is
      /// within FromHour..UntilHour inclusive, and a window spanning midnight never matches.
      /// </summary>
      internal bool IsValid(ESysHours sysHours) {
         var valid = (sysHours != ESysHours.NONE);
         if(!valid) {
            var from = DateTime.Now.Hour;
            valid = (from >= FromHour && from <= UntilHour);
         }
         return valid;
      }
   }
}
