using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;
using IxmeFen.Defines;
using IxmeFen.WpfControls;
using IxmeFen.WpfTax;

namespace IxmeFen.eZH
{
    [Serializable]
    [GeneratedCode("xsd", "4.8.3928.0")]
    [DesignerCategory("code")]
    [XmlType(Namespace = "http://www.ech.ch/xmlns/eCH-0044-f/4")]
    public class personIdentificationType
    {
        public ulong vn;
        [XmlIgnore]
        public bool vnSpecified;
        public namedPersonIdType localPersonId;
        [XmlElement("otherPersonId")]
        public namedPersonIdType[] otherPersonId;
        [XmlElement("euPersonId")]
        public namedPersonIdType[] euPersonId;
        [XmlElement(DataType = "token")]
        public string officialName;
        [XmlElement(DataType = "token")]
        public string firstName;
        [XmlElement(DataType = "token")]
        public string originalName;
        public sexType sex;
        [XmlIgnore]
        public bool sexSpecified;
        public datePartiallyKnownType dateOfBirth;

        [XmlIgnore]
        public bool IsUsed
        {
            get { return officialName.IsUsed() && firstName.IsUsed(); }
        }

        public static personIdentificationType CreateTaxPrs(ref List<string> errResult, string errPrefix, AdrFormatter adrFormatter)
        {
            // Auswertung Teilsätze im Formatter erfolgt für jede Person einmal, daher Nutzung vom idealen Formatter
            personIdentificationType personIdentification = new personIdentificationType();
            personIdentification.officialName = adrFormatter.LastName;
            personIdentification.firstName = adrFormatter.FirstName;
            if (personIdentification.IsUsed) return personIdentification;
            errResult.Add(errPrefix + " Name unvollständig");
            return null; // zu leere Personen werden nicht exportiert
        }

        public static personIdentificationType CreateTaxPrs(ref List<string> errResult, string errPrefix, ITaxCell[] colCells)
        {
            personIdentificationType personIdentification = new personIdentificationType();
            if (colCells != null && colCells.Length == 1)
            {
                personIdentification.officialName = colCells[0]?.GetXmlString();
                personIdentification.firstName = "X";
            }

            if (colCells != null && colCells.Length == 4)
            {
                personIdentification.officialName = colCells[0]?.GetXmlString();
                personIdentification.firstName = colCells[1]?.GetXmlString();
                personIdentification.dateOfBirth = datePartiallyKnownType.CreateDate(colCells[2]);
                // AHV-Nummer
                if (colCells[3]?.IsContent == true)
                {
                    if (colCells[3].StringVal.Length > 12)
                    {
                        try
                        {
                            personIdentification.vn = ulong.Parse(colCells[3].StringVal.Replace(".", ""));
                            personIdentification.vnSpecified = personIdentification.vn != 0;
                        }
                        catch
                        {
                        }
                    }
                }
            }
            if (personIdentification.IsUsed) return personIdentification;
            errResult.Add(errPrefix + " Name/Geburtsdatum unvollständig");
            return null; // zu leere Personen werden nicht exportiert
        }

        public static personIdentificationType CreatePgyChild(ref List<string> errResult, string errPrefix, ITaxCell[] colCells)
        {
            personIdentificationType personIdentification = new personIdentificationType();
            if (colCells != null && colCells.Length == 4)
            {
                personIdentification.officialName = colCells[0]?.GetXmlString();
                personIdentification.firstName = colCells[1]?.GetXmlString();
                // Geburtsdatum der Kinder
                if (colCells[2]?.IsContent == true)
                {
                    if (colCells[2].DateOnlyVal.Year > 1900)
                    {
                        personIdentification.dateOfBirth = datePartiallyKnownType.CreateDate(colCells[2]);
                    }
                }
            }

            if (personIdentification.IsUsed) return personIdentification;
            errResult.Add(errPrefix + " Name/Geburtsdatum unvollständig");
            return null; // zu leere Personen werden nicht exportiert
        }

        public static personIdentificationType CreatePgyPrs(ref List<string> errResult, string errPrefix, ITaxCell[] colCells, bool isAlimony)
        {
            personIdentificationType personIdentification = new personIdentificationType();
            if (colCells != null && colCells.Length == 4)
            {
                personIdentification.officialName = colCells[0]?.GetXmlString();
                personIdentification.firstName = colCells[1]?.GetXmlString();
                // Geburtsdatum / Alter
                if (colCells[2]?.IsContent == true && colCells[2].DateOnlyVal.Year > 1900)
                {
                    personIdentification.dateOfBirth = datePartiallyKnownType.CreateYear(colCells[2].DateOnlyVal.Year);
                }
                else
                {
                    if (colCells[3]?.IsContent == true && colCells[3].Int32Val > 1900)
                    {
                        personIdentification.dateOfBirth = datePartiallyKnownType.CreateYear(colCells[3].Int32Val);
                    }
                }
                // Bei Unterhaltszahlungen ist das Geburtsdatum freiwillig
                if (!isAlimony && personIdentification.dateOfBirth == null) errResult.Add(errPrefix + " Geburtsjahr fehlt");
            }

            if (personIdentification.IsUsed) return personIdentification;
            errResult.Add(errPrefix + " Name unvollständig");
            return null; // zu leere Personen werden nicht exportiert
        }
    }
}
