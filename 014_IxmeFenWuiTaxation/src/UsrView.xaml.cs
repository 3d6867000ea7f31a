/*
 * Code-behind for the TaxUsrView user control; its constructor only loads the XAML markup.
 */
using System.Windows;
using System.Windows.Controls;
using IxmeFen.XamlControls;

namespace IxmeFen.WuiTaxation
{
    /// <summary>
    /// Interaction logic for UsrView.xaml
    /// </summary>
    public partial class TaxUsrView : UserControl
    {
        public TaxUsrView()
        {
            InitializeComponent();
        }
    }
}
