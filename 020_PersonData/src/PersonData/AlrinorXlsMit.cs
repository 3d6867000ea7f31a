/*
 * Builds one employee record from two field sources: fieldMit gives the identity, address,
 * organisation, permit and employment values, and fieldMzu gives the phone, mail, salutation and
 * origin values. The constructor reads every value once into properties that only this class can
 * set. It also turns a 17-character period flag string into PerValid, either per month or per
 * position. It derives the employment count and the last employment dates. GetVal then maps a
 * PersonField key to a display string, with codes, dates and the social security number formatted
 * on each call.
 */
using System;
using LohnXTDataLib;

namespace PersonData
{
    /// <summary>
    /// A ALRINOR employee.
    /// </summary>
    /// 
    internal class AlrinorXlsMit
    {
        /// <summary>Employee is Unused.</summary>
        private const sbyte cTEMPLATE = 50;  // Unused "VORLAGE"
        /// <summary>Employee Gender.</summary>
        private const sbyte cMALE = (sbyte)'M';
        /// <summary>Employee internal Id.</summary>
        internal string MitKey { get; private set; }
        /// <summary>Employee external Id.</summary>
        internal string PersonId { get; private set; }
        /// <summary>Employee State (Staff, Removed, Unused).</summary>
        internal sbyte State { get; private set; }
        /// <summary>Employee surname.</summary>
        internal string LastName { get; private set; }
        /// <summary>Employee givenname.</summary>
        internal string FirstName { get; private set; }
        /// <summary>
        /// These properties are filled once in the constructor, either copied straight from the
        /// matching fieldMit or fieldMzu entry or converted with AlrinorHelper.FromLDate for dates.
        /// </summary>
        internal string Street { get; private set; }
        internal string InfoLine { get; private set; }
        internal string Zip { get; private set; }
        internal string City { get; private set; }
        internal string Canton { get; private set; }
        internal string SVN_CH { get; private set; }
        /// <summary>Employee Gender.</summary>
        internal sbyte Gender { get; private set; }
        /// <summary>
        /// The dates are nullable so that GetVal can render a missing date as an empty string
        /// instead of a placeholder date.
        /// </summary>
        internal DateTime? Birthdate { get; private set; }
        /// <summary>
        /// Marital and WorkPermit keep the raw stored code, and GetVal turns them into text through
        /// AlrinorHelper only when asked.
        /// </summary>
        internal sbyte Marital { get; private set; }
        internal DateTime? DateMarriage { get; private set; }
        internal DateTime? DateSeparation { get; private set; }
        internal string Unit { get; private set; }
        internal string Division { get; private set; }
        internal string Language { get; private set; }
        internal string JobLocation { get; private set; }
        internal string JobPosition { get; private set; }
        internal string PhonePrivate { get; private set; }
        internal string PhoneBusiness { get; private set; }
        internal string MobilePrivate { get; private set; }
        internal string MobileBusiness { get; private set; }
        internal string MailPrivate { get; private set; }
        internal string MailBusiness { get; private set; }
        internal string AdrSalutation { get; private set; }
        internal string LtrSalutation { get; private set; }
        internal string Nickname { get; private set; }
        internal string Nationality { get; private set; }
        internal string HomeTown { get; private set; }
        internal string HomeCanton { get; private set; }
        internal string Birthplace { get; private set; }
        internal string ZemisNo { get; private set; }
        internal sbyte WorkPermit { get; private set; }
        internal DateTime? WorkPermitFrom { get; private set; }
        internal DateTime? WorkPermitUntil { get; private set; }

