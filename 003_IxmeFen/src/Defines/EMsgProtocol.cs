/*
 * Byte enum: None = 0, Data = 1, Diag = 2.
 */
namespace IxmeFen.Defines
{
    public enum EMsgProtocol : byte
    {
        None = 0,
        Data = 1,
        Diag = 2
    }
}
