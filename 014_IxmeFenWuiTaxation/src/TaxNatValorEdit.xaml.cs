using System.Windows.Controls;

namespace IxmeFen.WuiTaxation
{
    /// <summary>
    /// Edit valor property details
    /// </summary>
    public partial class TaxNatValorEdit : UserControl
    {
        /// <summary>
        /// Loads the markup of the valor edit view; all data comes through bindings.
        /// </summary>
        public TaxNatValorEdit()
        {
            this.InitializeComponent();
        }
    }
}
