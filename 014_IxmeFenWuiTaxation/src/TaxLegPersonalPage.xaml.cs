/*
 * Created by TaxDatContent for Form_Leg_Personal, which binds its DataContext to the host's
 * DataContext.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
namespace IxmeFen.WuiTaxation
{
    public partial class TaxLegPersonalPage : UserControl
    {
        public TaxLegPersonalPage()
        {
            this.InitializeComponent();
        }
    }
}
