/*
 * Three positions in order: Previous = 0, Current = 1, Next = 2.
 */
namespace IxmeFen.Defines
{
    public enum EBrowserSelection
    {
        Previous = 0,
        Current = 1,
        Next = 2
    }
}
