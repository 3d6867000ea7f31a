/*
 * Reads PebeMitDaten.csv, semicolon-separated with a header line, for PersonCsvBase and reshapes
 * values while splitting. After removing quotes, ReadAllFields shortens the birth date,
 * upper-cases the gender and removes dots from AHVnew. It also prefixes foreign zip codes with a
 * country mark and turns the marital status text into a number. The browse list and AdrGetAddresse
 * both see the converted values.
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
    /// Datenbank-Zugriff für jur. Personen (PEBE)
    /// </summary>
    [ComVisible(true)]
    [Guid("BD4D9E17-38D3-462D-9F4F-47AFCD29098A")]
    public class PersonPebeData : PersonCsvBase
    {
        enum eCsv
        {
            /// <summary>
            /// Column order of the file. Land, Status, Beschäftigungsgrad, SUVACode and the two
            /// Anstellungs columns have no EFld counterpart.
            /// </summary>
            ID = 0, Anrede, Vorname, Name, Strasse, Plz, Ort, Land, MobileP, eMailP,
            Geschlecht, Geburt, AHVnew, Zivilstand, Stellung, Status, JobStart,
            Beschäftigungsgrad, SUVACode, AnstellungsArt, AnstellungsBez, WorkPermit, Heimatland,
            PaymentIBAN,
        }
        #region Constants

        const string cFileName = "PebeMitDaten.csv";
        const char cDelimiter = ';';

        #endregion

        public PersonPebeData()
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
                        field = field.Substring(1, field.Length - 2);
                        fields[i] = field;
                    }
                }
            }

            // Keeps only the first 10 characters; a shorter value throws
            // ArgumentOutOfRangeException.
            fields[(int)eCsv.Geburt] = fields[(int)eCsv.Geburt].Substring(0, 10);   // Geburtstag
            // Gender is upper-cased, and the next step removes every dot from AHVnew, so 12.34
            // becomes 1234.
            fields[(int)eCsv.Geschlecht] = fields[(int)eCsv.Geschlecht].ToUpper();  // Geschlecht

            // CH AHV
            fields[(int)eCsv.AHVnew] = fields[(int)eCsv.AHVnew].Replace(".", "");   // '.' entfernen
            // A foreign zip gets a country prefix, e.g. DE and 10115 give "D-10115".
            var zip = fields[(int)eCsv.Plz];
            var country = fields[(int)eCsv.Land];
            // An empty country leaves the zip as it is, and CH also leaves it unchanged. DE, AT,
            // FR and IT use their first letter. Any other code uses its first two characters, so
            // LI and 9490 give LI-9490.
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
            // The status text must match exactly, case included; any other or empty text becomes
            // 0, the same as ledig.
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
            // The browse slots labelled Unit and Division get gender and position here; this
            // file's columns include neither Gruppe nor Abteilung.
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
        /// <summary>
        /// The ID is trimmed before wrapping, so a file value of ' 7' is still excluded by the list
        /// 7|.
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
