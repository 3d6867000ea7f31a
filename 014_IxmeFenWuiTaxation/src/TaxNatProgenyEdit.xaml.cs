using System.Windows;
using System.Windows.Controls;

namespace IxmeFen.WuiTaxation
{
    /// <summary>
    /// Edit progeny property details
    /// </summary>
    public partial class TaxNatProgenyEdit : UserControl
    {
        /// <summary>
        /// Loads the markup of the progeny edit view; all data comes through bindings.
        /// </summary>
        public TaxNatProgenyEdit()
        {
            this.InitializeComponent();
        }
    }
}
