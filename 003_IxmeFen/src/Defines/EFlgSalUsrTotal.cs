/*
 * Flags enum with two bits, 0x02 and 0x04; 0x01 unused.
 */
using System;

namespace IxmeFen.Defines
{
    [Flags]
    public enum EFlgSalUsrTotal : uint
    {
        None = 0,
        Usr01 = 0x02,
        Usr02 = 0x04,
    }
}
