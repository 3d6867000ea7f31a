/*
 * Pairs an edit view model for SalUntData, built on ViewModelObjEdit rather than ViewModelSalEdit,
 * with a UserControl that loads its XAML.
 */
using System.Windows.Controls;

namespace IxmeFen.WuiSalary
{
    public class SalUntEdit_VM : IxmeFen.Mvvm.ViewModelObjEdit<IxmeFen.Model.SalUntData>
    {
    }

    /// <summary>
    /// Interaktionslogik für SalUntEdit.xaml
    /// </summary>
    public partial class SalUntEdit : UserControl
    {
        public SalUntEdit()
        {
            InitializeComponent();
        }
    }
}
