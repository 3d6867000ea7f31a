using System.Windows.Controls;

namespace IxmeFen.WuiTaxation
{
    /// <summary>
    /// Edit estate property details
    /// </summary>
    public partial class TaxNatEstateEdit : UserControl
    {
        /// <summary>
        /// Loads the markup of the estate edit view; all data comes through bindings.
        /// </summary>
        public TaxNatEstateEdit()
        {
            this.InitializeComponent();
        }
    }
}