        /// <summary>
        /// To see if the employee is valid in a given month.
        /// valid if PerValid[i] > 0, if i is the given month index!
        /// </summary>
        internal int[] PerValid { get; private set; } //valid if PerValid[i] > 0, if i is the given month index!
                                                      /// <summary>
                                                      /// The earliest startdate of evaluated employee.
                                                      /// </summary>
        internal DateTime? JobStart { get; private set; }//start date of employment
        /// <summary>
        /// The earliest finishdate of evaluated employee.
        /// </summary>
        internal DateTime? JobFinish { get; private set; }//Finish date of employment
        /// <summary>
        /// The total number of working years of evaluated employee.
        /// </summary>
        internal int JobYearCount { get; private set; }
        /// <summary>
        /// The latest start date of employment.
        /// </summary>
        internal DateTime? JobLastFrom { get; private set; }
        /// <summary>
        /// The finish date of the latest employment.
        /// </summary>
        internal DateTime? JobLastTo { get; private set; }
        /// <summary>
        /// return if evaluated employee has valid personnel file.
        /// </summary>
        internal bool IsValid => MitKey != "000" && State != cTEMPLATE;

        /// <summary>
        /// useMonth only changes how the period flag string is decoded into PerValid; all other
        /// values are read the same way in both modes.
        /// </summary>
        internal AlrinorXlsMit(bool useMonth, FieldMit fieldMit, FieldMzu fieldMzu)
        {
            MitKey = fieldMit[alrinor_FldMit.MitNRINTERN];
            PersonId = fieldMit[alrinor_FldMit.MitNREXTERN];
            State = fieldMit[alrinor_FldMit.MitSTATUS];
            LastName = fieldMit[alrinor_FldMit.MitNAME];
            FirstName = fieldMit[alrinor_FldMit.MitVORNAME];
            Street = fieldMit[alrinor_FldMit.MitSTRASSE];
            InfoLine = fieldMit[alrinor_FldMit.MitZUSATZ];
            Zip = fieldMit[alrinor_FldMit.MitPLZ];
            City = fieldMit[alrinor_FldMit.MitORT];
            Canton = fieldMit[alrinor_FldMit.MitKANTON];
            // The number is kept exactly as stored; GetVal applies AlrinorHelper.FormatSVN_CH on
            // every request.
            SVN_CH = fieldMit[alrinor_FldMit.MitAHVNEW];
            Gender = fieldMit[alrinor_FldMit.MitGESCHLECHT];
            Birthdate = AlrinorHelper.FromLDate(fieldMit[alrinor_FldMit.MitGEBURT]);
            Marital = fieldMit[alrinor_FldMit.MitZIVILSTAND];
            DateMarriage = AlrinorHelper.FromLDate(fieldMit[alrinor_FldMit.MitHEIRAT]);
            DateSeparation = AlrinorHelper.FromLDate(fieldMit[alrinor_FldMit.MitTRENNUNG]);
            Unit = fieldMit[alrinor_FldMit.MitGRUPPE];
            Division = fieldMit[alrinor_FldMit.MitABTEILUNG];
            Language = fieldMit[alrinor_FldMit.MitSPRACHE];
            JobLocation = fieldMit[alrinor_FldMit.MitARBEITSORT];
            JobPosition = fieldMit[alrinor_FldMit.MitSTELLUNG];
            WorkPermit = fieldMit[alrinor_FldMit.MitBEWILLIGUNG];
            WorkPermitFrom = AlrinorHelper.FromLDate(fieldMit[alrinor_FldMit.MitBEWVON]);
            WorkPermitUntil = AlrinorHelper.FromLDate(fieldMit[alrinor_FldMit.MitBEWBIS]);
            PhonePrivate = fieldMzu[alrinor_FldMzu.MzuTELEFONP];
            PhoneBusiness = fieldMzu[alrinor_FldMzu.MzuTELEFONG];
            MobilePrivate = fieldMzu[alrinor_FldMzu.MzuNATELP];
            MobileBusiness = fieldMzu[alrinor_FldMzu.MzuNATELG];
            MailPrivate = fieldMzu[alrinor_FldMzu.MzuEMAILP];
            MailBusiness = fieldMzu[alrinor_FldMzu.MzuEMAILG];
            AdrSalutation = fieldMzu[alrinor_FldMzu.MzuANREDE];
            LtrSalutation = fieldMzu[alrinor_FldMzu.MzuBRIEFANREDE];
            Nickname = fieldMzu[alrinor_FldMzu.MzuNICKNAME];
            Nationality = fieldMzu[alrinor_FldMzu.MzuHEIMATLAND];
            HomeTown = fieldMzu[alrinor_FldMzu.MzuHEIMATORT];
            HomeCanton = fieldMzu[alrinor_FldMzu.MzuHEIMATKT];
            Birthplace = fieldMzu[alrinor_FldMzu.MzuGEBURTSORT];
            ZemisNo = fieldMzu[alrinor_FldMzu.MzuZEMISNR];

            // The flags are laid out as three month slots followed by one quarter slot, four times
            // (indexes 0 to 15), with index 16 as the year slot.
            var evalPeriod = fieldMit[alrinor_FldMit.MitPERIODEN];
            // Slots start at 0, which means not valid. If the period value is null or its length
            // is not 17, every slot stays 0, so the employee is valid in no period.
            int[] perValids = new int[17];
            //12: number of month of a year, 3: number of month of a quarter
            if (evalPeriod?.ToString()?.Length == 17)
            {
                if (useMonth) //check each month of a year
                {
                    // Each quarter takes three month slots plus its own quarter slot, so the
                    // quarters start four indexes apart at 0, 4, 8 and 12.
                    int[] monthOfQuarter = { 0, 1 * 4, 2 * 4, 3 * 4 }; //first month of quarters
                    int firstIdx, quarterIdx, month = 0;
                    for (int i = 0; i < monthOfQuarter.Length; i++)  // index of quarter
                    {
                        firstIdx = monthOfQuarter[i];
                        // quarterIdx is both the loop bound for the three month slots and the index
                        // of the quarter's own slot.
                        quarterIdx = firstIdx + 3; // 3: number of month in one quarter
                        // j visits only the three month slots, so in this mode the quarter and
                        // year characters of the string are never read; those slots are derived
                        // from the months instead.
                        for (int j = firstIdx; j < quarterIdx; j++)
                        {
                            if (evalPeriod[j] != '0')
                            {
                                // The value is the month number 1 to 12, not the string index. For
                                // example, a non-'0' at index 5 (i = 1, firstIdx = 4) gives 1 + 3 + 1
                                // = 5, i.e. May.
                                month = 1 + (i * 3) + (j - firstIdx);
                                perValids[j] = month; //valid month
                                // Each later flagged month in the same quarter overwrites this
                                // slot, so it ends up holding the last valid month. For example,
                                // flags at indexes 0 and 1 leave slot 3 at 2.
                                perValids[quarterIdx] = month; //valid quarter
                                // The year slot also holds the last valid month overall and stays
                                // 0 only when no month flag in the whole string is set.
                                perValids[16] = month; //valid year
                            }
                        }
                    }
                }
                else
                {
                    // Without useMonth, each of the 17 characters is taken as given, including the
                    // quarter and year slots.
                    for (int i = 0; i < 17; i++)  // index of period
                    {
                        // This stores the position plus one rather than a month number. For
                        // example, a flag at index 4 gives 5 here, while the month branch gives 4
                        // (April). Only the test for a value above 0 means the same in both modes.
                        perValids[i] = evalPeriod[i] != '0' ? i + 1 : 0;
                    }
                }
            }
            // The array is assigned even when all slots are 0, so PerValid is never null after
            // construction.
            this.PerValid = perValids;

            JobStart = AlrinorHelper.FromLDate(fieldMit[alrinor_FldMit.MitEINTRITT]);
            JobFinish = AlrinorHelper.FromLDate(fieldMit[alrinor_FldMit.MitAUSTRITT]);
            // The count is the raw value minus 47. A raw value of 48 gives 1, and only raw values
            // above 48 give more than one employment and run the block below.
            JobYearCount = (int)fieldMit[alrinor_FldMit.MitEINTRITTE] - 47;
            // With a count of 1 or less, JobLastFrom and JobLastTo stay null and GetVal returns an
            // empty string for them.
            if (JobYearCount > 1)
            {
                JobLastFrom = AlrinorHelper.FromLDate(fieldMit[alrinor_FldMit.MitEINTRITT1]);
                JobLastTo = AlrinorHelper.FromLDate(fieldMit[alrinor_FldMit.MitAUSTRITT1]);
            }
        }

