/*
 * Byte enum of link kinds 1–4; Undefined1–4 hold the spare values 5–8.
 */
namespace IxmeFen.Defines
{
    public enum EAdrLnkType : byte
    {
        None = 0,

        Spouse = 1,
        Employment = 2,
        Business = 3,
        Family = 4,

        Undefined1 = 5,
        Undefined2 = 6,
        Undefined3 = 7,
        Undefined4 = 8,
    }
}
