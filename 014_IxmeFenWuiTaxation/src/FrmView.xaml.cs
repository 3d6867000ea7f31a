/*
 * Code-behind for the TaxFrmView user control; its constructor only loads the XAML markup.
 */
using System.Windows;
using System.Windows.Controls;
using IxmeFen.XamlControls;

namespace IxmeFen.WuiTaxation
{
    /// <summary>
    /// Interaction logic for FrmView.xaml
    /// </summary>
    public partial class TaxFrmView : UserControl
    {
        public TaxFrmView()
        {
            InitializeComponent();
        }
    }
}
