/*
 * Byte enum of location categories 1–3, with spare Undefined1–5 as 4–8; GobSt aliases Work.
 */
namespace IxmeFen.Defines
{
    public enum ELocCat : byte
    {
        None = 0,

        Domicile = 1,
        Home = 2,
        Work = 3,

        Undefined1 = 4,
        Undefined2 = 5,
        Undefined3 = 6,
        Undefined4 = 7,
        Undefined5 = 8,
        GobSt = Work
    }
}
