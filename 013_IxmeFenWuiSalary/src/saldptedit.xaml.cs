using System.Windows.Controls;
using IxmeFen.XamlControls;

namespace IxmeFen.WuiSalary
{
    /// <summary>
    ///     Interaction logic for <see cref="SalDptEdit"/>.xaml
    /// </summary>
    public partial class SalDptEdit : UserControl
    {
        /// <summary>
        /// Code-behind for the department editor; the layout comes from XAML.
        /// </summary>
        public SalDptEdit() {
            InitializeComponent();
        }
    }
} // namespace IxmeFen.WuiSalary
