using IxmeFen.Objects;
using IxmeFen.XamlControls;
using System.Windows;

namespace IxmeFen.WuiTaxation
{
  /// <summary>
  /// Interaction logic for TaxEnhanceStaDlg.xaml
  /// </summary>
  public partial class TaxEnhanceStaDlg : DxChildWnd
  {
    public TaxEnhanceStaDlg()
    {
      InitializeComponent();
    }
  } // TaxEnhanceStaDlg
}
