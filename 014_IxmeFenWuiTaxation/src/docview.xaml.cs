/*
 * WPF user control whose constructor loads its XAML-defined layout.
 */
namespace IxmeFen.WuiTaxation;

public partial class TaxDocView : System.Windows.Controls.UserControl
{
    public TaxDocView()
    {
        InitializeComponent();
    }
}
