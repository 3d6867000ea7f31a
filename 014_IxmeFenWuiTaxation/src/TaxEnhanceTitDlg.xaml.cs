using IxmeFen.Objects;
using IxmeFen.XamlControls;
using System.Windows;

namespace IxmeFen.WuiTaxation
{
  /// <summary>
  /// Interaction logic for TaxEnhanceTitDlg.xaml
  /// </summary>
  public partial class TaxEnhanceTitDlg : DxChildWnd
  {
    public TaxEnhanceTitDlg()
    {
      InitializeComponent();
    }
  } // TaxEnhanceTitDlg
}
