/*
 * Byte enum: None = 0, LeaderOnly = 1, AllParties = 2.
 */
namespace IxmeFen.Defines
{
    public enum EInvDiffMode : byte
    {
        None = 0,
        LeaderOnly = 1,
        AllParties = 2,
    }
}
