using System.Windows.Controls;
using IxmeFen.Client;
using IxmeFen.XamlControls;

namespace IxmeFen.WuiSalary
{
    /// <summary>
    ///     Interaction logic for <see cref="SalLngEdit"/>.xaml
    /// </summary>
    public partial class SalLngEdit : UserControl
    {
        /// <summary>
        /// Code-behind for the SalLngData editor; the layout comes from XAML.
        /// </summary>
        public SalLngEdit() {
            InitializeComponent();
        }
    }
} // namespace IxmeFen.WuiSalary
