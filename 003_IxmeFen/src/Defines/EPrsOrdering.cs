/*
 * Byte enum with None = 0 and two orderings, 1 and 2.
 */
namespace IxmeFen.Defines
{
    public enum EPrsOrdering : byte
    {
        None = 0,
        P1_P2 = 1,
        P2_P1 = 2,
    }
}
