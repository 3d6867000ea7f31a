/*
 * Flags enum with one bit per month, starting at 0x0002, so bit 0x0001 is unused. All = 0x1FFE is
 * the OR of all twelve month bits.
 */
using System;

namespace IxmeFen.Defines
{
    [Flags]
    public enum EFlgPeriod : uint
    {
        None = 0x0000,
        Jan = 0x0002,
        Feb = 0x0004,
        Mar = 0x0008,
        Apr = 0x0010,
        May = 0x0020,
        Jun = 0x0040,
        Jul = 0x0080,
        Aug = 0x0100,
        Sep = 0x0200,
        Oct = 0x0400,
        Nov = 0x0800,
        Dec = 0x1000,

        All = 0x1FFE,
    }
}
