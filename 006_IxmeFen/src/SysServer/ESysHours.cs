namespace IxmeFen.Defines {
   /// <summary>
   /// When a system task may run: NONE keeps it to the configured hours (the scheduled runs),
   /// ANY lets it run now (a call to the API).
   /// </summary>
   public enum ESysHours {
      NONE = 0,
      ANY = 1,
   }
}
