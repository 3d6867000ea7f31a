/*
 * UserControl code-behind whose constructor only loads its XAML markup.
 */
using System.Windows.Controls;
using IxmeFen.XamlMvvm;

namespace	IxmeFen.WuiSalary
{
	public partial class SalaryCatalog : UserControl
	{
		public SalaryCatalog()
		{
			InitializeComponent();
		}

	}
}
