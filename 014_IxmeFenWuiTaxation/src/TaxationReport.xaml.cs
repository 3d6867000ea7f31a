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
        /// Report view: the tree of the pages that TaxationReportVM lists.
        /// </summary>
        public TaxationReport()
        {
            InitializeComponent();
        }
    }
}
