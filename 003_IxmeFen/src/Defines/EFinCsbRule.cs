/*
 * Fixed shares Any's value 1, so the two cannot be told apart.
 */
namespace IxmeFen.Defines
{
    public enum EFinCsbRule : byte
    {
        None = 0,
        Any = 1,
        Need = 2,

        Fixed = 1
    }
}
