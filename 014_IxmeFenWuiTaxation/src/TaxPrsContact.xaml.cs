/*
 * Code-behind for the TaxPrsContact user control, which declares IDxMenuBoxCtrl but adds nothing
 * beyond a constructor that loads its markup.
 */
using System.Windows;
using System.Windows.Controls;
using IxmeFen.Defines;
using IxmeFen.WpfControls;
using IxmeFen.XamlControls;

namespace IxmeFen.WuiTaxation
{
    /// <summary>
    /// Interaction logic for TaxPrsContact.xaml
    /// </summary>
    public partial class TaxPrsContact : UserControl, IDxMenuBoxCtrl
    {
        public TaxPrsContact()
        {
            InitializeComponent();
        }
    }
}
