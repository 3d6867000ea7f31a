using System.Windows.Controls;
using IxmeFen.XamlControls;

namespace IxmeFen.WuiSalary
{
    /// <summary>
    ///     Interaction logic for <see cref="SalGrpEdit"/>.xaml
    /// </summary>
    public partial class SalGrpEdit : UserControl
    {
        /// <summary>
        /// Code-behind for the group editor; the layout comes from XAML.
        /// </summary>
        public SalGrpEdit() {
            InitializeComponent();
        }
    }
} // namespace IxmeFen.WuiSalary
