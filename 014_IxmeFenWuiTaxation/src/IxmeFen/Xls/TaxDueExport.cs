/*
 * Static helpers that write a deadline list into an EPPlus worksheet, whose cell indexes start at
 * 1. FillTitle puts a styled title in the first cell. FillDueHdrNP or FillDueHdrJP writes the
 * header row for natural or legal persons and returns its last column, and FillDueHdrZH can append
 * three extension columns after it. The item writers fill one data row from a TaxExpData in the
 * same column order, and FillDueItmZH continues after the column count it is given. The caller
 * owns the sheet and chooses the row numbers.
 */
using System;
using System.ComponentModel.Design;
using System.Windows;
using Microsoft.Win32;
using OfficeOpenXml;
using OfficeOpenXml.Style;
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
    /// Gibt Daten im xls-Format aus.
    /// </summary>
    public class TaxDueExport
    {
        /// <summary>
        /// Writes the title into cell A1 as 14-point bold navy text; a header written to row 1
        /// would overwrite it.
        /// </summary>
        internal static void FillTitle(ExcelWorksheet sheet, string title)
        {
            ExcelRange xlTitle = sheet.Cells[1, 1];
            xlTitle.Style.Font.Size = 14;
            xlTitle.Style.Font.Bold = true;
            xlTitle.Style.Font.Color.SetColor(System.Drawing.Color.Navy);
            xlTitle.Value = title;
        }

        /// <summary>
        /// Writes the 17 natural-person headers from column 1 and returns 17, the last column used,
        /// which is the curCol that FillDueHdrZH and FillDueItmZH expect.
        /// </summary>
        internal static int FillDueHdrNP(ExcelWorksheet sheet, int curRow)
        {
            // Starts at 0 because every write pre-increments it, so the first header lands in
            // column 1.
            int curCol = 0;

            sheet.Cells[curRow, ++curCol].Value = "Suche";
            sheet.Cells[curRow, ++curCol].Value = "Kanton";
            sheet.Cells[curRow, ++curCol].Value = "AHVN13";
            sheet.Cells[curRow, ++curCol].Value = "Geburt";
            sheet.Cells[curRow, ++curCol].Value = "Name";
            sheet.Cells[curRow, ++curCol].Value = "Partner";
            sheet.Cells[curRow, ++curCol].Value = "Strasse";
            sheet.Cells[curRow, ++curCol].Value = "Ortschaft";
            sheet.Cells[curRow, ++curCol].Value = "BFS";
            sheet.Cells[curRow, ++curCol].Value = "Steueramt";
            sheet.Cells[curRow, ++curCol].Value = "PID";
            sheet.Cells[curRow, ++curCol].Value = "RegNr";
            sheet.Cells[curRow, ++curCol].Value = "TH";
            sheet.Cells[curRow, ++curCol].Value = "REF";
            sheet.Cells[curRow, ++curCol].Value = "JOB";
            sheet.Cells[curRow, ++curCol].Value = "Kategorie";
            sheet.Cells[curRow, ++curCol].Value = "FristDatum";

            // Styling covers columns 1 to curCol of the header row: tomato text on a solid
            // white-smoke fill.
            sheet.Cells[curRow, 1, curRow, curCol].Style.Font.Color.SetColor(System.Drawing.Color.Tomato);
            sheet.Cells[curRow, 1, curRow, curCol].Style.Fill.PatternType = ExcelFillStyle.Solid;
            sheet.Cells[curRow, 1, curRow, curCol].Style.Fill.BackgroundColor.SetColor(System.Drawing.Color.WhiteSmoke);

            return curCol;
        }

        /// <summary>
        /// Appends Erstreckt, Uebermittlung and Resultat after curCol and returns the new last
        /// column; 17 from FillDueHdrNP yields columns 18 to 20 and a return value of 20.
        /// </summary>
        internal static int FillDueHdrZH(ExcelWorksheet sheet, int curRow, int curCol)
        {
            sheet.Cells[curRow, ++curCol].Value = "Erstreckt";
            sheet.Cells[curRow, ++curCol].Value = "Uebermittlung";
            sheet.Cells[curRow, ++curCol].Value = "Resultat";

            // The style is reapplied from column 1, so the whole widened header row gets the same
            // look, not only the three new cells.
            sheet.Cells[curRow, 1, curRow, curCol].Style.Font.Color.SetColor(System.Drawing.Color.Tomato);
            sheet.Cells[curRow, 1, curRow, curCol].Style.Fill.PatternType = ExcelFillStyle.Solid;
            sheet.Cells[curRow, 1, curRow, curCol].Style.Fill.BackgroundColor.SetColor(System.Drawing.Color.WhiteSmoke);

            return curCol;
        }

        /// <summary>
        /// Legal-person header with 16 columns. UID takes the AHVN13 position and a dash stands in
        /// the birth-date position, so Name stays in column 5 as in the natural-person header.
        /// There is no partner column, so every later column sits one place further left than in
        /// FillDueHdrNP.
        /// </summary>
        internal static int FillDueHdrJP(ExcelWorksheet sheet, int curRow)
        {
            int curCol = 0;

            sheet.Cells[curRow, ++curCol].Value = "Suche";
            sheet.Cells[curRow, ++curCol].Value = "Kanton";
            sheet.Cells[curRow, ++curCol].Value = "UID";
            sheet.Cells[curRow, ++curCol].Value = "-";
            sheet.Cells[curRow, ++curCol].Value = "Name";
            sheet.Cells[curRow, ++curCol].Value = "Strasse";
            sheet.Cells[curRow, ++curCol].Value = "Ortschaft";
            sheet.Cells[curRow, ++curCol].Value = "BFS";
            sheet.Cells[curRow, ++curCol].Value = "Steueramt";
            sheet.Cells[curRow, ++curCol].Value = "PID";
            sheet.Cells[curRow, ++curCol].Value = "RegNr";
            sheet.Cells[curRow, ++curCol].Value = "TH";
            sheet.Cells[curRow, ++curCol].Value = "REF";
            sheet.Cells[curRow, ++curCol].Value = "JOB";
            sheet.Cells[curRow, ++curCol].Value = "Kategorie";
            sheet.Cells[curRow, ++curCol].Value = "FristDatum";

            sheet.Cells[curRow, 1, curRow, curCol].Style.Font.Color.SetColor(System.Drawing.Color.Tomato);
            sheet.Cells[curRow, 1, curRow, curCol].Style.Fill.PatternType = ExcelFillStyle.Solid;
            sheet.Cells[curRow, 1, curRow, curCol].Style.Fill.BackgroundColor.SetColor(System.Drawing.Color.WhiteSmoke);

            return curCol;
        }

        /// <summary>
        /// Fills one natural-person row in the 17-column order of FillDueHdrNP; TaxAssign is
        /// dereferenced directly for PID and RegNr, so it must not be null.
        /// </summary>
        internal static void FillDueItmNP(ExcelWorksheet sheet, int curRow, TaxExpData dueData)
        {
            int curCol = 0;

            sheet.Cells[curRow, ++curCol].Value = dueData.AdrPerson.fldKEY;
            sheet.Cells[curRow, ++curCol].Value = dueData.TaxPerson.fldTAXCANTON.ToString();
            // The key number is formatted by GetAHVN13 for the AHVN13 column.
            sheet.Cells[curRow, ++curCol].Value = TaxExpData.GetAHVN13(dueData.KeyNumber);
            sheet.Cells[curRow, ++curCol].Value = dueData.AdrPerson.fldBIRTHDATE?.DxShortDateString() ?? string.Empty;
            sheet.Cells[curRow, ++curCol].Value = dueData.TaxPerson.vrtADRPRS_NAME;
            sheet.Cells[curRow, ++curCol].Value = dueData.TaxPerson.vrtADRPRS_SPOUSE;
            // The address pair and the BFS pair each write two cells either way, dashes when data
            // is missing, so later columns stay aligned.
            if (dueData.LocAssign != null && dueData.LocAssign.fldZIP.IsUsed())
            {
                sheet.Cells[curRow, ++curCol].Value = dueData.LocAssign.vrtLOC_STREET;
                sheet.Cells[curRow, ++curCol].Value = dueData.LocAssign.fldZIP.Trim() + " " + dueData.LocAssign.fldCITY;
            }
            else
            {
                sheet.Cells[curRow, ++curCol].Value = "-";
                sheet.Cells[curRow, ++curCol].Value = "-";
            }
            if (dueData.BfsData != null)
            {
                sheet.Cells[curRow, ++curCol].Value = dueData.BfsData.AdmCode3;
                // Steueramt joins the BFS ZIP code and administrative name with a space.
                sheet.Cells[curRow, ++curCol].Value = dueData.BfsData.ZipCode + " " + dueData.BfsData.AdmName3;
            }
            else
            {
                sheet.Cells[curRow, ++curCol].Value = "-";
                sheet.Cells[curRow, ++curCol].Value = "-";
            }
            // PID takes fldTAXADM_NO, RegNr fldTAXFED_NO and TH vrtFORMORG_KEY, followed by the
            // REF and JOB keys.
            sheet.Cells[curRow, ++curCol].Value = dueData.TaxAssign.fldTAXADM_NO;
            sheet.Cells[curRow, ++curCol].Value = dueData.TaxAssign.fldTAXFED_NO;
            sheet.Cells[curRow, ++curCol].Value = dueData.TaxPerson.vrtFORMORG_KEY;
            sheet.Cells[curRow, ++curCol].Value = dueData.TaxPerson.vrtFORMREF_KEY;
            sheet.Cells[curRow, ++curCol].Value = dueData.TaxPerson.vrtFORMJOB_KEY;
            // Category text is written only for enum values above zero.
            sheet.Cells[curRow, ++curCol].Value = (int)dueData.TaxPerson.fldTAXCAT > 0 ? TaxExpData.GetLngCat(dueData.TaxPerson.fldTAXCAT) : "";
            // A missing assignment or due date leaves the cell value null, so the cell stays
            // empty.
            sheet.Cells[curRow, ++curCol].Value = dueData.TaxAssign?.fldDUE_DATE?.DxShortDateString();
        }

        /// <summary>
        /// curCol must be the last column already filled in this row, the same value given to
        /// FillDueHdrZH (17 for a natural-person row), so the three values land under the extension
        /// headers.
        /// </summary>
        internal static void FillDueItmZH(ExcelWorksheet sheet, int curRow, TaxExpData dueData, int curCol)
        {
            // The extension date is null when either the assignment or the date is missing.
            sheet.Cells[curRow, ++curCol].Value = dueData.TaxAssign?.fldEXT_DATE?.DxShortDateString();
            // For submitted items, the transfer column shows today's date in the current culture's
            // short format and the result column shows the message for ExtState; otherwise both
            // get empty strings.
            sheet.Cells[curRow, ++curCol].Value = dueData.IsSubmit ? DateTime.Now.ToShortDateString() : "";
            sheet.Cells[curRow, ++curCol].Value = dueData.IsSubmit ? TaxExpData.GetExtStateMsg(dueData.ExtState) : "";
        }

        /// <summary>
        /// Fills one legal-person row in the 16-column order of FillDueHdrJP; as in the
        /// natural-person row, TaxAssign must not be null.
        /// </summary>
        internal static void FillDueItmJP(ExcelWorksheet sheet, int curRow, TaxExpData dueData)
        {
            int curCol = 0;

            sheet.Cells[curRow, ++curCol].Value = dueData.AdrPerson.fldKEY;
            sheet.Cells[curRow, ++curCol].Value = dueData.TaxPerson.fldTAXCANTON.ToString();
            // The key number goes in unformatted as UID, and column 4 gets an empty string under
            // the dash header.
            sheet.Cells[curRow, ++curCol].Value = dueData.KeyNumber;
            sheet.Cells[curRow, ++curCol].Value = string.Empty;
            sheet.Cells[curRow, ++curCol].Value = dueData.TaxPerson.vrtADRPRS_NAME;
            // The same dash fallbacks as in the natural-person row keep BFS, PID and the later
            // columns under their headers.
            if (dueData.LocAssign != null && dueData.LocAssign.fldZIP.IsUsed())
            {
                sheet.Cells[curRow, ++curCol].Value = dueData.LocAssign.vrtLOC_STREET;
                sheet.Cells[curRow, ++curCol].Value = dueData.LocAssign.fldZIP.Trim() + " " + dueData.LocAssign.fldCITY;
            }
            else
            {
                sheet.Cells[curRow, ++curCol].Value = "-";
                sheet.Cells[curRow, ++curCol].Value = "-";
            }
            if (dueData.BfsData != null)
            {
                sheet.Cells[curRow, ++curCol].Value = dueData.BfsData.AdmCode3;
                sheet.Cells[curRow, ++curCol].Value = dueData.BfsData.ZipCode + " " + dueData.BfsData.AdmName3;
            }
            else
            {
                sheet.Cells[curRow, ++curCol].Value = "-";
                sheet.Cells[curRow, ++curCol].Value = "-";
            }
            sheet.Cells[curRow, ++curCol].Value = dueData.TaxAssign.fldTAXADM_NO;
            sheet.Cells[curRow, ++curCol].Value = dueData.TaxAssign.fldTAXFED_NO;
            sheet.Cells[curRow, ++curCol].Value = dueData.TaxPerson.vrtFORMORG_KEY;
            sheet.Cells[curRow, ++curCol].Value = dueData.TaxPerson.vrtFORMREF_KEY;
            sheet.Cells[curRow, ++curCol].Value = dueData.TaxPerson.vrtFORMJOB_KEY;
            sheet.Cells[curRow, ++curCol].Value = (int)dueData.TaxPerson.fldTAXCAT > 0 ? TaxExpData.GetLngCat(dueData.TaxPerson.fldTAXCAT) : "";
            sheet.Cells[curRow, ++curCol].Value = dueData.TaxAssign?.fldDUE_DATE?.DxShortDateString();
        }
    }
}
