/*
 * Field selectors for the Mzu record, marked with a TypeIdentifier for COM type equivalence.
 * Members are numbered implicitly from 0 in declaration order. Inserting or reordering a member
 * shifts every later value, and with it any index that depends on those values.
 */
using System.Runtime.InteropServices;

namespace LohnXTDataLib
{
  [TypeIdentifier("881abccd-623a-405a-84f4-1b811035dd1d", "LohnXTDataLib.alrinor_FldMzu")]
  public enum alrinor_FldMzu
  {
    /// <summary>
    /// MzuNRINTERN is 0, and each following member is one higher.
    /// </summary>
    MzuNRINTERN,
    MzuTELEFONP,
    MzuTELEFONG,
    MzuNATELG,
    MzuANREDE,
    MzuBRIEFANREDE,
    MzuKONFESSION,
    MzuHEIMATORT,
    MzuHEIMATKT,
    MzuGEBURTSORT,
    MzuMIL_TRUPPE,
    MzuMIL_GRAD,
    MzuMIL_VON,
    MzuMIL_BIS,
    MzuDIENSTJUB,
    MzuDIENSTJAHR,
    MzuEMAILP,
    MzuEMAILG,
    MzuEMAILTO,
    MzuEMAILKEY,
    MzuNATELP,
    MzuNICKNAME,
    MzuHEIMATLAND,
    MzuZEMISNR,
    MzuKEYVAL1,
    MzuKEYVAL2,
    MzuKEYVAL3,
    MzuKEYTXT1,
    MzuKEYTXT2,
    MzuKEYTXT3,
    MzuJUBVORTRAG,
    MzuJUBERGEBNIS,
    MzuJUBSTUFEN,
    MzuJUBAUTO,
    MzuFER_GRUND,
    MzuFER_VON,
    MzuFER_BIS,
    MzuPAR_NAME,
    MzuPAR_VORNAME,
    MzuPAR_STRASSE,
    MzuPAR_LAND,
    MzuPAR_PLZ,
    MzuPAR_ORT,
    MzuPAR_GEBURT,
    MzuPAR_GESCHLECHT,
    MzuPAR_AHVNEW,
    MzuPAR_HEIMATLAND,
    MzuPAR_BERUF,
    MzuPAR_ISLOHN,
    MzuPAR_ISRENT,
    MzuPAR_ISMAIN,
    MzuPAR_ISSIDE,
    MzuPAR_WRK_CH,
    MzuPAR_WRK_ANY,
    MzuPAR_WRK_KT,
    MzuPAR_WRK_ORT,
    MzuPAR_WRK_VON,
    MzuPAR_WRK_BIS,
    /// <summary>
    /// MzuLAST is 58: one past MzuPAR_WRK_BIS and equal to the number of members declared above it.
    /// </summary>
    MzuLAST,
  }
}
