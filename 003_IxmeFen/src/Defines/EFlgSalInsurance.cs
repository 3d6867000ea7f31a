/*
 * Flags enum, one bit per member from 0x02 to 0x80; bit 0x01 is unused.
 */
using System;

namespace IxmeFen.Defines
{
    [Flags]
    public enum EFlgSalInsurance : uint
    {
        None = 0,
        PAY = 0x02,
        AHV = 0x04,
        UVG = 0x08,
        UVZ = 0x10,
        KVG = 0x20,
        BVG = 0x40,
        QST = 0x80
    }
}
