/*
 * Pairs an edit view model for SalNlaData, which adds nothing to ViewModelSalEdit, with a
 * UserControl whose constructor loads its XAML.
 */
using System.Windows.Controls;

using IxmeFen.Defines;
using IxmeFen.Model;
using IxmeFen.Mvvm;

namespace IxmeFen.WuiSalary
{
    public class SalNlaEdit_VM : ViewModelSalEdit<SalNlaData>
    {
    }
    /// <summary>
    /// Interaktionslogik für SalNlaEdit.xaml
    /// </summary>
    public partial class SalNlaEdit : UserControl
    {
        public SalNlaEdit()
        {
            InitializeComponent();
        }
    }
}
