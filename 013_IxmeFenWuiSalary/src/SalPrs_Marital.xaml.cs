/*
 * WPF code-behind for the marital menu-box control, which only loads its XAML.
 */
using System.Windows;
using System.Windows.Controls;

using IxmeFen.WpfControls;

namespace IxmeFen.WuiSalary
{
  public partial class SalPrsMarital : UserControl, IDxMenuBoxCtrl
  {
    public SalPrsMarital()
    {
      this.InitializeComponent();
    }
  }
}
