/*
 * Two kinds; Regular = 0 is therefore default(ECertType).
 */
namespace IxmeFen.Defines
{
    public enum ECertType
    {
        Regular = 0,
        Custom = 1
    }
}
