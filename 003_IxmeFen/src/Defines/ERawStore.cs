/*
 * Int enum of eight store kinds numbered 1–8, with None = 0.
 */
namespace IxmeFen.Defines
{
    public enum ERawStore : int
    {
        None = 0,

        MEM = 1,
        IMG = 2,
        DOC = 3,
        ACT = 4,
        BIZ = 5,
        FIN = 6,
        SAL = 7,
        TAX = 8
    }
}
