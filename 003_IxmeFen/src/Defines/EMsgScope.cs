namespace IxmeFen.Defines
{
    /// <summary>
    /// Message area.
    /// </summary>
    public enum EMsgScope : byte
    {
        None = 0,

        Meta = 1,
        Store = 2,

        Login = 3,
        Entity = 4,
        Result = 5,
        // the names the app server uses
        Echo = None,
        OneToOne = Result
    }
}
