/*
 * Code-behind of the SalEqpList view, a DxCatVCrud that implements IDxMenuBoxCtrl; it only loads
 * its XAML.
 */
using System.Windows;
using System.Windows.Controls;

using IxmeFen.Objects;
using IxmeFen.Defines;

using IxmeFen.XamlControls;
using IxmeFen.WpfControls;

using autMdl = IxmeFen.Model;

namespace IxmeFen.WuiSalary
{
	public partial class SalEqpList : DxCatVCrud, IDxMenuBoxCtrl
	{
		public SalEqpList()
		{
			InitializeComponent();
		}
	}
}
