/*
 * Reads SkiSchuleMitDaten.txt, a comma-separated file without a header line, for PersonCsvBase.
 * ReadAllFields strips quotes and converts gender, AHVnew, zip and marital status as
 * PersonPebeData does, but leaves the birth date as found. The browse list shows gender and
 * position in its last two named slots.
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
    /// Datenbank-Zugriff für Skilehrer (SkiSchuleMitDaten.txt)
    /// </summary>
    [ComVisible(true)]
    [Guid("9F133758-AEBA-4428-8BA0-488A06E8153B")]
    public class PersonSkiData : PersonCsvBase
    {
        /// <summary>
        /// Fifteen columns in file order. ReadAllFields reads up to index 13 and GetBrwFields up to
        /// 14, so a shorter line throws. Land has no EFld counterpart.
        /// </summary>
        enum eCsv { ID = 0, Anrede, Name, Vorname, Strasse, Plz, Ort, Land, MobileP, eMailP, Geschlecht, Geburt, AHVnew, Zivilstand, Stellung, }
        #region Constants

        const string cFileName = "SkiSchuleMitDaten.txt";
        const char cDelimiter = ',';

        #endregion

        /// <summary>
        /// No header, so CsvHelper stores the first line as a record too.
        /// </summary>
        public PersonSkiData()
            : base(cFileName, (int)eCsv.ID, typeof(eCsv), false)
        {
        }

        protected override string[] ReadAllFields(string csvLine)
        {
            // Splitting on ',' happens first; a field that starts with a quote then loses its
            // first and last character.
            string[] fields = csvLine.Split(cDelimiter);
            // Strings and dates from CSV need to be converted for correct display in browser
            for (int i = 0; i < fields?.Length; i++)
            {
                if (fields[i]?.Length > 0)
                {
                    var field = fields[i];
                    if (field.StartsWith("\"")) // Stringwert im Kolonne gekapselt
                    {
                        field = field.Substring(1, field.Length - 2);
                        fields[i] = field;
                    }
                }
            }

            // Upper-cases the gender, then the next step removes every dot from AHVnew, so 12.34
            // becomes 1234.
            fields[(int)eCsv.Geschlecht] = fields[(int)eCsv.Geschlecht].ToUpper();  // Geschlecht

            // CH AHV
            fields[(int)eCsv.AHVnew] = fields[(int)eCsv.AHVnew].Replace(".", "");   // '.' entfernen
            // A foreign zip gets a country prefix, e.g. AT and 1010 give "A-1010".
            var zip = fields[(int)eCsv.Plz];
            var country = fields[(int)eCsv.Land];
            // An empty country keeps the zip and CH keeps it unprefixed. DE, AT, FR and IT get a
            // one-letter prefix, and any other code its first two letters, so FL and 9490 give
            // FL-9490.
            if (country?.Length > 0)
            {
                if (country != "CH")
                {
                    if ((country == "DE") || (country == "AT") || (country == "FR") || (country == "IT"))
                    {
                        zip = country.Substring(0, 1) + "-" + zip;
                    }
                    else
                    {
                        zip = country.Substring(0, 2) + "-" + zip;
                    }
                }
                fields[(int)eCsv.Plz] = zip;
            }

            // Strings in Zahlen umwandeln
            var marital = fields[(int)eCsv.Zivilstand];
            // Case-sensitive match; anything else, an empty value included, maps to 0 like ledig.
            switch (marital)
            {
                case "ledig":
                    marital = "0";
                    break;
                case "verheiratet":
                    marital = "1";
                    break;
                case "verwittwet":
                    marital = "2";
                    break;
                case "geschieden":
                    marital = "3";
                    break;
                case "getrennt":
                    marital = "4";
                    break;
                default:
                    marital = "0";
                    break;
            }
            fields[(int)eCsv.Zivilstand] = marital;

            return fields;
        }


        protected override string[] GetBrwFields(string[] csvFields)
        {
            return new string[] { // PersonId, LastName, FirstName, Zip, City, Birthdate, Unit, Division
                csvFields[(int)eCsv.ID],
                csvFields[(int)eCsv.Name],
                csvFields[(int)eCsv.Vorname],
                csvFields[(int)eCsv.Plz],
                csvFields[(int)eCsv.Ort],
                csvFields[(int)eCsv.Geburt],
                csvFields[(int)eCsv.Geschlecht],
                csvFields[(int)eCsv.Stellung],
                null
            };
        }
        protected override bool CheckInclude(string[] csvFields, string mitExcludes)
        {
            // With the exclude list 3|12|, the search text is |3|12|. ID 12 gives |12| and is left
            // out, while ID 2 gives |2|, which is not found, so it stays.
            string id = "|" + csvFields[(int)eCsv.ID].Trim() + "|";
            return (("|" + mitExcludes).IndexOf(id) < 0);
        }
    }
}
