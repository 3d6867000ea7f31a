/*
 * Writes tax-person records shown in a grid control as spreadsheet rows with 23 fixed columns.
 * SetObjData must first supply the address-person list, because each row looks up its matching
 * address record there. ExportItems filters the grid items, stores the header width in m_colCount,
 * builds one row per item with GetXlsRow and hands header and rows to PersistXls. The tax year and
 * the previous year are derived from the clock when the exporter is created.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Design;
using System.Windows;
using Microsoft.Win32;
using OfficeOpenXml;
using OfficeOpenXml.Style;
using IxmeFen.Defines;
using IxmeFen.IniData;
using IxmeFen.Localizer;
using IxmeFen.Model;
using IxmeFen.Objects;
using IxmeFen.WpfGridCtrl;
using IxmeFen.WuiTaxation;
using IxmeFen.XamlControls;
using IxmeFen.XamlMvvm;
using IxmeFen.Mvvm;

namespace IxmeFen.Xls
{
    /// <summary>
    /// Gibt die Tax-Daten im xls-Format aus.
    /// </summary>
    public class TaxAdrExport : DxDataExport
    {
        /// <summary>
        /// Width of each row array; ExportItems sets it from the header length before any GetXlsRow
        /// call, so GetXlsRow depends on ExportItems having run first.
        /// </summary>
        private int m_colCount;

        public TaxAdrExport(IGridCtrl gridCtrl) : base(gridCtrl) { }

        #region ---------- TaxExport Spezielles ----------

        /// <summary>
        /// Fixed when the instance is constructed: an exporter created in year Y uses Y-1 as tax
        /// year and Y-2 as previous year.
        /// </summary>
        private int TaxYear { get; } = DateTime.Now.Year - 1;
        private int PrvYear { get; } = DateTime.Now.Year - 2;

        private IObjList AdrPrsList { get; set; }
        private IObjList TaxPrsList { get; set; }

        /// <summary>
        /// Must be called before ExportItems; without an address list the export returns without
        /// writing anything.
        /// </summary>
        public void SetObjData(IObjList adrPrsList, IObjList taxPrsList)
        {
            AdrPrsList = adrPrsList;
            TaxPrsList = taxPrsList;
        }

        #endregion ---------- TaxExport Spezielles ----------

        #region ---------- Interface IDataExport ----------

        /// <inheritdoc/>
        public override void ExportItems(string initFolder, string initName)
        {
            // Nothing is exported without a grid, an items source or an address list.
            if (GridCtrl == null || GridCtrl.ItemsSource == null || AdrPrsList == null) return;

            string[] header = GetXlsHdr();

            List<object> items = new List<object>();
            List<TaxPrsData> taxItems = new List<TaxPrsData>();

            TaxPrsData taxPerson = null;
            foreach (object item in GridCtrl.ItemsSource)
            {
                // Each grid item is cast directly, so the source must contain only TaxPrsData;
                // null entries, deleted records and records without an address-person key are
                // skipped.
                taxPerson = (TaxPrsData)item;
                if (taxPerson == null || taxPerson.RecDEL || !taxPerson.vrtADRPRS_KEY.IsUsed()) continue;
                taxItems.Add(taxPerson);
            }
            // When no item survives the filter, PersistXls is never called.
            if (taxItems.Count == 0) return;

            // Rows are sized to the header's 23 entries, matching the 23 writes in GetXlsRow.
            m_colCount = header.Length;
            for (int ind = 0; ind < taxItems.Count; ind++)
                items.Add(GetXlsRow(taxItems[ind]));

            PersistXls(header, items.ToArray(), initFolder, initName);
        }

        /// <inheritdoc/>
        public override string[] GetXlsHdr()
        {
            return new string[] { "Key", "Typ", "Kt", "Jahr", "Status", "UID", "Firma", "AHVN13", "Geburt",
            "Person1", "Person2", "Strasse", "Ortschaft", "JOB", "REF", "ORG", "Kategorie",
            "AnredeP1", "AnredeP2", "Briefanrede", "ULerhalten", "ULversandt", "STEFrist" };
        }

        /// <inheritdoc/>
        public override object[] GetXlsRow(IObjData objData)
        {
            TaxPrsData taxPerson = objData as TaxPrsData;
            // The address record is found by the tax person's key in the list given to SetObjData.
            AdrPrsData adrPerson = AdrPrsList.GetObjDataByKey<AdrPrsData>(taxPerson.keyADRPRS);

            // The two year numbers are converted to the form-year enum before being passed to
            // TaxExpData.
            ETaxFormYear taxYear = TaxYear.ToEnum<ETaxFormYear>();
            ETaxFormYear prvYear = PrvYear.ToEnum<ETaxFormYear>();

            TaxExpData taxExpData = new TaxExpData(taxPerson, adrPerson, taxYear, prvYear);

            // Cells are written in header order with a running index; each branch below writes the
            // same number of cells, so later values stay under their headers.
            int ind = 0;
            object[] row = new object[m_colCount];
            row[ind++] = taxExpData.AdrPerson.fldKEY;
            // Legal persons are labelled JP, every other form type NP.
            row[ind++] = taxExpData.TaxPerson.fldFORMTYPE == ETaxFormType.Leg ? "JP" : "NP";
            row[ind++] = taxExpData.TaxPerson.fldTAXCANTON.ToString();
            row[ind++] = taxExpData.TaxPerson.vrtTAX_YEAR;
            row[ind++] = ResText.Current.GetTxtEnum(taxExpData.TaxPerson.vrtTAX_STATE);
            // UID and company name are filled only for legal persons, and AHVN13, Person1 and
            // Person2 only for natural persons; the other kind gets empty strings, so column
            // positions stay fixed.
            row[ind++] = taxExpData.IsLeg ? taxExpData.AdrPerson.fldKEY : string.Empty;
            row[ind++] = taxExpData.IsLeg ? taxExpData.TaxPerson.vrtADRPRS_NAME : string.Empty;
            row[ind++] = taxExpData.IsNat ? TaxExpData.GetAHVN13(taxExpData.KeyNumber) : string.Empty;
            row[ind++] = taxExpData.AdrPerson.fldBIRTHDATE?.DxShortDateString() ?? string.Empty;
            row[ind++] = taxExpData.IsNat ? taxExpData.TaxPerson.vrtADRPRS_NAME : string.Empty;
            row[ind++] = taxExpData.IsNat ? taxExpData.TaxPerson.vrtADRPRS_SPOUSE : string.Empty;
            // Street and locality need an assigned location with a used ZIP, otherwise both cells
            // get a dash. Locality is the trimmed ZIP, a space and the city, so ZIP ' 3000' and
            // city 'Bern' give '3000 Bern'.
            if (taxExpData.LocAssign != null && taxExpData.LocAssign.fldZIP.IsUsed())
            {
                row[ind++] = taxExpData.LocAssign.vrtLOC_STREET;
                row[ind++] = taxExpData.LocAssign.fldZIP.Trim() + " " + taxExpData.LocAssign.fldCITY;
            }
            else
            {
                row[ind++] = "-";
                row[ind++] = "-";
            }
            row[ind++] = taxExpData.TaxPerson.vrtFORMJOB_KEY ?? string.Empty;
            row[ind++] = taxExpData.TaxPerson.vrtFORMREF_KEY ?? string.Empty;
            row[ind++] = taxExpData.TaxPerson.vrtFORMORG_KEY ?? string.Empty;
            // Category text is written only for enum values above zero; zero yields an empty
            // string.
            row[ind++] = (int)taxExpData.TaxPerson.fldTAXCAT > 0 ? TaxExpData.GetLngCat(taxExpData.TaxPerson.fldTAXCAT) : string.Empty;
            row[ind++] = taxExpData.AdrPerson.fldNAMEPREFIX ?? string.Empty;
            row[ind++] = taxExpData.AdrPerson.fldSPOUSE_NAMEPREFIX ?? string.Empty;
            row[ind++] = taxExpData.TaxPerson.fldPRSSALUTATION ?? string.Empty;
            // The three dates come from the tax assignment, which may be absent; a missing
            // assignment or date gives an empty string.
            row[ind++] = taxExpData.TaxAssign?.fldDOC_RECEIVED?.DxShortDateString() ?? string.Empty;
            row[ind++] = taxExpData.TaxAssign?.fldFRM_OUTPUT?.DxShortDateString() ?? string.Empty;
            row[ind++] = taxExpData.TaxAssign?.fldDUE_DATE?.DxShortDateString() ?? string.Empty;

            return row;
        }

        #endregion ---------- Interface IDataExport ----------
    }
}