        /// <summary>
        /// Returns the display text for one field. Missing dates give an empty string, while a
        /// PersonField value not handled here gives null, so callers can tell the two apart.
        /// </summary>
        internal string GetVal(PersonField fldId)
        {

            switch (fldId)
            {
                case PersonField.PersonId:
                    return PersonId;
                case PersonField.LastName:
                    return LastName;
                case PersonField.FirstName:
                    return FirstName;
                case PersonField.Zip:
                    return Zip;
                case PersonField.City:
                    return City;
                case PersonField.Canton:
                    return Canton;
                case PersonField.Gender:
                    // Any Gender value other than cMALE, including an unset 0, is reported as "F".
                    return Gender == cMALE ? "M" : "F";
                case PersonField.SocialSecurityNumber:
                    // The stored number is reformatted on each call rather than cached.
                    return AlrinorHelper.FormatSVN_CH(SVN_CH);
                case PersonField.Birthdate:
                    // ToShortDateString uses the current thread culture, so the same date can
                    // render differently on machines with other regional settings.
                    return Birthdate?.ToShortDateString() ?? "";
                case PersonField.Unit:
                    return Unit;
                case PersonField.Division:
                    return Division;
                case PersonField.JobLocation:
                    return JobLocation;
                case PersonField.Street:
                    return Street;
                case PersonField.InfoLine:
                    return InfoLine;
                case PersonField.Marital:
                    return AlrinorHelper.FormatMarital(Marital);
                case PersonField.DateMarriage:
                    return DateMarriage?.ToShortDateString() ?? "";
                case PersonField.DateSeparation:
                    return DateSeparation?.ToShortDateString() ?? "";
                case PersonField.Language:
                    return Language;
                case PersonField.JobPosition:
                    return JobPosition;
                case PersonField.PhonePrivate:
                    return PhonePrivate;
                case PersonField.PhoneBusiness:
                    return PhoneBusiness;
                case PersonField.MobilePrivate:
                    return MobilePrivate;
                case PersonField.MobileBusiness:
                    return MobileBusiness;
                case PersonField.MailPrivate:
                    return MailPrivate;
                case PersonField.MailBusiness:
                    return MailBusiness;
                case PersonField.AdrSalutation:
                    return AdrSalutation;
                case PersonField.LtrSalutation:
                    return LtrSalutation;
                case PersonField.Nickname:
                    return Nickname;
                case PersonField.Nationality:
                    return Nationality;
                case PersonField.HomeTown:
                    return HomeTown;
                case PersonField.HomeCanton:
                    return HomeCanton;
                case PersonField.Birthplace:
                    return Birthplace;
                case PersonField.ZemisNo:
                    return ZemisNo;
                case PersonField.WorkPermit:
                    return AlrinorHelper.FormatPermit(WorkPermit);
                case PersonField.WorkPermitFrom:
                    return WorkPermitFrom?.ToShortDateString() ?? "";
                case PersonField.WorkPermitUntil:
                    return WorkPermitUntil?.ToShortDateString() ?? "";
                case PersonField.JobStart:
                    return JobStart?.ToShortDateString() ?? "";
                case PersonField.JobFinish:
                    return JobFinish?.ToShortDateString() ?? "";
                case PersonField.JobYearCount:
                    // The count is written as a plain integer, so a raw value below 48 shows up
                    // here as 0 or a negative number.
                    return $"{JobYearCount}";
                case PersonField.JobLastFrom:
                    return JobLastFrom?.ToShortDateString() ?? "";
                case PersonField.JobLastTo:
                    return JobLastTo?.ToShortDateString() ?? "";
                default:
                    break;
            }
            // Reached only through the default case, i.e. for a PersonField that has no mapping in
            // this class.
            return null;
        }
    }
}
