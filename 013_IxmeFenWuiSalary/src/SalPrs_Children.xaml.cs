/*
 * WPF code-behind for the children menu-box control, which only loads its XAML.
 */
using System.Windows;
using System.Windows.Controls;

using IxmeFen.WpfControls;

namespace IxmeFen.WuiSalary
{
  public partial class SalPrsChildren : UserControl, IDxMenuBoxCtrl
  {
    public SalPrsChildren()
    {
      this.InitializeComponent();
    }
  }
}
