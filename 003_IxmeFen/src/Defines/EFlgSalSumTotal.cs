/*
 * Flags enum with two bits, 0x02 and 0x04; 0x01 unused.
 */
using System;

namespace IxmeFen.Defines
{
    [Flags]
    public enum EFlgSalSumTotal : uint
    {
        None = 0,
        Sum01 = 0x02,
        Sum02 = 0x04,
    }
}
