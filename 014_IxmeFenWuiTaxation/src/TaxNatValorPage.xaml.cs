using System.Windows.Controls;

namespace IxmeFen.WuiTaxation
{
    /// <summary>
    /// Display and edit properties of a natural person
    /// </summary>
    public partial class TaxNatValorPage : UserControl
    {
        /// <summary>
        /// Loads the markup of the valor page; the data context is set by the hosting content
        /// control.
        /// </summary>
        public TaxNatValorPage()
        {
            InitializeComponent();
        }
    }
}
