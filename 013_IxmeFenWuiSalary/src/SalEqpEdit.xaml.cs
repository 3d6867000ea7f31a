/*
 * Code-behind of the SalEqpEdit view; it only loads its XAML.
 */
using System.Windows;
using System.Windows.Controls;

using IxmeFen.Defines;

namespace IxmeFen.WuiSalary
{
	public partial class SalEqpEdit : UserControl
	{
		public SalEqpEdit()
		{
			InitializeComponent();
		}
	}
}
