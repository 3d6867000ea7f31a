/*
 * One flag bit, 0x0008_0000; Document and DocBytes are aliases of Taxation.
 */
using System;

namespace IxmeFen.Defines;
[Flags]
public enum ESysDocFile : uint
{
    None = 0,
    Taxation = 0x0008_0000, // tax archiv data
    Document = Taxation, DocBytes = Taxation
}
