/*
 * Code-behind for the EmployeeView control; it only loads its XAML.
 */
using System.Windows;
using System.Windows.Controls;

namespace IxmeFen.WuiSalary
{
    public partial class EmployeeView : UserControl
    {
        public EmployeeView()
        {
            InitializeComponent();
        }
    }
}
