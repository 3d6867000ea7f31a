/*
 * Byte enum: None = 0, Collect = 1, Reclaim = 2.
 */
namespace IxmeFen.Defines
{
    public enum EFinVatType : byte
    {
        None = 0,
        Collect = 1,
        Reclaim = 2
    }
}
