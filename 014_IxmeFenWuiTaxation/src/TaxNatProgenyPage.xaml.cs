/*
 * Shown by TaxDatContent for Form_Nat_Progeny; its DataContext is bound to the host's, so the XAML
 * bindings read the host's data.
 */
using System.Windows;
using System.Windows.Controls;

namespace IxmeFen.WuiTaxation
{
    /// <summary>
    /// Interaction logic for TaxNatProgenyPage.xaml
    /// </summary>
    public partial class TaxNatProgenyPage : UserControl
    {
        public TaxNatProgenyPage()
        {
            InitializeComponent();
        }
    }
}
