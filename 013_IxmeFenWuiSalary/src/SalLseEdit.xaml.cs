/*
 * Pairs an edit view model for SalLseData, which adds nothing to ViewModelSalEdit, with a
 * UserControl whose constructor loads its XAML.
 */
using System.Windows.Controls;

using IxmeFen.Defines;
using IxmeFen.Model;

namespace IxmeFen.WuiSalary
{
    public class SalLseEdit_VM : ViewModelSalEdit<SalLseData>
    {
    }
    /// <summary>
    /// Interaktionslogik für SalLseEdit.xaml
    /// </summary>
    public partial class SalLseEdit : UserControl
    {
        public SalLseEdit()
        {
            InitializeComponent();
        }
    }
}
