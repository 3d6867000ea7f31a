/*
 * Byte enum: None = 0, P1 = 1, P2 = 2.
 */
namespace IxmeFen.Defines
{
    public enum EPrsSameSex : byte
    {
        None = 0,
        P1 = 1,
        P2 = 2,
    }
}
