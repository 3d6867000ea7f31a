using System.Windows.Controls;

namespace IxmeFen.WuiTaxation
{
    /// <summary>
    /// Edit income property details
    /// </summary>
    public partial class TaxNatIncomeEdit : UserControl
    {
        /// <summary>
        /// Loads the markup of the income edit view; all data comes through bindings.
        /// </summary>
        public TaxNatIncomeEdit()
        {
            this.InitializeComponent();
        }
    }
}
