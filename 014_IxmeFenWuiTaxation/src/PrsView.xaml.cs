using System.Windows;
using System.Windows.Controls;
using IxmeFen.XamlControls;

namespace IxmeFen.WuiTaxation
{
    /// <summary>
    /// Interaction logic for PrsView.xaml
    /// </summary>
    public partial class PrsView : UserControl
    {
        /// <summary>
        /// Only loads the markup: the return's open tasks and the commands of PrsViewVM.
        /// </summary>
        public PrsView()
        {
            InitializeComponent();
        }
    }
}
