/*
 * Byte flags; All and ANY equal 0x06, both bits, and LST aliases Legal.
 */
using System;

namespace IxmeFen.Defines
{
    [Flags]
    public enum EFlgTaxFormType : byte
    {
        None = 0x00,
        Natural = 0x02,
        Legal = 0x04,

        All = Natural | Legal,
        ANY = All, LST = Legal
    }
}
