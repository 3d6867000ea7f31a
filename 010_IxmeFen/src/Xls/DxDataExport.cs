using System.IO;
using IxmeFen.Objects;
using IxmeFen.WpfGridCtrl;
using IxmeFen.Xls;
using OfficeOpenXml;

namespace IxmeFen.XamlControls
{
    /// <summary>
    /// Base of the Excel exports of a data grid's rows (TaxAdrExport: the client list). The export
    /// gives the header and one row per item; PersistXls writes them into one sheet of a new file.
    /// </summary>
    public abstract class DxDataExport
    {
        protected DxDataExport(IGridCtrl gridCtrl)
        {
            GridCtrl = gridCtrl;
        }

        /// <summary>The grid whose rows (ItemsSource) are exported.</summary>
        protected IGridCtrl GridCtrl { get; }

        public abstract void ExportItems(string initFolder, string initName);

        public abstract string[] GetXlsHdr();

        public abstract object[] GetXlsRow(IObjData objData);

        /// <summary>The file written: the one the user chooses in the save dialog (XlsExport.CreateFile).</summary>
        protected virtual ExcelPackage CreateFile(string initFolder, string initName) => XlsExport.CreateFile(initFolder, initName);

        /// <summary>
        /// Asks for the file (CreateFile), writes the header into row 1 and each row
        /// (an object[] from GetXlsRow) below it, in a sheet named after initName, and saves it.
        /// Nothing is written when the user cancels.
        /// </summary>
        protected void PersistXls(string[] header, object[] items, string initFolder, string initName)
        {
            using (var xls = CreateFile(initFolder, initName))
            {
                if (xls == null) return;
                var sheet = xls.Workbook.Worksheets.Add(Path.GetFileNameWithoutExtension(initName));
                var rows = new object[items.Length + 1][];
                rows[0] = header;
                for (int ind = 0; ind < items.Length; ind++) rows[ind + 1] = (object[])items[ind];
                sheet.Cells[1, 1].LoadFromArrays(rows);
                sheet.Cells[1, 1, 1, header.Length].Style.Font.Bold = true;
                sheet.Cells[1, 1, rows.Length, header.Length].AutoFilter = true;
                sheet.Cells.AutoFitColumns(20);
                xls.Save();
            }
        }
    }
}
