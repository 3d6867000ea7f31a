using System.Windows;
using System.Windows.Controls;

namespace IxmeFen.WuiTaxation
{
    /// <summary>
    /// Interaction logic for TaxLegAmortPage.xaml
    /// </summary>
    public partial class TaxLegAmortPage : UserControl
    {
        /// <summary>
        /// Legal data-entry page; its XAML has no content.
        /// </summary>
        public TaxLegAmortPage()
        {
            InitializeComponent();
        }
    }
}
