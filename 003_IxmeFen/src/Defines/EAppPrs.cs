/*
 * Int enum of numbered cases in two blocks, 81–83 and 101–126, with Registrated and NOTUSED as
 * aliases of None = 0.
 */
namespace IxmeFen.Defines
{
    public enum EAppPrs
    {
        None = 0,
        // the contact module's name of the ordinary (registered) contacts
        Registrated = None,

        UniqueSalaryCompany = 81,
        UniqueSalaryDeputy = 82,
        DuplicateSalaryInsurance = 83,

        /// <summary>
        /// This block uses EAdm1CH's two-letter codes, but here SH (116) comes before SG (117),
        /// while EAdm1CH has SG = 16 and SH = 17. Adding 100 to an EAdm1CH value therefore gives
        /// the matching member for every code except those two.
        /// </summary>
        UniqueAdminQSt_AG = 101,
        UniqueAdminQSt_AI = 102,
        UniqueAdminQSt_AR = 103,
        UniqueAdminQSt_BE = 104,
        UniqueAdminQSt_BL = 105,
        UniqueAdminQSt_BS = 106,
        UniqueAdminQSt_FR = 107,
        UniqueAdminQSt_GE = 108,
        UniqueAdminQSt_GL = 109,
        UniqueAdminQSt_GR = 110,
        UniqueAdminQSt_JU = 111,
        UniqueAdminQSt_LU = 112,
        UniqueAdminQSt_NE = 113,
        UniqueAdminQSt_NW = 114,
        UniqueAdminQSt_OW = 115,
        UniqueAdminQSt_SH = 116,
        UniqueAdminQSt_SG = 117,
        UniqueAdminQSt_SO = 118,
        UniqueAdminQSt_SZ = 119,
        UniqueAdminQSt_TG = 120,
        UniqueAdminQSt_TI = 121,
        UniqueAdminQSt_UR = 122,
        UniqueAdminQSt_VD = 123,
        UniqueAdminQSt_VS = 124,
        UniqueAdminQSt_ZG = 125,
        UniqueAdminQSt_ZH = 126,
        NOTUSED = None
    }
}
