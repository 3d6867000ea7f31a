using System.Windows;
using System.Windows.Controls;

namespace IxmeFen.WuiTaxation
{
    /// <summary>
    /// Display and edit estate property data
    /// </summary>
    public partial class TaxNatEstatePage : UserControl
    {
        /// <summary>
        /// Loads the markup of the estate page; the data context is set by the hosting content
        /// control.
        /// </summary>
        public TaxNatEstatePage()
        {
            InitializeComponent();
        }
    }
}
