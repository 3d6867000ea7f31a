namespace IxmeFen.Defines
{
    /// <summary>
    /// Recipient range of a message.
    /// </summary>
    public enum EMsgTarget : byte
    {
        Server = 0,
        Session = 1,
        Store = 2,
        Broadcast = 3,
        Any = Server,
        StoreMgr = Store
    }
}
