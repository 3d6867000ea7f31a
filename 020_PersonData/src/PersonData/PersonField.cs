/*
 * Names integer codes for the fields of a person record, with None as -1 meaning no field.
 */
namespace PersonData
{
    public enum PersonField
    {
        /// <summary>
        /// Codes are explicit and skip some numbers, for example 9, 20 to 22 and 37 to 41, so
        /// casting an int such as 9 gives an unnamed value; Enum.IsDefined returns false for it.
        /// </summary>
        None = -1, PersonId = 0, LastName = 1, FirstName = 2, Street = 3, InfoLine = 4
        , Zip = 5, City = 6, Canton = 7, Birthdate = 8, SocialSecurityNumber = 10, Gender = 11
        , Marital = 12, DateMarriage = 13, DateSeparation = 14, Unit = 15, Division = 16, Language = 17
        , JobLocation = 18, JobPosition = 19, PhonePrivate = 23, PhoneBusiness = 24, MobilePrivate = 25, MobileBusiness = 26
        , MailPrivate = 27, MailBusiness = 28, AdrSalutation = 29, LtrSalutation = 30, Nickname = 31, Nationality = 32
        , HomeTown = 33, HomeCanton = 34, Birthplace = 35, ZemisNo = 36, WorkPermit = 42, WorkPermitFrom = 43
        , WorkPermitUntil = 44, JobStart = 45, JobFinish = 46, JobYearCount = 47, JobLastFrom = 48, JobLastTo = 49
    }
}
