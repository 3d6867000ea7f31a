using IxmeFen.XamlControls;

namespace IxmeFen.WuiTaxation
{
  /// <summary>
  /// Interaction logic for ZHDueDateDlg.xaml
  /// </summary>
  public partial class ZHDueDateDlg : DxChildWnd
  {
    public ZHDueDateDlg()
    {
      InitializeComponent();
    }
  } // ZHDueDateDlg
}
