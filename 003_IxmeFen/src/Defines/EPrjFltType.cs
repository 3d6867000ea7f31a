/*
 * Values 0–3; EPrjFltTypeConst.Max is 4, one above the highest.
 */
namespace IxmeFen.Defines
{
    public enum EPrjFltType : uint
    {
        None = 0,

        Undefined1,
        Undefined2,
        Undefined3,
    }

    public static class EPrjFltTypeConst
    {
        public const int Max = 4;
    }
}
