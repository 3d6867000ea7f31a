/*
 * Code-behind that only loads the organisation editor control's XAML.
 */
using System.Windows;
using System.Windows.Controls;

namespace IxmeFen.WuiSystem
{
	public partial class SysOrgEdit: UserControl
	{
		public SysOrgEdit()
		{
			this.InitializeComponent();
		}
	}
}
