/*
 * Holds the full field list of the current person and maps EFld numbers to positions in it.
 * BuildMapping turns column names into a table from EFld value to column index and marks the
 * record as initialised. Populate stores values only once a mapping exists, and marks the record
 * valid when a non-empty list arrived. Invalidate clears the values but keeps the mapping, and
 * GetValue looks a field up through the table.
 */
using System.Data.OleDb;

namespace OBTANOR
{
    /// <summary>
    /// Liste Feld-Werte zu einem Datensatz
    /// </summary>
    public class PrsRecCur
    {
        #region Properties

        /// <summary>
        /// Set by the first BuildMapping and never reset here, so the mapping survives Invalidate.
        /// </summary>
        public bool IsInit { get; private set; } = false;

        /// <summary>
        /// True only while values from Populate are held. Callers check it before GetValue, because
        /// the map is null until BuildMapping runs.
        /// </summary>
        public bool IsValid { get; private set; } = false;

        private string[] m_fldValues;
        private string[] m_fldNames = null;
        /// <summary>
        /// Indexed by EFld value, holding the column position or -1.
        /// </summary>
        private int[] m_fldMap = null;

        #endregion

        #region Constants

        /// <summary>
        /// A name matched by no case keeps this value and is not stored, so slot 61 stays -1.
        /// </summary>
        private const int cMaxIndex = 61; // ObtaNor.EFld: max index = 60
        /// <summary>
        /// One slot for each index from 0 to 61.
        /// </summary>
        private const int cMaxFields = 62;

        #endregion

        #region Public methods

        /// <summary>
        /// A field with no matching column, or a number that no field uses, gives an empty string.
        /// </summary>
        public string GetValue(EFld adrFld)
        {
            // EFld.LastName is 1, and with PersonPebeData's names m_fldMap[1] is 3, so the fourth
            // value is returned.
            int fldIdx = m_fldMap[(int)adrFld];
            return fldIdx < 0 ? string.Empty : m_fldValues[fldIdx];
        }

        public void Populate(string[] fldValues, string[] fldNames)
        {
            // Names, when given, rebuild the mapping on every call, so a new column order takes
            // effect at once.
            if (fldNames != null && fldNames.Length > 0)
            {
                BuildMapping(fldNames);
            }

            // Values are ignored until a mapping exists. Null values, as from Invalidate, drop the
            // old array and make IsValid false.
            if (IsInit)
            {
                m_fldValues = fldValues;
                IsValid = m_fldValues?.Length > 0;
            }
        }

        public void Invalidate()
        {
            // Before any mapping exists this changes nothing, and IsValid is still false from its
            // initial value.
            Populate(null, null);
        }

        #endregion

        #region Raw index mapping

        public void BuildMapping(string[] fldNames)
        {
            // Position i in this array is the column index in each value array.
            m_fldNames = fldNames; // 0: ID, 1: NAME, ...
            // Entries start at -1 (no column), so an EFld without a matching column gives "".
            m_fldMap = new int[cMaxFields];
            Array.Fill(m_fldMap, -1);

            int prsIndex = cMaxIndex;
            // With PersonPebeData's names, Vorname at position 2 sets m_fldMap[2] to 2 and Name at
            // 3 sets m_fldMap[1] to 3. Land at 7 matches no case and is skipped.
            for (int i = 0; i < m_fldNames.Length; i++)
            {
                prsIndex = cMaxIndex;
                // Matching is exact and case-sensitive, so a column named NAME does not map to
                // LastName. If a name repeats, the later column wins.
                switch (m_fldNames[i])
                {
                    case "ID":
                        prsIndex = (int)EFld.PersonId;
                        break;
                    case "Name":
                        prsIndex = (int)EFld.LastName;
                        break;
                    case "Vorname":
                        prsIndex = (int)EFld.FirstName;
                        break;
                    case "Strasse":
                        prsIndex = (int)EFld.Street;
                        break;
                    case "Zusatz":
                        prsIndex = (int)EFld.InfoLine;
                        break;
                    case "Plz":
                        prsIndex = (int)EFld.Zip;
                        break;
                    case "Ort":
                        prsIndex = (int)EFld.City;
                        break;
                    case "Kanton":
                        prsIndex = (int)EFld.Canton;
                        break;
                    case "Geburt":
                        prsIndex = (int)EFld.Birthdate;
                        break;
                    case "AHVnew":
                        prsIndex = (int)EFld.SVN_CH;
                        break;
                    case "Geschlecht":
                        prsIndex = (int)EFld.Gender;
                        break;
                    case "Zivilstand":
                        prsIndex = (int)EFld.Marital;
                        break;
                    case "Heirat":
                        prsIndex = (int)EFld.DateMarriage;
                        break;
                    case "Trennung":
                        prsIndex = (int)EFld.DateSeparation;
                        break;
                    case "Gruppe":
                        prsIndex = (int)EFld.Unit;
                        break;
                    case "Abteilung":
                        prsIndex = (int)EFld.Division;
                        break;
                    case "Sprache":
                        prsIndex = (int)EFld.Language;
                        break;
                    case "Arbeitsort":
                        prsIndex = (int)EFld.JobLocation;
                        break;
                    case "Stellung":
                        prsIndex = (int)EFld.JobPosition;
                        break;
                    case "TelP":
                        prsIndex = (int)EFld.PhonePrivate;
                        break;
                    case "TelG":
                        prsIndex = (int)EFld.PhoneBusiness;
                        break;
                    case "MobileP":
                        prsIndex = (int)EFld.MobilePrivate;
                        break;
                    case "MobileG":
                        prsIndex = (int)EFld.MobileBusiness;
                        break;
                    case "eMailP":
                        prsIndex = (int)EFld.MailPrivate;
                        break;
                    case "eMailG":
                        prsIndex = (int)EFld.MailBusiness;
                        break;
                    case "Anrede":
                        prsIndex = (int)EFld.AdrSalutation;
                        break;
                    case "Briefanrede":
                        prsIndex = (int)EFld.LtrSalutation;
                        break;
                    case "Nickname":
                        prsIndex = (int)EFld.Nickname;
                        break;
                    case "Heimatland":
                        prsIndex = (int)EFld.Nationality;
                        break;
                    case "Heimatort":
                        prsIndex = (int)EFld.HomeTown;
                        break;
                    case "Heimatkanton":
                        prsIndex = (int)EFld.HomeCanton;
                        break;
                    case "Geburtsort":
                        prsIndex = (int)EFld.Birthplace;
                        break;
                    case "ZemisNr":
                        prsIndex = (int)EFld.ZemisNo;
                        break;
                    case "WorkPermit":
                        prsIndex = (int)EFld.WorkPermit;
                        break;
                    case "WorkPermitFrom":
                        prsIndex = (int)EFld.WorkPermitFrom;
                        break;
                    case "WorkPermitUntil":
                        prsIndex = (int)EFld.WorkPermitUntil;
                        break;
                    case "JobStart":
                        prsIndex = (int)EFld.JobStart;
                        break;
                    case "PaymentIBAN":
                        prsIndex = (int)EFld.PaymentIBAN;
                        break;
                }

                // Only real matches are stored; the default cMaxIndex marks no match.
                if (prsIndex < cMaxIndex)
                {
                    m_fldMap[prsIndex] = i;
                }
            }
            // Set even when no name matched, in which case GetValue returns an empty string for
            // every field.
            IsInit = true;
        }

        #endregion
    }
}
