using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;
using System.Xml.Serialization;
using IxmeFen;
using IxmeFen.Defines;
using IxmeFen.WpfTax;
using IxmeFen.TaxDefines;                  

namespace IxmeFen.eZH
{


    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.zh.ch/xmlns/zh-taxdeclaration-it/ech3-0/6")]
    public class propertyMaintenanceCostsType
    {

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("maintenanceCostsDetail")]
        public maintenanceCostsDetailType[] maintenanceCostsDetail;


        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType = "integer")]
        public string? propertyNumberReference;           // DA-9.18.1.2 - Grundstück-Nr.

        /// <remarks/>
        public string? town;                      // DA-9.2.2 - €Ort - Gemeinde/Ort

        /// <remarks/>
        public string? street;                            // DA-9.2.5 - Strasse und Hausnummer der Liegenschaft


        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType = "integer")]
        public string? deductableCostsTotal;          // DA-9.18.5.2 - €KNS Anrechenbare Kosten total

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType = "integer")]
        public string? costAmountTotal;          // DA-9.18.4.2 Formel


        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IsUsed => maintenanceCostsDetail != null && (StringExt.IsUsed(costAmountTotal) || StringExt.IsUsed(deductableCostsTotal));

        // ##########################
        // CopySafe Constructors
        // ##########################

        public static propertyMaintenanceCostsType Create(ITblLine estLine, TblView tblCost)
        {
            propertyMaintenanceCostsType estSum = new();

            bool isStockwork                = estLine.LineNumber == "Ste";

            estSum.propertyNumberReference = isStockwork     ? "0"                   : estLine.LineNumber;
            estSum.town                    = estLine.GetXmlString(ECol_CHN_EST.City);
            estSum.street                  = estLine.GetXmlString(ECol_CHN_EST.Street);

            estSum.costAmountTotal         = tblCost.GTot[ECol_CHN_ESTcost.Invoice].GetXmlDecString();
            estSum.deductableCostsTotal    = tblCost.GTot[ECol_CHN_ESTcost.Deduct].GetXmlDecString();


            ITblLine[] ren = tblCost.Calc.TblLines.ToArray();
            var costList = new List<maintenanceCostsDetailType>();
            for (int i = 0; i < ren.Length; i++)
            {
                if (ren[i].IsActive)
                {
                    maintenanceCostsDetailType zeile = maintenanceCostsDetailType.Create(ren[i]);
                    if (zeile != null) costList.Add(zeile);
                }
            }
            if (costList.IsUsed()) estSum.maintenanceCostsDetail = costList.ToArray();


            return estSum.IsUsed ? estSum : null;
        }
    }



    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.zh.ch/xmlns/zh-taxdeclaration-it/ech3-0/6")]
    public class maintenanceCostsDetailType
    {

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType = "date")]
        public DateTime date;

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool dateSpecified;

        /// <remarks/>
        public string? typeOfMaintanance;      // DA-9.18.2.2 - €Nat - Art des Unterhalts (Unterhalt/Verwaltung/Abschreibung)

        /// <remarks/>
        public string? costRecipient;      // DA-9.18.3.2 - €KPL - Zahlungsempfänger

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType = "integer")]
        public string? costAmount;          // DA-9.18.4.2 - €KNB
            

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType = "integer")]
        public string? percentageIncreasingValue;     // DA-9.18.5.2 - €KRP - Anteil wertvermehrende Kosten

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType = "integer")]
        public string? deductableCosts;      // DA-9.18.5.2 - €KNS - Anrechenbare Kosten


        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IsUsed => StringExt.IsUsed(typeOfMaintanance) || StringExt.IsUsed(costRecipient) || StringExt.IsUsed(costAmount) || StringExt.IsUsed(deductableCosts);


        // ##########################
        // CopySafe Constructors
        // ##########################

        public static maintenanceCostsDetailType Create(ITblLine tblLine)
        {
            maintenanceCostsDetailType zeile = new();

            zeile.date                     = tblLine.GetXmlDateTime(ECol_CHN_ESTcost.Date);
            zeile.dateSpecified            = zeile.date != DateTime.MinValue;

            zeile.typeOfMaintanance        = tblLine.GetXmlString(ECol_CHN_ESTcost.Type);
            zeile.costRecipient            = tblLine.GetXmlString(ECol_CHN_ESTcost.Recipient);
            
            zeile.costAmount               = tblLine.GetXmlIntString(ECol_CHN_ESTcost.Invoice);
            zeile.percentageIncreasingValue = tblLine.GetXmlIntString(ECol_CHN_ESTcost.Percent);
            zeile.deductableCosts           = tblLine.GetXmlIntString(ECol_CHN_ESTcost.Deduct);

            return zeile.IsUsed ? zeile : null;
        }
    }




    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.zh.ch/xmlns/zh-taxdeclaration-it/ech3-0/6")]
    public class earningsDetailType
    {
        /// <remarks/>
        public string? floor;           // DA-9.11.2.2 - 	Geschoss

        /// <remarks/>
        public string? numberOfRoomsOrOfficeArea;// DA-9.11.3.2 - €AZm - Anzahl Zimmer oder Bürofläche

        /// <remarks/>
        public string? tenant;    // DA-9.11.1.2 - €Nam - Name Mieter

        /// <remarks/>
        public string? durationOfRent;         // DA-9.11.9.2 - €Ddm - Mietdauer

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType = "integer")]
        public string? rentEarningsPrivate;     // DA-9.11.5.2 - €pET.p> En privé

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType = "integer")]
        public string? rentEarningsBusiness;   // DA-9.11.6.2 - €pET.b> combiné


        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IsUsed => StringExt.IsUsed(tenant) || StringExt.IsUsed(durationOfRent) || StringExt.IsUsed(rentEarningsPrivate) || StringExt.IsUsed(rentEarningsBusiness);


        // ##########################
        // CopySafe Constructors
        // ##########################

        public static earningsDetailType Create( ITblLine tblLine)
        {
            earningsDetailType zeile = new();

            zeile.floor            = tblLine.GetXmlString(ECol_CHN_ESTrent.Level);
            zeile.numberOfRoomsOrOfficeArea       = tblLine.GetXmlString(ECol_CHN_ESTrent.Space);
            zeile.tenant           = tblLine.GetXmlString(ECol_CHN_ESTrent.Name);           //  Name>
            zeile.durationOfRent   = tblLine.GetXmlString(ECol_CHN_ESTrent.Duration);        //  Mietdauer>
            zeile.rentEarningsPrivate        = tblLine.GetXmlIntString(ECol_CHN_ESTrent.Private);   //  En privé>
            zeile.rentEarningsBusiness       = tblLine.GetXmlIntString(ECol_CHN_ESTrent.Trade);      //  Combiné>

            return zeile.IsUsed ? zeile : null;
        }
    }


}
