using IxmeFen.WpfControls;
using System.Windows;
using System.Windows.Controls;

namespace IxmeFen.WuiSalary;
/// <summary>
/// Interaction logic for SalPrsCostCenter.xaml
/// </summary>
public partial class SalPrsCostCenter : UserControl, IDxMenuBoxCtrl
{
  /// <summary>
  /// Code-behind only loads the XAML layout.
  /// </summary>
  public SalPrsCostCenter()
  {
    InitializeComponent();
  }
}
