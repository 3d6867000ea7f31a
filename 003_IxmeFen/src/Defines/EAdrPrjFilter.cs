/*
 * Byte enum of filter modes Allow, Expect and Limit as 1–3.
 */
namespace IxmeFen.Defines
{
    public enum EAdrPrjFilter : byte
    {
        None = 0,
        Allow,
        Expect,
        Limit
    }
}
