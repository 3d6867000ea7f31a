/*
 * Flags enum giving four codes one bit each, 0x01 to 0x08.
 */
using System;

namespace IxmeFen.Defines
{
    [Flags]
    [ImageFolder("/pngEnum16/EAdm1CH")]
    public enum EFlgAdm1CH : uint
    {
        None = 0,

        AG = 0x01,
        AI = 0x02,
        AR = 0x04,
        BE = 0x08,
    }
}
