/*
 * Unset is -1, so default(ECtrlAlign) is Left, not Unset.
 */
namespace IxmeFen.Defines
{
    public enum ECtrlAlign
    {
        Unset = -1,
        Left = 0,
        Center = 1,
        Right = 2
    }
}
