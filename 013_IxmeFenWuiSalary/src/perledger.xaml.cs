/*
 * Code-behind for the PerLedger user control; its constructor only loads the layout declared in
 * XAML.
 */
using System.Windows;
using System.Windows.Controls;
using IxmeFen.Mvvm;
using IxmeFen.Model;
using IxmeFen.List;
using IxmeFen.WpfFunc;
using IxmeFen.XamlControls;
using IxmeFen.Defines;
using IxmeFen.Messaging;

namespace IxmeFen.WuiSalary
{
	/// <summary>
	/// Interaktionslogik für PerLedger.xaml
	/// </summary>
	public partial class PerLedger : UserControl
	{
		public PerLedger()
		{
			InitializeComponent();
		}
	}
}
