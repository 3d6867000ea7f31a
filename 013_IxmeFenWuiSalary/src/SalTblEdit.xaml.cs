/*
 * WPF user control code-behind that only loads its XAML layout.
 */
using System.Windows.Controls;

namespace IxmeFen.WuiSalary;
public partial class SalTblEdit : UserControl
{
  public SalTblEdit()
  {
    InitializeComponent();
  }
}
