using System.Windows;
using System.Windows.Controls;
using IxmeFen.Defines;
using IxmeFen.WpfControls;
using IxmeFen.XamlControls;
using IxmeFen.XamlPages;
using IxmeFen.XamlPanes;

namespace IxmeFen.WuiTaxation
{
    /// <summary>
    /// Interaction logic for TaxPrsContact.xaml
    /// </summary>
    public partial class TaxPrsContact : UserControl, IDxMenuBoxCtrl
    {
        /// <summary>
        /// Only loads the markup.
        /// </summary>
        public TaxPrsContact()
        {
            InitializeComponent();
        }
    }
}
