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
        /// Catalog view: the tree of the pages that TaxationCatalogVM lists.
        /// </summary>
        public TaxationCatalog()
        {
            InitializeComponent();
        }
    }
}
