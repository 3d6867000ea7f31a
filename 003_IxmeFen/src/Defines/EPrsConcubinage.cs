/*
 * Three-state byte enum: Unknown = 0, No = 1, Yes = 2.
 */
namespace IxmeFen.Defines
{
    public enum EPrsConcubinage : byte
    {
        Unknown = 0,
        No = 1,
        Yes = 2
    }
}
