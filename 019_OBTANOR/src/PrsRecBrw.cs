/*
 * Read-only view of one browse row for the person dialog. The named properties read fixed
 * positions 0 to 7 of the array given to the constructor. The constructor keeps a reference to the
 * caller's array.
 */
using System.Data.OleDb;

namespace OBTANOR
{
    /// <summary>
    /// Liste Feld-Werte zu einem Datensatz
    /// </summary>
    public class PrsRecBrw
    {
        // 0: ID, 1: NAME, 2: VORNAME, 3: PLZ, 4: ORT, 5: GEBURT, 6: GRUPPE, 7: ABTEILUNG, 8: <spare>
        private string[] m_fldValues;
        /// <summary>
        /// Nine slots: the eight named fields plus the spare.
        /// </summary>
        public const int FldCount = 9;

        public string PersonId { get => m_fldValues[0]; }
        public string LastName { get => m_fldValues[1]; }
        public string FirstName { get => m_fldValues[2]; }
        public string Zip { get => m_fldValues[3]; }
        public string City { get => m_fldValues[4]; }
        public string Birthdate { get => m_fldValues[5]; }
        public string Unit { get => m_fldValues[6]; }
        public string Division { get => m_fldValues[7]; }

        public PrsRecBrw(string[] fldValues)
        {
            m_fldValues = fldValues;
        }
    }
}
