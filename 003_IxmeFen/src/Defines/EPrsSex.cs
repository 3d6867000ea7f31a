/*
 * Byte enum: None = 0, Female = 1, Male = 2.
 */
namespace IxmeFen.Defines
{
    public enum EPrsSex : byte
    {
        None = 0,
        Female = 1,
        Male = 2
    }
}
