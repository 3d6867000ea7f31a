/*
 * Pairs an edit view model for SalElmData, which adds nothing to ViewModelSalEdit, with a
 * UserControl whose constructor loads its XAML.
 */
using IxmeFen.Defines;
using IxmeFen.Model;
using System.Windows.Controls;

namespace IxmeFen.WuiSalary
{
    public class SalElmEdit_VM : ViewModelSalEdit<SalElmData>
    {
    }

    /// <summary>
    /// Interaktionslogik für SalElmEdit.xaml
    /// </summary>
    public partial class SalElmEdit : UserControl
    {
        public SalElmEdit()
        {
            InitializeComponent();
        }
    }
}
