/*
 * WPF user control code-behind that only loads its XAML layout and implements IDxMenuBoxCtrl.
 */
using IxmeFen.WpfControls;
using System.Windows.Controls;

namespace IxmeFen.WuiSalary;

public partial class SalPrsAllowance : UserControl, IDxMenuBoxCtrl
{
  public SalPrsAllowance()
  {
    InitializeComponent();
  }
}
