/*
 * Code-behind for a menu-box user control that only loads its XAML.
 */
using IxmeFen.Defines;
using IxmeFen.List;
using IxmeFen.Messaging;
using IxmeFen.Model;
using IxmeFen.Mvvm;
using IxmeFen.Objects;
using IxmeFen.WpfControls;

namespace IxmeFen.WuiSalary;

public partial class SalPrsStatementLSE : System.Windows.Controls.UserControl, IDxMenuBoxCtrl
{
	public SalPrsStatementLSE()
	{
		InitializeComponent();
	}
}
