/*
 * Byte enum of interval lengths: Week = 1, Month = 2.
 */
namespace IxmeFen.Defines
{
    public enum EInvInterval : byte
    {
        None = 0,
        Week = 1,
        Month = 2,
    }
}
