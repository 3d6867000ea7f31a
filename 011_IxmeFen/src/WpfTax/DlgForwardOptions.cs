/*
 * Code-behind for a child dialog that only loads its XAML layout.
 */
using IxmeFen.XamlControls;

namespace IxmeFen.WpfTax;

public partial class DlgForwardOptions : DxChildWnd
{
    public DlgForwardOptions() => InitializeComponent();
}
