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
        StoreMgr = Store,
        // the names the app server uses: the sender's session, the other sessions of the store
        Client = Session,
        Complain = Session,
        Notify = Broadcast
    }
}
