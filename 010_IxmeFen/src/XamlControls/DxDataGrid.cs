using System.Windows.Controls;
using IxmeFen.WpfGridCtrl;

namespace IxmeFen.XamlControls;

/// <summary>A data grid whose rows the exports (Excel) read through IGridCtrl.</summary>
public class DxDataGrid : DataGrid, IGridCtrl
{
}
