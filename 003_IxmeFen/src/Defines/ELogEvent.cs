namespace IxmeFen.Defines
{
    /// <summary>
    /// Lower value means more severe.
    /// </summary>
    public enum ELogEvent
    {
        Fatal = 0,
        Error = 1,
        Warn = 2,
        Info = 3,
        Debug = 4,
        Trace = 5,
        // the name the app server uses
        Verbose = Trace, Message = Info,
    }
}
