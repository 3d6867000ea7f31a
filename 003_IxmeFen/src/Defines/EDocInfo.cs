/*
 * Byte enum with one case besides None: TaxReceipt = 1.
 */
namespace IxmeFen.Defines
{
    public enum EDocInfo : byte
    {
        None = 0,

        TaxReceipt = 1,

    }
}
