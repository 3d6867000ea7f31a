/*
 * Byte enum of three project kinds numbered 1–3, with None = 0.
 */
namespace IxmeFen.Defines
{
    public enum EInvPrjType : byte
    {
        None = 0,
        External = 1,
        Internal = 2,
        Charity = 3,
    }
}
