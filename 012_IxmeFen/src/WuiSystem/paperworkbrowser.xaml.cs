/*
 * Code-behind that only loads the paperwork dialog's XAML.
 */
using IxmeFen.XamlControls;
using System.Windows;

namespace IxmeFen.WuiSystem
{
	public partial class PaperworkBrowser : DxChildWnd
	{
		public PaperworkBrowser()
		{
			this.InitializeComponent();
		}
	}
}
