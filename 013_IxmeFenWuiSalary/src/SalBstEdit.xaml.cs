/*
 * Pairs an edit view model for SalBstData, which adds nothing to ViewModelSalEdit, with a
 * UserControl whose constructor loads its XAML.
 */
using System.Windows.Controls;

using IxmeFen.Defines;
using IxmeFen.Model;

namespace IxmeFen.WuiSalary
{
    public class SalBstEdit_VM : ViewModelSalEdit<SalBstData>
    {
    }
    /// <summary>
    /// Interaktionslogik für SalBstEdit.xaml
    /// </summary>
    public partial class SalBstEdit : UserControl
    {
        public SalBstEdit()
        {
            InitializeComponent();
        }
    }
}
