using System.Windows;
using System.Windows.Controls;

namespace IxmeFen.WuiTaxation
{
    /// <summary>
    /// Interaction logic for TaxationReport.xaml
    /// </summary>
    public partial class TaxationReport : UserControl
    {
        /// <summary>
        /// Report view with no content of its own; pages come from TaxationReportVM.
        /// </summary>
        public TaxationReport()
        {
            InitializeComponent();
        }
    }
}
