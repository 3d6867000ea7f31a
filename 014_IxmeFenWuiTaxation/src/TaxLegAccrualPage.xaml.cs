/*
 * Code-behind of a XAML user control; its constructor only builds the markup layout and adds no
 * behavior.
 */
using System.Windows;
using System.Windows.Controls;

namespace IxmeFen.WuiTaxation
{
    /// <summary>
    /// Interaction logic for TaxLegAccrualPage.xaml
    /// </summary>
    public partial class TaxLegAccrualPage : UserControl
    {
        public TaxLegAccrualPage()
        {
            InitializeComponent();
        }
    }
}
