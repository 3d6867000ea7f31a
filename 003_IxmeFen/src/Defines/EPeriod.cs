/*
 * Byte enum of months 1–12 with None = 0; the EFlgPeriod bit for month n is 1 shifted left by n.
 */
namespace IxmeFen.Defines
{
    public enum EPeriod : byte
    {
        None = 00,
        Jan = 01,
        Feb = 02,
        Mar = 03,
        Apr = 04,
        May = 05,
        Jun = 06,
        Jul = 07,
        Aug = 08,
        Sep = 09,
        Oct = 10,
        Nov = 11,
        Dec = 12,
    }
}
