/*
 * Byte enum; WssInternal = 0 is default(EMsgTransport).
 */
namespace IxmeFen.Defines
{
    public enum EMsgTransport : byte
    {
        WssInternal = 0,
        WssExternal = 1,
        Diagnostic = 2
    }
}
