/*
 * Pairs an edit view model for SalPayData, built on ViewModelObjEdit rather than ViewModelSalEdit,
 * with a UserControl that loads its XAML.
 */
using System.Windows.Controls;

namespace IxmeFen.WuiSalary
{
    public class SalPayEdit_VM : IxmeFen.Mvvm.ViewModelObjEdit<IxmeFen.Model.SalPayData>
    {
    }

    /// <summary>
    /// Interaktionslogik für SalPayEdit.xaml
    /// </summary>
    public partial class SalPayEdit : UserControl
    {
        public SalPayEdit()
        {
            InitializeComponent();
        }
    }
}
