/*
 * Control for the SalLng list built on DxCatVCrud that also serves as a menu box control.
 */
using System.Windows.Controls;
using IxmeFen.WpfControls;
using IxmeFen.XamlControls;

namespace IxmeFen.WuiSalary
{
    public partial class SalLngList : DxCatVCrud, IDxMenuBoxCtrl
    {
        public SalLngList() {
            InitializeComponent();
        }
    }
} // namespace IxmeFen.WuiSalary
