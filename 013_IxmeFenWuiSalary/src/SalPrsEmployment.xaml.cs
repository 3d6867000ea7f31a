/*
 * Code-behind for the SalPrsEmployment control; it loads its XAML and declares IDxMenuBoxCtrl.
 */
using System.Windows;
using System.Windows.Controls;

namespace IxmeFen.WuiSalary
{
    public partial class SalPrsEmployment : UserControl, IDxMenuBoxCtrl
    {
        public SalPrsEmployment()
        {
            InitializeComponent();
        }
    }
}
