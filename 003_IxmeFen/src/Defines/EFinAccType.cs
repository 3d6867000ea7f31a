/*
 * Byte enum of account kinds 1–4, with None = 0.
 */
namespace IxmeFen.Defines
{
    public enum EFinAccType : byte
    {
        None = 00,
        Assets = 01,
        Liabilities = 02,
        Revenue = 03,
        Expenses = 04,
    }
}
