/*
 * Created by TaxDatContent when SelectedValue changes to Form_Nat_Income; its layout comes from
 * the XAML.
 */
using System.Windows;
using System.Windows.Controls;
namespace IxmeFen.WuiTaxation
{
    public partial class TaxNatIncomePage : UserControl
    {
        public TaxNatIncomePage()
        {
            this.InitializeComponent();
        }
    }
}
