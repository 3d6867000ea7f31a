using System.Windows;
using System.Windows.Controls;

using IxmeFen.WpfControls;
using IxmeFen.XamlControls;

namespace IxmeFen.WuiSalary
{
    /// <summary>
    ///     Interaction logic for SalAdrEdit.xaml
    /// </summary>
    public partial class SalAdrEdit : UserControl, IDxMenuBoxCtrl
    {
        /// <summary>
        /// Code-behind for the address editor; the view is defined in XAML.
        /// </summary>
        public SalAdrEdit() {
            InitializeComponent();
        }
    }
} // namespace IxmeFen.WuiSalary
