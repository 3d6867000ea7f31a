/*
 * Byte enum of legal forms numbered 1–12, with OTHER = 99 and None = 0.
 */
namespace IxmeFen.Defines
{
    public enum EPrsLegal : byte
    {
        None = 0,

        PLC = 1,
        LLC = 2,
        PLLC = 3,
        LLP = 4,
        LLLP = 5,
        CIC = 6,
        ASSOC = 7,
        FOUND = 8,
        COOP = 9,
        INST = 10,
        NPO = 11,
        ORG = 12,
        OTHER = 99
    }
}
