/*
 * Reads the semicolon-separated Adressen.csv, which has a header line, for PersonCsvBase. The eCsv
 * enum gives the column order, and its member names are the labels that PrsRecCur maps to EFld
 * fields. The overrides strip surrounding quotes, pick the browse columns and apply the exclude
 * list.
 */
using System;
using System.Linq;
using System.Runtime.InteropServices;

using System.Data.OleDb;
using System.Windows;
using System.Windows.Controls;

namespace OBTANOR
{
    /// <summary>
    /// Daten-Zugriff für Zivilpersonen/Mitarbeiter CSV-Datei (Adressen.csv)
    /// </summary>
    [ComVisible(true)]
    [Guid("A6102336-FE5B-48A3-8BDB-820A9899691C")]
    public class PersonCsvData : PersonCsvBase
    {
        enum eCsv
        {
            /// <summary>
            /// Position in this list is the column index in a line. AHVold and the Sort and KeyTxt
            /// columns have no EFld counterpart, so AdrGetAddresse cannot return them.
            /// </summary>
            ID = 0, Name, Vorname, Strasse, Zusatz, Plz, Ort, Kanton, Geburt, AHVold, AHVnew, Geschlecht, Zivilstand, Heirat,
            Trennung, Gruppe, Abteilung, Sprache, Arbeitsort, Stellung, Sort1, Sort2, Sort3, TelP, TelG, MobileP, MobileG,
            eMailP, eMailG, Anrede, Briefanrede, Nickname, Heimatland, Heimatort,
            Heimatkanton, Geburtsort, ZemisNr, KeyTxt1, KeyTxt2, KeyTxt3, KeyTxt4, KeyTxt5, KeyTxt6,
        }
        #region Constants

        const string cFileName = "Adressen.csv";
        const char cDelimiter = ';';

        #endregion

        public PersonCsvData()
            : base(cFileName, (int)eCsv.ID, typeof(eCsv), true)
        {
        }

        protected override string[] ReadAllFields(string csvLine)
        {
            string[] fields = csvLine.Split(cDelimiter);
            // Strings and dates from CSV need to be converted for correct display in browser
            for (int i = 0; i < fields?.Length; i++)
            {
                if (fields[i]?.Length > 0)
                {
                    var field = fields[i];
                    if (field.StartsWith("\"")) // Stringwert im Kolonne gekapselt
                    {
                        // Drops the first and last character, so a value written inside double
                        // quotes keeps only the text between them.
                        field = field.Substring(1, field.Length - 2);
                        fields[i] = field;
                    }
                }
            }
            return fields;
        }

        protected override string[] GetBrwFields(string[] csvFields)
        {
            // Nine entries to fill PrsRecBrw's nine slots, the last being the spare.
            return new string[] { // PersonId, LastName, FirstName, Zip, City, Birthdate, Unit, Division
                csvFields[(int)eCsv.ID],
                csvFields[(int)eCsv.Name],
                csvFields[(int)eCsv.Vorname],
                csvFields[(int)eCsv.Plz],
                csvFields[(int)eCsv.Ort],
                csvFields[(int)eCsv.Geburt],
                csvFields[(int)eCsv.Gruppe],
                csvFields[(int)eCsv.Abteilung],
                null
            };
        }
        /// <summary>
        /// With the exclude list 5|7| the search text is |5|7|, which contains |7|, so record 7
        /// returns false and is left out.
        /// </summary>
        protected override bool CheckInclude(string[] csvFields, string mitExcludes)
        {
            // IDs are matched as "|ID|" against the '|'-terminated exclude list, so "1" is not
            // left out by "21|".
            string id = "|" + csvFields[(int)eCsv.ID].Trim() + "|";
            return (("|" + mitExcludes).IndexOf(id) < 0);
        }
    }
}
