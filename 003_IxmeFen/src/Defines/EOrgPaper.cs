/*
 * Byte enum of pages 1–3, with None = 0.
 */
namespace IxmeFen.Defines
{
    public enum EOrgPaper : byte
    {
        None = 0,
        Page1 = 1,
        Page2 = 2,
        Page3 = 3
    }
}
