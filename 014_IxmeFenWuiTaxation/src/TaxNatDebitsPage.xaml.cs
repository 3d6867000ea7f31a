/*
 * Created by TaxDatContent for Form_Nat_Debits and bound to the host's data context.
 */
using System.Windows.Controls;
namespace IxmeFen.WuiTaxation
{
    public partial class TaxNatDebitsPage : UserControl
    {
        public TaxNatDebitsPage()
        {
            InitializeComponent();
        }
    }
}
