using IxmeFen.Objects;
using IxmeFen.XamlControls;
using System.Windows;

namespace IxmeFen.WuiTaxation
{
  /// <summary>
  /// Interaction logic for TaxEnhanceRefDlg.xaml
  /// </summary>
  public partial class TaxEnhanceRefDlg : DxChildWnd
  {
    public TaxEnhanceRefDlg()
    {
      InitializeComponent();
    }
  } // TaxEnhanceRefDlg
}
