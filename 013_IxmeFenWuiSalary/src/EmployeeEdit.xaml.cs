/*
 * Code-behind for the employee editor control; its constructor only loads the XAML-defined layout
 * through InitializeComponent.
 */
#nullable enable

using System.Windows.Controls;
using Data = IxmeFen.Model;

namespace IxmeFen.WuiSalary
{
///////////////////////////////////////////////////////////////////////////////
    /// <summary>
    /// Interaction logic for EmployeeEdit.xaml
    /// </summary>
    public partial class EmployeeEdit : UserControl
    {
        public EmployeeEdit()
        {
            InitializeComponent();
        }
    }
}
