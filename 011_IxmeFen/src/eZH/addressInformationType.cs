using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;
using IxmeFen.WpfControls;
using IxmeFen.WpfTax;

namespace IxmeFen.eZH
{
    [Serializable]
    [GeneratedCode("xsd", "4.8.3928.0")]
    [DesignerCategory("code")]
    [XmlType(Namespace = "http://www.ech.ch/xmlns/eCH-0010-f/6")]
    public class addressInformationType
    {
        [XmlElement(DataType = "token")]
        public string addressLine1;
        [XmlElement(DataType = "token")]
        public string addressLine2;
        [XmlElement(DataType = "token")]
        public string street;
        [XmlElement(DataType = "token")]
        public string houseNumber;
        [XmlElement(DataType = "token")]
        public string dwellingNumber;
        public uint postOfficeBoxNumber;
        [XmlIgnore]
        public bool postOfficeBoxNumberSpecified;
        [XmlElement(DataType = "token")]
        public string postOfficeBoxText;
        [XmlElement(DataType = "token")]
        public string locality;
        [XmlElement(DataType = "token")]
        public string town;
        [XmlElement("foreignZipCode", typeof(string), DataType = "token")]
        [XmlElement("swissZipCode", typeof(uint))]
        [XmlElement("swissZipCodeAddOn", typeof(string))]
        [XmlElement("swissZipCodeId", typeof(int))]
        [XmlChoiceIdentifier("ItemsElementName")]
        public object[] Items;
        [XmlElement("ItemsElementName")]
        [XmlIgnore]
        public ItemsChoiceType[] ItemsElementName;
        public countryType country;

        [XmlIgnore]
        public bool IsUsed
        {
            get { return town.IsUsed(); }
        }

        public static addressInformationType CreateMail(ref List<string> errResult, string errPrefix, AdrFormatter adrFormatter)
        {
            // Auswertung Teilsätze im Formatter erfolgt für jede Adresse einmal, daher Nutzung vom idealen Formatter
            addressInformationType adrInfo = new addressInformationType();
            // Strasse
            string[] strBldg = adrFormatter.GetStreetBuilding();
            adrInfo.street = strBldg[0];
            adrInfo.houseNumber = strBldg[1].IsUsed() ? strBldg[1] : "-";
            adrInfo.postOfficeBoxText = adrFormatter.AdrPOBox;
            adrInfo.addressLine1 = adrFormatter.AdrLine;
            if (adrFormatter.AdrZip.IsUsed())
            {
                if (adrFormatter.AdrZip.Length == 4)
                {
                    // als Postleitzahlen fester Länge sind nur vierstellige Zahlen zulässig
                    adrInfo.ItemsElementName = new ItemsChoiceType[] { ItemsChoiceType.swissZipCode };
                    adrInfo.Items = new object[] { (uint)adrFormatter.AdrZip.ToInteger() };
                }
                else
                {
                    adrInfo.ItemsElementName = new ItemsChoiceType[] { ItemsChoiceType.foreignZipCode };
                    adrInfo.Items = new object[] { adrFormatter.AdrZip };
                }
            }
            adrInfo.town = adrFormatter.AdrTown;
            if (adrInfo.IsUsed) return adrInfo;
            errResult.Add($"{errPrefix} Adresse > fehlt/unvollständig");
            return null; // zu leere Adressen werden nicht exportiert
        }

        public static addressInformationType CreateMail(ref List<string> errResult, string errPrefix, ITaxCell[] colCells)
        {
            // Auswertung Adress-Felder erfolgt für jede Spalte einmal
            addressInformationType adrInfo = new addressInformationType();
            if (colCells != null && colCells.Length == 1)
            {
                // Strasse und Hausnummer eventuell trennen
                string[] strBldg = AdrFormatter.GetStreetBuilding(colCells[0]?.StringVal, null);
                adrInfo.street = strBldg[0];
                adrInfo.houseNumber = strBldg[1];
                if (colCells[0] != null)
                {
                    adrInfo.ItemsElementName = new ItemsChoiceType[] { ItemsChoiceType.swissZipCode };
                    adrInfo.Items = new object[] { 9999u };
                }
                adrInfo.town = "Ort";
            }
            else if (colCells != null && colCells.Length == 8)
            {
                // Strasse und Hausnummer eventuell trennen
                string[] strBldg = AdrFormatter.GetStreetBuilding(colCells[0]?.StringVal, colCells[1]?.StringVal);
                adrInfo.street = strBldg[0];
                adrInfo.houseNumber = strBldg[1];
                // Rest
                adrInfo.postOfficeBoxText = colCells[2]?.GetXmlString();
                if (colCells[3]?.GetXmlString()?.Length > 3)
                {
                    adrInfo.addressLine1 = "c/o";
                    adrInfo.addressLine2 = colCells[3]?.GetXmlString();
                }
                else
                {
                    adrInfo.addressLine1 = colCells[4]?.GetXmlString();
                    adrInfo.addressLine2 = colCells[5]?.GetXmlString();
                }
                if (colCells[6] != null)
                {
                    // als Postleitzahlen fester Länge sind nur vierstellige Zahlen zulässig
                    adrInfo.ItemsElementName = new ItemsChoiceType[] { ItemsChoiceType.swissZipCode };
                    adrInfo.Items = new object[] { (uint)colCells[6].Int32Val };
                }
                adrInfo.town = colCells[7]?.GetXmlString(); // Ort
            }
            if (!adrInfo.IsUsed) return null;
            return adrInfo;
        }

        public static addressInformationType CreateLine(ITaxCell adrCell)
        {
            string adrLine = AdrFormatter.GetAdrDisplay(adrCell?.StringVal);
            if (adrLine.IsUsed())
            {
                return new addressInformationType() {addressLine1 = adrLine};
            }

            return null;
        }
    }
}
