/*
 * Combinable bit flags worth 1, 2, 4 and 8, with None as 0, so SaleLocked | OptionsNoFreeTrading
 * is 2 + 8 = 10.
 */
using System;

namespace IxmeFen.Defines;
[Flags]
public enum ESalNLAShareNilReason : byte
{
    None = 0,
    DefferredBenefits = 1,
    SaleLocked = 2,
    OptionsNonValued = 4,
    OptionsNoFreeTrading = 8,
}
