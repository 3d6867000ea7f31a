/*
 * WPF code-behind for the details menu-box control, which only loads its XAML.
 */
using System.Windows;
using System.Windows.Controls;

using IxmeFen.WpfControls;

namespace IxmeFen.WuiSalary
{
  public partial class SalPrsDetails : UserControl, IDxMenuBoxCtrl
  {
    public SalPrsDetails()
    {
      this.InitializeComponent();
    }
  }
}
