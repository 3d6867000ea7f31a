/*
 * Settings user control built from its XAML. It is also typed as IDxMenuBoxCtrl, so it can be used
 * wherever that interface is expected.
 */
using IxmeFen.WpfControls;
using IxmeFen.XamlControls;
using System.Windows;
using System.Windows.Controls;

namespace IxmeFen.WuiTaxation
{
    /// <summary>
    /// Interaction logic for TaxSettings.xaml
    /// </summary>
    public partial class TaxSettings : UserControl, IDxMenuBoxCtrl
    {
        public TaxSettings()
        {
            InitializeComponent();
        }
    }
}
