/*
 * Code-behind that only loads the page designer control's XAML.
 */
using IxmeFen.XamlControls;
using System.Windows.Controls;

namespace IxmeFen.WuiSystem
{
	public partial class PartPageDesigner: UserControl
	{
		public PartPageDesigner()
		{
			this.InitializeComponent();
		}
	}
}
