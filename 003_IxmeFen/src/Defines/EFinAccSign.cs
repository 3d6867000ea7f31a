/*
 * Byte enum: None = 0, Debit = 1, Credit = 2.
 */
namespace IxmeFen.Defines
{
    public enum EFinAccSign : byte
    {
        None = 00,
        Debit = 01,
        Credit = 02,
    }
}
