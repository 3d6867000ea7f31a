/*
 * Flags version of ELanguage in which each bit is 1 shifted left by the ELanguage value. For
 * example, German 2 gives 0x0004 and Mandarin 11 gives 0x0800.
 */
using System;

namespace IxmeFen.Defines
{
    [Flags]
    public enum ELanguages : uint
    {
        None = 0x0000,
        English = 0x0002,
        German = 0x0004,
        French = 0x0008,
        Italian = 0x0010,
        Spanish = 0x0020,
        Portuguese = 0x0040,
        Russian = 0x0080,
        Turkish = 0x0100,
        Japanese = 0x0200,
        Korean = 0x0400,
        Mandarin = 0x0800
    }
}
