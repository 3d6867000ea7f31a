using System.Linq;
using IxmeFen.Model;
using IxmeFen.Objects;
using IxmeFen.WpfGridCtrl;
using IxmeFen.XamlControls;

namespace IxmeFen.WuiSalary
{
    /// <summary>
    /// The employee grid's rows in an Excel sheet (EmployeeViewVM's Excel command), written as the
    /// taxation's client list is (DxDataExport.PersistXls): the grid's columns, one row per employee.
    /// </summary>
    public class EmployeeXlsExport : DxDataExport
    {
        public EmployeeXlsExport(IGridCtrl gridCtrl) : base(gridCtrl) { }

        /// <inheritdoc/>
        public override void ExportItems(string initFolder, string initName)
        {
            // Without a grid or without a person in it no file is written.
            object[] items = GridCtrl?.ItemsSource?.OfType<AdrPrsData>().Where(itm => !itm.RecDEL).Select(GetXlsRow).ToArray<object>();
            if (items == null || items.Length == 0) return;

            PersistXls(GetXlsHdr(), items, initFolder, initName);
        }

        /// <inheritdoc/>
        public override string[] GetXlsHdr() => ["Kürzel", "Name", "Ort"];

        /// <inheritdoc/>
        public override object[] GetXlsRow(IObjData objData)
        {
            var adrPerson = (AdrPrsData)objData;
            return [adrPerson.fldKEY, adrPerson.vrtDISPLAYNAME, adrPerson.vrtADRLOC_CITY];
        }
    }
}
