using System.Windows;
using System.Windows.Controls;

namespace IxmeFen.WuiTaxation
{
    /// <summary>
    /// Interaction logic for TaxationCatalog.xaml
    /// </summary>
    public partial class TaxationCatalog : UserControl
    {
        /// <summary>
        /// Catalog view with no content of its own; pages come from TaxationCatalogVM.
        /// </summary>
        public TaxationCatalog()
        {
            InitializeComponent();
        }
    }
}
