/*
 * Byte enum of categories 1–3; Undefined1–5 hold the spare values 4–8.
 */
namespace IxmeFen.Defines
{
    public enum EMsgCat : byte
    {
        None = 0,

        Corporate = 1,
        Private = 2,
        Work = 3,

        Undefined1 = 4,
        Undefined2 = 5,
        Undefined3 = 6,
        Undefined4 = 7,
        Undefined5 = 8,
    }
}
