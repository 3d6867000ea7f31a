using System.Windows;
using System.Windows.Controls;
using IxmeFen.XamlPages;
using IxmeFen.XamlPanes;
using IxmeFen.XamlControls;

namespace IxmeFen.WuiTaxation
{
    /// <summary>
    /// Interaction logic for PrsView.xaml
    /// </summary>
    public partial class PrsView : UserControl
    {
        /// <summary>
        /// Only loads the markup; the grid gets its content elsewhere.
        /// </summary>
        public PrsView()
        {
            InitializeComponent();
        }
    }
}
