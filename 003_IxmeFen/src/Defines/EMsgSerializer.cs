/*
 * Byte enum of serializers: Bton = 1, Json = 2.
 */
namespace IxmeFen.Defines
{
    public enum EMsgSerializer : byte
    {
        None = 0,

        Bton = 1,
        Json = 2,
    }
}
