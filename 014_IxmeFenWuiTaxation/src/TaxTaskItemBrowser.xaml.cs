using IxmeFen.XamlControls;
using System.Windows;

namespace IxmeFen.WuiTaxation
{
  /// <summary>
  /// Interaction logic for TaxTaskItemBrowser.xaml
  /// </summary>
  public partial class TaxTaskItemBrowser : DxChildWnd
  {
    public TaxTaskItemBrowser()
    {
      InitializeComponent();
    }
  } // TaxTaskItemBrowser
}
