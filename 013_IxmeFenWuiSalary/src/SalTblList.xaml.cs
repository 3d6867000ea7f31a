/*
 * WPF list control code-behind that only loads its XAML layout and implements IDxMenuBoxCtrl.
 */
using IxmeFen.WpfControls;
using IxmeFen.XamlControls;
using System.Windows.Controls;

namespace IxmeFen.WuiSalary;

public partial class SalTblList : DxCatVCrud, IDxMenuBoxCtrl
{
  public SalTblList()
  {
    InitializeComponent();
  }
}
