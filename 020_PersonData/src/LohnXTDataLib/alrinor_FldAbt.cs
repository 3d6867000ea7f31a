/*
 * Two field selectors, AbtNUMMER = 0 and AbtTEXT = 1, marked for COM type equivalence.
 */
using System.Runtime.InteropServices;

namespace LohnXTDataLib
{
  [TypeIdentifier("881abccd-623a-405a-84f4-1b811035dd1d", "LohnXTDataLib.alrinor_FldAbt")]
  public enum alrinor_FldAbt
  {
    AbtNUMMER,
    AbtTEXT,
  }
}
