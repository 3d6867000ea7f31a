/*
 * Period constants: Count is 13 and All is 0.
 */
namespace IxmeFen.Defines;
public static class ePeriod
{
    public const int Count = 13;
    public const int All = 0;
}
