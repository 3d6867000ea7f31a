/*
 * Byte enum of design element kinds 1–4, None = 0.
 */
namespace IxmeFen.Defines
{
    public enum EDesignItemType : byte
    {
        None = 0,

        Image = 1,
        Line = 2,
        Rect = 3,
        Text = 4,
    }
}
