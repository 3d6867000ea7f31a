using System.IO;
using Microsoft.Win32;
using OfficeOpenXml;

namespace IxmeFen.Xls
{
    /// <summary>
    /// Excel files (EPPlus) for the exports: asks where to write and hands out the empty workbook.
    /// </summary>
    public static class XlsExport
    {
        /// <summary>
        /// Shows the save dialog with initName in initFolder (null: the dialog's own folder) and returns
        /// a new, empty package on the chosen file, or null when the user cancels. A file already there
        /// (its overwrite was confirmed in the dialog) is replaced. The caller adds the sheets and saves.
        /// </summary>
        public static ExcelPackage CreateFile(string initFolder, string initName)
        {
            var dlgSave = new SaveFileDialog()
            {
                DefaultExt = ".xlsx",
                Filter = "Excel (*.xlsx)|*.xlsx",
                FileName = initName,
                InitialDirectory = initFolder ?? string.Empty,
                OverwritePrompt = true
            };
            if (dlgSave.ShowDialog() != true) return null;

            var xlsFile = new FileInfo(dlgSave.FileName);
            if (xlsFile.Exists) xlsFile.Delete();
            return new ExcelPackage(xlsFile);
        }
    }
}
