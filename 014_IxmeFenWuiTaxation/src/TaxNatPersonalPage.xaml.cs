using System.Windows;
using System.Windows.Controls;

namespace IxmeFen.WuiTaxation
{
    /// <summary>
    /// Display and edit personal subject data
    /// </summary>
    public partial class TaxNatPersonalPage : UserControl
    {
        /// <summary>
        /// Loads the markup of the personal page; the data context is set by the hosting content
        /// control.
        /// </summary>
        public TaxNatPersonalPage()
        {
            this.InitializeComponent();
        }
    }
}
