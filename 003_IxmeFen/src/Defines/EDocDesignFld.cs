/*
 * Byte enum of document field ids grouped in tens (1–6, 11–12, 21, 31–35, 41–42) and a second
 * block from 101. The numbers between groups are unused.
 */
namespace IxmeFen.Defines
{
    public enum EDocDesignFld : byte
    {
        None = 0,

        Subject = 1,
        Body = 2,

        DocTitle = 5,
        PageNo = 6,

        AdrFull = 11,
        AdrLine = 12,

        PrsSalut = 21,

        OrgName = 31,
        RefKey = 32,
        RefName = 33,
        JobKey = 34,
        JobName = 35,

        DateShort = 41,
        DateLong = 42,

        TaxYearPrv = 101,
        TaxYearCur = 102,
        TaxYearNxt = 103,

        InvNumber = 111,
        InvDate = 112,
        InvValNet = 114,
        InvValVat = 115,
        InvValBrt = 116,
        InvValDue = 117,

        MissingList = 121,
        /// <summary>
        /// Each name on these two lines is an alias of a member above and stores the same byte. For
        /// such values Enum.ToString returns only one of the names, and not a fixed one.
        /// </summary>
        eNoFld = None, VirtXXX01 = Subject, VirtXXX02 = Body, Titel = DocTitle, Anrede = PrsSalut, PraxName = OrgName, PraxRef = RefKey, PraxRefName = RefName, PraxBear = JobKey, PraxBearName = JobName,
        DateNum = DateShort, DateText = DateLong, SteYrPrev = TaxYearPrv, SteYrCurr = TaxYearCur, SteYrNext = TaxYearNxt, HonorNum = InvNumber, HonorDate = InvDate, HonorNet = InvValNet, HonorVat = InvValVat, HonorBrt = InvValBrt, HonorRnd = InvValDue, UnterList = MissingList,
    }
}
