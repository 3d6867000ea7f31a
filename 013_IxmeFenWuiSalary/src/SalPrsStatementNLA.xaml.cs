/*
 * Code-behind for a menu-box user control that only loads its XAML.
 */
namespace IxmeFen.WuiSalary;

public partial class SalPrsStatementNLA : System.Windows.Controls.UserControl, IDxMenuBoxCtrl
{
	public SalPrsStatementNLA()
	{
		InitializeComponent();
	}
}
