/*
 * Byte enum of four rate kinds 1–4, None = 0.
 */
namespace IxmeFen.Defines
{
    public enum EFinVatRate : byte
    {
        None = 0,

        CHOrdinary = 1,
        CHReduced = 2,
        CHTourism = 3,
        CHExport = 4,
    }
}
